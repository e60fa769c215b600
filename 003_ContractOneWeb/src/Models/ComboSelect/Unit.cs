/*
 * Flat view of a unit-of-measure record for selection lists. It holds a code and name, lock and
 * audit fields, two length, width and height measures, one volume and two weights, each measure
 * paired with its own unit field. Every property, dates and measures included, is a nullable
 * string. Values are carried as text, and none is parsed or checked here.
 */
using ContractOne.Domain.BusinessOne.Employees;

namespace ContractOne.Web.Models.ComboSelect
{
    public class Unit
    { 
        public string? UomCode { get; set; }

        public string? UomName { get; set; }

        public string? Locked { get; set; }

        public string? DataSource { get; set; }

        public string? UserSign { get; set; }

        public string? LogInstanc { get; set; }

        public string? UserSign2 { get; set; }

        public string? UpdateDate { get; set; }

        public string? CreateDate { get; set; }

        public string? Length1 { get; set; }

        public string? Len1Unit { get; set; }

        public string? length2 { get; set; }

        public string? Len2Unit { get; set; }

        public string? Width1 { get; set; }

        public string? Wdth1Unit { get; set; }

        public string? Width2 { get; set; }

        public string? Wdth2Unit { get; set; }

        public string? Height1 { get; set; }

        public string? Hght1Unit { get; set; }

        public string? Height2 { get; set; }

        public string? Hght2Unit { get; set; }

        public string? Volume { get; set; }

        public string? VolUnit { get; set; }

        public string? Weight1 { get; set; }

        public string? WghtUnit { get; set; }

        public string? Weight2 { get; set; }

        public string? Wght2Unit { get; set; }

        public string? IntSymbol { get; set; }

     
        /// <summary>
        /// All properties start null, and nothing is filled in at construction.
        /// </summary>
        public Unit()
        {
        }
    }
}
