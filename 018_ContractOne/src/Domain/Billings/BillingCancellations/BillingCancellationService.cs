/*
 * Cancels billings, measurement apportionments and partial releases. Each id runs in its own
 * legacy and domain transactions with a fresh cancellation context. Cancelling a billing cancels
 * its SAP invoice, its lines' measurements and apportionments, and the other billings and
 * apportionments of those measurements. Cancelling an apportionment cancels its sales order, then
 * its billing or, if it has none, its measurement. These methods recurse into each other and stop
 * because each returns early once its entity is canceled, which relies on the context's cached
 * instances. Entity updates are written only when the context saves at the end of each id.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.BillingCancellations.Exceptions;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.Exceptions;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.ApprovalRequests;
using ContractOne.Domain.Sbo.SboDiApi;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Billings.BillingCancellations
{
    public class BillingCancellationService : IBillingCancellationService
    {
        public BillingCancellationService(
            IBillingRepository billingRepository,
            IBillingLineRepository billingLineRepository,
            IMeasurementApportionmentRepository measurementApportionmentRepository,
            ISboDiService sboDiService,
            IApprovalRequestSboService approvalRequestSboService,
            IBillingCancellationLegacyOperations legacyOperations,
            IPercentageCalculator percentageCalculator,
            ITransactionControl transactionControl)
        {
            _billingRepository = billingRepository;
            _billingLineRepository = billingLineRepository;
            _measurementApportionmentRepository = measurementApportionmentRepository;
            _sboDiService = sboDiService;
            _approvalRequestSboService = approvalRequestSboService;
            _legacyOperations = legacyOperations;
            _percentageCalculator = percentageCalculator;
            _transactionControl = transactionControl;
        }

        /// <summary>
        /// These constants locate the invoice table and the user field where the cancellation
        /// justification is written before the invoice is cancelled.
        /// </summary>
        private const string InvoiceTableName = "OINV";
        private const string JustificationUserField = "TX_Just";
        private const string InvoiceCancellationErrorMessage = "Não foi possível criar documento do cancelamento para nota fiscal de saída.";

        private readonly IBillingRepository _billingRepository;
        private readonly IBillingLineRepository _billingLineRepository;
        private readonly IMeasurementApportionmentRepository _measurementApportionmentRepository;
        private readonly ISboDiService _sboDiService;
        private readonly IApprovalRequestSboService _approvalRequestSboService;
        private readonly IBillingCancellationLegacyOperations _legacyOperations;
        private readonly IPercentageCalculator _percentageCalculator;
        private readonly ITransactionControl _transactionControl;

        public void CancelBillings(IEnumerable<int> billingIds, string justification, Action<int> progressBarArgs)
        {
            CancelEachInTransaction(billingIds.ToList(), (context, billingId) => CancelBilling(context, billingId, justification), progressBarArgs);
        }

        public void CancelMeasurementApportionments(IEnumerable<int> measurementApportionmentIds, string justification, Action<int> progressBarArgs)
        {
            CancelEachInTransaction(measurementApportionmentIds.ToList(), (context, msrAppId) => CancelMeasurementApportionment(context, msrAppId, justification), progressBarArgs);
        }

        public void CancelPartialReleases(IEnumerable<int> measurementApportionmentIds, Action<int> progressBarArgs)
        {
            // Somente liberações parciais são canceladas
            var ids = measurementApportionmentIds.ToList();
            // Only apportionments waiting for release qualify. The ids are then filtered from the
            // original list, so the caller's order is kept and ids the repository did not return
            // are dropped.
            var releaseMsrApportionmentIds = new HashSet<int>(_measurementApportionmentRepository.GetByIds(ids).Where(c => c.IsWaitingRelease()).Select(c => c.Id));
            var releaseMsrAppIdsToCancel = ids.Where(releaseMsrApportionmentIds.Contains).ToList();
            // Partial releases are cancelled without a justification.
            CancelEachInTransaction(releaseMsrAppIdsToCancel, (context, msrAppId) => CancelMeasurementApportionment(context, msrAppId, null), progressBarArgs);
        }

        /// <summary>
        /// For each id, this opens the legacy and domain transactions, runs the cancel action
        /// against a new context, flushes the queued updates, then completes both transactions. An
        /// exception leaves the using blocks without Complete and stops the loop, while the ids
        /// processed earlier have already completed.
        /// </summary>
        private void CancelEachInTransaction(IReadOnlyList<int> ids, Action<BillingCancellationContext, int> cancel, Action<int> progressBarArgs)
        {
            var i = 0;

            foreach (var id in ids)
            {
                using (var legacyTransaction = _legacyOperations.BeginTransaction())
                using (var transactionControl = _transactionControl.StartTrans())
                {
                    var billingCancellationContext = new BillingCancellationContext(legacyTransaction.SapCompany, _billingRepository, _measurementApportionmentRepository);
                    cancel(billingCancellationContext, id);
                    billingCancellationContext.SaveChanges();

                    legacyTransaction.Complete();
                    transactionControl.Complete();
                }

                // Progress is reported after each id; for example, the second of four ids calls
                // CalcPercentageProcess(2, 4).
                progressBarArgs?.Invoke(_percentageCalculator.CalcPercentageProcess(++i, ids.Count));
            }
        }

        private void CancelBilling(BillingCancellationContext context, int billingId, string justification)
        {
            // A missing billing throws. An already canceled billing returns at once, which ends
            // the recursion with CancelMeasurementApportionment.
            var billing = context.GetBilling(billingId) ?? throw new BillingNotFoundException(billingId);

            if (billing.IsStatusCanceled())
                return;

            CancelInvoice(context.SapCompany, billing, justification);
            // The status is set in memory before the cascade, so re-entrant calls for this billing
            // that arrive through its apportionments see it as canceled and return.
            billing.BillingStatusEnum = BillingStatusEnum.Canceled;
            context.Update(billing);

            // Lines are processed in id order, so the cascade visits measurements in a stable
            // order.
            var lines = _billingLineRepository.GetByBillingId(billing.Id).OrderBy(c => c.Id).ToList();
            foreach (var line in lines)
                CancelMeasurement(context, line.MeasurementId, line.SalesOrderDocEntry, justification);

            // Documentos vinculados a mesma medição (se tiver)
            CancelLinkedDocuments(context, billing.Id, lines, justification);
        }

        private void CancelInvoice(ICompany company, Billing billing, string justification)
        {
            // Não foi gerado NF, apenas movimento da medição.
            if (billing.DocEntry == 0)
                return;

            // An invoice that SAP already shows as cancelled is skipped, so neither the
            // justification nor the cancellation is repeated.
            var doc = _sboDiService.GetByKey(company, BoObjectTypes.oInvoices, billing.DocEntry);

            if (doc.IsDocumentCancelled())
                return;

            try
            {
                // The justification is written to the invoice before it is cancelled. A failure is
                // wrapped in InvoiceJustificationUpdateException and stops before CancelInvoice.
                _sboDiService.UpdateUserField(company, InvoiceTableName, billing.DocEntry, JustificationUserField, justification);
            }
            catch (Exception ex)
            {
                throw new InvoiceJustificationUpdateException(ex);
            }

            _sboDiService.CancelInvoice(company, doc, false, InvoiceCancellationErrorMessage.i18n());
        }

        private void CancelLinkedDocuments(BillingCancellationContext context, int billingId, IEnumerable<BillingLine> lines, string justification)
        {
            foreach (var measurementId in lines.Select(c => c.MeasurementId).Distinct())
            {
                // The repository call excludes the billing being cancelled; each other
                // non-canceled billing of the measurement is cancelled with the same
                // justification.
                var otherBillings = _billingRepository.GetNotCanceledByMeasurementId(measurementId, billingId);
                foreach (var otherBilling in otherBillings)
                    CancelBilling(context, otherBilling.Id, justification);

                var msrApportionments = context.GetMeasurementApportionmentsByMeasurementId(measurementId).Where(c => !c.IsCanceled).ToList(); // Remove os cancelados para não dar erro de 'Não é possível cancelar pré-fatura'.
                foreach (var msrApportionment in msrApportionments)
                    CancelMeasurementApportionment(context, msrApportionment.Id, justification);
            }
        }

        /// <summary>
        /// The measurement is cancelled through the legacy operations first. Then either the single
        /// apportionment tied to the given sales order or every apportionment of the measurement is
        /// cancelled.
        /// </summary>
        private void CancelMeasurement(BillingCancellationContext context, int measurementId, int salesOrderDocEntryToCancel, string justification)
        {
            _legacyOperations.CancelMeasurement(measurementId);

            var msrApportionments = context.GetMeasurementApportionmentsByMeasurementId(measurementId);
            if (salesOrderDocEntryToCancel != 0)
            {
                // Cancelar apenas pedido
                var msrApportionmentToCancel = msrApportionments.FirstOrDefault(c => c.SalesOrderDocEntry == salesOrderDocEntryToCancel) ?? throw new MeasurementApportionmentBySalesOrderNotFoundException(salesOrderDocEntryToCancel);
                // The targeted apportionment gets a null justification, which is passed on to its
                // billing if that billing is cancelled in the cascade.
                CancelMeasurementApportionment(context, msrApportionmentToCancel.Id, null);
            }
            else
            {
                // Cancelar todos pedidos
                foreach (var msrApportionment in msrApportionments)
                    CancelMeasurementApportionment(context, msrApportionment.Id, justification);
            }
        }

        private void CancelMeasurementApportionment(BillingCancellationContext context, int msrApportionmentId, string justification)
        {
            // A missing apportionment throws. An already canceled one returns at once, which stops
            // repeated visits during the cascade.
            var msrApportionment = context.GetMeasurementApportionment(msrApportionmentId) ?? throw new MeasurementApportionmentDontFoundException(msrApportionmentId);

            if (msrApportionment.IsCanceled)
                return;

            // A BillingId of 0 means the apportionment has no billing, and no lookup is made.
            var billing = msrApportionment.BillingId == 0 ? null : context.GetBilling(msrApportionment.BillingId);

            if (msrApportionment.HasSalesOrderAtached())
            {
                // A sales order is not cancelled while its billing is still active. The exception
                // aborts the whole transaction for the current id.
                if (billing != null && !billing.IsStatusCanceled())
                    throw new MeasurementApportionmentWithPartialBillingException();

                CancelSalesOrder(context.SapCompany, msrApportionment);
            }

            // The apportionment is marked canceled before the cascade, so calls that come back to
            // it return early.
            msrApportionment.StatusEnum = MeasurementApportionmentStatusEnum.Canceled;
            context.Update(msrApportionment);

            // Precisa cancelar fatura como é a última fase.
            if (billing == null) // Job BillingAutomatic pode ter gerado medição + pedido, mas não gerar fatura.
                CancelMeasurement(context, msrApportionment.MeasurementId, 0, null);
            else
                CancelBilling(context, billing.Id, justification);
        }

        private void CancelSalesOrder(ICompany company, MeasurementApportionment msrApportionment)
        {
            // Apportionments that need approval are cancelled by draft through the approval
            // request service; the others have their sales order cancelled directly.
            if (msrApportionment.CheckApproval())
                _approvalRequestSboService.CancelByDraft(company, msrApportionment.SalesOrderDocEntry, BoObjectTypes.oOrders);
            else
                _sboDiService.CancelDocument(company, BoObjectTypes.oOrders, msrApportionment.SalesOrderDocEntry);
        }
    }
}
