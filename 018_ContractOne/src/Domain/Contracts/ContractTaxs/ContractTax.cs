/*
 * Holds one tax entry on a contract with its rate, effective date and bases. Validate gathers
 * errors for a missing contract id or tax code instead of throwing, and RefreshTaxSum recomputes
 * TaxSum from the stored date, base, base percent and rate.
 */
using System;
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Contracts.ContractTaxs
{
    public class ContractTax
    {
        public int Id { get; set; }

        public int ContractId { get; set; }

        public string WtCode { get; set; }

        public string WtName { get; set; }

        public decimal Rate { get; set; }

        public DateTime EffecDate { get; set; }

        public decimal PrctBsAmnt { get; set; }

        public decimal TaxBase { get; set; }

        public decimal TaxCalcBase { get; set; }

        public decimal TaxSum { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// Returns the collection even when empty, so callers must inspect it; a ContractId of 0
        /// and a null or empty WtCode each add one exception.
        /// </summary>
        public Domain.Exeptions.Exceptions Validate()
        {
            Domain.Exeptions.Exceptions exceptions = new Domain.Exeptions.Exceptions();

            if (ContractId == 0)
            {
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidContractId)));
            }

            if (string.IsNullOrEmpty(WtCode))
            {
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidWhsCode)));
            }

            return exceptions;
        }

        public void RefreshTaxSum()
        {
            TaxSum = GetTaxSum(EffecDate, TaxBase, PrctBsAmnt, Rate);
        }

        /// <summary>
        /// Both percents are divided by 100: base 1000, PrctBsAmnt 50 and Rate 10 give 1000 × 0.5 ×
        /// 0.1 = 50. A date after midnight today, including a later time today, returns 0.
        /// </summary>
        public decimal GetTaxSum(DateTime pEffecDate, decimal pTaxBase, decimal pPrctBsAmnt, decimal pRate)
        {
            if (pEffecDate <= DateTime.Today)
            {
                return pTaxBase * (pPrctBsAmnt / 100) * (pRate / 100);
            }

            return 0;
        }
    }
}
