/*
 * One chart group row: a grouper key, a count, and Fill, which takes the group's properties.
 */
using System.Collections.Generic;

namespace RaltaRia.Model
{
    public interface ChartRow
    {
        string grouper { get; set; }
        int Count { get; set; }
        void Fill(List<Property> groupedProperties);
    }
}
