/*
 * Routes a dashboard table name to the year-built chart. "Year Built" recomputes the chart and
 * copies its rows into the given collection. Any other name only recomputes and leaves the
 * collection unchanged.
 */
using RaltaRia.Model;
using System.Collections.ObjectModel;

namespace RaltaRia.ViewModels
{
    class DashboardViewModel
    {
        YearBuiltChart yearBuiltChart;

        public DashboardViewModel(MainWindow global)
        {
            yearBuiltChart = new YearBuiltChart(global);
        }

        public void Switch(ObservableCollection<SaleChartRow> sCR, string tableName)
        {
            switch (tableName)
            {
                case "Year Built":
                    yearBuiltChart.FillChart(true);
                    yearBuiltChart.FillDataGrid(sCR);
                    return;
                default:
                    yearBuiltChart.FillChart(true);
                    return;
            }
        }
    }
}
