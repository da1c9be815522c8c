/*
 * Base class for a grouped sales chart. FillChart builds empty rows through the subclass's
 * FillGroupRows. Process then asks GetProperties for each row's matching properties, records the
 * count, fills the statistics and drops rows with no matches. FillDataGrid copies the remaining
 * rows into a caller's collection, so it must come after a FillChart(true) call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RaltaRia.Model
{
    public abstract class Chart
    {
        protected ObservableCollection<SaleChartRow> groupedRowsSales;
        protected MainWindow global;

        public Chart(MainWindow global)
        {
            this.global = global;
        }
        protected abstract void FillGroupRows<T>(ObservableCollection<T> groupedRows, bool isSales) where T : ChartRow, new();
        protected abstract List<Property> GetProperties<T>(T theRow, bool isSales) where T : ChartRow;

        /// <summary>
        /// Does nothing when isSales is false, so any earlier rows stay in place.
        /// </summary>
        public void FillChart(bool isSales)
        {
            if (isSales)
            {
                groupedRowsSales = new ObservableCollection<SaleChartRow>();
                FillGroupRows<SaleChartRow>(groupedRowsSales, isSales);
                Process(groupedRowsSales, isSales);
            }
        }

        /// <summary>
        /// Refills the given collection in place so a control bound to it sees the change; it needs
        /// groupedRowsSales to have been set by FillChart(true).
        /// </summary>
        public void FillDataGrid(ObservableCollection<SaleChartRow> oc)
        {
            oc.Clear();
            foreach (SaleChartRow s in groupedRowsSales)
            {
                oc.Add(s);
            }
        }

        protected void Process<T>(ObservableCollection<T> groupedRows, bool isSales) where T : ChartRow
        {
            // Empty rows are collected and removed after the loop, because removing from a
            // collection while enumerating it throws InvalidOperationException.
            List<T> toRemove = new List<T>();
            foreach (T theRow in groupedRows)
            {
                List<Property> groupedProperties = GetProperties(theRow, isSales);
                theRow.Count = groupedProperties.Count();
                if (theRow.Count == 0)
                {
                    toRemove.Add(theRow);
                    continue;
                }

                theRow.Fill(groupedProperties);
            }

            toRemove.ForEach(theRow => groupedRows.Remove(theRow));
        }
    }
}
