/*
 * Maps one product row of a measurement to the IV_C1_MeasurementProduct table through LinqToDB
 * attributes, linked to its parent by MeasurementId.
 */
using LinqToDB.Mapping;

using System;

namespace ContractOne.Domain.Measurements.MeasurementProducts
{
    [Table(Name = "IV_C1_MeasurementProduct")]
    public class MeasurementProduct
    {
        /// <summary>
        /// Marked as identity, so the database generates Id on insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [Column]
        public int MeasurementId { get; set; }
        [Column]
        public int ProductUnitId { get; set; }
        [Column]
        public string ProductUnitCode { get; set; }
        [Column]
        public DateTime CreateDate { get; set; }

        [Column] 
        public decimal CalculationFactor { get; set; }

        /// <summary>
        /// Defaults to zero for instances created in code.
        /// </summary>
        [Column]
        public decimal AreaTotal { get; set; } = 0;
        
    }
}
