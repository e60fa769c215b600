/*
 * Maps a unit of measure in IV_C1_UnitMeasure; the Symbol key is supplied by the caller, not
 * generated by the database.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.UnitMeasures
{
    [Table(Name = "IV_C1_UnitMeasure")]
    public class UnitMeasure
    {
        [Column(IsPrimaryKey = true, IsIdentity = false)]
        public string Symbol { get; set; }
        [Column] public string Name { get; set; }
        [Column] public int TypeId { get; set; }
        [Column] public decimal TypeValue { get; set; }
        /// <summary>
        /// Separate decimal place counts are kept for quantities and for values.
        /// </summary>
        [Column] public int DecForQuantity { get; set; }
        [Column] public int DecForValue { get; set; }
    }
}
