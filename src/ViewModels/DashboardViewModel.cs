using RaltaRia.Model;
using System.Collections.ObjectModel;

namespace RaltaRia.ViewModels
{
    class DashboardViewModel
    {
        YearBuiltChart yearBuilt;

        public DashboardViewModel(MainWindow global)
        {
            yearBuilt = new YearBuiltChart(global);
        }

        /// <summary>
        /// Every table name refills the chart; only "Year Built" also copies the rows into the
        /// bound collection.
        /// </summary>
        public void Switch(ObservableCollection<SaleChartRow> sCR, string tableName)
        {
            switch (tableName)
            {
                case "Year Built":
                    yearBuilt.FillChart(true);
                    yearBuilt.FillDataGrid(sCR);
                    return;
                default:
                    yearBuilt.FillChart(true);
                    return;
            }
        }
    }
}
