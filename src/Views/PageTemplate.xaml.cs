/*
 * Header and footer frame for a printed page. The constructor stamps today's date and the report
 * title. SetPageMargin sizes the outer grid rows and columns from a margin.
 */
using RaltaRia.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RaltaRia.Views
{
    /// <summary>
    /// Interaction logic for PageTemplate.xaml
    /// </summary>
    public partial class PageTemplate : UserControl
    {
        public PageTemplate()
        {
            InitializeComponent();

            // add header and footer text
            FooterLeft.Text = DateTime.Today.ToShortDateString();

            string reportPhase = "";
            // Same phase mapping as the dashboard title: any report type other than the two named
            // ones gives "Final ".
            if (Config.reportType == "Pre-Revaluation Report")
                reportPhase = "Pre-";
            else if (Config.reportType == "Preliminary Report")
                reportPhase = "Preliminary ";
            else
                reportPhase = "Final ";

            HeaderLeft.Text = String.Format("Summit Appraisal Associates - {0} {1}Revaluation Dashboard", (Config.revalYear).ToString(), reportPhase);
        }

        /// <summary>
        /// Rows 0 and 2 and columns 0 and 2 act as fixed borders around the middle cell, so
        /// LayoutRoot needs at least three of each.
        /// </summary>
        public void SetPageMargin(Thickness margin)
        {
            // use given margin
            LayoutRoot.RowDefinitions[0].Height = new GridLength(margin.Top);
            LayoutRoot.RowDefinitions[2].Height = new GridLength(margin.Bottom);
            LayoutRoot.ColumnDefinitions[0].Width = new GridLength(margin.Left);
            LayoutRoot.ColumnDefinitions[2].Width = new GridLength(margin.Right);
        }
    }
}
