/*
 * Holds the criteria passed to GetMeasurementProvisions, such as company, branch, partner,
 * project, contract, date range and measurement status.
 */
using System;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    public class ProvisionFilter : IProvisionFilter
    {
        public string CompanyDb { get; set; }
        public int BplId { get; set; }
        public string CardCode { get; set; }
        public string ProjectId { get; set; }
        public string PaymentMethodCode { get; set; }
        public int ContractId { get; set; }
        public int ClassificationId { get; set; }
        public string Representative { get; set; }
        public string DateType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public MeasurementStatusEnum MeasurementStatus { get; set; }

        /// <summary>
        /// The status setters return the same instance, so they can be chained straight after
        /// construction, for example new ProvisionFilter().SetMeasurementStatusProvisioned().
        /// </summary>
        public IProvisionFilter SetMeasurementStatusApproved()
        {
            MeasurementStatus = MeasurementStatusEnum.Approved;
            return this;
        }

        public IProvisionFilter SetMeasurementStatusProvisioned()
        {
            MeasurementStatus = MeasurementStatusEnum.PaymentProvisioned;
            return this;
        }
    }

}
