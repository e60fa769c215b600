/*
 * Carries provision query criteria as settable properties, plus two methods returning
 * IProvisionFilter so the status presets can be chained while building a filter.
 */
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    public interface IProvisionFilter
    {
        string CompanyDb { get; set; }
        int BplId { get; set; }
        string CardCode { get; set; }
        string ProjectId { get; set; }
        string PaymentMethodCode { get; set; }
        int ContractId { get; set; }
        int ClassificationId { get; set; }
        string Representative { get; set; }
        MeasurementStatusEnum MeasurementStatus { get; set; }
        /// <summary>
        /// DateType is a plain string, and several query methods take their own dateType argument
        /// beside the filter.
        /// </summary>
        string DateType { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime EndDate { get; set; }

        IProvisionFilter SetMeasurementStatusApproved();
        IProvisionFilter SetMeasurementStatusProvisioned();
    }
}
