/*
 * Checks Property's sale test and sale-date filter and SaleChartRow's statistics. Each case uses
 * properties built by Sold, which gives every price a sale carrying both assessment ratios.
 */
using RaltaRia.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

namespace RaltaRia.Tests
{
    public class PropertyTests
    {
        /// <summary>
        /// A property with one sale per price, its ratios worked out as ParseTownDataXML does.
        /// </summary>
        private static Property Sold(long assessedValue, long prevAssessedValue, DateTime saleDate, params decimal[] prices)
        {
            // For example, assessed 300000, previously 250000, with a price of 250000 gives
            // currentASR 1.2 and previousASR 1.0.
            return new Property
            {
                assessedValue = assessedValue,
                prevAssessedValue = prevAssessedValue,
                buildings = new List<Building>(),
                sales = prices.Select(price => new Sale { saleDate = saleDate, salePrice = price, currentASR = assessedValue / price, previousASR = prevAssessedValue / price }).ToList()
            };
        }

        [Fact]
        public void HasSale_OnlyTheFirstSaleDecides()
        {
            // Only the first price decides whether there is a sale. getSalePrices still returns
            // every price, or null when there are none.
            Assert.False(Sold(1, 1, DateTime.Today, 999m, 200000m).hasSale());
            Property sold = Sold(1, 1, DateTime.Today, 200000m, 500m);
            Assert.True(sold.hasSale());
            Assert.Equal(new[] { 200000m, 500m }, sold.getSalePrices());
            Assert.Null(Sold(1, 1, DateTime.Today).getSalePrices());
        }

        [Fact]
        public void IsFiltered_KeepsOnlySalesInTheSaleDateRange()
        {
            // Filters is static, so this range stays set for any later test.
            Filters.SaleDateMin = new DateTime(2020, 10, 1);
            Filters.SaleDateMax = new DateTime(2021, 9, 30);

            Assert.False(Sold(1, 1, new DateTime(2021, 3, 1), 100000m).isFiltered(true));
            // The day before the range is filtered out. The last day of the range is kept. Passing
            // false filters nothing.
            Assert.True(Sold(1, 1, new DateTime(2020, 9, 30), 100000m).isFiltered(true));
            Assert.False(Sold(1, 1, new DateTime(2021, 9, 30), 100000m).isFiltered(true));
            Assert.False(Sold(1, 1, new DateTime(2020, 9, 30), 100000m).isFiltered(false));
        }

        [Fact]
        public void SaleChartRowFill_GivesMediansCodsAndRange()
        {
            // The invariant culture makes the interval string use a dot for decimals.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            DateTime saleDate = new DateTime(2021, 3, 1);
            // Current ratios are 1.2, 0.9 and 1.0, so the median is 1.0 and the COD is
            // (0.2+0.1+0)/3 over 1.0, which is 10. Previous ratios are 1.0, 0.8 and 0.9, so the
            // median is 0.9 and the COD is 0.0667/0.9, about 7.41.
            List<Property> group = new List<Property>
            {
                Sold(300000, 250000, saleDate, 250000m),
                Sold(90000, 80000, saleDate, 100000m),
                Sold(200000, 180000, saleDate, 200000m)
            };

            SaleChartRow row = new SaleChartRow();
            row.Fill(group);

            Assert.Equal(200000m, row.MedianSalePrice);
            Assert.Equal(0.9m, row.PreviousMedian);
            Assert.Equal(7.41m, Math.Round(row.PreviousCOD, 2));
            Assert.Equal(1.0m, row.CurrentMedian);
            Assert.Equal(10m, row.CurrentCOD);
            Assert.Equal("1.00 [0.90,1.20]", row.CurrentMedianCI);
        }
    }
}
