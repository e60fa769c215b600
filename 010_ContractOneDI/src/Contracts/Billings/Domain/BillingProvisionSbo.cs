/*
 * Turns one contract billing into SAP Business One sales documents through the DI API: sales
 * orders, A/R invoices built either from the billing itself or from existing sales orders, and
 * cancellations of an issued invoice. A caller first builds an unsaved document with
 * GetSalesOrder, GetInvoiceFromBilling, GetInvoiceFromSalesOrder or GetInvoiceGroupFromSalesOrder,
 * and then hands it to a Provision overload. Provision may return the DocEntry of an invoice that
 * already exists for the same sales order; otherwise it adds the document and returns the new key.
 * The builders read contract, measurement and installment ids from the billing's first line. Dates
 * come from the billing's calculation parameters when those ask for it, and otherwise from the
 * server date. Cancel works only on the invoice whose DocEntry is already stored on the billing.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI.B1.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ContractOne.DI.Contracts.Queries;
using SAPbobsCOM;
using ContractOne.DI.Factory;
using ContractOne.Common;
using ContractOne.DI.Helpers;
using Obberel.Framework;
using QueryHelpers = ContractOne.DI.Helpers.QueryHelpers;
using System.Globalization;
using ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions;
using Obberel.DI.B1;
using ContractOne.DI.Measurements;
using Obberel.DI;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Migration.QueriesFormat;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    /// <summary>
    /// Wraps one Billing and the repository used to read and write its documents. Every builder
    /// reads _billing.Lines.First(), so a billing with no lines makes them throw before any
    /// document is filled.
    /// </summary>
    public class BillingProvisionSbo
    {
        #region Variables
        /// <summary>
        /// The billing being provisioned; it is read by every method and never replaced after
        /// construction.
        /// </summary>
        private readonly Billing _billing;
        private readonly ContractQuery _contractQuery;
        private readonly UserFieldHelper _userFieldHelper;
        /// <summary>
        /// Shared by all methods and handed to both line factories, so documents they create, load
        /// and add all go through the same repository instance.
        /// </summary>
        private readonly ISboRepository _sboRepository;
        private readonly IProvisionHelper _provisionHelper;
        /// <summary>
        /// Fills invoice lines for a measurement apportionment that has no lines of its own;
        /// GetInvoiceFromBilling picks it when apportionment Lines is empty.
        /// </summary>
        private readonly IProvisionByMsrAppFac _provisionByMsrAppFac;
        /// <summary>
        /// Fills invoice lines for a measurement apportionment that has its own lines, grouped or
        /// one by one depending on the setting passed to it.
        /// </summary>
        private readonly IProvisionByMsrAppLineFac _provisionByMsrAppLineFac;

        #endregion Variables

        /// <summary>
        /// Builds its own collaborators rather than receiving them; both factories get the same
        /// repository and helper created here.
        /// </summary>
        public BillingProvisionSbo(Billing billing)
        {
            _sboRepository = new SboRepository();
            _provisionHelper = new ProvisionHelper();
            _provisionByMsrAppFac = new ProvisionByMsrAppFac(_sboRepository, _provisionHelper);
            _provisionByMsrAppLineFac = new ProvisionByMsrAppLineFac(_sboRepository, _provisionHelper);
            _contractQuery = new ContractQuery();
            _userFieldHelper = new UserFieldHelper();
            _billing = billing;
        }

        /// <summary>
        /// Adds an already built document and returns its DocEntry. The duplicate-invoice check
        /// runs only when the setting asks for it. The branch is assigned only when tax logon is
        /// off, and it is loaded from the billing's company.
        /// </summary>
        internal int Provision(Documents documentProvisionable, Settings.Setting setting, string message = "Erro ao provisionar documento no SAP.")
        {
            if (setting.CheckIfExistInvoiceWhenBill)
            {
                var company = GetSboCompany();
                // Lines.BaseEntry reads the document's current line, which is the last line
                // filled; for invoices built from sales orders this is the DocEntry of the base
                // order.
                var docEntry = GetDocEntryInvoice(documentProvisionable.Lines.BaseEntry, company.CompanyDB);
                // A positive result means an invoice with the same total already exists for that
                // order, and its DocEntry is returned in place of adding a second one.
                if (docEntry > 0)
                    return docEntry;
            }

            if (!setting.UseTaxLogon)
            {
                var companySrc = DBContractOne.GetByKey<Settings.CompanySource>(_billing.CompanyId);

                // This must run before the assignment below: in a multi-branch database a company
                // with BusinessPlaceId 0 stops here with an exception rather than sending branch
                // 0.
                ValidBplIfIsMultiBranch(companySrc);

                documentProvisionable.BPL_IDAssignedToInvoice = companySrc.BusinessPlaceId;
            }

            // GetNewObjectKey returns the key of the last object added on the connection, so it
            // has to be read straight after this Add with no other add in between.
            _sboRepository.Add(documentProvisionable, "Erro ao adicionar documento no SAP.");
            return _sboRepository.GetNewObjectKey();
        }

        /// <summary>
        /// Public variant that always runs the duplicate-invoice check, whatever the setting says,
        /// and takes the company source from the caller rather than loading it by
        /// _billing.CompanyId.
        /// </summary>
        public int Provision(Documents documentProvisionable, Settings.Setting setting, Settings.CompanySource companySrc, string message = "Erro ao provisionar documento no SAP.")
        {
            var company = GetSboCompany();
            var docEntry = GetDocEntryInvoice(documentProvisionable.Lines.BaseEntry, company.CompanyDB);
            if (docEntry > 0)
                return docEntry;

            if (!setting.UseTaxLogon)
            {
                ValidBplIfIsMultiBranch(companySrc);

                documentProvisionable.BPL_IDAssignedToInvoice = companySrc.BusinessPlaceId;
            }

            _sboRepository.Add(documentProvisionable, "Erro ao adicionar documento no SAP.");
            return _sboRepository.GetNewObjectKey();
        }

        /// <summary>
        /// Throws only when both conditions hold, so a single-branch database accepts a company
        /// with BusinessPlaceId 0.
        /// </summary>
        private void ValidBplIfIsMultiBranch(Settings.CompanySource companySrc)
        {
            if (companySrc.BusinessPlaceId == 0 && Settings.Setting.IsMultiBranch())
                throw new Exception("Não definida filial para empresa {0}, para resolver esse problema acesse:{1}[C1 - Adm. de Contratos/Configuração/Parâmetros Gerais/Empresas] e defina a filial."
                                    .i18n(companySrc.CompanyName, Environment.NewLine));
        }

        /// <summary>
        /// Looks up an invoice that already settles the sales order whose DocEntry is p, in the
        /// company database named by companyDb, and returns its DocEntry through a scalar query.
        /// </summary>
        private int GetDocEntryInvoice(int p, string companyDb)
        {
            // An invoice matches when it has a line whose base is a sales order with DocEntry p,
            // and its DocTotal equals that order's DocTotal. For example, with order 120 for 1000,
            // an invoice based on 120 for 1000 matches, while a partial invoice for 400 does not.
            var sqlQuery = $@"SELECT TOP 1 [inv].[DocEntry]
                    FROM 
                        [{companyDb}]..[OINV] AS [inv]
                    INNER JOIN 
                        [{companyDb}]..[INV1] AS [inv1] ON [inv1].[DocEntry] = [inv].[DocEntry]
                    WHERE EXISTS
                    (
	                    SELECT 1 
                        FROM 
                            [{companyDb}]..[ORDR] AS [s]
	                    INNER JOIN 
                            [{companyDb}]..[RDR1] AS [s1] ON [s1].[DocEntry] = [s].[DocEntry]
	                    INNER JOIN 
                            [{companyDb}]..[INV1] AS [si1] ON [si1].[BaseEntry] = [s1].[DocEntry] AND [si1].[BaseType] = {(int)Obberel.DI.B1.Documents.eDocumentObjectType.SaleOrder} AND [si1].[DocEntry] = [inv].[DocEntry]
	                    WHERE 
                            [si1].[BaseEntry] = {p} AND [inv].[DocTotal] = [s].[DocTotal]
	                    ) 
                    AND [inv1].[BaseEntry] = {p} AND [inv1].[BaseType] = {(int)Obberel.DI.B1.Documents.eDocumentObjectType.SaleOrder}".FormatQuery();

            var docentry = Connection.Instance.SqlExecuteScalar<int>(sqlQuery);

            return docentry;
        }

        /// <summary>
        /// Sales orders get a text naming only the first line's contract. Every other type also
        /// names the billing id and ends with a newline, so comments appended by callers start on
        /// their own line.
        /// </summary>
        private string GetComments(eDocumentObjectType objectType)
        {
            if (objectType == eDocumentObjectType.SaleOrder)
            {
                return string.Format("Baseado no Contrato [{0}]".i18n(_billing.Lines.First().ContractId));
            }

            return string.Format("Baseado no Faturamento[{0}] do Contrato [{1}]{2}".i18n(_billing.Id, _billing.Lines.First().ContractId, Environment.NewLine));
        }

        /// <summary>
        /// Builds one text listing every line's contract id, with a comma after each entry except
        /// the one whose Id equals the last line's. For example, contracts 5, 7 and 9 give "[5],
        /// [7], [9]". An empty list throws at Last().
        /// </summary>
        private string GetCommentsGroup(List<BillingLine> billingLines)
        {
            string commentsGroup;
            // The same suffix fills both placeholders, so the plural form is used only when there
            // is more than one line.
            string txt = billingLines.Count > 1 ? "s" : string.Empty;
            commentsGroup = "Baseado no {0} Contrato {1}".i18n(txt, txt);
            BillingLine last = billingLines.Last();
            foreach (BillingLine billingLine in billingLines)
            {
                if (last.Id != billingLine.Id)
                    commentsGroup += $" [{billingLine.ContractId}],";
                else
                    commentsGroup += $" [{billingLine.ContractId}]";
            }

            return commentsGroup;
        }

        /// <summary>
        /// Uses the company connection opened by the UI; its CompanyDB names the database queried
        /// in Provision.
        /// </summary>
        private Company GetSboCompany()
        {
            return SboCompany.SboCompanyFromUi;
        }

        /// <summary>
        /// Builds the cancelling document and adds it. A non-zero Add result counts as failure, and
        /// the error code and description are then read from the company passed in.
        /// </summary>
        private void CancelDocument(eDocumentObjectType pDocType, Document doc, Company company)
        {
            var documentToCancel = GetDocumentToCancel(doc, pDocType);

            if (documentToCancel.Add() != 0)
            {
                throw new Exception(("Erro na tentativa de gerar nota de devolução de NFs (cancelamento) SAP{0}[{1}]-[{2}].".i18n(Environment.NewLine, company.GetLastErrorCode(), company.GetLastErrorDescription())));
            }
        }

        /// <summary>
        /// Cancels the invoice recorded on the billing. It returns without any change when no
        /// DocEntry is recorded or when the invoice is already cancelled.
        /// </summary>
        internal void Cancel(bool cancelOnDocDate)
        {
            decimal d = decimal.Zero;
            if (d.Equals(_billing.DocEntry))
                return;

            var invoice = _sboRepository.GetByKey(BoObjectTypes.oInvoices, _billing.DocEntry);
            if (invoice.Cancelled == BoYesNoEnum.tYES)
                return;

            var messageUpdateJust = "Erro ao atualizar campo de usuário TX_Just (Justificativa de cancelamento)." .i18n();

            // The justification field is written before the cancellation is created, so a failure
            // here stops the method and no cancellation is attempted; the inner message is
            // appended to the localized one.
            try
            {
                ContractSboService.SetUserFieldInDocSbo(BoObjectTypes.oInvoices, "TX_Just", _billing.U_TX_Just, _billing.DocEntry);
            }
            catch (Exception ex)
            {
                throw new Exception(messageUpdateJust + Environment.NewLine + ex.Message, ex);
            }

            var message = "Não foi possível criar documento do cancelamento para nota fiscal de saída." .i18n();
            // cancelOnDocDate is passed straight through to the repository's cancellation call.
            _sboRepository.AddCancellation(invoice, message, cancelOnDocDate);
        }

        /// <summary>
        /// Creates a document of type pDocTo that copies the header of pDoc. Each copied line
        /// points back to its source line through BaseEntry, BaseLine and BaseType, so the new
        /// document references the original.
        /// </summary>
        private Documents GetDocumentToCancel(Document pDoc, eDocumentObjectType pDocTo)
        {
            var doc = _sboRepository.CreateDocument((BoObjectTypes)pDocTo.To<int>());
            // DocObjectCode is set again only when the source is an InvoiceEntrada document.
            if (pDoc.ObjType == eDocumentObjectType.InvoiceEntrada)
                doc.DocObjectCode = (BoObjectTypes)pDocTo.To<int>();
            doc.CardCode = pDoc.CardCode;
            doc.CardName = pDoc.CardName;
            doc.PaymentMethod = pDoc.PeyMethod;
            doc.PaymentGroupCode = pDoc.GroupNum;
            doc.NumAtCard = pDoc.NumAtCard;
            doc.DocDate = pDoc.DocDate;
            doc.DocDueDate = pDoc.DocDueDate;
            doc.SalesPersonCode = pDoc.SlpCode;
            doc.Comments = pDoc.Comments;
            doc.SequenceCode = 1; // SBO Brazil Localization

            // Here Add is called after each line is filled, whereas the builders further down call
            // Add before every line except the first.
            foreach (var dLine in pDoc.Lines)
            {
                doc.Lines.BaseEntry = dLine.DocEntry;
                doc.Lines.BaseLine = dLine.LineNum;
                doc.Lines.BaseType = DocumentObjectType.ToInt32(pDoc.ObjType);
                doc.Lines.ItemCode = dLine.ItemCode;
                doc.Lines.ItemDescription = dLine.Dscription;
                doc.Lines.Quantity = dLine.Quantity.To<double>();
                doc.Lines.AccountCode = dLine.AcctCode;
                doc.Lines.Usage = dLine.Usage.ToString(CultureInfo.InvariantCulture);
                doc.Lines.TaxCode = dLine.TaxCode;
                doc.Lines.WarehouseCode = dLine.WhsCode;
                doc.Lines.Add();
            }

            return doc;
        }

        /// <summary>
        /// Picks the installment billing date of the first line when the setting asks for it, and
        /// otherwise the database server date.
        /// </summary>
        private DateTime GetDocDate(Settings.Setting setting)
        {
            var documentDate = setting.ConsiderBillingDateOnBilling
                               ? _contractQuery.GetDateBilling(_billing.Lines.First().InstallmentId)
                               : DataBaseAdapter.GetServerDate();

            return documentDate;
        }

        /// <summary>
        /// Builds an unsaved sales order from the billing and its contract. When the contract has
        /// an attached quotation, the quotation is loaded, its payment terms are used and matching
        /// open quotation lines become the base of the order lines. The result is typed as
        /// PreInvoice before it is returned.
        /// </summary>
        internal Documents GetSalesOrder(Contract contract, Settings.Setting setting)
        {
            var userFieldHelper = new UserFieldHelper();

            var serviceBilling = new Contracts.Billings.Services.ServiceBilling();
            var measurementId = _billing.Lines.First().MeasurementId;
            var companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            // The quotation object is created even when no quotation is attached, because its
            // TaxExtension.MainUsage is read below either way.
            var quotationOnSap = new Document(companyDB, eDocumentObjectType.QuotationEntrada);
            var salesOrder = _sboRepository.CreateDocument(BoObjectTypes.oOrders);
            // An attached quotation that cannot be loaded by contract.DocEntrySbo stops the build
            // with the repository's last error.
            if (contract.HasSalesQuotationAtached() && !quotationOnSap.GetByKey(contract.DocEntrySbo))
                throw new Exception(_sboRepository.GetLastError("Não foi possível localizar a cotação [{0}]." .i18n(contract.DocEntrySbo)));

            if (contract.HasSalesQuotationAtached())
            {
                // Lines and tax extension are filled only for a loaded quotation; the line
                // matching and MainUsage below depend on them.
                quotationOnSap.FillLines(true);
                quotationOnSap.FillTaxExtension();
            }

            SetSalesOrderDates(salesOrder, setting, _billing.Lines.First().InstallmentId, _billing.BillCalcParams);

            salesOrder.CardCode = _billing.CardCode;
            salesOrder.CardName = _billing.CardName;
            salesOrder.DocDueDate = _billing.DueDate;
            salesOrder.Project = contract.ProjectId;
            salesOrder.DocType = BoDocumentTypes.dDocument_Items;
            salesOrder.Confirmed = BoYesNoEnum.tYES;
            salesOrder.Pick = BoYesNoEnum.tYES;
            salesOrder.Comments = GetComments(eDocumentObjectType.SaleOrder);
            salesOrder.OpeningRemarks = contract.Header;
            salesOrder.ClosingRemarks = contract.Footer;
            salesOrder.UserFields.Fields.Item("U_ContractId").Value = contract.Id;
            salesOrder.UserFields.Fields.Item("U_MeasureId").Value = measurementId;
            // The billing's currency wins over the contract's; an empty billing currency falls
            // back to the contract's.
            salesOrder.DocCurrency = string.IsNullOrEmpty(_billing.Currency) ? contract.Currency : _billing.Currency;
            salesOrder.SalesPersonCode = contract.SlpCode;
            userFieldHelper.FillUserFieldsInDocumentByContract(salesOrder, contract);

            // A Series of 0 leaves the document's default series in place.
            if (_billing.Series != 0)
                salesOrder.Series = _billing.Series;

            if (!Verify.IsNullOrEmpty(contract.PaymentMethod))
                salesOrder.PaymentMethod = contract.PaymentMethod;
            
            // The quotation's main usage, converted to int, is used when present. Otherwise the
            // first billing line's UsageId is used, for example 9 when the quotation field is
            // empty.
            salesOrder.TaxExtension.MainUsage = !string.IsNullOrEmpty(quotationOnSap.TaxExtension.MainUsage) ?
                quotationOnSap.TaxExtension.MainUsage.To<int>() : _billing.Lines.FirstOrDefault()!.UsageId;

            // With a quotation, its payment method and payment group replace the contract's method
            // set just above. Without one, the contract's group is cast to int.
            if (contract.HasSalesQuotationAtached())
            {
                salesOrder.PaymentMethod = quotationOnSap.PeyMethod;
                salesOrder.PaymentGroupCode = quotationOnSap.GroupNum;
            }
            else salesOrder.PaymentGroupCode = (int)contract.GroupNum;

            if (!string.IsNullOrEmpty(contract.ShipToCode))
                salesOrder.ShipToCode = contract.ShipToCode;

            // A new Documents object already holds one empty line, so Add is called only before
            // the second and later billing lines.
            var first = true;
            foreach (var line in _billing.Lines)
            {
                if (!first)
                    salesOrder.Lines.Add();
                first = false;                

                // The billing's account replaces the item's default account only when the billing
                // has a TransId above 0 and a non-empty Account.
                if (_billing.TransId > 0 && !string.IsNullOrEmpty(_billing.Account))
                    salesOrder.Lines.AccountCode = _billing.Account;

                salesOrder.Lines.ItemCode = line.ItemCode;
                // Each billing line must match a contract line by ContractLineId, because
                // contractLine is read below without a null check.
                var contractLine = contract.Lines.FirstOrDefault(c => c.Id == line.ContractLineId);
                // Names longer than 100 characters are cut to their first 99; a name of exactly
                // 100 is kept.
                salesOrder.Lines.ItemDescription = line.ItemName.Length > 100 ? line.ItemName.Substring(0, 99) : line.ItemName;

                var quantityConst = 1;
                var quantityVar = 1;

                // Quantities below 1 are sent as quantity 1, priced at the line total. For
                // example, quantity 0.5 with DocTotal 250 becomes 1 × 250. Otherwise the real
                // quantity and unit price are used, rounded to 4 decimals, so 12.34567 becomes
                // 12.3457.
                if (line.Quantity.To<double>() < quantityVar)
                {
                    salesOrder.Lines.Quantity = quantityConst;
                    salesOrder.Lines.UnitPrice = Math.Round(line.DocTotal.To<double>(), 4);
                }
                else
                {
                    salesOrder.Lines.Quantity = line.Quantity.To<double>();
                    salesOrder.Lines.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
                }

                // LineTotal is always the billing line's DocTotal rounded to 4 decimals, whichever
                // quantity branch was taken.
                salesOrder.Lines.LineTotal = Math.Round(line.DocTotal.To<double>(), 4);                
                // The project comes from the billing line when the contract has AvailableProduct
                // and the line has a PrjCode. Otherwise it is the contract line's PrjCode, and if
                // that is empty, the order's header project.
                if (!SetProjectFromProductUnit(salesOrder.Lines, contract, line))
                    salesOrder.Lines.ProjectCode = !string.IsNullOrEmpty(contractLine.PrjCode) ? contractLine.PrjCode : salesOrder.Project;
                salesOrder.Lines.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
                salesOrder.Lines.COGSCostingCode = contractLine.OcrCode;
                salesOrder.Lines.COGSCostingCode2 = contractLine.OcrCode2;
                salesOrder.Lines.COGSCostingCode3 = contractLine.OcrCode3;
                salesOrder.Lines.COGSCostingCode4 = contractLine.OcrCode4;
                salesOrder.Lines.COGSCostingCode5 = contractLine.OcrCode5;

                userFieldHelper.FillUserFieldsInDocumentLineByCntLine(salesOrder.Lines, contractLine);
                // The segment field gets "-" when the contract line has no segment.
                salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

                // Without a quotation there is nothing to link, so the line is done.
                if (!contract.HasSalesQuotationAtached())
                    continue;

                // A quotation line matches on equal item code and equal quantity, and closed ones
                // are skipped. The loop does not stop at the first match, so when several open
                // lines match, the last one becomes the base.
                foreach (var dLine in quotationOnSap.Lines)
                {
                    if (line.ItemCode == dLine.ItemCode && line.Quantity == dLine.Quantity)
                    {
                        if (dLine.LineStatus == eDocStatus.Closed)
                            continue;

                        salesOrder.Lines.BaseLine = dLine.LineNum;
                        salesOrder.Lines.BaseEntry = dLine.DocEntry;
                        salesOrder.Lines.BaseType = (int)eDocumentObjectType.QuotationEntrada;
                    }
                }
            }

            // The type is set only after all lines are filled, just before the order is returned
            // for provisioning.
            _sboRepository.SetType(salesOrder, DocumentSboTypeEnum.PreInvoice);
            return salesOrder;
        }

        /// <summary>
        /// Fills the current order line the same way as the loop in GetSalesOrder, with two
        /// differences: it takes the project only from the contract line or the header, and it
        /// fills user fields from the contract line's Id rather than from the object.
        /// </summary>
        private void FillSalesOrderLines(Documents salesOrder, BillingLine line, ContractLine contractLine, UserFieldHelper userFieldHelper)
        {
            salesOrder.Lines.ItemCode = line.ItemCode;
            salesOrder.Lines.ItemDescription = line.ItemName.Length > 100 ? line.ItemName.Substring(0, 99) : line.ItemName;

            var quantityConst = 1;
            var quantityVar = 1;

            if (line.Quantity.To<double>() < quantityVar)
            {
                salesOrder.Lines.Quantity = quantityConst;
                salesOrder.Lines.UnitPrice = Math.Round(line.DocTotal.To<double>(), 4);
            }
            else
            {
                salesOrder.Lines.Quantity = line.Quantity.To<double>();
                salesOrder.Lines.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
            }

            if (_billing.TransId > 0 && !string.IsNullOrEmpty(_billing.Account))
                salesOrder.Lines.AccountCode = _billing.Account;

            salesOrder.Lines.LineTotal = Math.Round(line.DocTotal.To<double>(), 4);
            salesOrder.Lines.ProjectCode = !string.IsNullOrEmpty(contractLine.PrjCode) ? contractLine.PrjCode : salesOrder.Project;
            salesOrder.Lines.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
            salesOrder.Lines.COGSCostingCode = contractLine.OcrCode;
            salesOrder.Lines.COGSCostingCode2 = contractLine.OcrCode2;
            salesOrder.Lines.COGSCostingCode3 = contractLine.OcrCode3;
            salesOrder.Lines.COGSCostingCode4 = contractLine.OcrCode4;
            salesOrder.Lines.COGSCostingCode5 = contractLine.OcrCode5;

            userFieldHelper.FillUserFieldsInDocumentLineByCntLine(salesOrder.Lines, contractLine.Id);
            salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;
        }

        /// <summary>
        /// Same quotation linking as in GetSalesOrder: it matches on item code and exact quantity,
        /// skips closed lines, and the last open match is the one kept.
        /// </summary>
        private void FillFieldsByQuotation(Documents salesOrder, Document quotationOnSap, BillingLine line)
        {
            foreach (var dLine in quotationOnSap.Lines)
            {
                if (line.ItemCode == dLine.ItemCode && line.Quantity == dLine.Quantity)
                {
                    if (dLine.LineStatus == eDocStatus.Closed)
                        continue;

                    salesOrder.Lines.BaseLine = dLine.LineNum;
                    salesOrder.Lines.BaseEntry = dLine.DocEntry;
                    salesOrder.Lines.BaseType = (int)eDocumentObjectType.QuotationEntrada;
                }
            }
        }

        /// <summary>
        /// Builds an unsaved invoice straight from the billing, with no sales order. The header
        /// comes from the contract of the first line. The lines come from each billing line's
        /// measurement apportionment through one of the two factories. Down payments of the first
        /// line's measurement are drawn at the end.
        /// </summary>
        internal Documents GetInvoiceFromBilling(Settings.Setting setting)
        {
            var companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            // The server date is read once and passed to SetInvoiceDates, so every date set there
            // comes from this single value.
            var currentDate = QueryHelpers.ServerDate.GetServerDate();

            var firstLine = _billing.Lines.First();
            var contractId = firstLine.ContractId;
            var measurementId = firstLine.MeasurementId;
            var installmentId = firstLine.InstallmentId;
            var installmentSeq = firstLine.InstallmentSequence;

            var contract = _contractQuery.GetContractById(contractId);
            var currency = string.IsNullOrEmpty(_billing.Currency) ? contract.Currency : _billing.Currency;

            var invoice = _sboRepository.CreateDocument(BoObjectTypes.oInvoices);

            SetInvoiceDates(invoice, setting, installmentId, _billing.BillCalcParams, currentDate);
            invoice.CardCode = _billing.CardCode;
            invoice.CardName = _billing.CardName;
            invoice.DocDueDate = _billing.DueDate;
            invoice.SalesPersonCode = contract.SlpCode;
            invoice.Project = contract.ProjectId;
            invoice.DocType = BoDocumentTypes.dDocument_Items;
            invoice.Confirmed = BoYesNoEnum.tYES;
            invoice.Pick = BoYesNoEnum.tYES;
            // GetComments ends in a newline for invoices, so the billing's own comments start on a
            // new line.
            invoice.Comments = GetComments(eDocumentObjectType.InvoiceSaida) + _billing.Comments;
            invoice.OpeningRemarks = contract.Header;
            invoice.ClosingRemarks = contract.Footer;
            invoice.SequenceCode = (int)_billing.SequenceCode; // SBO Brazil Localization
            invoice.SalesPersonCode = contract.SlpCode;

            invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractId)).Value = contractId;
            invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasureId)).Value = measurementId;

            // A header discount is set only when it is positive; zero or negative leaves the
            // document's default in place.
            if(_billing.HeaderDiscPerc > decimal.Zero)
                invoice.DiscountPercent = _billing.HeaderDiscPerc.To<double>();

            // Zero installment id or sequence leaves the matching user field unset.
            if (decimal.Zero != installmentId)
                invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.InstallmentId)).Value = installmentId;
            if (decimal.Zero != installmentSeq)
                invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.InstallmentSeq)).Value = installmentSeq;

            // A currency equal to "##" leaves the invoice's currency at its default.
            if ("##" != currency)
                invoice.DocCurrency = currency;

            // A payment group of 0 keeps the business partner's default terms.
            if (decimal.Zero != contract.GroupNum)
                invoice.PaymentGroupCode = (int)contract.GroupNum;

            if (!Verify.IsNullOrEmpty(contract.PaymentMethod))
                invoice.PaymentMethod = contract.PaymentMethod;

            if (!string.IsNullOrEmpty(contract.ShipToCode))
                invoice.ShipToCode = contract.ShipToCode;

            // Marks the invoice as a reserve invoice when the billing is for future delivery.
            if (_billing.FutureDeliveyInvoice)
                invoice.ReserveInvoice = BoYesNoEnum.tYES;

            SetMeldeVelFields(invoice, contractId);

            _userFieldHelper.FillUserFieldsInDocumentByContract(invoice, contract.Id);

            // Measurement user fields are copied only when every line has the first line's
            // measurement and is a billing measurement. Mixed measurements skip this step
            // entirely.
            if (_billing.Lines.All(c => measurementId.Equals(c.MeasurementId) && c.IsBillingMeasurement()))
                _userFieldHelper.FillUserFieldsInDocumentByMeasurement(invoice, measurementId);

            var isFirst = true;
            foreach (var line in _billing.Lines)
            {
                // Every billing line needs an apportionment; a missing one aborts the build with
                // an exception.
                var applicationMeasurement = line.MeasurementApportionment;
                
                if (applicationMeasurement == null)
                    throw new Exception("Não encontrado rateio da medição na linha do faturamento.".i18n());

                applicationMeasurement.FillLines();

                // The choice depends on whether the apportionment has lines after FillLines.
                // isFirst is true only for the first billing line.
                if (applicationMeasurement.Lines.Any())
                    _provisionByMsrAppLineFac.SetLinesGroupedOrSimple(setting, applicationMeasurement, contract, invoice, companyDB, isFirst);
                else
                    _provisionByMsrAppFac.SetLine(setting, applicationMeasurement, contract, invoice, companyDB, isFirst);
                
                isFirst = false;
            }

            // Down payments are drawn only for the first line's measurement, even when lines carry
            // other measurements.
            SetDownPaymentsToDraw(invoice, measurementId);

            _sboRepository.SetType(invoice, DocumentSboTypeEnum.Invoice);
            return invoice;
        }

        /// <summary>
        /// Builds an unsaved invoice that copies the sales order attached to the billing line by
        /// line. Each invoice line is based on its order line, so adding the invoice draws on the
        /// order. The order's remarks placeholders are filled and saved before copying.
        /// </summary>
        internal Documents GetInvoiceFromSalesOrder(Settings.Setting setting)
        {
            var contractId = _billing.Lines.First().ContractId;
            var measurementId = _billing.Lines.First().MeasurementId;
            var installmentId = _billing.Lines.First().InstallmentId;

            var invoice = _sboRepository.CreateDocument(BoObjectTypes.oInvoices);
            var salesOrder = _sboRepository.CreateDocument(BoObjectTypes.oOrders);
            var existsOrderOnSAP = false;

            // The order is loaded only when one is attached; an attached order that cannot be
            // loaded throws.
            if (_billing.HasSalesOrderAtached())
                existsOrderOnSAP = _sboRepository.GetByKey(salesOrder, _billing.SalesOrderDocEntry);

            if (_billing.HasSalesOrderAtached() && !existsOrderOnSAP)
                throw new Exception("Não foi possível localizar pedido de venda [{0}].".i18n(_billing.SalesOrderDocEntry));

            var currentDate = QueryHelpers.ServerDate.GetServerDate();

            // Each placeholder becomes a month/year text without zero padding: month 3 gives "3/"
            // followed by the four-digit year. The billing placeholder uses the server date and
            // the due-date placeholder uses the order's DocDueDate.
            if (salesOrder.OpeningRemarks.Contains("{RefDataFaturamento}"))
                salesOrder.OpeningRemarks = salesOrder.OpeningRemarks.Replace("{RefDataFaturamento}", currentDate.Month.ToString() + "/" + currentDate.Year.ToString());
            if (salesOrder.ClosingRemarks.Contains("{RefDataFaturamento}"))
                salesOrder.ClosingRemarks = salesOrder.ClosingRemarks.Replace("{RefDataFaturamento}", currentDate.Month.ToString() + "/" + currentDate.Year.ToString());

            if (salesOrder.OpeningRemarks.Contains("{RefDataVencimento}"))
                salesOrder.OpeningRemarks = salesOrder.OpeningRemarks.Replace("{RefDataVencimento}", salesOrder.DocDueDate.Month.ToString() + "/" + salesOrder.DocDueDate.Year.ToString());
            if (salesOrder.ClosingRemarks.Contains("{RefDataVencimento}"))
                salesOrder.ClosingRemarks = salesOrder.ClosingRemarks.Replace("{RefDataVencimento}", salesOrder.DocDueDate.Month.ToString() + "/" + salesOrder.DocDueDate.Year.ToString());

            // Saves the replaced remarks on the order before the invoice is built from it.
            salesOrder.Update();

            SetInvoiceDates(invoice, setting, installmentId, _billing.BillCalcParams, currentDate);
            invoice.CardCode = salesOrder.CardCode;
            invoice.CardName = salesOrder.CardName;
            invoice.DocCurrency = salesOrder.DocCurrency;
            invoice.DocDueDate = salesOrder.DocDueDate;
            invoice.SalesPersonCode = salesOrder.SalesPersonCode;
            invoice.Project = salesOrder.Project;
            invoice.DocType = BoDocumentTypes.dDocument_Items;
            invoice.TaxExtension.Incoterms = salesOrder.TaxExtension.Incoterms;
            // The GetComments text, which ends in a newline, is followed by the order's comments,
            // a newline and then the billing's comments.
            invoice.Comments = GetComments(eDocumentObjectType.InvoiceSaida) + salesOrder.Comments + "\n" + _billing.Comments;
            invoice.PaymentGroupCode = salesOrder.PaymentGroupCode;
            invoice.PaymentMethod = salesOrder.PaymentMethod;
            invoice.SequenceCode = (int)_billing.SequenceCode; // SBO Brazil Localization
            invoice.SalesPersonCode = salesOrder.SalesPersonCode;
            salesOrder.UserFields.Fields.Item("U_ContractId").Value = contractId;
            salesOrder.UserFields.Fields.Item("U_MeasureId").Value = measurementId;
            invoice.UserFields.Fields.Item("U_InstallmentId").Value = installmentId;

            SetMeldeVelFields(invoice, contractId);

            if (_billing.FutureDeliveyInvoice)
                invoice.ReserveInvoice = BoYesNoEnum.tYES;

            var first = true;
            // SetCurrentLine moves the order cursor; invoice.Lines.Add runs before every line but
            // the first, because the new invoice already holds one empty line.
            for (int i = 0; i < salesOrder.Lines.Count; i++)
            {
                salesOrder.Lines.SetCurrentLine(i);

                if (!first)
                    invoice.Lines.Add();

                first = false;

                if (_billing.TransId > 0 && !string.IsNullOrEmpty(_billing.Account))
                    salesOrder.Lines.AccountCode = _billing.Account;

                invoice.Lines.ItemCode = salesOrder.Lines.ItemCode;
                // Descriptions longer than 100 characters are cut to their first 99, as in the
                // sales order builder.
                invoice.Lines.ItemDescription = salesOrder.Lines.ItemDescription.Length > 100 ? salesOrder.Lines.ItemDescription.Substring(0, 99) : salesOrder.Lines.ItemDescription;
                invoice.Lines.Quantity = salesOrder.Lines.Quantity;
                invoice.Lines.Price = salesOrder.Lines.Price;
                invoice.Lines.ProjectCode = salesOrder.Lines.ProjectCode;
                // A usage of "0" on the order line is not copied, so the invoice line keeps its
                // default usage.
                if (salesOrder.Lines.Usage != decimal.Zero.ToString())
                    invoice.Lines.Usage = salesOrder.Lines.Usage;
                // Line salesperson 0 is not copied, so the invoice line keeps the header
                // salesperson.
                if (decimal.Zero != salesOrder.Lines.SalesPersonCode)
                    invoice.Lines.SalesPersonCode = salesOrder.Lines.SalesPersonCode;
                // These three fields link the invoice line to the order line it copies.
                invoice.Lines.BaseType = (int)eDocumentObjectType.SaleOrder;
                invoice.Lines.BaseEntry = salesOrder.Lines.DocEntry;
                invoice.Lines.BaseLine = salesOrder.Lines.LineNum;
                invoice.Lines.CostingCode = salesOrder.Lines.CostingCode;
                invoice.Lines.CostingCode2 = salesOrder.Lines.CostingCode2;
                invoice.Lines.CostingCode3 = salesOrder.Lines.CostingCode3;
                invoice.Lines.CostingCode4 = salesOrder.Lines.CostingCode4;
                invoice.Lines.CostingCode5 = salesOrder.Lines.CostingCode5;
                invoice.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value;

                // All three calls work on the current order line and the current invoice line, so
                // they must run before the cursors move to the next line.
                AddWithholdingTaxLine(invoice.Lines, salesOrder.Lines);
                AssignSerialNumbers(invoice, salesOrder);
                AssignBatchNumbers(invoice, salesOrder);
            }

            SetDownPaymentsToDraw(invoice, measurementId);

            _sboRepository.SetType(invoice, DocumentSboTypeEnum.Invoice);

            // Releases the order's COM object once its values are copied; the invoice stays live
            // for the caller.
            Marshal.ReleaseComObject(salesOrder);

            return invoice;
        }

        /// <summary>
        /// Builds one invoice from several sales orders. The header comes from the order at
        /// _billing.SalesOrderDocEntry. Then each billing line loads its own order, saves the
        /// updated placeholders and user fields on it, and has all of that order's lines appended
        /// to the invoice. Down payments are drawn for each billing line's measurement in turn.
        /// </summary>
        internal Documents GetInvoiceGroupFromSalesOrder()
        {
            var salesOrder = _sboRepository.GetByKey(BoObjectTypes.oOrders, _billing.SalesOrderDocEntry);
            var invoice = _sboRepository.CreateDocument(BoObjectTypes.oInvoices);
            var currentDate = QueryHelpers.ServerDate.GetServerDate();
            
            // Header values come only from the billing's main order, even when line orders belong
            // to other contracts.
            FillInvoice(invoice, salesOrder, currentDate);
            
            // first is shared across all orders, so only the very first copied line reuses the
            // invoice's initial empty line.
            var first = true;

            foreach (var line in _billing.Lines)
            {
                var salesOrderLine = _sboRepository.GetByKey(BoObjectTypes.oOrders, line.SalesOrderDocEntry);
                
                // The order is saved here, before its lines are copied, so placeholder
                // replacements are stored even when the invoice is never added.
                UpdateSalesOrder(salesOrderLine, line, currentDate);

                for (int i = 0; i < salesOrderLine.Lines.Count; i++)
                {
                    salesOrderLine.Lines.SetCurrentLine(i);

                    if (!first)
                        invoice.Lines.Add();

                    first = false;
                    
                    FillInvoiceLine(invoice, salesOrderLine);
                }

                // Each billing line adds the down payments of its own measurement to the same
                // invoice.
                SetDownPaymentsToDraw(invoice, line.MeasurementId);
            }
            
            _sboRepository.SetType(invoice, DocumentSboTypeEnum.Invoice);
            
            // Only the main order is released here; the per-line orders are local to the loop.
            if (salesOrder is not null)
                Marshal.ReleaseComObject(salesOrder);

            return invoice;
        }

        /// <summary>
        /// Copies the header fields of the main order onto the grouped invoice. The comments are
        /// cleared, and the contract-level user fields come from _billing.ContractId.
        /// </summary>
        private void FillInvoice(Documents invoice, Documents salesOrder, DateTime currentDate)
        {
            // Without calculation dates both DocDate and TaxDate take currentDate; installment
            // billing dates are not looked up for grouped invoices.
            SetInvoiceGroupDates(invoice, _billing.BillCalcParams, currentDate);
            
            invoice.CardCode = salesOrder.CardCode;
            invoice.CardName = salesOrder.CardName;
            invoice.DocCurrency = salesOrder.DocCurrency;
            invoice.DocDueDate = salesOrder.DocDueDate;
            invoice.Project = salesOrder.Project;
            invoice.TaxExtension.Incoterms = salesOrder.TaxExtension.Incoterms;
            invoice.PaymentGroupCode = salesOrder.PaymentGroupCode;
            invoice.PaymentMethod = salesOrder.PaymentMethod;
            invoice.SalesPersonCode = salesOrder.SalesPersonCode;
            invoice.SequenceCode = (int)_billing.SequenceCode;
            invoice.DocType = BoDocumentTypes.dDocument_Items;
            invoice.Comments = "";
            
            SetMeldeVelFields(invoice, _billing.ContractId);

            if (_billing.FutureDeliveyInvoice)
                invoice.ReserveInvoice = BoYesNoEnum.tYES;
        }

        /// <summary>
        /// Writes the billing line's contract and measurement ids on the order, replaces the
        /// month/year placeholders in its remarks, and saves it, with failures reported under the
        /// given message.
        /// </summary>
        private void UpdateSalesOrder(Documents salesOrder, BillingLine billingLine, DateTime currentDate)
        {
            salesOrder.UserFields.Fields.Item("U_ContractId").Value = billingLine.ContractId;
            salesOrder.UserFields.Fields.Item("U_MeasureId").Value = billingLine.MeasurementId;

            if (salesOrder.OpeningRemarks.Contains("{RefDataFaturamento}"))
                salesOrder.OpeningRemarks = salesOrder.OpeningRemarks.Replace("{RefDataFaturamento}", currentDate.Month.ToString() + "/" + currentDate.Year.ToString());
            if (salesOrder.ClosingRemarks.Contains("{RefDataFaturamento}"))
                salesOrder.ClosingRemarks = salesOrder.ClosingRemarks.Replace("{RefDataFaturamento}", currentDate.Month.ToString() + "/" + currentDate.Year.ToString());

            if (salesOrder.OpeningRemarks.Contains("{RefDataVencimento}"))
                salesOrder.OpeningRemarks = salesOrder.OpeningRemarks.Replace("{RefDataVencimento}", salesOrder.DocDueDate.Month.ToString() + "/" + salesOrder.DocDueDate.Year.ToString());
            if (salesOrder.ClosingRemarks.Contains("{RefDataVencimento}"))
                salesOrder.ClosingRemarks = salesOrder.ClosingRemarks.Replace("{RefDataVencimento}", salesOrder.DocDueDate.Month.ToString() + "/" + salesOrder.DocDueDate.Year.ToString());

            _sboRepository.Update(salesOrder, "Erro ao atualizar documento no SAP.");
        }

        /// <summary>
        /// Copies the current order line into the current invoice line and links it to the order
        /// line through BaseType, BaseEntry and BaseLine.
        /// </summary>
        private void FillInvoiceLine(Documents invoice, Documents salesOrder)
        {
            invoice.Lines.ItemCode = salesOrder.Lines.ItemCode;
            invoice.Lines.Quantity = salesOrder.Lines.Quantity;
            invoice.Lines.Price = salesOrder.Lines.Price;
            invoice.Lines.ProjectCode = salesOrder.Lines.ProjectCode;
            invoice.Lines.ItemDescription = salesOrder.Lines.ItemDescription.Length > 100 ? salesOrder.Lines.ItemDescription.Substring(0, 99) : salesOrder.Lines.ItemDescription;
            
            // When the order rate is above 1, the line total is divided by it. For example, total
            // 1000 at rate 5 gives 200. Rates of 1 or less copy the total unchanged.
            if (salesOrder.DocRate > 1d)
                invoice.Lines.LineTotal = salesOrder.Lines.LineTotal / salesOrder.DocRate;
            else
                invoice.Lines.LineTotal = salesOrder.Lines.LineTotal;

            if (salesOrder.Lines.Usage != decimal.Zero.ToString())
                invoice.Lines.Usage = salesOrder.Lines.Usage;

            if (decimal.Zero != salesOrder.Lines.SalesPersonCode)
                invoice.Lines.SalesPersonCode = salesOrder.Lines.SalesPersonCode;

            // Unlike GetInvoiceFromSalesOrder, the billing account here goes onto the invoice
            // line.
            if (_billing.TransId > 0 && !string.IsNullOrEmpty(_billing.Account))
                invoice.Lines.AccountCode = _billing.Account;

            invoice.Lines.BaseType = (int)eDocumentObjectType.SaleOrder;
            invoice.Lines.BaseEntry = salesOrder.Lines.DocEntry;
            invoice.Lines.BaseLine = salesOrder.Lines.LineNum;
            invoice.Lines.CostingCode = salesOrder.Lines.CostingCode;
            invoice.Lines.CostingCode2 = salesOrder.Lines.CostingCode2;
            invoice.Lines.CostingCode3 = salesOrder.Lines.CostingCode3;
            invoice.Lines.CostingCode4 = salesOrder.Lines.CostingCode4;
            invoice.Lines.CostingCode5 = salesOrder.Lines.CostingCode5;
            invoice.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value;

            AddWithholdingTaxLine(invoice.Lines, salesOrder.Lines);
            AssignSerialNumbers(invoice, salesOrder);
            AssignBatchNumbers(invoice, salesOrder);
        }

        /// <summary>
        /// Copies the serial numbers of the current order line onto the current invoice line,
        /// calling Add before each entry but the first. For 3 serials, Add runs twice. An entry
        /// with SystemSerialNumber 0 still takes its slot but is left empty.
        /// </summary>
        private void AssignSerialNumbers(Documents invoice, Documents salesOrder)
        {
            var first = true;
            for (int i = 0; i < salesOrder.Lines.SerialNumbers.Count; i++)
            {
                if (!first)
                    invoice.Lines.SerialNumbers.Add();

                first = false;

                salesOrder.Lines.SerialNumbers.SetCurrentLine(i);
                if (salesOrder.Lines.SerialNumbers.SystemSerialNumber != 0)
                {
                    invoice.Lines.SerialNumbers.SystemSerialNumber = salesOrder.Lines.SerialNumbers.SystemSerialNumber;
                    invoice.Lines.SerialNumbers.InternalSerialNumber = salesOrder.Lines.SerialNumbers.InternalSerialNumber;
                }
            }
        }

        /// <summary>
        /// Copies the batches of the current order line, using the same Add-before-all-but-first
        /// pattern. A batch with an empty number keeps its slot but gets no number or quantity.
        /// </summary>
        private void AssignBatchNumbers(Documents invoice, Documents salesOrder)
        {
            var first = true;
            for (int i = 0; i < salesOrder.Lines.BatchNumbers.Count; i++)
            {
                if (!first)
                    invoice.Lines.BatchNumbers.Add();

                first = false;
                salesOrder.Lines.BatchNumbers.SetCurrentLine(i);

                if (!string.IsNullOrEmpty(salesOrder.Lines.BatchNumbers.BatchNumber))
                {
                    invoice.Lines.BatchNumbers.BatchNumber = salesOrder.Lines.BatchNumbers.BatchNumber;
                    invoice.Lines.BatchNumbers.Quantity = salesOrder.Lines.BatchNumbers.Quantity;
                }
            }
        }

        /// <summary>
        /// Draws every down payment stored for the measurement at its current sequence number. A
        /// payment in foreign currency is drawn by AmountToDrawFC and any other by AmountToDraw, in
        /// both cases for its PaidSum.
        /// </summary>
        private void SetDownPaymentsToDraw(Documents invoice, int measurementId)
        {
            var sequenceNumber = new MeasurementQuerys().GetSequenceNumber(measurementId);
            // Filtering by sequence number as well as measurement keeps down payments of earlier
            // sequences of the same measurement out.
            var downPayments = DBContractOne.GetAll<MeasurementDownPayment>(
                new(MeasurementDownPayment.FieldsName.MeasurId, measurementId),
                new(MeasurementDownPayment.FieldsName.SequenceNumberMeasur, sequenceNumber));

            var foreignCurrencyDwpEntries = ContractDownPaymentQueryService.GetForeignCurrencyDownPaymentDocEntries(
                downPayments.Select(d => d.DocEntry), ContractTypeEnum.Customer);

            foreach (var down in downPayments)
            {
                invoice.DownPaymentsToDraw.DocEntry = down.DocEntry;

                if (foreignCurrencyDwpEntries.Contains(down.DocEntry))
                    invoice.DownPaymentsToDraw.AmountToDrawFC = down.PaidSum.To<double>();
                else
                    invoice.DownPaymentsToDraw.AmountToDraw = down.PaidSum.To<double>();

                // Add follows each entry, moving the cursor to a fresh down-payment row for the
                // next one.
                invoice.DownPaymentsToDraw.Add();
            }
        }

        /// <summary>
        /// Calculation dates win when the billing calculation parameters ask for them. Otherwise
        /// DocDate is the server date, and TaxDate is the installment billing date when the setting
        /// is on and the installment id is not 0, or else the server date.
        /// </summary>
        private void SetSalesOrderDates(Documents salesOrder, Settings.Setting setting, int installmentId, BillingCalcParams billCalcParams)
        {
            if (SetDocDateAndTaxDate(salesOrder, billCalcParams))
                return;

            var currentDate = QueryHelpers.ServerDate.GetServerDate();
            var billingDate = setting.ConsiderBillingDateOnBilling && !decimal.Zero.Equals(installmentId)
                              ? _contractQuery.GetDateBilling(installmentId)
                              : currentDate;

            salesOrder.DocDate = currentDate;
            salesOrder.TaxDate = billingDate;
        }

        /// <summary>
        /// Same rules as SetSalesOrderDates, but with the current date passed in, so the invoice
        /// and any remarks placeholders filled by the caller use the same day.
        /// </summary>
        private void SetInvoiceDates(Documents invoice, Settings.Setting setting, int installmentId, BillingCalcParams billCalcParams, DateTime currentDate)
        {
            if (SetDocDateAndTaxDate(invoice, billCalcParams))
                return;

            var billingDate = setting.ConsiderBillingDateOnBilling && !decimal.Zero.Equals(installmentId)
                              ? _contractQuery.GetDateBilling(installmentId)
                              : currentDate;

            invoice.DocDate = currentDate;
            invoice.TaxDate = billingDate;
        }

        private void SetInvoiceGroupDates(Documents invoice, BillingCalcParams billCalcParams, DateTime currentDate)
        {
            if (SetDocDateAndTaxDate(invoice, billCalcParams))
                return;
            
            invoice.DocDate = currentDate;
            invoice.TaxDate = currentDate;
        }

        /// <summary>
        /// Applies the calculation DocDate and TaxDate and returns true only when params exist and
        /// UseDatesFromBillCalc is set. A null params object returns false and changes nothing.
        /// </summary>
        private bool SetDocDateAndTaxDate(Documents document, BillingCalcParams billCalcParams)
        {
            var existBillCalcParam = billCalcParams != null && billCalcParams.UseDatesFromBillCalc;
            if (existBillCalcParam)
            {
                document.DocDate = billCalcParams.CalculationDocDate;
                document.TaxDate = billCalcParams.CalculationTaxDate;
            }

            return existBillCalcParam;
        }

        /// <summary>
        /// Uses the billing line's project only when the contract has AvailableProduct and the line
        /// has a PrjCode, and returns whether it did so.
        /// </summary>
        private bool SetProjectFromProductUnit(Document_Lines line, Contract contract, BillingLine billingLine)
        {
            if (!contract.AvailableProduct || string.IsNullOrEmpty(billingLine.PrjCode))
                return false;

            line.ProjectCode = billingLine.PrjCode;
            return true;
        }

        /// <summary>
        /// Adds the withholding taxes stored for the measurement line referenced by the order
        /// line's user field. A null or 0 id adds nothing.
        /// </summary>
        private void AddWithholdingTaxLine(Document_Lines invoiceLine, Document_Lines orderLine)
        {
            var measurementLineIdValue = orderLine.UserFields.Fields
                                              .Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasurementLineId))
                                              .Value;
            var measurementLineId = measurementLineIdValue == null ? 0 : measurementLineIdValue.To<int>();

            if (decimal.Zero.Equals(measurementLineId))
                return;

            var first = true;
            var taxes = DBContractOne.GetAll<MeasurementLineTax>(
                new KeyValuePair<string, object>(MeasurementLineTax.FieldsName.MeasurementLineId, measurementLineId));

            // The first tax marks the line as liable and fills the existing first withholding row;
            // each later tax calls Add first. Base and amount are rounded to 2 decimals, and a
            // TaxSum of 0 leaves WTAmount unset.
            foreach (var measurementTax in taxes)
            {
                if (first)
                {
                    first = false;
                    invoiceLine.WTLiable = BoYesNoEnum.tYES;
                }
                else invoiceLine.WithholdingTaxLines.Add();

                invoiceLine.WithholdingTaxLines.WTCode = measurementTax.WtCode;
                invoiceLine.WithholdingTaxLines.TaxableAmount = Math.Round(measurementTax.TaxBase.To<double>(), 2);
                if (measurementTax.TaxSum != decimal.Zero)
                    invoiceLine.WithholdingTaxLines.WTAmount = Math.Round(measurementTax.TaxSum.To<double>(), 2);
            }
        }
        
        /// <summary>
        /// Copies the contract's MeldeVel interest and fine onto the invoice's user fields as
        /// doubles. Nothing is written when the contract has no such record, and zero values are
        /// skipped one by one.
        /// </summary>
        private void SetMeldeVelFields(Documents invoice, int contractId)
        {
            var meldeVelFields = _contractQuery.GetContractMeldeVelField(contractId);
            if (meldeVelFields is null)
                return;

            var meldeVelInterest = meldeVelFields.MeldeVelInterest;
            var meldeVelFine = meldeVelFields.MeldeVelFine;

            if (!decimal.Zero.Equals(meldeVelInterest))
                invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeldeVelInterest)).Value = meldeVelInterest.To<double>();

            if (!decimal.Zero.Equals(meldeVelFine))
                invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeldeVelFine)).Value = meldeVelFine.To<double>();
        }

        /// <summary>
        /// Sets item code and description on the current line; descriptions over 100 characters are
        /// cut to 99.
        /// </summary>
        private void SetItemFields(Documents document, BillingLine line)
        {
            document.Lines.ItemCode = line.ItemCode;
            document.Lines.ItemDescription = line.ItemName.Length > 100 ? line.ItemName.Substring(0, 99) : line.ItemName;
        }

        /// <summary>
        /// Same quantity rule as the sales order builder: below 1 becomes 1 × DocTotal, otherwise
        /// the real quantity × PriceUnit, with prices rounded to 4 decimals.
        /// </summary>
        private void SetQuantityAndUnitPrice(Documents document, BillingLine line)
        {
            var quantityConst = 1;
            var quantityVar = 1;

            if (line.Quantity.To<double>() < quantityVar)
            {
                document.Lines.Quantity = quantityConst;
                document.Lines.UnitPrice = Math.Round(line.DocTotal.To<double>(), 4);
            }
            else
            {
                document.Lines.Quantity = line.Quantity.To<double>();
                document.Lines.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
            }
        }
    }
}
