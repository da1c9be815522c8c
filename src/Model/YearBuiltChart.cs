/*
 * Groups properties into chart rows by the year built of their first building, one row per
 * distinct year string, and returns each row's member properties to the base Chart.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RaltaRia.Model
{
    internal class YearBuiltChart : Chart
    {

        public YearBuiltChart(MainWindow global)
            : base(global)
        {
        }
        public List<string> distinctYearBuilts;
        protected override void FillGroupRows<T>(ObservableCollection<T> groupedRows, bool isSales)
        {
            // Year strings come from getPrimaryBuildingYearBuilt, so properties without buildings
            // form a "" group; with isSales set, only properties passing hasSale count.
            distinctYearBuilts = global.properties.Where(property => isSales ? property.hasSale() : true).Select(property => property.getPrimaryBuildingYearBuilt()).ToList().Distinct().ToList();
            distinctYearBuilts.Sort();
            distinctYearBuilts.ForEach(YearBuilt =>
            {
                var tempRow = new T();
                tempRow.grouper = YearBuilt.ToString();
                groupedRows.Add(tempRow);
            });
        }

        protected override List<Property> GetProperties<T>(T theRow, bool isSales)
        {
            // Matches by exact string equality with the row's grouper, so it must use the same
            // year string that FillGroupRows produced.
            return global.properties.Where(property => ((isSales ? property.hasSale() : true) && ((property.getPrimaryBuildingYearBuilt() == theRow.grouper) && !property.isFiltered(isSales)))).ToList();
        }
    }
}
