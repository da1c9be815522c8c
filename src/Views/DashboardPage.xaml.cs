/*
 * Code-behind for the dashboard page. The constructor sets the title and filter defaults, binds
 * the result grid to sCR and draws the first chart. Each date range button sets the sale window in
 * Filters and redraws through ChangeChart, which has the view model refill sCR with year-built
 * rows. The print button sends the grid to the default printer in landscape.
 */
using C1.WPF.FlexGrid;
using RaltaRia.Model;
using RaltaRia.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RaltaRia.Views
{
    /// <summary>
    /// Interaction logic for DashboardPage.xaml
    /// </summary>
    public partial class DashboardPage : Page
    {
        private DashboardViewModel _viewModel;
        public MainWindow global;

        private bool isSales;
        public ObservableCollection<SaleChartRow> sCR;
        private bool? currentIsSales = null;

        public DashboardPage(MainWindow pointer)
        {
            InitializeComponent();

            // Maps the report type to the title's phase word. "Pre-Revaluation Report" gives
            // "Pre-Revaluation", "Preliminary Report" gives "Preliminary Revaluation", and any
            // other value, including null, gives "Final Revaluation".
            string reportPhase = "";
            if (Config.reportType == "Pre-Revaluation Report")
                reportPhase = "Pre-";
            else if (Config.reportType == "Preliminary Report")
                reportPhase = "Preliminary ";
            else
                reportPhase = "Final ";

            tbxTitle.Text = String.Format("Summit Appraisal Associates - {0} {1}Revaluation Dashboard", (Config.revalYear).ToString(), reportPhase);
            isSales = true;
            btnSales.Background = Brushes.Aqua;

            // The grid is bound to this one collection, which the view model clears and refills,
            // so the collection is never replaced.
            sCR = new ObservableCollection<SaleChartRow>();
            lvSCResults.ItemsSource = sCR;

            // Filter state is reset before the first draw, so that draw uses the full configured
            // sale range.
            Filters.BuildingTypeList = new ObservableCollection<CheckedListItem<string>>();
            Filters.SaleDateMin = Config.startSales;
            Filters.SaleDateMax = Config.endSales;

            // global and _viewModel must be set before btnClearFilters_Click, because ChangeChart
            // calls into the view model.
            global = pointer;
            _viewModel = new DashboardViewModel(pointer);
            btnClearFilters_Click(this, null);
        }

        private void cmbChartType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeChart();
        }

        /// <summary>
        /// A null or changed currentIsSales first takes the view model's default branch, which
        /// recomputes the chart without touching sCR. The "Year Built" call then recomputes again
        /// and copies the rows into sCR.
        /// </summary>
        private void ChangeChart()
        {
            if (currentIsSales == null || currentIsSales != isSales)
            {
                _viewModel.Switch(sCR, "ALL");
            }
            _viewModel.Switch(sCR, "Year Built");
            lvSCResults.Columns[0].Header = "Year Built";
            isSales = true;
        }

        private void btnClearFilters_Click(object sender, RoutedEventArgs e)
        {
            currentIsSales = null;
            ChangeChart();
        }

        private void btnSales_Click(object sender, RoutedEventArgs e)
        {
            btnSales.Background = Brushes.Aqua;
            isSales = true;
            ChangeChart();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Margins are 96 units on every side, which is one inch in WPF's 1/96-inch units.
            var dpi = 96.0;
            var mode = ScaleMode.PageWidth;

            PrintDialog printDialog = new PrintDialog();
            printDialog.PrintQueue = LocalPrintServer.GetDefaultPrintQueue();
            printDialog.PrintTicket = printDialog.PrintQueue.DefaultPrintTicket;
            printDialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
            if ((bool)printDialog.ShowDialog())
            {
                // printable size
                Size printSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
                // create a paginator
                FlexPaginator paginator = new FlexPaginator(lvSCResults, mode, printSize, new Thickness(dpi), 100);
                if (lvSCResults.Visibility == Visibility.Visible)
                    paginator = new FlexPaginator(lvSCResults, mode, printSize, new Thickness(dpi), 100);
               
                // print it!
                printDialog.PrintDocument(paginator, "Test");
            }
        }

        private void btnSaleDateFilter_Click(object sender, RoutedEventArgs e)
        {
            popSaleDate.IsOpen = true;
        }

        private void btn6Months_SaleDate_Click(object sender, RoutedEventArgs e)
        {
            // The minimum is one day after the date six months before endSales, so the window
            // covers six months ending on endSales. AddMonths clamps to the month's last day when
            // that day does not exist.
            DateTime newDate = Config.endSales;
            newDate = newDate.AddMonths(-6);
            Filters.SaleDateMin = newDate.AddDays(1);
            Filters.SaleDateMax = Config.endSales;

            ChangeChart();
        }

        private void btn1Year_SaleDate_Click(object sender, RoutedEventArgs e)
        {
            DateTime newDate = Config.endSales;
            newDate = newDate.AddYears(-1);
            Filters.SaleDateMin = newDate.AddDays(1);
            Filters.SaleDateMax = Config.endSales;

            ChangeChart();
        }

        private void btn1_5Year_SaleDate_Click(object sender, RoutedEventArgs e)
        {
            // Subtracting a year and then six months gives an eighteen-month window ending on
            // endSales.
            DateTime newDate = Config.endSales;
            newDate = newDate.AddYears(-1);
            newDate = newDate.AddMonths(-6);
            Filters.SaleDateMin = newDate.AddDays(1);
            Filters.SaleDateMax = Config.endSales;

            ChangeChart();
        }

        private void btn2Year_SaleDate_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other range buttons, this one restores the configured startSales instead
            // of counting back from endSales.
            Filters.SaleDateMin = Config.startSales;
            Filters.SaleDateMax = Config.endSales;

            ChangeChart();
        }

        private void btn3Year_SaleDate_Click(object sender, RoutedEventArgs e)
        {
            DateTime newDate = Config.endSales;
            // Uses the same one-day offset as the shorter ranges. AddYears moves a 29 February to
            // 28 February in a non-leap year.
            newDate = newDate.AddYears(-3);
            Filters.SaleDateMin = newDate.AddDays(1);
            Filters.SaleDateMax = Config.endSales;

            ChangeChart();
        }

        private void btn5Year_SaleDate_Click(object sender, RoutedEventArgs e)
        {
            DateTime newDate = Config.endSales;
            newDate = newDate.AddYears(-5);
            Filters.SaleDateMin = newDate.AddDays(1);
            Filters.SaleDateMax = Config.endSales;

            ChangeChart();
        }

        private void btn10Year_SaleDate_Click(object sender, RoutedEventArgs e)
        {
            DateTime newDate = Config.endSales;
            newDate = newDate.AddYears(-10);
            Filters.SaleDateMin = newDate.AddDays(1);
            Filters.SaleDateMax = Config.endSales;

            ChangeChart();
        }
    }
}
