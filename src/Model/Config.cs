/*
 * Global revaluation settings, filled from the Config element of the town data file by
 * XMLProcessing.ParseConfigXML; RevalType becomes Full only for the exact text "Full".
 */
using System;

namespace RaltaRia.Model
{
    public static class Config
    {
        public enum RevalType
        {
            Full,
            Statistical
        }
        public static string townName { get; set; }
        public static ushort revalYear { get; set; }
        public static DateTime startSales { get; set; }
        public static DateTime endSales { get; set; }
        public static RevalType revalType { get; set; }
        public static string reportType { get; set; }
    }
}
