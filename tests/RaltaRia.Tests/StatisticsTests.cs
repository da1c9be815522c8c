using RaltaRia.Model;
using System;
using System.Collections.Generic;
using Xunit;

namespace RaltaRia.Tests
{
    public class StatisticsTests
    {
        [Fact]
        public void Median_GivesLowMiddleHigh()
        {
            // odd count: the middle value, with the range Median's indexes pick
            Assert.Equal(Tuple.Create(2m, 3m, 5m), SharedDataStatistics.Median(new List<decimal> { 5m, 1m, 4m, 2m, 3m }));
            // even count: halfway between the two middle values
            Assert.Equal(Tuple.Create(0.8m, 0.95m, 1.1m), SharedDataStatistics.Median(new List<decimal> { 1.1m, 0.8m, 1.0m, 0.9m }));
            // integers round half to even: 2.5 becomes 2
            Assert.Equal(Tuple.Create(1, 2, 4), SharedDataStatistics.Median(new List<int> { 4, 2, 3, 1 }));
            // one value is all three
            Assert.Equal(Tuple.Create(7m, 7m, 7m), SharedDataStatistics.Median(new List<decimal> { 7m }));
        }

        [Fact]
        public void COD_IsMeanAbsoluteDeviationOverMedian()
        {
            Assert.Equal(10m, SharedDataStatistics.COD(new List<decimal> { 0.9m, 1.0m, 1.2m }, 1.0m));
            Assert.Equal(0m, SharedDataStatistics.COD(new List<decimal> { 0.9m, 1.0m }, 0m));
        }

        [Fact]
        public void COV_IsRootMeanSquareDeviationOverMedian()
        {
            Assert.Equal(12.91m, Math.Round(SharedDataStatistics.COV(new List<decimal> { 0.9m, 1.0m, 1.2m }, 1.0m), 2));
            Assert.Equal(0m, SharedDataStatistics.COV(new List<decimal> { 0.9m, 1.0m }, 0m));
        }
    }
}
