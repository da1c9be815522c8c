/*
 * Shared filter state: one checkable string list per property attribute used for filtering, each
 * entry a CheckedListItem whose flag notifies bound views, plus a sale date range. The lists are
 * null until assigned.
 */
using System;
using System.Collections.ObjectModel;

namespace RaltaRia.Model
{
    public static class Filters
    {
        public static ObservableCollection<CheckedListItem<String>> BuildingTypeList { get; set; }
        public static ObservableCollection<CheckedListItem<String>> ComplexList { get; set; }
        public static ObservableCollection<CheckedListItem<String>> LandUseList { get; set; }
        public static ObservableCollection<CheckedListItem<String>> LandUseClassList { get; set; }
        public static ObservableCollection<CheckedListItem<String>> NeighborhoodList { get; set; }
        public static ObservableCollection<CheckedListItem<String>> ConditionList { get; set; }
        public static ObservableCollection<CheckedListItem<String>> QualityList { get; set; }
        public static ObservableCollection<CheckedListItem<String>> YearBuiltList { get; set; }
        public static ObservableCollection<CheckedListItem<String>> EffectiveYearBuiltList { get; set; }
        /// <summary>
        /// SaleDateMin and SaleDateMax hold DateTime.MinValue until set.
        /// </summary>
        public static DateTime SaleDateMin { get; set; }
        public static DateTime SaleDateMax { get; set; }
    }
}
