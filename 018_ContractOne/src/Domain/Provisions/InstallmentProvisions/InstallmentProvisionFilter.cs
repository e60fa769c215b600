/*
 * Holds criteria for selecting installment provisions by business place, partner, project, payment
 * method, contract and a date range.
 */
using System;

namespace ContractOne.Domain.Provisions.InstallmentProvisions
{
    public class InstallmentProvisionFilter
    {
        public int BplId { get; set; }
        public string CardCode { get; set; }
        public string ProjectId { get; set; }
        public string PaymentMethodCode { get; set; }
        public int ContractId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// An unset DateTime defaults to MinValue, so these checks treat a never-assigned bound as
        /// absent.
        /// </summary>
        public bool HasStartDate() => StartDate > DateTime.MinValue;
        public bool HasEndDate() => EndDate > DateTime.MinValue;
    }
}
