/*
 * Holds one building's attributes and has no logic. The years are ushort, so they range from 0 to
 * 65535, and the areas are decimals.
 */
namespace RaltaRia.Model
{
    public class Building
    {
        public string buildingType { get; set; }
        public string buildingTypeDescription { get; set; }
        public ushort yearBuilt { get; set; }
        public ushort effYearBuilt { get; set; }
        public string quality { get; set; }
        public string physicalCondition { get; set; }
        public string complex { get; set; }
        public string complexName { get; set; }
        public decimal adjustedArea { get; set; }
        public decimal finishedArea { get; set; }
    }
}
