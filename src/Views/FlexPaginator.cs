/*
 * Turns a grid into printable pages. The constructor has the grid cut into page images sized to
 * the area inside the margins. GetPage wraps one of those images in a PageTemplate with the town
 * name and a page footer, then lays the template out at the full page size. PageCount comes from
 * the image list, so it is fixed once the paginator is built.
 */
using C1.WPF.FlexGrid;
using RaltaRia.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace RaltaRia.Views
{
    /// <summary>
    /// Prints the grid's page images, each inside a PageTemplate with the report title, the town
    /// name, the date and its page number.
    /// </summary>
    public class FlexPaginator : DocumentPaginator
    {
        private List<FrameworkElement> pages;
        private Size pageSize;
        private Thickness margin;

        public FlexPaginator(C1FlexGrid grid, ScaleMode scaleMode, Size pageSize, Thickness margin, int maxPages)
        {
            this.pageSize = pageSize;
            this.margin = margin;
            // the grid fills what the margins leave of each page
            Size contentSize = new Size(pageSize.Width - margin.Left - margin.Right, pageSize.Height - margin.Top - margin.Bottom);
            // maxPages caps the list. For example, an 816×1056 page with 48 on every side gives
            // images 720 wide and at most 960 high.
            pages = grid.GetPageImages(scaleMode, contentSize, maxPages);
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            PageTemplate page = new PageTemplate();
            page.SetPageMargin(margin);
            page.PageContent.Child = pages[pageNumber];
            page.HeaderRight.Text = Config.townName;
            // pageNumber is zero-based, so page 0 of three shows "Page 1 of 3".
            page.FooterRight.Text = string.Format("Page {0} of {1}", pageNumber + 1, PageCount);

            // The template never sits in a window, so without this explicit layout pass the
            // printed visual would have no size.
            page.Measure(pageSize);
            page.Arrange(new Rect(pageSize));
            page.UpdateLayout();
            return new DocumentPage(page, pageSize, new Rect(pageSize), new Rect(pageSize));
        }

        public override bool IsPageCountValid
        {
            // Every page exists once the constructor returns.
            get { return true; }
        }

        public override int PageCount
        {
            get { return pages.Count; }
        }

        public override Size PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return null; }
        }
    }
}
