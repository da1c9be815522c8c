/*
 * A single recorded sale; each ASR is the property's assessed value divided by salePrice, set
 * during XML parsing.
 */
using System;

namespace RaltaRia.Model
{
    public class Sale
    {
        public DateTime saleDate { get; set; }
        public decimal salePrice { get; set; }
        public string grantor { get; set; }
        public string grantee { get; set; }
        public decimal previousASR { get; set; }
        public decimal currentASR { get; set; }
    }
}
