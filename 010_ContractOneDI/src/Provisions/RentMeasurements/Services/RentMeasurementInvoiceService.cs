/*
 * Turns the purchase order behind a rent measurement into an SAP Business One purchase invoice,
 * then records that invoice locally; it also cancels such an invoice. SaveRentMeasurementInvoice
 * loads the order by DocEntry and builds the invoice: header fields first, then one line per order
 * line, with withholding tax added when the measurement uses a sprayed classification with a tax
 * value range. After the invoice is added, the measurement is marked provisioned, the order is
 * closed and the measurement is saved. Only then is a RentMeasurementInvoice row written.
 * Cancelling goes through the cancel-document service and then flags that row as canceled.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.RentMeasurements;
using ContractOne.DI.Provisions.RentMeasurements.Queries;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Linq;

using MeasurementContract = ContractOne.DI.Measurements.Measurement;

namespace ContractOne.DI.Provisions.RentMeasurements.Services
{
    /// <summary>
    /// Apart from the injected collaborators and a helper made in the constructor, the service
    /// keeps no state, so each call works only on the documents it creates or loads.
    /// </summary>
    public class RentMeasurementInvoiceService : IRentMeasurementInvoiceService
    {
        private ISboRepository _sboRepository;
        private ICancelDocumentSboService _cancelDocSboServ;
        private IRentMeasurementItemQuery _rentMsrItemQuery;
        private IPurchaseTaxService _purchaseTaxServ;
        private UserFieldHelper _userFieldHelper;

        public RentMeasurementInvoiceService(
            ISboRepository sboRepository,
            ICancelDocumentSboService cancelDocSboService,
            IRentMeasurementItemQuery rentMsrItemQuery,
            IPurchaseTaxService purchaseTaxService)
        {
            _sboRepository = sboRepository;
            _cancelDocSboServ = cancelDocSboService;
            _rentMsrItemQuery = rentMsrItemQuery;
            _purchaseTaxServ = purchaseTaxService;
            _userFieldHelper = new UserFieldHelper();
        }


        /// <summary>
        /// The SAP invoice is added before the local record. If the record's Add fails, the invoice
        /// already exists in SAP. The return value is the local record's Id, while the SAP key is
        /// kept in DocEntry.
        /// </summary>
        public int SaveRentMeasurementInvoice(RentMeasurementOrder order, MeasurementContract measurement, BillingCalcParams billCalcParams)
        {
            int invoiceId = SaveInvoice(order, measurement, billCalcParams);

            RentMeasurementInvoice rentMsrInvoice = DBContractOne.CreateObject<RentMeasurementInvoice>();
            // invoiceId is the key that GetNewObjectKey returned right after the invoice was
            // added.
            rentMsrInvoice.DocEntry = invoiceId;
            rentMsrInvoice.CardCode = order.CardCode;
            rentMsrInvoice.CardName = order.CardName;
            // The total is copied from the order view, not read back from the posted invoice.
            rentMsrInvoice.DocTotal = order.DocTotal;
            rentMsrInvoice.RentMeasurementId = order.RentMeasurementId;
            rentMsrInvoice.Add();

            return rentMsrInvoice.Id;
        }

        /// <summary>
        /// Throws when no purchase order has that key. Otherwise it returns a live COM document
        /// that the caller has to release.
        /// </summary>
        private Documents GetPurchaseOrder(int docEntry)
        {
            Documents purchaseOrder = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseOrders);

            if (!_sboRepository.GetByKey(purchaseOrder, docEntry))
                throw new Exception($"Não foi possível localizar o pedido de compra [{docEntry}]");

            return purchaseOrder;
        }

        /// <summary>
        /// Order matters. The measurement is flagged provisioned only after the invoice is added,
        /// and the order is closed only after that. If adding the invoice throws, none of these
        /// measurement changes run.
        /// </summary>
        private int SaveInvoice(RentMeasurementOrder msrOrder, MeasurementContract measurement, BillingCalcParams billCalcParams)
        {
            var company = measurement.GetSboCompany(); ;
            var msrProvSbo = new MeasurementProvisionSbo(company, measurement, null);
            var msrTaxSbo = new MeasurementTaxSbo(company, measurement, null);

            Documents purchaseOrder = GetPurchaseOrder(msrOrder.DocEntry);
            int invoiceId = SaveInvoice(msrOrder.RentMeasurementViewModel, measurement, purchaseOrder, msrProvSbo, billCalcParams);
            measurement.SetProvisioned();
            CloseDocument(purchaseOrder);

            measurement.SetInstallmentDocEntry();
            // Persists both the provisioned flag and the installment doc entry set above in a
            // single update.
            measurement.Update();

            // Frees the order's COM object once closing no longer needs it.
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(purchaseOrder);

            return invoiceId;
        }

        private int SaveInvoice(
            RentMeasurementViewModel rentMsrViewModel,
            MeasurementContract measurement,
            Documents purchaseOrder,
            MeasurementProvisionSbo msrProvSbo,
            BillingCalcParams billCalcParams)
        {
            Documents invoice = CreateInvoice(purchaseOrder, rentMsrViewModel, measurement, msrProvSbo, billCalcParams);
            return AddInvoice(invoice);
        }

        /// <summary>
        /// Releasing the invoice before reading the key is fine, because the new key comes from the
        /// repository's company connection. It must still be read straight after Add, before
        /// anything else is added.
        /// </summary>
        private int AddInvoice(Documents invoice)
        {
            _sboRepository.Add(invoice, "Erro ao provisionar medição (Nota Fiscal de Entrada) no SAP.");
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(invoice);

            return _sboRepository.GetNewObjectKey();
        }

        /// <summary>
        /// Builds the invoice in memory only; nothing is posted here. Header values come from the
        /// purchase order, except the sequence, the dates when configured, and the branch.
        /// </summary>
        private Documents CreateInvoice(
            Documents purchaseOrder,
            RentMeasurementViewModel rentMsrViewModel,
            MeasurementContract measurement,
            MeasurementProvisionSbo msrProvSbo,
            BillingCalcParams billCalcParams)
        {
            int bplId = billCalcParams.BplId;
            var invoice = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseInvoices);
            // SeqCode is cast straight to int, so the tax model must supply a sequence.
            invoice.SequenceCode = (int)billCalcParams.PurchaseTaxModelUser.SeqCode;
            invoice.DocCurrency = purchaseOrder.DocCurrency;
            invoice.CardCode = purchaseOrder.CardCode;
            invoice.CardName = purchaseOrder.CardName;
            invoice.DocDueDate = purchaseOrder.DocDueDate;
            SetDocDateAndTaxDate(invoice, billCalcParams, purchaseOrder);
            invoice.Project = purchaseOrder.Project;
            invoice.DocType = BoDocumentTypes.dDocument_Items;
            invoice.Comments = $"Baseado na Medição [{measurement.Id}] do Contrato [{measurement.ContractId}]";

            // Each optional field is copied only when the order has a value, so otherwise the
            // invoice keeps SAP's default.
            if (!string.IsNullOrEmpty(purchaseOrder.ShipToCode)) invoice.ShipToCode = purchaseOrder.ShipToCode;
            if (!string.IsNullOrEmpty(purchaseOrder.PayToCode)) invoice.PayToCode = purchaseOrder.PayToCode;
            if (decimal.Zero != purchaseOrder.AttachmentEntry) invoice.AttachmentEntry = purchaseOrder.AttachmentEntry;
            if (!string.IsNullOrWhiteSpace(purchaseOrder.SeriesString)) invoice.SeriesString = purchaseOrder.SeriesString;
            if (Obberel.Framework.ConvertExtentions.To<double>(purchaseOrder.DiscountPercent) != 0) invoice.DiscountPercent = purchaseOrder.DiscountPercent;
            if (Obberel.Framework.ConvertExtentions.To<decimal>(purchaseOrder.PaymentGroupCode) != decimal.Zero) invoice.PaymentGroupCode = purchaseOrder.PaymentGroupCode;
            if (!string.IsNullOrEmpty(purchaseOrder.PaymentMethod)) invoice.PaymentMethod = purchaseOrder.PaymentMethod;

            // A branch id of zero or less means no branch, and the assignment is skipped.
            if (bplId > decimal.Zero) invoice.BPL_IDAssignedToInvoice = bplId;

            // SequenceSerial is read from the new, unposted invoice, so the field gets whatever
            // value the document holds at this point.
            invoice.UserFields.Fields.Item("U_Source_Id_NF").Value = Obberel.Framework.ConvertExtentions.To<string>(invoice.SequenceSerial);
            invoice.UserFields.Fields.Item("U_ContractId").Value = measurement.ContractId;
            invoice.UserFields.Fields.Item("U_MeasureId").Value = measurement.Id;

            CreateLines(invoice, purchaseOrder, rentMsrViewModel, measurement, bplId, msrProvSbo);

            // Types the document as a provision only after all lines exist.
            _sboRepository.SetType(invoice, ContractOne.DI.Sbo.DocumentSboTypeEnum.Provision);
            return invoice;
        }

        /// <summary>
        /// Copies every order line into the invoice and links it back to its source. A new Lines
        /// collection already holds one empty line, so Add is called only before the second and
        /// later lines. For example, a three-line order calls Add twice.
        /// </summary>
        private void CreateLines(Documents invoice,
            Documents purchaseOrder,
            RentMeasurementViewModel rentMsrViewModel,
            MeasurementContract measurement,
            int bplId, MeasurementProvisionSbo msrProvSbo)
        {
            var measurementTaxValueRange = DBContractOne.CreateObject<RentMeasurementTaxValueRange>();

            // Withholding is driven by the tax value range only when a range id is set and the
            // classification is sprayed. Either condition failing skips all tax-line work.
            bool isSprayedDefinedRange = !decimal.Zero.Equals(rentMsrViewModel.TaxValueRangeId) && rentMsrViewModel.IsClassificationProvisionTypeSprayed();

            string schemaName = Connection.Instance.ConnectionParameter.CompanyDb;

            bool useTaxDeterminationSAP = ContractOne.DI.Settings.Setting.GetSetting().UseTaxDeterminationIRFSAP;

            bool isFirstTimeLoop = true;

            // The range is loaded once, before the loop, and an unknown id throws before any line
            // is filled.
            if (isSprayedDefinedRange)
                FillRentMsrTaxValueRange(measurementTaxValueRange, rentMsrViewModel);

            for (int i = 0; i < purchaseOrder.Lines.Count; i++)
            {
                if (isFirstTimeLoop)
                {
                    isFirstTimeLoop = false;
                }
                else
                {
                    invoice.Lines.Add();
                }

                purchaseOrder.Lines.SetCurrentLine(i);
                var docLine = purchaseOrder.Lines;

                invoice.Lines.ItemCode = docLine.ItemCode;

                // Descriptions longer than 100 characters are cut to 99. A 150-character text
                // becomes 99 characters, while one of exactly 100 is kept as is.
                if (docLine.ItemDescription.Length > 100)
                    invoice.Lines.ItemDescription = docLine.ItemDescription.Substring(0, 99);
                else
                    invoice.Lines.ItemDescription = docLine.ItemDescription;

                invoice.Lines.Quantity = docLine.Quantity;
                invoice.Lines.UnitPrice = docLine.UnitPrice;
                invoice.Lines.ProjectCode = purchaseOrder.Project;
                invoice.Lines.LineTotal = docLine.LineTotal;
                invoice.Lines.Usage = docLine.Usage;
                // This overwrites the header project set a few lines above, so the order line's
                // own project is what the invoice line keeps.
                invoice.Lines.ProjectCode = docLine.ProjectCode;
                // BaseEntry, BaseLine and BaseType together tie this invoice line to its purchase
                // order line, so SAP sees the invoice as based on the order.
                invoice.Lines.BaseLine = docLine.LineNum;
                invoice.Lines.BaseEntry = docLine.DocEntry;
                invoice.Lines.BaseType = Obberel.Framework.ConvertExtentions.To<int>(eDocumentObjectType.Purchase_Order);

                if (!string.IsNullOrEmpty(docLine.TaxCode)) invoice.Lines.TaxCode = docLine.TaxCode;
                if (!string.IsNullOrWhiteSpace(docLine.CFOPCode)) invoice.Lines.CFOPCode = docLine.CFOPCode;
                if (!string.IsNullOrWhiteSpace(docLine.CSTCode)) invoice.Lines.CSTCode = docLine.CSTCode;
                if (!string.IsNullOrEmpty(docLine.WarehouseCode)) invoice.Lines.WarehouseCode = docLine.WarehouseCode;
                if (!string.IsNullOrWhiteSpace(docLine.CostingCode)) invoice.Lines.CostingCode = docLine.CostingCode;
                if (!string.IsNullOrWhiteSpace(docLine.CostingCode2)) invoice.Lines.CostingCode2 = docLine.CostingCode2;
                if (!string.IsNullOrWhiteSpace(docLine.CostingCode3)) invoice.Lines.CostingCode3 = docLine.CostingCode3;
                if (!string.IsNullOrWhiteSpace(docLine.CostingCode4)) invoice.Lines.CostingCode4 = docLine.CostingCode4;
                if (!string.IsNullOrWhiteSpace(docLine.CostingCode5)) invoice.Lines.CostingCode5 = docLine.CostingCode5;

                // With SAP tax determination off, every line is forced non-liable. With it on,
                // only items the provision reports as liable are set to yes, and the rest keep the
                // default.
                if (!useTaxDeterminationSAP)
                    invoice.Lines.WTLiable = BoYesNoEnum.tNO;
                else if (msrProvSbo.IsWTLiable(docLine.ItemCode))
                    invoice.Lines.WTLiable = SAPbobsCOM.BoYesNoEnum.tYES;

                // A missing contract line id becomes 0, which then matches only a measurement line
                // whose ContractLineId is 0.
                int contractLineId = docLine.UserFields.Fields.Item("U_ContractLineId").Value?.To<int>() ?? 0;
                var measurementLine = measurement.Lines.FirstOrDefault(c => c.ContractLineId == contractLineId);

                // Acts on the invoice line just filled, because the Lines cursor still points at
                // it.
                if (isSprayedDefinedRange)
                    AddTaxLine(invoice, measurementTaxValueRange, rentMsrViewModel, contractLineId, measurementLine.Id);
            }
        }

        /// <summary>
        /// Looks up the distribution item for this beneficiary, contract line and measurement line.
        /// A missing item throws, and a tax sum of zero or less leaves the line without
        /// withholding.
        /// </summary>
        private void AddTaxLine(
            Documents invoice,
            RentMeasurementTaxValueRange taxValueRange,
            RentMeasurementViewModel rentMsrViewModel,
            int contractLineId,
            int measurementLineId)
        {
            var rentMeasurementItem = _rentMsrItemQuery.GetBy(rentMsrViewModel.RentMeasurementBeneficiaryId, contractLineId, measurementLineId);

            if (rentMeasurementItem == null)
                throw new Exception("Item da medição da distribuição não encontrado");

            if (rentMeasurementItem.TaxSum > decimal.Zero)
                SetTaxLineForSbo(invoice.Lines, taxValueRange, rentMeasurementItem);

        }

        /// <summary>
        /// Writes onto whichever line the collection's cursor is on. Amounts are rounded to two
        /// decimals using .NET's default midpoint-to-even rule, so 123.456 becomes 123.46 and 0.125
        /// becomes 0.12.
        /// </summary>
        public void SetTaxLineForSbo(Document_Lines line, RentMeasurementTaxValueRange taxValueRange, RentMeasurementItem rentMeasurementItem)
        {
            line.WTLiable = BoYesNoEnum.tYES;
            line.WithholdingTaxLines.WTCode = taxValueRange.WtCode;
            line.WithholdingTaxLines.TaxableAmount = Math.Round(taxValueRange.TaxBase.To<double>(), 2);
            line.WithholdingTaxLines.WTAmount = Math.Round(rentMeasurementItem.TaxSum.To<double>(), 2);
        }

        private void SetDocDateAndTaxDate(Documents invoice, BillingCalcParams billCalcParams, Documents purchaseOrder)
        {
            if (billCalcParams.UseDatesFromBillCalc) // A parametrização configura se as datas da provisão, devem ser informada de acordo com o cálculo
            {
                invoice.DocDate = billCalcParams.CalculationDocDate;
                invoice.TaxDate = billCalcParams.CalculationTaxDate;
            }
            else
            {
                invoice.TaxDate = purchaseOrder.TaxDate;
                invoice.DocDate = purchaseOrder.DocDate;
            }
        }

        /// <summary>
        /// Reloads the order by its own key so the closed check sees its state after the invoice
        /// was based on it. The document is closed only if it is still open.
        /// </summary>
        private void CloseDocument(Documents document)
        {
            document.GetByKey(document.DocEntry);

            if (!ContractSboService.IsDocumentClosed(document)) ContractSboService.CloseDocSbo(document);
        }

        /// <summary>
        /// The SAP invoice is cancelled first. If that throws, the local record is left unchanged;
        /// if it succeeds, the record is flagged canceled and saved.
        /// </summary>
        public void CancelRentMeasurementInvoice(RentMeasurementInvoice rentMsrInvoice)
        {
            CancelInvoice(rentMsrInvoice.DocEntry);

            rentMsrInvoice.SetCanceled();
            rentMsrInvoice.SetModifyState();
            rentMsrInvoice.Update();
        }

        private void CancelInvoice(int invoiceId)
        {
            // The object type and the document type identify the invoice as a purchase invoice to
            // the cancel service.
            this._cancelDocSboServ.CancelInvoice(BoObjectTypes.oPurchaseInvoices, eDocumentObjectType.Purchase_Invoice, invoiceId, false);
        }

        /// <summary>
        /// Loads the range by setting its Id and calling GetByKey on the same object. An id with no
        /// stored range throws.
        /// </summary>
        private void FillRentMsrTaxValueRange(RentMeasurementTaxValueRange taxValueRange, RentMeasurementViewModel rentMsrViewModel)
        {
            taxValueRange.Id = rentMsrViewModel.TaxValueRangeId;

            if (!taxValueRange.GetByKey())
                throw new Exception("Intervalo de valores da medição da distribuição não encontrado");
        }
    }
}
