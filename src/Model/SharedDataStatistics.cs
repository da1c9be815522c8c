/*
 * Ratio statistics over generic numeric lists. Values pass through their string form and the
 * type's TypeConverter, so one routine serves int, decimal and other types, and Median's middle
 * value can be fed to COD.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RaltaRia.Model
{
    public static class SharedDataStatistics
    {
        //calculate median
        public static Tuple<T, T, T> Median<T>(List<T> valueList)
        {
            // Returns the tuple (low, median, high). It sorts the caller's list in place, and an
            // empty list throws on the first index, so at least one value is required.
            TypeConverter tc = TypeDescriptor.GetConverter(valueList[0]);
            if (valueList.Count == 1)
            {
                T t = (T)tc.ConvertFrom(valueList[0].ToString());
                return new Tuple<T, T, T>(t, t, t);
            }
            else
            {
                valueList.Sort();
                int N = valueList.Count;
                decimal half = 0.5M;
                // This is the 1-based position (N+1)/2. N=4 gives 2.5, so index1=2 and f=0.5, and
                // the median interpolates between valueList[1] and valueList[2]. N=5 gives 3.0, so
                // f=0 and mid is valueList[2].
                decimal medianPosition = (N * half) + half;
                // Half of 1.96·√N, rounded. N=4 gives 1.96·2/2=1.96, which rounds to 2, so low is
                // index 0 and high is clamped to index 3.
                int twoSigma = int.Parse(Math.Round(1.96 * Math.Sqrt(N) / 2).ToString());

                int index1 = int.Parse(Math.Floor(medianPosition).ToString());
                decimal f = medianPosition - index1; //fractional part of medianPosition;

                int lowIndex = Math.Max(index1 - twoSigma, 0); //index of element below median within two standard deviations of the median
                int highIndex = Math.Min(index1 + twoSigma, N - 1); //index of element above median within two standard deviations of the median

                var low = (T)tc.ConvertFrom(valueList[lowIndex].ToString());
                
                var mid = (T)tc.ConvertFrom("0");
                // For integer types the interpolated median is rounded with decimal banker's
                // rounding: 3 and 4 give 3.5, which becomes 4, but 2 and 3 give 2.5, which becomes
                // 2.
                if(IsInt(mid))
                    mid = (T)tc.ConvertFrom(Math.Round(decimal.Parse(valueList[index1 - 1].ToString()) + f * (decimal.Parse(valueList[index1].ToString()) - decimal.Parse(valueList[index1 - 1].ToString())),0).ToString());
                else
                    mid = (T)tc.ConvertFrom((decimal.Parse(valueList[index1 - 1].ToString()) + f * (decimal.Parse(valueList[index1].ToString()) - decimal.Parse(valueList[index1 - 1].ToString()))).ToString());
                var high = (T)tc.ConvertFrom(valueList[highIndex].ToString());
                return new Tuple<T, T, T>(low, mid, high);
            }

        }

        private static bool IsInt(object o)
        {
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return true;
                default:
                    return false;
            }
        }
        //calculate coefficient of dispersion
        public static decimal COD<T>(List<T> valueList, T medianAnyType)
        {
            decimal median = decimal.Parse(medianAnyType.ToString());
            // A zero median returns 0 instead of dividing by zero.
            if (median == decimal.Zero)
                return 0.0M;

            List<decimal> deviationList = new List<decimal>();
            foreach (var valueAnyType in valueList)
            {
                decimal value = decimal.Parse(valueAnyType.ToString());
                deviationList.Add(Math.Abs(value - median));
            }

            var avgDev = deviationList.Average();
            // Mean absolute deviation as a percent of the median: values 0.9, 1.0 and 1.2 with
            // median 1.0 give deviations 0.1, 0 and 0.2, an average of 0.1 and a COD of 10. An
            // empty list makes Average throw.
            return (avgDev / median)*100.00M;
        }
        //calculate coefficient of variation
        public static decimal COV<T>(List<T> valueList, T median)
        {
            decimal medianValue = decimal.Parse(median.ToString());
            // A zero median returns 0 instead of dividing by zero, as in COD.
            if (medianValue == decimal.Zero)
                return 0.0M;

            List<decimal> squareList = new List<decimal>();
            foreach (var valueAnyType in valueList)
            {
                decimal deviation = decimal.Parse(valueAnyType.ToString()) - medianValue;
                squareList.Add(deviation * deviation);
            }

            // Root mean square deviation as a percent of the median: values 0.9, 1.0 and 1.2 with
            // median 1.0 give squares 0.01, 0 and 0.04, a root of 0.1291 and a COV of 12.91.
            var rootMeanSquare = (decimal)Math.Sqrt((double)squareList.Average());
            return (rootMeanSquare / medianValue)*100.00M;
        }
    }
}
