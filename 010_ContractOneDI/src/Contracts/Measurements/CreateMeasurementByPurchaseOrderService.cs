/*
 * Turns an imported purchase-order document into an approved provider measurement linked to a
 * contract, then records the outcome on the import and on the purchase order in SAP.
 * CreateMeasuremnetByPurchaseOrder drives the flow. FildMeasurement loads the import's lines and
 * fills the measurement header from the import and the contract, and CreateLines matches each item
 * to a contract line with enough balance. The measurement, the import and the purchase order's
 * U_MeasureId are written inside one transaction. Failures are routed by exception type to helpers
 * that store a reason on the import and set its status.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Measurements.Exceptions;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.Interfaces;
using log4net;
using Obberel.DI;
using SAPbobsCOM;
using System;
using System.Linq;

namespace ContractOne.DI.Contracts.Measurements
{
    public class CreateMeasurementByPurchaseOrderService : ICreateMeasurementByPurchaseOrderService
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ImportationService).Name);

        private readonly ISboDiService _sboDiService;
        private readonly IContractService _contractService;
        private readonly IContractLineService _contractLineService;
        public CreateMeasurementByPurchaseOrderService(ISboDiService sboDiService, IContractService contractService, IContractLineService contractLineService)
        {
            _sboDiService = sboDiService;
            _contractService = contractService;
            _contractLineService = contractLineService;
        }

        public void CreateMeasuremnetByPurchaseOrder(DocumentImport documents)
        {
            // contractId stays 0 unless FildMeasurement returns, so an SAP error raised while
            // building the measurement reaches SetReasonAndSetFieldsDocImport with 0.
            int contractId = 0;
            string purchaseOrderErrorMessage = "Erro ao atualizar o Pedido de Compra no SAP".i18n();
            try
            {
                var purchaseOrder = _sboDiService.GetByKey(BoObjectTypes.oPurchaseOrders, documents.DocRef);
                var measurement = FildMeasurement(documents, contractId);
                contractId = measurement.ContractId;

                // The measurement insert, the import update and the purchase-order update share
                // one transaction, and Complete is reached only after all three succeed, so an
                // exception in any of them skips it.
                using (TransManager tran = TransManager.GetTrans())
                {
                    measurement.Add();

                    // The import is pointed at the new measurement through DocEntry and marked
                    // Imported, so it carries the measurement's Id as its reference.
                    documents.DocEntry = measurement.Id;
                    documents.DocRefTypeEnum = DocRefTypeEnum.Measurement;
                    documents.StatusImportEnum = ImportStatusEnum.Imported;
                    documents.Update();

                    // Writes the measurement Id back to the purchase order's U_MeasureId user
                    // field so the order links to the measurement.
                    purchaseOrder.UserFields.Fields.Item("U_MeasureId").Value = measurement.Id;
                    _sboDiService.Update(purchaseOrder, purchaseOrderErrorMessage);
                    tran.Complete();

                    Logger.Debug("Medição Nº {0} criado com sucesso.".i18n(measurement.Id));
                }
            }
            catch (ExceptionSAPDI ex)
            {
                // SAP error code -2038 only stores a warning reason and leaves the import's status
                // and DocEntry as they were. Any other SAP error marks the import Imported, sets
                // DocEntry to contractId and adds an error reason.
                if (ex.ErrorCode == -2038)
                    SaveErrorReason(documents, ex, ReasonTypeEnum.Warning);
                else
                    SetReasonAndSetFieldsDocImport(documents, contractId, ex);

                Logger.ErrorFormat("[SAPDIError] : " + ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception, such as the plain Exceptions thrown by CreateLines, marks
                // the import as Error.
                SetImporterError(documents, ex);
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Builds one measurement line per distinct item code of the import. It throws if an item
        /// lacks contract balance, if a billing line's type differs from its contract line, or if
        /// no billing line results.
        /// </summary>
        private void CreateLines(DocumentImport purchaseOrder, bool accountsForParticipation, Measurement measurement, int contractId)
        {
            decimal lineTotalBalance = 0;
            int contractlineId = 0;

            var contractLines = _contractLineService.GetByContractId(contractId);

            // Import lines with the same ItemCode are merged: LineTotal, PriceUnit and Quantity
            // are summed, and the first line of the group later supplies the other fields. For
            // example, two lines of item A with totals 80 and 120 give one group with LineTotal
            // 200.
            var fieldPurchaseOrder = purchaseOrder.Lines.GroupBy(x => x.ItemCode).Select(g => new
            {
                ItemCode = g.Key,
                LineTotal = g.Sum(x => x.LineTotal),
                PriceUnit = g.Sum(x => x.PriceUnit),
                Quantity = g.Sum(x => x.Quantity),
                Lines = g.ToList()
            }).ToList();

            foreach (var purchaseOrderLine in fieldPurchaseOrder)
            {
                // Reset for each item so a choice made for the previous item is not reused.
                lineTotalBalance = 0;
                contractlineId = 0;
                var measurementLine = DBContractOne.CreateObject<MeasurementLine>();

                var contractLine = contractLines.Where(x => x.ItemCode == purchaseOrderLine.ItemCode).ToList();
                // Picks this item's contract line with the largest LineTotalBalance above 0, and
                // on ties the earlier line wins because the test is strictly greater. For example,
                // balances 100 and 250 pick the 250 line. If no line has a positive balance,
                // contractlineId stays 0 and lineTotalBalance stays 0.
                contractLine.ForEach(x =>
                {
                    if (x.LineTotalBalance > lineTotalBalance)
                    {
                        lineTotalBalance = x.LineTotalBalance;
                        contractlineId = x.Id;
                    }
                });

                var purchaseOrderLineTotal = purchaseOrder.Lines.Where(x => x.ItemCode == purchaseOrderLine.ItemCode).Sum(x => x.LineTotal);
                // Throws InsufficientBalanceException when the item's total exceeds the chosen
                // balance. In the example, 200 against 250 passes, while any positive total with
                // no matching contract line fails here with id 0.
                ValidLineTotalIsGreaterThanLineTotalBalance(purchaseOrderLineTotal, lineTotalBalance, contractlineId);

                measurementLine.FillByDocumentImportLine(purchaseOrderLine.Lines.First(), contractLine.First(x => x.Id == contractlineId), purchaseOrderLine.LineTotal, purchaseOrderLine.PriceUnit, purchaseOrderLine.Quantity);
                // Items whose measurement line is not billed by measurement are dropped without
                // error.
                if (!measurementLine.IsBillingMeasurement())
                    continue;
                else
                {
                    var contractLineItem = contractLine.First(x => x.Id == contractlineId).BillingType;

                    if (contractLineItem != measurementLine.BillingType)
                        throw new Exception("O item do contrato correspondente ao item do pedido de compra não tem seu faturamento por medição.".i18n());

                    measurement.Lines.Add(measurementLine);
                }
            }
            // At least one billing-by-measurement line is required for the measurement to be
            // created.
            if (measurement.Lines.Any() == false)
                throw new Exception("Não foi encontrado nenhum item com faturamento por medição.".i18n());
        }

        /// <summary>
        /// Fills the measurement header from the import and from the contract looked up by the
        /// import's ContractCode, then adds the lines. documentImport is the same object as
        /// documents, so the caller's Lines are replaced by the rows stored for this import.
        /// </summary>
        public Measurement FildMeasurement(DocumentImport documents, int contractId)
        {
            var measurement = DBContractOne.CreateObject<Measurement>();

            var documentImport = documents;
            documentImport.Lines = DBContractOne.GetAll<DocumentImportLine>(new System.Collections.Generic.KeyValuePair<string, object>(DocumentImportLine.FieldsName.DocumentImportId, documents.Id));
            var contract = _contractService.Get(documents.ContractCode);
            contractId = contract.Id;

            measurement.CompanyId = documentImport.CompanyID;
            measurement.CardCode = documentImport.CardCode;
            measurement.ContractTypeEnum = ContractTypeEnum.Provider;
            measurement.CardName = documentImport.CardName;
            measurement.DueDate = documentImport.DocDueDate;
            measurement.Comments = documentImport.Comments;

            measurement.Currency = documentImport.DocCur;
            measurement.DateAdd = documentImport.DocDate;
            // CreateDate comes from the database server clock, while DateAdd comes from the
            // import's document date.
            measurement.CreateDate = DataBaseAdapter.GetServerDate();

            // The next three fields are taken from the import only when the import holds a
            // non-zero or non-empty value.
            if (documentImport.DiscPrcnt != 0 && contract.AccountsForParticipation == false)
                measurement.DiscPrcnt = documentImport.DiscPrcnt;

            if (documentImport.GroupNum != 0)
                measurement.GroupNum = documentImport.GroupNum;

            if (string.IsNullOrEmpty(documentImport.PayMethod) == false)
                measurement.PaymentMethod = documentImport.PayMethod;

            // Creator, status and source are fixed. Every measurement from this path starts
            // Approved, its purchase-order status is Approved and PurchaseOrderId is the import's
            // DocRef.
            measurement.ContractId = contract.Id;
            measurement.CreatedByEnum = SourceApplicationEnum.ServiceMeasurement;
            measurement.StatusEnum = MeasurementStatusEnum.Approved;
            measurement.SourceEnum = MeasurementSourceEnum.Medicao;
            measurement.StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Approved;
            measurement.PurchaseOrderId = documentImport.DocRef;

            CreateLines(documentImport, contract.AccountsForParticipation, measurement, contractId);

            return measurement;
        }

        /// <summary>
        /// Equal amounts pass, and only a strictly larger total throws.
        /// </summary>
        public void ValidLineTotalIsGreaterThanLineTotalBalance(decimal lineTotal, decimal lineTotalBalance, int contractlineId)
        {
            if (lineTotal > lineTotalBalance)
                throw new InsufficientBalanceException(contractlineId);
        }

        /// <summary>
        /// Stores the reason row directly through Add and leaves the import's status untouched.
        /// </summary>
        private void SaveErrorReason(DocumentImport docImport, Exception ex, ReasonTypeEnum type)
        {
            var reason = DBContractOne.CreateObject<DocumentImportReason>();
            reason.DocumentImportId = docImport.Id;
            reason.LogTypeEnum = type;
            reason.Message = ex.Message;
            reason.Add();
        }

        /// <summary>
        /// Adds an error reason, marks the import Imported and sets DocEntry to contractId inside
        /// one transaction.
        /// </summary>
        private void SetReasonAndSetFieldsDocImport(DocumentImport docImport, int contractId, Exception ex)
        {
            using (TransManager tran = TransManager.GetTrans())
            {
                SetErrorReason(docImport, ex);
                docImport.StatusImportEnum = ImportStatusEnum.Imported;
                docImport.DocEntry = contractId;
                docImport.Update();
                tran.Complete();
            }
        }

        /// <summary>
        /// Attaches the reason to docImport.Reasons instead of calling Add, and copies the inner
        /// exception's message when there is one. The callers then Update the import inside their
        /// transaction.
        /// </summary>
        private void SetErrorReason(DocumentImport docImport, Exception ex)
        {
            var reason = DBContractOne.CreateObject<DocumentImportReason>();
            reason.LogTypeEnum = ReasonTypeEnum.Error;
            reason.Message = ex.Message;
            if (ex.InnerException != null)
                reason.InnerMessageError = ex.InnerException.Message;

            docImport.Reasons.Add(reason);
        }

        /// <summary>
        /// Works like SetReasonAndSetFieldsDocImport, but sets the status to Error and leaves
        /// DocEntry unchanged.
        /// </summary>
        private void SetImporterError(DocumentImport docImport, Exception ex)
        {
            using (TransManager tran = TransManager.GetTrans())
            {
                SetErrorReason(docImport, ex);

                docImport.StatusImportEnum = ImportStatusEnum.Error;
                docImport.Update();
                tran.Complete();
            }
        }
    }
}
