using IxreNia.Domain.Billings.BillingCalculations;
using IxreNia.Domain.Billings.MeasurementApportionments;
using IxreNia.Domain.Contracts;
using IxreNia.Domain.Contracts.Classifications.DTOs;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using IxreNia.Domain.Exceptions;
using IxreNia.Domain.Measurements;
using IxreNia.Domain.Settings;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup
{
    public interface IReleaseInstallmentGroupService
    {
        /// <summary>
        /// Releases a group of installments under a single calculation process.
        /// </summary>
        Task<IxreNiaResultResponse> AllowBill(
            Action<int> progressBarArgs,
            IEnumerable<DocumentToAllowDto> installmentToAllowDtos,
            BillingCalculationProcess billCalcProcess);

        /// <summary>
        /// Returns the creation context built for the apportionment, using the order params
        /// builder.
        /// </summary>
        Task<ReleaseDocumentCreationContext> AddMeasurementApportionment(
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder, 
            Contract contract,
            ClassificationAllowFutureDeliveyInvoiceDTO classificationDto,
            Measurement measurement,
            MeasurementApportionment measurementApportionment);

        /// <summary>
        /// installmentSequence defaults to 0 when not given.
        /// </summary>
        MeasurementApportionment CreateMeasurementApprortionmentsGroup(Measurement measurement, Contract contract, Setting setting, DateTime serverDate, int installmentSequence = default);
    }
}
