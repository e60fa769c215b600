/*
 * Declares the release process steps: persisting a measurement with its installments, adding
 * apportionments, saving documents while updating apportionments, and billing. Bill receives the
 * billing base as an argument. This lets the release flow hand off to installment billing through
 * the interface alone, without a concrete implementation.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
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
        /// Like the document save, this is asynchronous. It takes a single apportionment, so each
        /// call bills one apportionment.
        /// </summary>
        Task Bill(IBillingInstallmentBase billingInstallmentBase, MeasurementApportionment msrApp);
    }
}
