using IxreNia.Domain.Billings.MeasurementApportionments;
using IxreNia.Domain.Contracts;
using IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using IxreNia.Domain.Contracts.ContractLines.Installments;
using IxreNia.Domain.Measurements;
using IxreNia.Domain.Settings;
using IxreNia.Domain.Settings.Dtos;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
{
    public interface IReleaseInstallmentProcessService
    {
        /// <summary>
        /// Save measurement and close opened installments.
        /// </summary>
        void SaveMeasurementAndCloseOpenedInstallments(Contract contract, Setting setting, List<Installment> installments, Measurement measurement, DateTime serverDate);

        /// <summary>
        /// Add measurement apportionment.
        /// </summary>
        void AddMeasurementApportionment(MeasurementApportionment msrApportionment);

        /// <summary>
        /// Save documents and update measurement apportionments.  
        /// </summary>
        Task SaveDocumentsAndUpdateMeasurementApportionments(ReleaseCreationContext releaseCreationContext, PayloadStorageConfig payloadStorageConfig);

        /// <summary>
        /// Bills one apportionment through the given billing implementation.
        /// </summary>
        Task Bill(IBillingInstallmentBase billingInstallmentBase, MeasurementApportionment msrApp);
    }
}
