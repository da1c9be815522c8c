/*
 * Loads the town data in two steps that share the static TownData document. ParseConfigXML first
 * hashes the file with SHA-512; only if the uppercase hex digest matches the stored value does it
 * load the file and copy the Config attributes into Config. ParseTownDataXML then runs as a
 * BackgroundWorker DoWork handler. It turns each Property element and its Building and Sale
 * descendants into model objects, adds them to the window's property list and reports percent
 * progress. Calling ParseTownDataXML before a successful ParseConfigXML leaves TownData null, and
 * the first query fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.IO;
using RaltaRia.ViewModels;
using System.ComponentModel;

namespace RaltaRia.Model
{
    public static class XMLProcessing
    {
        /// <summary>
        /// One SHA512 instance is created with the class and reused for every hash.
        /// </summary>
        private static SHA512 Sha512 = SHA512.Create();
        /// <summary>
        /// Set only by ParseConfigXML after the checksum passes; ParseTownDataXML reads it.
        /// </summary>
        private static XDocument TownData;
        public static bool ParseConfigXML()
        {
            // Any change to the file's bytes, even whitespace, changes the digest, so the method
            // returns false and nothing is loaded. A missing file makes File.OpenRead throw rather
            // than return false.
            string stringChecksum = GetHashString("Data\\TownData.xml");
            if (stringChecksum != "B56B19079E036AEA7EFF62DE2404372CA39716D7F166A123BEB33FD18549613FC75F818418AC2D0833E9BD9EA20B4708E41C91FB24C50054032B4811EE2375B8")
                return false;
            TownData = XDocument.Load(@"Data\TownData.xml");
            // Each Config element overwrites the same static settings, so with several elements
            // the last one wins. Every attribute read here is required: a missing one makes .Value
            // fail on null.
            foreach (var currentElement in TownData.Descendants("Config"))
            {
                Config.townName = currentElement.Attribute("TownName").Value.ToString();
                // RevalYear must fit a ushort; the dates parse with the current culture.
                Config.revalYear = ushort.Parse(currentElement.Attribute("RevalYear").Value);
                Config.startSales = DateTime.Parse(currentElement.Attribute("StartSales").Value);
                Config.endSales = DateTime.Parse(currentElement.Attribute("EndSales").Value);
                Config.reportType = currentElement.Attribute("ReportType").Value.ToString();
                // Any RevalType other than the exact string "Full" becomes Statistical.
                if (currentElement.Attribute("RevalType").Value.ToString() == "Full")
                    Config.revalType = Config.RevalType.Full;
                else
                    Config.revalType = Config.RevalType.Statistical;

            }

            return true;
        }
        static byte[] GetHashSha512(string filename)
        {
            using (FileStream stream = File.OpenRead(filename))
                return Sha512.ComputeHash(stream);
        }

        /// <summary>
        /// Takes a file path, not text to hash. Each digest byte becomes two uppercase hex digits,
        /// giving 128 characters for SHA-512.
        /// </summary>
        public static string GetHashString(string filename)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in GetHashSha512(filename))
                sb.Append(b.ToString("X2"));

            return sb.ToString();
        }

        public static void ParseTownDataXML(object sender, DoWorkEventArgs doWorkEventArgs)
        {

            // The worker must be started with this tuple as its argument; any other type makes the
            // cast throw.
            var args = (Tuple<MainWindow, LoadingViewModel>)doWorkEventArgs.Argument;
            var global = args.Item1;
            var loadingVM = args.Item2;
            // Counted first so progress can be reported as a percentage. With no Property elements
            // the loop never runs and nothing is divided by zero.
            var propertyCount = TownData.Descendants("Property").Count();
            var currentCount = 1;
            foreach (var currentProperty in TownData.Descendants("Property"))
            {
                Property tempProperty = new Property();
                // Every attribute is optional, and an absent one leaves the field at its default
                // of null or 0. A present value that does not parse throws out of the handler and
                // ends the load.
                if (currentProperty.Attribute("PropertyID") != null)
                    tempProperty.propertyID = uint.Parse(currentProperty.Attribute("PropertyID").Value.ToString());
                if (currentProperty.Attribute("ParcelID") != null)
                    tempProperty.parcelID = currentProperty.Attribute("ParcelID").Value.ToString();
                if (currentProperty.Attribute("FormattedAddress") != null)
                    tempProperty.formattedAddress = currentProperty.Attribute("FormattedAddress").Value.ToString();
                if (currentProperty.Attribute("OwnerName") != null)
                    tempProperty.ownerName = currentProperty.Attribute("OwnerName").Value.ToString();
                if (currentProperty.Attribute("LandUse") != null)
                    tempProperty.landUse = currentProperty.Attribute("LandUse").Value.ToString();
                if (currentProperty.Attribute("LandUseClass") != null)
                    tempProperty.landUseClass = currentProperty.Attribute("LandUseClass").Value.ToString();
                if (currentProperty.Attribute("Neighborhood") != null)
                    tempProperty.neighborhood = currentProperty.Attribute("Neighborhood").Value.ToString();
                if (currentProperty.Attribute("TotalLandArea") != null)
                    tempProperty.totalLandArea = decimal.Parse(currentProperty.Attribute("TotalLandArea").Value.ToString());
                if (currentProperty.Attribute("LandAssessedValue") != null)
                    tempProperty.landAssessedValue = long.Parse(currentProperty.Attribute("LandAssessedValue").Value.ToString());
                if (currentProperty.Attribute("BuildingAssessedValue") != null)
                    tempProperty.buildingAssessedValue = long.Parse(currentProperty.Attribute("BuildingAssessedValue").Value.ToString());
                if (currentProperty.Attribute("SFYIAssessedValue") != null)
                    tempProperty.sfyiAssessedValue = long.Parse(currentProperty.Attribute("SFYIAssessedValue").Value.ToString());
                if (currentProperty.Attribute("AssessedValue") != null)
                    tempProperty.assessedValue = long.Parse(currentProperty.Attribute("AssessedValue").Value.ToString());
                if (currentProperty.Attribute("PrevAssessedValue") != null)
                    tempProperty.prevAssessedValue = long.Parse(currentProperty.Attribute("PrevAssessedValue").Value.ToString());
                // Descendants finds Building elements at any depth under the property, not only
                // direct children, and keeps their file order, so the first one found becomes the
                // primary building.
                tempProperty.buildings = new List<Building>();
                foreach (var currentBuilding in currentProperty.Descendants("Building"))
                {
                    Building tempBuilding = new Building();
                    if (currentBuilding.Attribute("BuildingType") != null)
                        tempBuilding.buildingType = currentBuilding.Attribute("BuildingType").Value.ToString();
                    if (currentBuilding.Attribute("BuildingTypeDescription") != null)
                        tempBuilding.buildingTypeDescription = currentBuilding.Attribute("BuildingTypeDescription").Value.ToString();
                    if (currentBuilding.Attribute("YearBuilt") != null)
                        tempBuilding.yearBuilt = ushort.Parse(currentBuilding.Attribute("YearBuilt").Value.ToString());
                    if (currentBuilding.Attribute("EffectiveYearBuilt") != null)
                        tempBuilding.effYearBuilt = ushort.Parse(currentBuilding.Attribute("EffectiveYearBuilt").Value.ToString());
                    if (currentBuilding.Attribute("Quality") != null)
                        tempBuilding.quality = currentBuilding.Attribute("Quality").Value.ToString();
                    if (currentBuilding.Attribute("PhysicalCondition") != null)
                        tempBuilding.physicalCondition = currentBuilding.Attribute("PhysicalCondition").Value.ToString();
                    if (currentBuilding.Attribute("Complex") != null)
                        tempBuilding.complex = currentBuilding.Attribute("Complex").Value.ToString();
                    if (currentBuilding.Attribute("ComplexName") != null)
                        tempBuilding.complexName = currentBuilding.Attribute("ComplexName").Value.ToString();
                    if (currentBuilding.Attribute("AdjustedArea") != null)
                        tempBuilding.adjustedArea = decimal.Parse(currentBuilding.Attribute("AdjustedArea").Value.ToString());
                    if (currentBuilding.Attribute("FinishedArea") != null)
                        tempBuilding.finishedArea = decimal.Parse(currentBuilding.Attribute("FinishedArea").Value.ToString());
                    tempProperty.buildings.Add(tempBuilding);
                }
                // Sales are appended in file order; Property.hasSale judges only the first.
                tempProperty.sales = new List<Sale>();
                foreach (var currentSale in currentProperty.Descendants("Sale"))
                {
                    Sale tempSale = new Sale();
                    if (currentSale.Attribute("SaleDate") != null)
                        tempSale.saleDate = DateTime.Parse(currentSale.Attribute("SaleDate").Value.ToString());

                    if (currentSale.Attribute("SalePrice") != null)
                    {
                        tempSale.salePrice = decimal.Parse(currentSale.Attribute("SalePrice").Value.ToString());
                        // The ratios use the assessed values already parsed above, so they are
                        // meaningful only if those attributes were present: an assessed value of
                        // 180000 over a price of 200000 gives 0.9. A SalePrice of 0 leaves both
                        // ratios at 0.
                        if (tempSale.salePrice != 0)
                        {
                            tempSale.currentASR = tempProperty.assessedValue / tempSale.salePrice;
                            tempSale.previousASR = tempProperty.prevAssessedValue / tempSale.salePrice;
                        }
                    }

                    if (currentSale.Attribute("Grantor") != null)
                        tempSale.grantor = currentSale.Attribute("Grantor").Value.ToString();
                    if (currentSale.Attribute("Grantee") != null)
                        tempSale.grantee = currentSale.Attribute("Grantee").Value.ToString();

                    tempProperty.sales.Add(tempSale);

                }
                global.properties.Add(tempProperty);
                // Integer percent from the 1-based count: with 200 properties the first reports 0
                // and the last reports 100. The worker must have progress reporting enabled for
                // ReportProgress to succeed.
                loadingVM.worker.ReportProgress((currentCount * 100) / propertyCount);
                currentCount++;
            }
        }
    }
}
