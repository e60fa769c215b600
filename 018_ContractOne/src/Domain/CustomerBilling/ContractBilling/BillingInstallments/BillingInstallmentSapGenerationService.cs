/*
 * Finishes a billing either by only marking it payment-provisioned or by creating its SAP document
 * and linking the result back to local records. ProcessBillingBySapGenerationRule takes the short
 * path when NotGenerateDocSap is set. Otherwise a marketing document is built and saved through
 * the retrying process service, and the returned number becomes billing.DocEntry. Only after that
 * does one transaction mark the billing provisioned and copy the DocEntry onto the installments of
 * the given measurements and onto each measurement apportionment, so the save must come before the
 * updates. The SAP save itself runs before, and outside, that transaction.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Integrity;
using System.Threading.Tasks;
using System.Collections.Generic;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Settings;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

public class BillingInstallmentSapGenerationService : IBillingInstallmentSapGenerationService
{
    private readonly IBillingService _billingService;
    private readonly IInstallmentService _installmentService;
    private readonly ITransactionControl _transactionControl;
    private readonly IInvoiceByBillingFac _invoiceByBillingFac;
    private readonly IMeasurementApportionmentService _measurementApportionmentService;
    private readonly IInvoiceByDocumentGroupCreateService _invoiceByDocumentGroupCreateService;
    private readonly IBillingInstallmentProcessService _billingInstallmentProcessService;

    public BillingInstallmentSapGenerationService(
        IBillingService billingService,
        IInstallmentService installmentService,
        ITransactionControl transactionControl,
        IInvoiceByBillingFac invoiceByBillingFac,
        IMeasurementApportionmentService measurementApportionmentService,
        IInvoiceByDocumentGroupCreateService invoiceByDocumentGroupCreateService,
        IBillingInstallmentProcessService billingInstallmentProcessService)
    {
        _billingService = billingService;
        _installmentService = installmentService;
        _transactionControl = transactionControl;
        _invoiceByBillingFac = invoiceByBillingFac;
        _measurementApportionmentService = measurementApportionmentService;
        _invoiceByDocumentGroupCreateService = invoiceByDocumentGroupCreateService;
        _billingInstallmentProcessService = billingInstallmentProcessService;
    }

    public async Task ProcessBillingBySapGenerationRule(Params.IBillingInstallmentParams billingInstallmentParams,
        Billing billing, IBillingInstallmentSapGenerationService.SapBillingContext sapBillingContext)
    {
        // No SAP document is made on this path, so installments and apportionments keep their
        // current DocEntry. Only the billing is updated, and outside any transaction.
        if (billingInstallmentParams.NotGenerateDocSap)
        {
            UpdateBillingPaymentProvisioned(billing);
            return;
        }

        await ProcessBillingWithSapDocument(billingInstallmentParams, billing, sapBillingContext)
            .ConfigureAwait(false);
    }

    private async Task ProcessBillingWithSapDocument(Params.IBillingInstallmentParams billingInstallmentParams,
        Billing billing, IBillingInstallmentSapGenerationService.SapBillingContext sapBillingContext)
    {
        IMarketingDocument marketingDocument = GetMarketingDocument(sapBillingContext.Setting, sapBillingContext.Contract, sapBillingContext.BusinessPlaceId,
            sapBillingContext.BillingCalcParams, billing);

        // This assignment must happen before the transactional updates, because both the
        // installment update and the apportionment update read the DocEntry set here.
        billing.DocEntry = await _billingInstallmentProcessService.SaveSapDocumentsWithRetry(marketingDocument,
                billing, sapBillingContext.PayloadStorageConfig, sapBillingContext.ServiceLayerUserCredentials,
                sapBillingContext.Setting)
            .ConfigureAwait(false);

        UpdateBillingAndRelatedDataAfterInvoice(sapBillingContext.MeasurementApportionments, billingInstallmentParams, billing, sapBillingContext.MeasurementIds);
    }

    private IMarketingDocument GetMarketingDocument(Setting setting, Contract contract, int businessPlaceId, IBillingCalcParams billCalcParams,
        Billing billing)
    {
        // Without an attached sales order, the invoice is built straight from the billing; with
        // one, it is built from the document group instead. Both builders receive the same
        // arguments.
        return !billing.HasSalesOrderAtached()
            ? _invoiceByBillingFac.GetInvoiceFromBilling(billing, contract, setting, businessPlaceId, billCalcParams)
            : _invoiceByDocumentGroupCreateService.GetInvoiceFromDocument(billing, contract, setting, businessPlaceId, billCalcParams);
    }

    private void UpdateBillingAndRelatedDataAfterInvoice(List<MeasurementApportionment> measurementApportionments,
        Params.IBillingInstallmentParams billingInstallmentParams, Billing billing, IEnumerable<int> measurementIds)
    {
        using ITransactionControl transaction = _transactionControl.StartTrans();

        // These three updates share the transaction opened just above, so they are persisted
        // together or not at all.
        UpdateBillingPaymentProvisioned(billing);

        UpdateInstallmentsDocEntry(billingInstallmentParams, billing.DocEntry, measurementIds);

        UpdateMeasurementApportionmentsDocEntry(measurementApportionments, billing);

        // Complete is reached only after all three updates succeed; an exception in any of them
        // skips it before the using block disposes the transaction.
        transaction.Complete();
    }

    private void UpdateBillingPaymentProvisioned(Billing billing)
    {
        billing.SetPaymentProvisioned();
        _billingService.Update(billing);
    }

    private void UpdateInstallmentsDocEntry(Params.IBillingInstallmentParams billingInstallmentParams,
        int docEntry, IEnumerable<int> measurementIds)
    {
        if (billingInstallmentParams.NotGenerateDocSap) return;

        List<Installment> installments = _installmentService.GetInstallmentsByMeasurementIds(measurementIds);
        // Every installment found for the measurement ids receives the same docEntry and is saved
        // one at a time. An empty id list, or one with no matches, changes nothing.
        foreach (Installment installment in installments)
        {
            installment.DocEntry = docEntry;
            _installmentService.Update(installment);
        }
    }

    private void UpdateMeasurementApportionmentsDocEntry(List<MeasurementApportionment> measurementApportionments,
        Billing billing)
    {
        foreach (MeasurementApportionment measurementApportionment in measurementApportionments)
        {
            // SetDocEntry receives the whole billing, so it relies on billing.DocEntry already
            // holding the saved document's number.
            measurementApportionment.SetDocEntry(billing);
            _measurementApportionmentService.Update(measurementApportionment);
        }
    }
}
