/*
 * Declares grouped installment release. AllowBill is the entry point over many documents. The
 * other two members work on one measurement: one creates a grouped apportionment, and the other
 * turns an apportionment into a document creation context.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup
{
    public interface IReleaseInstallmentGroupService
    {
        Task<ContractOneResultResponse> AllowBill(
            Action<int> progressBarArgs,
            IEnumerable<DocumentToAllowDto> installmentToAllowDtos,
            BillingCalculationProcess billCalcProcess);

        /// <summary>
        /// Takes the params builder rather than built params, so the implementation can add its own
        /// values before calling Build.
        /// </summary>
        Task<ReleaseDocumentCreationContext> AddMeasurementApportionment(
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder, 
            Contract contract,
            ClassificationAllowFutureDeliveyInvoiceDTO classificationDto,
            Measurement measurement,
            MeasurementApportionment measurementApportionment);

        /// <summary>
        /// installmentSequence is optional and is 0 when omitted.
        /// </summary>
        MeasurementApportionment CreateMeasurementApprortionmentsGroup(Measurement measurement, Contract contract, Setting setting, DateTime serverDate, int installmentSequence = default);
    }
}
