/*
 * Declares the contract for measurement provisions. It covers filtered reads, provisioning
 * approved measurements singly or grouped under a Setting, and cancelling approved or provisioned
 * ones. It also covers validation and tax-model lookup, alongside the same three progress events
 * as the other provision services.
 */
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TaxModelUsers;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    public interface IMeasurementProvisionService
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;
        List<MeasurementProvision> GetMeasurementProvisions(IProvisionFilter filters);

        void ProvisionMeasurementsApproveds(List<MeasurementProvision> provisions, IProvisionParam provisionParam);

        void ProvisionMeasurementsApprovedsGroup(List<MeasurementProvision> provisions, IProvisionParam provisionParam, Setting setting);

        void ProvisionMeasurements(List<MeasurementProvision> provisions, IProvisionParam provisionParam);
        void CancelMsrApproveds(List<MeasurementProvision> provisions);

        /// <summary>
        /// The false default belongs to this declaration: calls made through
        /// IMeasurementProvisionService get it at the call site, whatever default an implementation
        /// declares.
        /// </summary>
        void CancelMsrProvisioneds(List<MeasurementProvision> provisions, bool cancelMeasurement = false);

        void SetInstallmentsDocEntry(Measurement measurement);

        PurchaseTaxModelUser GetPurchaseTaxModelUser(int companyId, int measurementId);

        void ValidateMeasurement(Measurement measurement, int measurementId);
        void ValidOnProvision(Measurement measurement, MeasurementProvision provision);
    }
}
