/*
 * Stand-in for ComponentOne's C1.WPF.FlexGrid grid, which no registry here serves. It holds only
 * what the dashboard uses: the grid (a WPF DataGrid), its text column with a Format string, and
 * GetPageImages, which cuts a picture of the whole grid into printable pages.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.FlexGrid")]

namespace C1.WPF.FlexGrid
{
    public enum ScaleMode
    {
        PageWidth
    }

    public class C1FlexGrid : DataGrid
    {
        /// <summary>
        /// Lays the whole grid out, scales it so its width fits pageSize.Width, and returns it cut
        /// into images one page high, at most maxPages of them.
        /// </summary>
        public List<FrameworkElement> GetPageImages(ScaleMode scaleMode, Size pageSize, int maxPages)
        {
            Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Size fullSize = DesiredSize;
            Arrange(new Rect(fullSize));
            UpdateLayout();

            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(fullSize.Width), (int)Math.Ceiling(fullSize.Height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);
            // let the page lay the grid out again at its own size
            InvalidateMeasure();

            double scale = pageSize.Width / bitmap.PixelWidth;
            int sliceHeight = Math.Max(1, (int)Math.Floor(pageSize.Height / scale));
            List<FrameworkElement> pages = new List<FrameworkElement>();
            for (int top = 0; top < bitmap.PixelHeight && pages.Count < maxPages; top += sliceHeight)
            {
                int height = Math.Min(sliceHeight, bitmap.PixelHeight - top);
                CroppedBitmap slice = new CroppedBitmap(bitmap, new Int32Rect(0, top, bitmap.PixelWidth, height));
                pages.Add(new Image { Source = slice, Width = bitmap.PixelWidth * scale, Height = height * scale, Stretch = Stretch.Fill });
            }
            return pages;
        }
    }

    public class Column : DataGridTextColumn
    {
        /// <summary>
        /// A .NET format string, such as N2, applied to the bound value in each cell.
        /// </summary>
        public string Format { get; set; }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateElement(cell, dataItem);
            Binding binding = Binding as Binding;
            if (!string.IsNullOrEmpty(Format) && binding != null)
                BindingOperations.SetBinding(element, TextBlock.TextProperty, new Binding { Path = binding.Path, StringFormat = "{0:" + Format + "}" });
            return element;
        }
    }
}
