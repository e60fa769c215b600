/*
 * Bundles company, business partner, contract, representative, date range and classification
 * criteria for a readjustment query as public mutable fields.
 */
using System;

namespace ContractOne.DI.Contracts.Readjustment
{
    public class ReadjustmentQueryFilters
    {
        public int CompanyId;
        public string CardCode;
        public int ContractId;
        public string Representative;
        public DateTime StartDate;
        public DateTime EndDate;
        public int ClassificationId;

        /// <summary>
        /// Stores every argument as given, without checks, so an empty card code or an end date
        /// before the start date is kept unchanged.
        /// </summary>
        public ReadjustmentQueryFilters(int companyId, string cardCode, int contractId, string representative,
            DateTime startDate, DateTime endDate, int classificationId)
        {
            CompanyId = companyId;
            CardCode = cardCode;
            ContractId = contractId;
            Representative = representative;
            StartDate = startDate;
            EndDate = endDate;
            ClassificationId = classificationId;
        }
    }
}
