/*
 * Turns purchase orders linked to a contract measurement into unsaved purchase invoices, which are
 * provision documents, and later adds one through the approval service. CreateInvoice loads a
 * single order and CreateInvoiceGroup loads several; both fill the invoice header from an order,
 * tag the document as a provision, and then build lines. Each invoice line is copied from an order
 * line, points back to it through BaseEntry, BaseLine and BaseType, and gets withholding-tax lines
 * built from the measurement's taxes. The caller then passes the finished document to AddDocument,
 * which adds it under approval templates and releases the COM object. DI line collections are
 * cursors, so every read or write applies to whichever line SetCurrentLine or Add last selected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Helpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.Repositories;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.Domain;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using DocumentObjectType = Obberel.DI.B1.Documents.DocumentObjectType;
using Defaults = ContractOne.Domain.Consts;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    /// <summary>
    /// Holds no state of its own beyond the three injected services, so one instance can build any
    /// number of invoices one after another.
    /// </summary>
    public class MeasurementProvisionInvoiceService : IMeasurementProvisionInvoiceService
    {
        /// <summary>
        /// Used as the starting index for every line and expense loop.
        /// </summary>
        private const int ZERO = 0;

        /// <summary>
        /// Creates, loads, types and adds the DI document objects used throughout.
        /// </summary>
        private readonly ISboDiService _sboDiService;
        /// <summary>
        /// Used here only to ask whether an item is liable to withholding tax.
        /// </summary>
        private readonly IMeasurementProvisionRepository _measurementProvisionRepository;
        /// <summary>
        /// Wraps the add in AddDocument with approval-template activation and disabling.
        /// </summary>
        private readonly IApprovationDiService _approvationDiService;

        /// <summary>
        /// Stores the services as given; nothing is checked for null here.
        /// </summary>
        public MeasurementProvisionInvoiceService(ISboDiService sboDiService, IMeasurementProvisionRepository measurementProvisionRepository, IApprovationDiService approvationDiService)
        {
            _sboDiService = sboDiService;
            _measurementProvisionRepository = measurementProvisionRepository;
            _approvationDiService = approvationDiService;
        }

        /// <summary>
        /// Método que cria fatura apartir de um pedido. Decidimos modelar
        /// baseado na Orden de Compra, devido as particularidades do objeto de fatura.
        /// </summary>
        public Documents CreateInvoice(IProvisionParam provisionParam, Measurement measurement, MeasurementProvision msrProvision)
        {
            // Loads the order named by measurement.PurchaseOrderId, which throws if it is not
            // found, and then hands the filled order to the overload that builds the invoice.
            var purchaseOrder = GetOrder(measurement.PurchaseOrderId);
            var invoice = CreateInvoice(purchaseOrder, provisionParam, measurement, msrProvision);
            return invoice;
        }
        
        /// <summary>
        /// Loads the orders in the order the ids are listed, so a repeated id loads that order
        /// twice and its lines appear twice. The header comes from the first order. An empty id
        /// list leaves no first order, and the header step then fails on the null reference.
        /// </summary>
        public Documents CreateInvoiceGroup(IProvisionParam provisionParam, IEnumerable<int> PurchaseOrderIdIds, MeasurementProvision msrProvision, Measurement measurement)
        {
            List<Documents> purchaseOrders = new List<Documents>();

            foreach (int id in PurchaseOrderIdIds)
            {
                purchaseOrders.Add(GetOrder(id));
            }

            var invoice = CreateInvoiceGroup(purchaseOrders.FirstOrDefault(), provisionParam, measurement, msrProvision, purchaseOrders);
            return invoice;
        }

        /// <summary>
        /// Creates a blank purchase-order object and lets GetByKey fill it. A false result becomes
        /// a localized exception that carries the DocEntry. The caller receives the live DI object.
        /// </summary>
        public Documents GetOrder(int docEntry)
        {
            var purchaseOrder = _sboDiService.CreateDocument(BoObjectTypes.oPurchaseOrders);
            if (!_sboDiService.GetByKey(purchaseOrder, docEntry))
                throw new Exception("Não foi possível localizar o pedido [{0}]".i18n(docEntry));
            return purchaseOrder;
        }

        /// <summary>
        /// Builds the invoice header from the order and the provision, adds user fields and the
        /// provision type, and fills lines last. The returned document has not been added to the
        /// database yet.
        /// </summary>
        public Documents CreateInvoice(Documents purchaseOrder, IProvisionParam provisionParam, Measurement measurement, MeasurementProvision msrProvision)
        {
            var branchId = msrProvision.BusinessPlaceId;
            var useTaxDeterminationSAP = provisionParam.Setting.UseTaxDeterminationIRFSAP;

            var invoice = _sboDiService.CreateDocument(BoObjectTypes.oPurchaseInvoices);
            // The fixed value -2 is used unless the parameters ask for sequencing by tax model; in
            // that case the SeqCode of the user's purchase tax model is used.
            invoice.SequenceCode = !provisionParam.UseSequenceByTaxModel ? -2 : provisionParam.PurchaseTaxModelUser.SeqCode;
            invoice.DocCurrency = purchaseOrder.DocCurrency;
            invoice.CardCode = purchaseOrder.CardCode;
            invoice.CardName = purchaseOrder.CardName;
            invoice.DocDueDate = purchaseOrder.DocDueDate;
            // Document date and tax date are always taken together from one source, either the
            // provision parameters or the order.
            SetDocDateAndTaxDate(invoice,provisionParam,purchaseOrder);
            invoice.Project = purchaseOrder.Project;
            invoice.DocType = BoDocumentTypes.dDocument_Items;

            invoice.TaxExtension.Incoterms = purchaseOrder.TaxExtension.Incoterms;

            // The optional header fields below are copied only when the order carries a value, so
            // the invoice keeps its own defaults otherwise. The branch id, for example, is copied
            // only when it is greater than zero.
            if (purchaseOrder.BPL_IDAssignedToInvoice > Defaults.ZERO)
                invoice.BPL_IDAssignedToInvoice = purchaseOrder.BPL_IDAssignedToInvoice;
            if (!string.IsNullOrEmpty(purchaseOrder.ShipToCode))
                invoice.ShipToCode = purchaseOrder.ShipToCode;
            if (!string.IsNullOrEmpty(purchaseOrder.PayToCode))
                invoice.PayToCode = purchaseOrder.PayToCode;
            if (Defaults.ZERO != purchaseOrder.AttachmentEntry)
                invoice.AttachmentEntry = purchaseOrder.AttachmentEntry;
            if (purchaseOrder.DiscountPercent != 0d)
                invoice.DiscountPercent = purchaseOrder.DiscountPercent;
            if (purchaseOrder.PaymentGroupCode != 0)
                invoice.PaymentGroupCode = purchaseOrder.PaymentGroupCode;
            if (!string.IsNullOrEmpty(purchaseOrder.PaymentMethod))
                invoice.PaymentMethod = purchaseOrder.PaymentMethod;
            // The provision's own numbering data goes in after the order fields. Serial is applied
            // only when it is non-zero, the series only when it is not blank, and the model only
            // when it is not empty.
            if (msrProvision.Serial != 0)
                invoice.SequenceSerial = msrProvision.Serial;
            if (!string.IsNullOrWhiteSpace(msrProvision.SeriesStr))
                invoice.SeriesString = msrProvision.SeriesStr;
            if (!string.IsNullOrEmpty(msrProvision.Model))
                invoice.SequenceModel = msrProvision.Model
                                               .ToString(CultureInfo.InvariantCulture);

            // An order without comments gets a text built from the measurement; for measurement
            // sequence 3 of contract 12 this is "Baseado na Medição [3] do Contrato [12]".
            // Otherwise the order's comments are shortened by GetComments, which is safe to call
            // here because the empty case has already been ruled out.
            invoice.Comments = string.IsNullOrEmpty(purchaseOrder.Comments)
                ? string.Format("Baseado na Medição [{0}] do Contrato [{1}]", measurement.SequenceNumber,
                    measurement.ContractId)
                : GetComments(purchaseOrder);

            // Throws a localized error if the access-key user field cannot be set, which stops the
            // build before any line is created.
            SetAccessKey(invoice, msrProvision.U_ChaveAcesso);
            // Stores SequenceSerial as a string, so it reflects the Serial assigned above, or the
            // object's existing value when Serial was 0.
            invoice.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.Source_Id_NF).Value = invoice.SequenceSerial.To<string>();
            invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.CreatedBy)).Value = 1;

            // Marks the document as a provision before lines are added.
            _sboDiService.SetType(invoice, DocumentSboTypeEnum.Provision);

            // Lines come last because they need the header's CardCode, and this call can throw
            // when a measurement line is missing.
            CreateLines(invoice, purchaseOrder, measurement, branchId, provisionParam.CompanyDb,useTaxDeterminationSAP);
            return invoice;
        }

        /// <summary>
        /// Walks every order line and writes one invoice line for it. The invoice's line collection
        /// already holds one empty line, so the first pass fills that line and each later pass
        /// calls Add first. For example, three order lines give three invoice lines with two Add
        /// calls.
        /// </summary>
        public void CreateLines(Documents invoice, Documents purchaseOrder, Measurement measurement, int bplId, string companyDb, bool useTaxDeterminationSAP)
        {
            var firstLine = true;
            for (var i = ZERO; i < purchaseOrder.Lines.Count; i++)
            {
                if (firstLine)
                    firstLine = false;
                else
                    invoice.Lines.Add();

                // purchaseOrderLine is the same cursor object as purchaseOrder.Lines, so this call
                // must come before any field is read.
                purchaseOrder.Lines.SetCurrentLine(i);

                var purchaseOrderLine = purchaseOrder.Lines;
                invoice.Lines.ItemCode = purchaseOrderLine.ItemCode;

                // Descriptions longer than 100 characters are cut to their first 99 characters; a
                // description of exactly 100 characters is kept whole. A 150-character
                // description, for example, becomes 99 characters.
                if (purchaseOrderLine.ItemDescription.Length > 100)
                    invoice.Lines.ItemDescription = purchaseOrderLine.ItemDescription.Substring(0, 99);
                else
                    invoice.Lines.ItemDescription = purchaseOrderLine.ItemDescription;

                invoice.Lines.Quantity = purchaseOrderLine.Quantity;
                invoice.Lines.UnitPrice = purchaseOrderLine.UnitPrice;
                invoice.Lines.LineTotal = purchaseOrderLine.LineTotal;
                invoice.Lines.Usage = purchaseOrderLine.Usage;
                invoice.Lines.ProjectCode = purchaseOrderLine.ProjectCode;
                // These three fields tie the invoice line to its source order line.
                invoice.Lines.BaseLine = purchaseOrderLine.LineNum;
                invoice.Lines.BaseEntry = purchaseOrderLine.DocEntry;
                invoice.Lines.BaseType = eDocumentObjectType.oPurchaseOrders.To<int>();

                if (!decimal.Zero.Equals(purchaseOrderLine.DiscountPercent))
                    invoice.Lines.DiscountPercent = purchaseOrderLine.DiscountPercent.To<double>();

                if (!string.IsNullOrEmpty(purchaseOrderLine.TaxCode))
                    invoice.Lines.TaxCode = purchaseOrderLine.TaxCode;
                if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CFOPCode))
                    invoice.Lines.CFOPCode = purchaseOrderLine.CFOPCode;
                if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CSTCode))
                    invoice.Lines.CSTCode = purchaseOrderLine.CSTCode;
                if (!string.IsNullOrEmpty(purchaseOrderLine.WarehouseCode))
                    invoice.Lines.WarehouseCode = purchaseOrderLine.WarehouseCode;
                if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode))
                    invoice.Lines.CostingCode = purchaseOrderLine.CostingCode;
                if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode2))
                    invoice.Lines.CostingCode2 = purchaseOrderLine.CostingCode2;
                if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode3))
                    invoice.Lines.CostingCode3 = purchaseOrderLine.CostingCode3;
                if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode4))
                    invoice.Lines.CostingCode4 = purchaseOrderLine.CostingCode4;
                if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode5))
                    invoice.Lines.CostingCode5 = purchaseOrderLine.CostingCode5;

                // When SAP tax determination is off, the line is always marked as not liable. When
                // it is on, the line is marked liable only if the repository says the item is;
                // otherwise it keeps its default. SetTaxLineForSbo can still set it to liable
                // later when the measurement line has taxes.
                if (!useTaxDeterminationSAP)
                    invoice.Lines.WTLiable = BoYesNoEnum.tNO;
                else if (_measurementProvisionRepository.IsWTLiable(purchaseOrderLine.ItemCode))
                    invoice.Lines.WTLiable = BoYesNoEnum.tYES;

                // The measurement's account replaces the line account only when the measurement
                // has a positive TransId and a non-empty Account.
                if (measurement.TransId > 0 && !string.IsNullOrEmpty(measurement.Account))
                    invoice.Lines.AccountCode = measurement.Account;

                // A zero id here makes GetMeasurementLine fall back to matching on the line's
                // attributes instead of on the id.
                var contractLineId = purchaseOrder.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.MeasurementLineId).Value.To<int>();
                var measuremenLine = GetMeasurementLine(purchaseOrder.Lines, measurement, contractLineId);
                // With no matching measurement line, the build stops with a localized error naming
                // the item code and description, leaving the invoice only partly built.
                if (measuremenLine is null)
                    throw new Exception("Nenhum linha da medição encontrada referente ao item [{0}]-[{1}]".i18n(purchaseOrder.Lines.ItemCode, purchaseOrder.Lines.ItemDescription));

                // Writes the withholding-tax lines of the matched measurement line onto the
                // current invoice line.
                SetTaxLineForSbo(invoice.Lines, measuremenLine);

                // Runs tax-code and CFOP determination for the current order line, using the
                // invoice's supplier and the provision's branch.
                SetTaxInfo(purchaseOrderLine, eDocumentObjectType.oPurchaseInvoices, companyDb, invoice.CardCode, bplId);
            }
        }


        /// <summary>
        /// Builds the same header as the single-order CreateInvoice, taken from the order passed
        /// in, which the public overload sets to the first of the list. The comment is fixed text,
        /// and the lines come from every order in the list. One measurement serves as the source of
        /// account and taxes for all of them.
        /// </summary>
        public Documents CreateInvoiceGroup(Documents purchaseOrder, IProvisionParam provisionParam, Measurement measurement, MeasurementProvision msrProvision, List<Documents> purchaseOrders)
        {
            var branchId = msrProvision.BusinessPlaceId;
            var useTaxDeterminationSAP = provisionParam.Setting.UseTaxDeterminationIRFSAP;

            var invoice = _sboDiService.CreateDocument(BoObjectTypes.oPurchaseInvoices);
            invoice.SequenceCode = !provisionParam.UseSequenceByTaxModel ? -2 : provisionParam.PurchaseTaxModelUser.SeqCode;
            invoice.DocCurrency = purchaseOrder.DocCurrency;
            invoice.CardCode = purchaseOrder.CardCode;
            invoice.CardName = purchaseOrder.CardName;
            invoice.DocDueDate = purchaseOrder.DocDueDate;
            SetDocDateAndTaxDate(invoice, provisionParam, purchaseOrder);
            invoice.Project = purchaseOrder.Project;
            invoice.DocType = BoDocumentTypes.dDocument_Items;
            invoice.TaxExtension.Incoterms = purchaseOrder.TaxExtension.Incoterms;

            #region Campos de Cabeçalho

            if (purchaseOrder.BPL_IDAssignedToInvoice > Defaults.ZERO)
                invoice.BPL_IDAssignedToInvoice = purchaseOrder.BPL_IDAssignedToInvoice;
            if (!string.IsNullOrEmpty(purchaseOrder.ShipToCode))
                invoice.ShipToCode = purchaseOrder.ShipToCode;
            if (!string.IsNullOrEmpty(purchaseOrder.PayToCode))
                invoice.PayToCode = purchaseOrder.PayToCode;
            if (Defaults.ZERO != purchaseOrder.AttachmentEntry)
                invoice.AttachmentEntry = purchaseOrder.AttachmentEntry;
            if (purchaseOrder.DiscountPercent != 0d)
                invoice.DiscountPercent = purchaseOrder.DiscountPercent;
            if (purchaseOrder.PaymentGroupCode != 0)
                invoice.PaymentGroupCode = purchaseOrder.PaymentGroupCode;
            if (!string.IsNullOrEmpty(purchaseOrder.PaymentMethod))
                invoice.PaymentMethod = purchaseOrder.PaymentMethod;
            if (msrProvision.Serial != 0)
                invoice.SequenceSerial = msrProvision.Serial;
            if (!string.IsNullOrWhiteSpace(msrProvision.SeriesStr))
                invoice.SeriesString = msrProvision.SeriesStr;
            if (!string.IsNullOrEmpty(msrProvision.Model))
                invoice.SequenceModel = msrProvision.Model
                                               .ToString(CultureInfo.InvariantCulture);

            // Uses this fixed text as is; no measurement numbers are added to it.
            invoice.Comments = "Baseado no Provisionamento Agrupado utilizando as medições ";

            SetAccessKey(invoice, msrProvision.U_ChaveAcesso);
            invoice.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.Source_Id_NF).Value =
                invoice.SequenceSerial.To<string>();
            invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.CreatedBy)).Value = 1;

            #endregion

            _sboDiService.SetType(invoice, DocumentSboTypeEnum.Provision);

            CreateLinesGroup(invoice, purchaseOrders, measurement, branchId, provisionParam.CompanyDb, useTaxDeterminationSAP);
            return invoice;
        }

        /// <summary>
        /// Appends the lines of every order in list order. firstLine is shared across all orders,
        /// so only the very first invoice line reuses the initial empty line. For example, orders
        /// with 2 and 3 lines give 5 invoice lines with 4 Add calls.
        /// </summary>
        public void CreateLinesGroup(Documents invoice, List<Documents> purchaseOrders, Measurement measurement, int bplId, string companyDb, bool useTaxDeterminationSAP)
        {
            var firstLine = true;
            foreach  (var purchaseOrder in purchaseOrders)
            {
                for (var i = ZERO; i < purchaseOrder.Lines.Count; i++)
                {
                    if (firstLine)
                        firstLine = false;
                    else
                        invoice.Lines.Add();

                    purchaseOrder.Lines.SetCurrentLine(i);

                    var purchaseOrderLine = purchaseOrder.Lines;
                    invoice.Lines.ItemCode = purchaseOrderLine.ItemCode;

                    if (purchaseOrderLine.ItemDescription.Length > 100)
                        invoice.Lines.ItemDescription = purchaseOrderLine.ItemDescription.Substring(0, 99);
                    else
                        invoice.Lines.ItemDescription = purchaseOrderLine.ItemDescription;

                    invoice.Lines.Quantity = purchaseOrderLine.Quantity;
                    invoice.Lines.UnitPrice = purchaseOrderLine.UnitPrice;
                    invoice.Lines.LineTotal = purchaseOrderLine.LineTotal;
                    invoice.Lines.Usage = purchaseOrderLine.Usage;
                    invoice.Lines.ProjectCode = purchaseOrderLine.ProjectCode;
                    invoice.Lines.BaseLine = purchaseOrderLine.LineNum;
                    invoice.Lines.BaseEntry = purchaseOrderLine.DocEntry;
                    invoice.Lines.BaseType = eDocumentObjectType.oPurchaseOrders.To<int>();

                    if (!decimal.Zero.Equals(purchaseOrderLine.DiscountPercent))
                        invoice.Lines.DiscountPercent = purchaseOrderLine.DiscountPercent.To<double>();

                    if (!string.IsNullOrEmpty(purchaseOrderLine.TaxCode))
                        invoice.Lines.TaxCode = purchaseOrderLine.TaxCode;
                    if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CFOPCode))
                        invoice.Lines.CFOPCode = purchaseOrderLine.CFOPCode;
                    if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CSTCode))
                        invoice.Lines.CSTCode = purchaseOrderLine.CSTCode;
                    if (!string.IsNullOrEmpty(purchaseOrderLine.WarehouseCode))
                        invoice.Lines.WarehouseCode = purchaseOrderLine.WarehouseCode;
                    if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode))
                        invoice.Lines.CostingCode = purchaseOrderLine.CostingCode;
                    if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode2))
                        invoice.Lines.CostingCode2 = purchaseOrderLine.CostingCode2;
                    if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode3))
                        invoice.Lines.CostingCode3 = purchaseOrderLine.CostingCode3;
                    if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode4))
                        invoice.Lines.CostingCode4 = purchaseOrderLine.CostingCode4;
                    if (!string.IsNullOrWhiteSpace(purchaseOrderLine.CostingCode5))
                        invoice.Lines.CostingCode5 = purchaseOrderLine.CostingCode5;

                    if (!useTaxDeterminationSAP)
                        invoice.Lines.WTLiable = BoYesNoEnum.tNO;
                    else if (_measurementProvisionRepository.IsWTLiable(purchaseOrderLine.ItemCode))
                        invoice.Lines.WTLiable = BoYesNoEnum.tYES;

                    if (measurement.TransId > 0 && !string.IsNullOrEmpty(measurement.Account))
                        invoice.Lines.AccountCode = measurement.Account;

                    var contractLineId = purchaseOrder.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.MeasurementLineId).Value.To<int>();
                    // Every invoice line receives withholding-tax lines from all lines of the
                    // measurement rather than from a single matched line.
                    var measurementLines = measurement.Lines.ToList();
                    if (measurementLines is null)
                        throw new Exception("Nenhum linha da medição encontrada referente ao item [{0}]-[{1}]".i18n(purchaseOrder.Lines.ItemCode, purchaseOrder.Lines.ItemDescription));

                    SetTaxLineForSboGroup(invoice.Lines, measurementLines);

                    SetTaxInfo(purchaseOrderLine, eDocumentObjectType.oPurchaseInvoices, companyDb, invoice.CardCode, bplId);
                }
            }
        }

        /// <summary>
        /// Adds one withholding-tax line for each tax of the measurement line. The first tax fills
        /// the initial withholding line and marks the document line as liable. With no taxes, the
        /// line is left untouched.
        /// </summary>
        public void SetTaxLineForSbo(Document_Lines line, MeasurementLine measurementLine)
        {
            #region Retenções

            var firstLine = true;
            foreach (var measurementLineTax in measurementLine.Taxes)
            {
                if (firstLine)
                {
                    firstLine = false;
                    line.WTLiable = BoYesNoEnum.tYES;
                }
                else
                {
                    line.WithholdingTaxLines.Add();
                }

                // Selects the withholding line by the tax's position in the list, so the first tax
                // goes to index 0, the second to 1, and so on.
                line.WithholdingTaxLines.SetCurrentLine(measurementLine.Taxes.IndexOf(measurementLineTax));
                line.WithholdingTaxLines.WTCode = measurementLineTax.WtCode;
                // Rounds amounts to 2 decimals with .NET's default midpoint-to-even rule; for
                // example, 0.125 becomes 0.12 and 123.456 becomes 123.46.
                line.WithholdingTaxLines.TaxableAmount = Math.Round(measurementLineTax.TaxBase.To<double>(), 2);
                line.WithholdingTaxLines.WTAmount = Math.Round(measurementLineTax.TaxSum.To<double>(), 2);
            }

            #endregion
        }

        /// <summary>
        /// Puts the taxes of every measurement line in the list, in sequence, onto the one document
        /// line given. Only the first tax overall marks the line as liable and reuses the initial
        /// withholding line; each later tax adds a new withholding line.
        /// </summary>
        public void SetTaxLineForSboGroup(Document_Lines line, List<MeasurementLine> measurementLines)
        {
            #region Retenções
            var firstLine = true;
            foreach (var measurementLine in measurementLines)
            {
                foreach (var measurementLineTax in measurementLine.Taxes)
                {
                    if (firstLine)
                    {
                        firstLine = false;
                        line.WTLiable = BoYesNoEnum.tYES;
                    }
                    else
                    {
                        line.WithholdingTaxLines.Add();
                    }

                    // The index here is the tax's position within its own measurement line's Taxes
                    // list, so it starts again from 0 for each measurement line.
                    line.WithholdingTaxLines.SetCurrentLine(measurementLine.Taxes.IndexOf(measurementLineTax));
                    line.WithholdingTaxLines.WTCode = measurementLineTax.WtCode;
                    line.WithholdingTaxLines.TaxableAmount = Math.Round(measurementLineTax.TaxBase.To<double>(), 2);
                    line.WithholdingTaxLines.WTAmount = Math.Round(measurementLineTax.TaxSum.To<double>(), 2);
                }
            }
            #endregion
        }

        /// <summary>
        /// Determines a tax code from usage, supplier, item, warehouse and branch for the
        /// transaction type that belongs to objType, and writes it to the line it is given. Only
        /// when a tax code is found does it run CFOP determination with fixed arguments; when that
        /// succeeds too, it copies the ICMS CST into CSTCode. If neither is found, the line keeps
        /// its values.
        /// </summary>
        public void SetTaxInfo(Document_Lines pLine, eDocumentObjectType objType, string dbName, string cardCode, int bplId)
        {

            var salesTaxDeterminator = new TaxCodeDetermination(dbName, DocumentObjectType.GetDocTransactionType(objType));
            var taxValuesFound = salesTaxDeterminator.GetTaxCode(
                pLine.Usage.To<int>(),
                cardCode,
                pLine.ItemCode,
                "",
                pLine.WarehouseCode,
                bplId);

            if (taxValuesFound)
            {
                pLine.TaxCode = salesTaxDeterminator.TaxCode;

                // The four negative numbers are passed as given to the CFOP determination.
                var cfopAutomaticSelection = new CfopDetermination(dbName, salesTaxDeterminator.TransType, -4, -8, -9, -6);

                var hasCfopValuesfound = cfopAutomaticSelection.GetCfop(salesTaxDeterminator.Usage, salesTaxDeterminator.TaxCode, salesTaxDeterminator.ItemCode);

                if (hasCfopValuesfound)
                {
                    pLine.CSTCode = cfopAutomaticSelection.CstForIcms;
                }
            }
        }

        /// <summary>
        /// Copies the order's expense lines onto the invoice with the same first-line reuse and Add
        /// pattern used for item lines. An expense whose total is within 0.000001 of zero gets no
        /// fields copied. The VAT group is copied only when it is not blank.
        /// </summary>
        private void CreateAdditionalExpenses(Documents purchaseInvoice, Documents purchaseOrder)
        {
            var firstLine = true;
            for (int i = ZERO; i < purchaseOrder.Expenses.Count; i++)
            {
                if (firstLine) firstLine = false;
                else purchaseInvoice.Expenses.Add();

                purchaseOrder.Expenses.SetCurrentLine(i);
                var lineTotal = purchaseOrder.Expenses.LineTotal;

                if (Math.Abs(lineTotal) < 0.000001) continue;
                purchaseInvoice.Expenses.ExpenseCode = purchaseOrder.Expenses.ExpenseCode;
                purchaseInvoice.Expenses.LineTotal = lineTotal;
                purchaseInvoice.Expenses.Remarks = purchaseOrder.Expenses.Remarks;

                var vatGroup = purchaseOrder.Expenses.VatGroup;
                if (!string.IsNullOrWhiteSpace(vatGroup))
                    purchaseInvoice.Expenses.VatGroup = vatGroup;

                purchaseInvoice.Expenses.Remarks = purchaseOrder.Expenses.Remarks;
            }
        }
        /// <summary>
        /// A single flag picks both dates at once, so the document date and the tax date always
        /// come from the same source.
        /// </summary>
        public void SetDocDateAndTaxDate(Documents invoice, IProvisionParam provisionParam, Documents purchaseOrder)
        {
            if (provisionParam.UseDatesFromProvision)
            {
                invoice.DocDate = provisionParam.ProvisionDocDate;
                invoice.TaxDate = provisionParam.ProvisionTaxDate;
            }
            else
            {
                invoice.DocDate = purchaseOrder.DocDate;
                invoice.TaxDate = purchaseOrder.TaxDate;
            }
        }
        /// <summary>
        /// Comments longer than 200 characters are cut to their first 199 characters; shorter ones
        /// are returned unchanged. The method reads Length directly, so it needs non-null comments.
        /// </summary>
        public string GetComments(Documents doc)
        {
            if (doc.Comments.Length > 200)
                return doc.Comments.Substring(0, 199);
            else
                return doc.Comments;
        }
        /// <summary>
        /// Any exception from looking up or setting the field is turned into a localized message
        /// that carries the original message after a line break; the original exception is not kept
        /// as an inner exception.
        /// </summary>
        public void SetAccessKey(Documents document, string chaveAcesso)
        {
            try
            {
                document.UserFields.Fields.Item(DocumentsSBO.UserFieldAcessoName).Value = chaveAcesso;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    "O campo chave de acesso da Nota Fiscal Eletrônica não existe na base atual{0}{1}"
                        .i18n(Environment.NewLine, ex.Message));
            }
        }

        /// <summary>
        /// Sends the contract and measurement ids to the approval service, adds the document, and
        /// puts the returned DocEntry on the approval result. Approval templates are disabled
        /// whether or not the add succeeds. After a successful return, the document's COM object
        /// has been released and must not be used again.
        /// </summary>
        public IApprovationSboReturn AddDocument(Measurement measurement, Documents document)
        {
            IApprovationSboParams approvationSboParams = new ApprovationSboParams {
                ContractId = measurement.ContractId,
                MeasurementId = measurement.Id
            };

            var sboReturn = _approvationDiService.ActiveAndCheckApproval(document, approvationSboParams,
                "Referente ao contrato {0}".i18n(measurement.ContractId));
            // Add throws with this message on failure; the templates are disabled even then, but
            // the COM object is not released.
            try
            {
                sboReturn.DocEntry = _sboDiService.Add(document, "Erro ao adicionar nota fiscal de entrada no SAP.".i18n());
            }
            finally
            {
                _approvationDiService.DisableApprovalTemplates();
            }
            // Reached only when Add succeeds, because an exception from Add skips this line.
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(document);
            return sboReturn;
        }

        /// <summary>
        /// A non-zero id selects the measurement line whose Id matches it. Otherwise, the first
        /// line that matches every listed attribute of the document line is chosen, including the
        /// ContractLineId user field. Usage is compared as the text of UsageId, and PriceUnit must
        /// equal the unit price exactly after conversion to decimal. The method returns null when
        /// nothing matches.
        /// </summary>
        public MeasurementLine GetMeasurementLine(Document_Lines line, Measurement measurement, int msrLineId)
        {
            MeasurementLine measurementLine;

            if (msrLineId != 0)
            {
                measurementLine = measurement.Lines.ToList().FirstOrDefault(c => c.Id == msrLineId);
            }
            else
            {
                measurementLine = measurement.Lines.ToList().FirstOrDefault(c => c.ItemCode == line.ItemCode &&
                c.ItemName == line.ItemDescription &&
                c.PriceUnit == line.UnitPrice.To<decimal>() &&
                c.PrjCode == line.ProjectCode &&
                c.WhsCode == line.WarehouseCode &&
                c.UsageId.ToString() == line.Usage &&
                c.OcrCode == line.CostingCode &&
                c.OcrCode2 == line.CostingCode2 &&
                c.OcrCode3 == line.CostingCode3 &&
                c.OcrCode4 == line.CostingCode4 &&
                c.OcrCode5 == line.CostingCode5 &&
                c.ContractLineId == line.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.ContractLineId).Value.To<int>()
                );
            }

            return measurementLine;
        }
    }
}
