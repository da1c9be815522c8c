/*
 * One row of the sales chart, filled from a group of properties. Fill pools every property's sale
 * prices and ASR values into flat lists, then stores the medians and CODs. CurrentMedianCI formats
 * the current median with its bounds for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaltaRia.Model
{
    public class SaleChartRow : ChartRow
    {
        public string grouper { get; set; }
        public int Count { get; set; }
        public decimal MedianSalePrice { get; set; }
        public decimal PreviousMedian { get; set; }
        public decimal CurrentMedian { get; set; }
        public decimal _CurrentMedianMin = 0;
        public decimal _CurrentMedianMax = 0;
        /// <summary>
        /// The setter discards any value, so this is effectively read-only. N2 formatting turns a
        /// median of 0.9534 with bounds 0.91 and 0.99 into "0.95 [0.91,0.99]", and large values get
        /// culture group separators.
        /// </summary>
        public string CurrentMedianCI 
        { 
            get 
            {
                return CurrentMedian.ToString("N2") + " [" + _CurrentMedianMin.ToString("N2") + "," + _CurrentMedianMax.ToString("N2") + "]";
            }
            set { } 
        }
        public decimal PreviousCOD { get; set; }
        public decimal CurrentCOD { get; set; }

        public void Fill(List<Property> groupedProperties)
        {
            // Each median is computed before the COD that uses it, because COD is measured against
            // that median. For sale prices and previous ratios only Item2 is kept; Item1 and Item3
            // are stored only for the current ratios.
            Tuple<decimal, decimal, decimal> minMedMax = SharedDataStatistics.Median(groupedProperties.Select(p => p.getSalePrices()).SelectMany(x => x).ToList());
            MedianSalePrice = minMedMax.Item2;
            minMedMax = SharedDataStatistics.Median(groupedProperties.Select(p => p.getPreviousASRs()).SelectMany(x => x).ToList());
            PreviousMedian = minMedMax.Item2;
            PreviousCOD = SharedDataStatistics.COD(groupedProperties.Select(p => p.getPreviousASRs()).SelectMany(x => x).ToList(), PreviousMedian);
            minMedMax = SharedDataStatistics.Median(groupedProperties.Select(p => p.CurrentASRs).SelectMany(x => x).ToList());
            _CurrentMedianMin = minMedMax.Item1;
            CurrentMedian = minMedMax.Item2;
            _CurrentMedianMax = minMedMax.Item3;
            CurrentCOD = SharedDataStatistics.COD(groupedProperties.Select(p => p.CurrentASRs).SelectMany(x => x).ToList(), CurrentMedian);
        }
    }
}
