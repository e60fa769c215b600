/*
 * Holds one tax entry for a measurement, filled from a contract tax or a measurement line tax, and
 * recomputes TaxSum on every fill. Both fill methods copy the code, name, date, base percentage,
 * rate and category but not TaxBase, so TaxBase must be set before either one is called.
 */
using System;
using ContractOne.Domain.Contracts.ContractTaxs;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementTax
    {
        public int Id { get; set; }
        public int? MeasurementId { get; set; }
        public int? ContractTaxId { get; set; }
        public string WtCode { get; set; }
        public string WtName { get; set; }
        public decimal? Rate { get; set; }
        public DateTime? EffecDate { get; set; }
        public decimal? PrctBsAmnt { get; set; }
        public decimal? TaxBase { get; set; }
        public decimal? TaxSum { get; set; }
        public int? DocEntry { get; set; }
        public string Category { get; set; }

        /// <summary>
        /// MeasurementId is nullable, so only an explicit 0 fails and a null id passes this check.
        /// Unlike MeasurementLineTax, WtCode has no length limit here.
        /// </summary>
        public void Validate()
        {
            if (MeasurementId == 0) 
            {
                throw new Exception(message: MessageService.Message(MessageSystem.NoMeasurement));
            }

            if (string.IsNullOrEmpty(WtCode))
            {
                throw new Exception(message: MessageService.Message(MessageSystem.InvalidWtCode));
            }

            if (string.IsNullOrEmpty(Category))
            {
                throw new Exception(message: "Categoria do imposto não informada.");
            }
        }

        /// <summary>
        /// Reads all four nullable inputs with .Value, so a null EffecDate, TaxBase, PrctBsAmnt or
        /// Rate throws InvalidOperationException. The sum comes from the GetTaxSum method of a new
        /// ContractTax. It is rounded to two places under Math.Round's default to-even midpoint
        /// rule, so 0.125 becomes 0.12 and 0.375 becomes 0.38.
        /// </summary>
        public void RefreshTaxSum()
        {
            TaxSum = Math.Round(new ContractTax().GetTaxSum(
                                        EffecDate.Value,
                                        TaxBase.Value,
                                        PrctBsAmnt.Value,
                                        Rate.Value), 2);
        }

        /// <summary>
        /// Also records the source contract tax's Id in ContractTaxId before TaxSum is recomputed.
        /// </summary>
        public void FillByContractTax(ContractTax pTax)
        {
            ContractTaxId = pTax.Id;
            WtCode = pTax.WtCode;
            WtName = pTax.WtName;
            EffecDate = pTax.EffecDate;
            PrctBsAmnt = pTax.PrctBsAmnt;
            Rate = pTax.Rate;
            Category = pTax.Category;
            RefreshTaxSum();
        }

        /// <summary>
        /// ContractTaxId, TaxBase and TaxSum are not taken from the line tax, and TaxSum is
        /// recomputed from this object's own TaxBase. The source's EffecDate is a non-nullable
        /// DateTime, so it always arrives with a value.
        /// </summary>
        public void FillByMeasurementLineTax(MeasurementLineTax pTax)
        {
            WtCode = pTax.WtCode;
            WtName = pTax.WtName;
            EffecDate = pTax.EffecDate;
            PrctBsAmnt = pTax.PrctBsAmnt;
            Rate = pTax.Rate;
            Category = pTax.Category;
            RefreshTaxSum();
        }

        /// <summary>
        /// Uses the same case-sensitive "P" test as MeasurementLineTax.
        /// </summary>
        public bool IsPaymentCategory()
        {
            return Category == "P";
        }
    }
}
