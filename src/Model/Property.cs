/*
 * One assessed parcel with its buildings and sales as read from the town data XML. The attribute
 * getters treat buildings[0] as the primary building and fall back to "Vacant", "" or zero when
 * there is none. The sale getters only yield data once hasSale accepts the first sale.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaltaRia.Model
{
    public class Property
    {
        public uint propertyID { get; set; }
        public string parcelID { get; set; }
        public string formattedAddress { get; set; }
        public string ownerName { get; set; }
        public string landUse { get; set; }
        public string landUseClass { get; set; }
        public string neighborhood { get; set; }
        public decimal totalLandArea { get; set; }
        public long landAssessedValue { get; set; }
        public long buildingAssessedValue { get; set; }
        public long sfyiAssessedValue { get; set; }
        public long assessedValue { get; set; }
        public long prevAssessedValue { get; set; }
        /// <summary>
        /// Filled in file order by ParseTownDataXML, which always assigns a list, possibly an empty
        /// one.
        /// </summary>
        public List<Building> buildings;
        public string PrimaryBuildingType {
            get
            {
                // A property with no buildings, or whose first building lacks a description, shows
                // as "Vacant".
                string buildingType = "Vacant";
                if (buildings != null && buildings.Count > 0 && buildings[0].buildingTypeDescription != null)
                    buildingType = buildings[0].buildingTypeDescription;
                return buildingType;
            }
            set { }
        }

        public string getPrimaryBuildingComplex()
        {
            string complex = "";
            if (buildings != null && buildings.Count > 0 && buildings[0].complexName != null)
                complex = buildings[0].complexName;
            return complex;
        }

        public string getPrimaryBuildingCondition()
        {
            string condition = "";
            if (buildings != null && buildings.Count > 0 && buildings[0].physicalCondition != null)
                condition = buildings[0].physicalCondition;
            return condition;
        }

        public string getPrimaryBuildingQuality()
        {
            string quality = "";
            if (buildings != null && buildings.Count > 0 && buildings[0].quality != null)
                quality = buildings[0].quality;
            return quality;
        }

        public string getPrimaryBuildingYearBuilt()
        {
            // With no buildings the result is ""; a building read without a YearBuilt attribute
            // keeps the ushort default 0 and yields "0".
            string yearBuilt = "";
            if (buildings != null && buildings.Count > 0)
                yearBuilt = buildings[0].yearBuilt.ToString();
            return yearBuilt;
        }

        public string getPrimaryBuildingEffectiveYearBuilt()
        {
            string yearBuilt = "";
            if (buildings != null && buildings.Count > 0)
                yearBuilt = buildings[0].effYearBuilt.ToString();
            return yearBuilt;
        }

        public decimal getPrimaryBuildingFinishedArea()
        {
            decimal finishedArea = 0.0M;
            if (buildings != null && buildings.Count > 0)
                finishedArea = buildings[0].finishedArea;
            return finishedArea;
        }

        /// <summary>
        /// Also always assigned by ParseTownDataXML; its first entry alone decides hasSale.
        /// </summary>
        public List<Sale> sales;

        public bool hasSale()
        {
            bool isValid = false;
            // Only the first sale is checked. A first sale of 999 marks the property as unsold
            // even if later sales are larger, and a sale lacking SalePrice keeps 0 and fails as
            // well.
            if (sales != null && sales.Count > 0 && sales[0].salePrice >= 1000)
                isValid = true;
            return isValid;
        }

        public IEnumerable<decimal> getSalePrices()
        {
            // Returns null rather than an empty sequence, so callers must check for it. Once the
            // property is accepted, every sale is projected, including later ones under 1000.
            if (!hasSale())
                return null;

            return sales.Select(s => s.salePrice);
        }

        public IEnumerable<DateTime> getSaleDates()
        {
            if (!hasSale())
                return null;

            return sales.Select(s => s.saleDate);
        }

        public IEnumerable<decimal> CurrentASRs
        {
            get {
                if (!hasSale())
                    return null;

                // The ASR values were computed at load time; the projection is lazy and reads the
                // sales list only when enumerated.
                return sales.Select(s => s.currentASR);
            }
            set { }
        }

        public IEnumerable<decimal> getPreviousASRs()
        {
            if (!hasSale())
                return null;

            return sales.Select(s => s.previousASR);
        }

        public bool isFiltered(bool isSales)
        {
            var result = false;
            // With sales shown, a property is filtered out when none of its sale dates lies in the
            // Sale Date range, both ends included; getSaleDates is null for an unsold property.
            var saleDates = getSaleDates();
            if (isSales && (saleDates == null || !saleDates.Any(d => d >= Filters.SaleDateMin && d <= Filters.SaleDateMax)))
                result = true;
            return result;
        }
    }
}
