/*
 * Holds one tax entry for a measurement line. Validate enforces limits on its fields, and
 * IsPaymentCategory tests its category code.
 */
using System;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementLineTax
    {
        public int Id { get; set; }
        public int? MeasurementLineId { get; set; }  
        public int? ContractTaxId { get; set; }
        public string WtCode { get; set; }
        public string WtName { get; set; }
        public decimal? Rate { get; set; }
        public DateTime EffecDate { get; set; }
        public decimal? PrctBsAmnt { get; set; }
        public decimal? TaxBase { get; set; }
        public decimal? TaxCalcBase { get; set; }
        public decimal? TaxSum { get; set; }
        public string Category { get; set; }
        public int MeasurementId { get; set; }
        /// <summary>
        /// The checks run in order, and the first failure throws a plain Exception with a message
        /// looked up through MessageService. Category must be exactly one character, WtCode one to
        /// four characters, PrctBsAmnt above 0 and at most 100, and MeasurementId non-zero.
        /// </summary>
        public void Validate()
        {
            int percentOfPrctBsAmnt = 100;

            if (string.IsNullOrEmpty(Category) || Category.Length > 1)
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidCategory));
            }

            if (string.IsNullOrEmpty(WtCode) || WtCode.Length > 4) 
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidWtCode));
            }

            // Both lifted comparisons are false for null, so a null PrctBsAmnt passes. A value of
            // 0 fails, 100 passes and 100.01 fails.
            if (PrctBsAmnt > percentOfPrctBsAmnt || PrctBsAmnt <= 0)
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidBaseValue));
            }

            if (MeasurementId == 0)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoMeasurement));
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "p" or a null Category gives false.
        /// </summary>
        public bool IsPaymentCategory()
        {
            return Category == "P";
        }
    }
}
