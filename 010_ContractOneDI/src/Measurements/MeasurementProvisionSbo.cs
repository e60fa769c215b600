/*
 * Turns a contract measurement into an SAP Business One purchase invoice (DI API
 * oPurchaseInvoices) and manages that invoice afterwards. GetDocument(DimensionService) first
 * builds an intermediate DocumentsSBO from the measured lines, filling tax codes, warehouses,
 * withholding taxes and, when a purchase order is linked, base-document references. Add expects
 * such a DocumentsSBO to have been passed to the constructor: it maps it through GetInvoice onto a
 * DI API document, runs the approval check, adds the document and returns the new key. The
 * measurement, the DocumentsSBO and the repository are shared state, so Add writes the approval
 * status back onto the measurement and reads the key from the repository's last Add. Other members
 * cancel or relink the invoice, attach archived files and close linked orders.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Warehouses;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.Interfaces;
using static ContractOne.DI.Sbo.QueryUserService;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Domain;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.SboDiApi;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.DI.B1.Helpers;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using B1BusinessPlaces = Obberel.DI.B1.BusinessPlaces;
using B1Warehouses = Obberel.DI.B1.Warehouses;
using TableAdapterField = Obberel.DI.TableAdapterField;
using Document = Obberel.DI.B1.Documents.Document;
using AdministrationSbo = ContractOne.DI.Sbo.AdministrationServices.AdministrationSbo;
using ISboRepository = ContractOne.DI.Sbo.Interfaces.ISboRepository;
using DocumentSboTypeEnum = ContractOne.DI.Sbo.DocumentSboTypeEnum;
using SboCompany = ContractOne.DI.Sbo.SboCompany;
using Installment = Obberel.DI.B1.Documents.Installment;
namespace ContractOne.DI.Measurements
{
    /// <summary>
    /// Holds one measurement and, optionally, the DocumentsSBO built for it. Every invoice-building
    /// method reads those two fields rather than taking them as parameters, so one instance serves
    /// one measurement.
    /// </summary>
    public class MeasurementProvisionSbo
    {
        /// <summary>
        /// IsCategoryIsPayment compares a withholding tax code's Category with this value. Codes in
        /// this category are left out of the line-side sum in CorrectionDifferenceTax.
        /// </summary>
        private const string PAYMENT_CATEGORY = "P";
        private readonly Measurement _measurement;
        private readonly DocumentsSBO _doc;
        private readonly Company _sboCompany;
        /// <summary>
        /// Created in the constructor and shared with the attachment service. Add relies on
        /// GetNewObjectKey reporting the document this same repository added last.
        /// </summary>
        private ISboRepository _sboRepository;
        private IAttachmentSboService _attachmentSboService;
        /// <summary>
        /// SetLinesForSboFromPurchaseOrder walks this document's lines by index with
        /// SetCurrentLine.
        /// </summary>
        private Documents _purchaseOrder;
        /// <summary>
        /// GetInvoice creates the new document with this object type, so every provision produced
        /// here is a purchase invoice.
        /// </summary>
        private readonly BoObjectTypes objTypeInSbo = BoObjectTypes.oPurchaseInvoices;
        /// <summary>
        /// A single helper instance fills user fields on both the header and the lines, from the
        /// contract, the contract lines and the measurement.
        /// </summary>
        private readonly UserFieldHelper _userFieldHelper = new UserFieldHelper();

        /// <summary>
        /// pDocument may be left null for calls that do not read _doc, such as GetDocument,
        /// cancelling or updating. Add and GetInvoice read _doc directly and need it set.
        /// </summary>
        public MeasurementProvisionSbo(Company sboCompany, Measurement pMeasurement, DocumentsSBO pDocument = null)
        {
            _sboRepository = new SboRepository();
            _attachmentSboService = new AttachmentSboService(_sboRepository);

            _sboCompany = sboCompany;
            _measurement = pMeasurement;
            _doc = pDocument;
        }

        /// <summary>
        /// Builds the invoice, stamps the link user fields and the provision type, attaches files,
        /// overrides accounts and branch, and runs the approval check before adding the document.
        /// It returns the key the repository reports for the new document.
        /// </summary>
        internal int Add(CompanySource companySrc)
        {
            var oInv = GetInvoice();
            // SequenceSerial was copied from _doc.Serial inside GetInvoice, so this field repeats
            // that serial as a string.
            oInv.UserFields.Fields.Item("U_Source_Id_NF").Value = oInv.SequenceSerial.To<string>();
            oInv.UserFields.Fields.Item("U_ContractId").Value = _measurement.ContractId;
            oInv.UserFields.Fields.Item("U_MeasureId").Value = _measurement.Id;
            oInv.UserFields.Fields.Item("U_" + UserFieldsName.InstallmentId).Value = _measurement.InstallmetId;
            oInv.UserFields.Fields.Item("U_" + Measurement.FieldsName.TX_CodCei).Value = _measurement.TX_CodCei;
            oInv.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.CreatedBy)).Value = 1;
            // Marks the document as a provision, as opposed to other document kinds the repository
            // can tag.
            _sboRepository.SetType(oInv, DocumentSboTypeEnum.Provision);

            // GetInvoice copies _doc.AttachmentEntry only when it is non-zero, for example the
            // purchase order's attachment set in GetDocument. Measurement attachments are added
            // only when no attachment entry was carried over.
            if (decimal.Zero == oInv.AttachmentEntry)
                AddAttachmentInInvoice(oInv);

            #region SE ESTIVER COM UTILIZAR LANÇAMENTO CONTÁBIL NA DETERMINAÇÃO DE IR TAX E CONTRATO TEM CONTA CONTÁBIL
            // Runs after GetInvoice, so a measurement that has both a journal entry (TransId above
            // zero) and an account overwrites the account on every line, whatever the lines
            // carried before.
            if (_measurement.TransId > 0 && !string.IsNullOrEmpty(_measurement.Account))
            {
                for (int i = 0; i < oInv.Lines.Count; i++)
                {
                    oInv.Lines.SetCurrentLine(i);
                    oInv.Lines.AccountCode = _measurement.Account;
                }
            }
            #endregion

            // A zero or negative branch id leaves the document's branch unassigned.
            if (companySrc.BusinessPlaceId > 0)
                oInv.BPL_IDAssignedToInvoice = companySrc.BusinessPlaceId;

            // Approval templates are activated and checked against this document before it is
            // added. The outcome becomes the measurement's invoice status.
            ApprovationSboService service = new ApprovationSboService();
            var approvationSboParams = new ApprovationSboParams
            {
                ContractId = _measurement.ContractId,
                MeasurementId = _measurement.Id
            };
            service.ActiveAndCheckApproval(oInv, approvationSboParams);

            // The status is copied before the Add call, so it is already on the measurement when
            // the add runs and stays there if the add throws.
            _measurement.StatusInvoiceEnum = service.MeasurementStatus;

            // Templates are turned off again right after Add, even if it throws.
            try
            {
                _sboRepository.Add(oInv, "Erro ao provisionar medição (Nota Fiscal de Entrada) no SAP.");
            }
            finally
            {
                service.DisableApprovalTemplates();
            }

            // Must follow the Add on the same repository, because the key comes from that
            // repository's last operation.
            var objectKey = _sboRepository.GetNewObjectKey();

            return objectKey;
        }

        /// <summary>
        /// Loads the company administration record for the connected database and keeps the first
        /// row. GetInvoice uses it only for the main currency.
        /// </summary>
        private AdministrationSbo GetAdministrationSbo()
        {
            AdministrationSbo administration = new AdministrationSbo(Connection.Instance.ConnectionParameter.CompanyDb);
            TableQuery query = new TableQuery(administration, false);
            return administration.FillCollection<AdministrationSbo>(query).FirstOrDefault();
        }


        /// <summary>
        /// Maps _doc onto a new DI API purchase invoice: header fields, down payments, user fields,
        /// lines with their withholding taxes, a rounding correction, installments and additional
        /// expenses. The contract is loaded again here for header and footer remarks, the
        /// participation flag and the project of the expenses.
        /// </summary>
        private Documents GetInvoice()
        {
            var _administration = GetAdministrationSbo();

            var _contract = new ContractQuery().GetContractById(_measurement.ContractId);
            var useTaxDetermination = Settings.Setting.GetSetting().UseTaxDeterminationIRFSAP;

            // Fills in a missing line project with the header project. This changes the lines of
            // _doc itself, and the line loop below writes line.Project as the final project code.
            foreach (var line in _doc.LinesSbo)
                line.Project = !string.IsNullOrEmpty(line.Project) ? line.Project : _doc.Project;

            Documents oInv = _sboRepository.CreateDocument(objTypeInSbo);

            oInv.DocCurrency = _doc.DocCur;
            oInv.CardCode = _doc.CardCode;
            oInv.CardName = _doc.CardName;

            oInv.DocDate = _doc.DocDate;
            oInv.DocDueDate = _doc.DocDueDate;
            oInv.TaxDate = _doc.TaxDate;
            oInv.Project = _doc.Project;

            oInv.DocType = BoDocumentTypes.dDocument_Items;
            oInv.OpeningRemarks = _contract.Header;
            oInv.ClosingRemarks = _contract.Footer;
            if (!string.IsNullOrEmpty(_doc.ShipToCode))
                oInv.ShipToCode = _doc.ShipToCode;
            if (!string.IsNullOrEmpty(_doc.PayToCode))
                oInv.PayToCode = _doc.PayToCode;

            // Empty comments get a default text with the measurement sequence number and contract
            // id. Other comments pass through GetComments, which keeps at most 199 characters of
            // anything longer than 200.
            oInv.Comments = string.IsNullOrEmpty(_doc.Comments)
                ? $"Baseado na Medição [{_measurement.SequenceNumber}] do Contrato [{_measurement.ContractId}]"
                : GetComments(_doc);
            oInv.SequenceCode = _doc.SeqCode;
            if (decimal.Zero != _doc.AttachmentEntry)
                oInv.AttachmentEntry = _doc.AttachmentEntry;

            oInv.SequenceSerial = _doc.Serial;
            // Writes the numeric value of the measurement's Incoterms enum, as text.
            oInv.TaxExtension.Incoterms = ((int)_measurement.Incoterms).ToString();
            if (!string.IsNullOrWhiteSpace(_doc.SeriesStr))
                oInv.SeriesString = _doc.SeriesStr;

            // Same rule as SetInvoiceFromMeasurement: contracts that account for participation
            // never get a header discount. A zero percentage is not written either.
            if (_doc.DiscPrcnt != decimal.Zero && !_contract.AccountsForParticipation)
                oInv.DiscountPercent = _doc.DiscPrcnt.To<double>();

            oInv.SequenceModel = _doc.Model
                .ToString(CultureInfo.InvariantCulture);

            // Assigning a user field that does not exist in the company database throws. The
            // exception is rethrown with a localized message and the original message appended.
            try
            {
                oInv.UserFields.Fields.Item(DocumentsSBO.UserFieldAcessoName).Value = _doc.ChaveAcesso;
            }
            catch (Exception e)
            {
                throw new Exception(
                    "O campo chave de acesso da Nota Fiscal Eletrônica não existe na base atual{0}{1}".i18n(Environment
                        .NewLine, e.Message));
            }

            // Every down payment linked to the measurement is drawn on the invoice. The amount
            // goes to AmountToDraw when the document currency is empty or equals the company main
            // currency, and to AmountToDrawFC otherwise, so a foreign-currency invoice draws in
            // its own currency.
            if (_measurement.MsrDownPayments != null)
            {
                foreach (MeasurementDownPayment dp in _measurement.MsrDownPayments)
                {
                    oInv.DownPaymentsToDraw.DocEntry = dp.DocEntry;
                    if (string.IsNullOrEmpty(_doc.DocCur) || _administration.MainCurncy == _doc.DocCur)
                        oInv.DownPaymentsToDraw.AmountToDraw = dp.PaidSum.To<double>();
                    else
                        oInv.DownPaymentsToDraw.AmountToDrawFC = dp.PaidSum.To<double>();
                    // Adds the filled row to the collection, ready for the next down payment.
                    oInv.DownPaymentsToDraw.Add();
                }
            }

            // A zero payment group or an empty payment method leaves the DI API default in place.
            if (_doc.GroupNum != 0)
                oInv.PaymentGroupCode = _doc.GroupNum;
            if (!String.IsNullOrEmpty(_doc.PeyMethod))
                oInv.PaymentMethod = _doc.PeyMethod;

            // A DI API line collection starts with one empty current line, so Lines.Add is called
            // only before the second and later lines. The same pattern is used for taxes,
            // installments and expenses.
            var first = true;
            
            // Contract header user fields are written first and the measurement's own user fields
            // after them, so the measurement values are the ones left where both set a field.
            FillInvoiceUserFieldsByContract(oInv, _measurement.ContractId);
            _userFieldHelper.FillDocumentByUserFields(oInv, _measurement.UserFields);

            foreach (var line in _doc.LinesSbo)
            {
                if (first)
                    first = false;
                else
                    oInv.Lines.Add();

                oInv.Lines.ItemCode = line.ItemCode;
                // Descriptions longer than 100 characters are cut to their first 99.
                if (line.Dscription.Length > 100)
                    oInv.Lines.ItemDescription = line.Dscription.Substring(0, 99);
                else
                    oInv.Lines.ItemDescription = line.Dscription;

                oInv.Lines.Quantity = line.Quantity.To<double>();
                oInv.Lines.ProjectCode = _doc.Project;
                // Each line total is rounded to 2 decimals on its own.
                // ApplyLineTotalRoundingCorrectionOnInvoice later absorbs the gap between the sum
                // of the rounded lines and the rounded sum.
                oInv.Lines.LineTotal = Math.Round(line.LineTotal.To<double>(),2);

                if (!string.IsNullOrEmpty(line.TaxCode))
                    oInv.Lines.TaxCode = line.TaxCode;

                oInv.Lines.Usage = line.Usage.ToString(CultureInfo.InvariantCulture);

                // Overwrites the project set a few lines above. After the defaulting loop at the
                // top, this is the line's project or else the header project.
                oInv.Lines.ProjectCode = line.Project;
                // BaseLine is always written, while BaseEntry needs a non-zero value and BaseType
                // is written only for purchase-order bases. Lines without a purchase-order base
                // therefore carry no base type.
                oInv.Lines.BaseLine = line.BaseLine;
                if (line.BaseEntry != decimal.Zero)
                    oInv.Lines.BaseEntry = line.BaseEntry;

                if (line.BaseType == eDocumentObjectType.PurchaseOrder)
                    oInv.Lines.BaseType = line.BaseType.To<int>();

                // Links the invoice line to its measurement line by MeasurementLineId.
                // Contract-line user fields are written first, then the measurement line's own
                // fields, then the contract line id, description and measurement line id fields.
                foreach (var msrLine in _measurement.Lines)
                {
                    if (line.MeasurementLineId == msrLine.Id)
                    {
                        FillInvoiceUserFieldsByContractLine(oInv.Lines, msrLine.ContractLineId);
                        _userFieldHelper.FillDocumentByUserFields(oInv.Lines, msrLine.UserFields);

                        oInv.Lines.UserFields.Fields.Item("U_" + UserFieldsName.ContractLineId).Value =
                            msrLine.ContractLineId;
                        oInv.Lines.UserFields.Fields.Item("U_" + UserFieldsName.LineItemDesc).Value =
                            msrLine.ContractLineItemDesc;
                        oInv.Lines.UserFields.Fields.Item("U_" + UserFieldsName.MeasurementLineId).Value =
                            msrLine.Id;
                    }
                }

                if (!string.IsNullOrWhiteSpace(line.CFOPCode))
                    oInv.Lines.CFOPCode = line.CFOPCode;

                if (!string.IsNullOrWhiteSpace(line.CSTCode))
                    oInv.Lines.CSTCode = line.CSTCode;

                if (!string.IsNullOrEmpty(line.WhsCode))
                    oInv.Lines.WarehouseCode = line.WhsCode;

                if (!string.IsNullOrWhiteSpace(line.OcrCode))
                    oInv.Lines.CostingCode = line.OcrCode;
                if (!string.IsNullOrWhiteSpace(line.OcrCode2))
                    oInv.Lines.CostingCode2 = line.OcrCode2;
                if (!string.IsNullOrWhiteSpace(line.OcrCode3))
                    oInv.Lines.CostingCode3 = line.OcrCode3;
                if (!string.IsNullOrWhiteSpace(line.OcrCode4))
                    oInv.Lines.CostingCode4 = line.OcrCode4;
                if (!string.IsNullOrWhiteSpace(line.OcrCode5))
                    oInv.Lines.CostingCode5 = line.OcrCode5;

                var firstTax = true;

                decimal taxSum = _measurement.Taxes.Sum(c => c.TaxSum);

                // With tax determination off, the line is not withholding-liable; with it on, the
                // item master's WTLiable flag decides. Any withholding tax on the line then forces
                // the flag to yes in the loop below.
                if (!useTaxDetermination)
                    oInv.Lines.WTLiable = BoYesNoEnum.tNO;
                else if (IsWTLiable(line.ItemCode))
                    oInv.Lines.WTLiable = BoYesNoEnum.tYES;

                foreach (var tax in line.WithholdingTaxes)
                {
                    if (firstTax)
                    {
                        firstTax = false;
                        oInv.Lines.WTLiable = BoYesNoEnum.tYES;
                    }
                    else
                    {
                        oInv.Lines.WithholdingTaxLines.Add();
                    }

                    // The row index is the tax's position in the line's list, found with IndexOf,
                    // which matches the loop position as long as no entry appears twice.
                    oInv.Lines.WithholdingTaxLines.SetCurrentLine(line.WithholdingTaxes.IndexOf(tax));
                    oInv.Lines.WithholdingTaxLines.WTCode = tax.WTCode;
                    // Taxable amount and withholding amount are rounded to 2 decimals. A zero
                    // withholding amount is not written to the row.
                    oInv.Lines.WithholdingTaxLines.TaxableAmount = Math.Round(tax.TaxbleAmnt.To<double>(), 2);
                    if (tax.WTAmnt != decimal.Zero)
                        oInv.Lines.WithholdingTaxLines.WTAmount = Math.Round(tax.WTAmnt.To<double>(), 2);
                }
            }

            // Runs after every line is written, because it compares the sum of all invoice line
            // totals with the source totals.
            ApplyLineTotalRoundingCorrectionOnInvoice(oInv);

            var firstInstallment = true;

            // Installments are written only when the measurement has a down-payment list and the
            // document total exceeds the sum of the down payments' totals. For example, a total of
            // 1000 against down payments of 1000 writes none.
            if (_measurement.MsrDownPayments != null)
            {
                if (_doc.DocTotal - _measurement.MsrDownPayments.Sum(c => c.DocTotal) > decimal.Zero)
                {
                    foreach (Installment installment in _doc.Installments)
                    {
                        if (firstInstallment)
                            firstInstallment = false;
                        else
                            oInv.Installments.Add();

                        oInv.Installments.DueDate = installment.DueDate;
                        oInv.Installments.Total = installment.InsTotal.To<double>();
                    }
                }
            }

            // Expenses come from the measurement; the contract supplies only the project code.
            CreateAdditionalExpenses(oInv, _measurement.AdditionalExpenses, _contract);

            return oInv;
        }

        /// <summary>
        /// Rounding each line to 2 decimals can make the invoice total drift from the rounded
        /// source total. The drift is moved onto the last line only when it is non-zero and within
        /// 0.005 per line. For example, three lines of 10.004 give an expected 30.01 and an actual
        /// 30.00; the gap of 0.01 is within 0.015, so the last line becomes 10.01. Larger gaps are
        /// left as they are.
        /// </summary>
        private void ApplyLineTotalRoundingCorrectionOnInvoice(Documents invoice)
        {
            if (invoice.Lines.Count == 0) return;

            // The tolerance grows with the line count: each line can lose at most half a cent to
            // its own rounding.
            double tolerance = _doc.LinesSbo.Count * 0.005d;
            double expectedTotal =
                Math.Round(_doc.LinesSbo.Sum(l => l.LineTotal.To<double>()), 2);

            double actualTotal = 0;
            for (int i = 0; i < invoice.Lines.Count; i++)
            {
                invoice.Lines.SetCurrentLine(i);
                actualTotal += invoice.Lines.LineTotal;
            }
            actualTotal = Math.Round(actualTotal, 2);

            double difference = expectedTotal - actualTotal;

            bool shouldCorrect = difference != 0d && Math.Abs(difference) <= tolerance;
            if (!shouldCorrect) return;

            // Moves the cursor to the last line so that its total absorbs the whole difference.
            invoice.Lines.SetCurrentLine(invoice.Lines.Count - 1);
            invoice.Lines.LineTotal = Math.Round(invoice.Lines.LineTotal + difference, 2);
        }

        /// <summary>
        /// Writes one expense row per measurement expense, using the same first-row pattern as the
        /// lines. Totals are rounded to 6 decimals with midpoints away from zero, and the contract
        /// project is set only when it is not empty.
        /// </summary>
        private void CreateAdditionalExpenses(Documents document, List<Contracts.Measurements.MeasurementAdditionalExpenses.MeasurementAdditionalExpense> additionalExpenses, Contract contract)
        {
            var first = true;
            var projectCode = contract.ProjectId;

            foreach (var measurementAdditionalExpense in additionalExpenses)
            {
                if (first)
                    first = false;
                else
                    document.Expenses.Add();

                document.Expenses.ExpenseCode = measurementAdditionalExpense.ExpnsCode;
                document.Expenses.LineTotal = Math.Round((double)measurementAdditionalExpense.LineTotal, 6, MidpointRounding.AwayFromZero);
                document.Expenses.Remarks = measurementAdditionalExpense.Comments;

                if (!string.IsNullOrEmpty(projectCode))
                    document.Expenses.Project = projectCode;
            }
        }

        /// <summary>
        /// Returns the company object of the UI connection.
        /// </summary>
        private Company GetSboCompany() => SboCompany.SboCompanyFromUi;

        /// <summary>
        /// Builds the DocumentsSBO that Add later maps onto the invoice. The header always comes
        /// from the measurement and contract. When a purchase order is linked, the order and its
        /// lines are loaded so that the new lines can reference them, and the order's attachment
        /// entry is carried over. The document total is the sum of the line totals.
        /// </summary>
        public DocumentsSBO GetDocument(DimensionService dimensionService)
        {
            var contract = new ContractQuery().GetContractById(_measurement.ContractId);
            var companySourceFromContract = contract.GetCompanySource();
            var connectionDb = Connection.Instance.ConnectionParameter.CompanyDb;
            DocumentsSBO doc = new DocumentsSBO(connectionDb, eDocumentObjectType.PurchaseInvoice);
            var purchaseOrderId = _measurement.PurchaseOrderId;

            if (purchaseOrderId.To<int>() != 0)
            {
                DocumentsSBO purchaseOrder = new DocumentsSBO(connectionDb, eDocumentObjectType.PurchaseOrder);

                // A missing purchase order stops the build with the repository's last error and
                // the order number.
                if (!purchaseOrder.GetByKey(purchaseOrderId))
                    throw new Exception(
                        _sboRepository.GetLastError($"Não foi possível localizar o pedido de compra [{purchaseOrderId}]"));

                // Order lines are read through a table query on DocEntry, so FillFieldsByDocument
                // can compare them with the new lines.
                purchaseOrder.LinesSbo = GetDocumentsSBOLine(connectionDb, eDocumentObjectType.PurchaseOrder, purchaseOrder.DocEntry);

                // The header is taken from the measurement even in this branch; the purchase order
                // is used only as the line source for base links and for the attachment.
                SetInvoiceFromMeasurement(doc, contract);
                SetLinesForSbo(doc, companySourceFromContract, dimensionService, purchaseOrder, contract.AccountsForParticipation);
                doc.AttachmentEntry = purchaseOrder.AttachmentEntry;
            }
            else
            {
                SetInvoiceFromMeasurement(doc, contract);
                SetLinesForSbo(doc, companySourceFromContract, dimensionService,null, contract.AccountsForParticipation);

            }

            // Computed from the lines added by SetLinesForSbo, so it reflects the measured values,
            // not a total read from SAP.
            doc.DocTotal = doc.LinesSbo.Sum(c => c.LineTotal);

            return doc;
        }

        /// <summary>
        /// Copies the header data from the measurement and contract. Document and tax date both
        /// take the server date, the due date comes from the measurement, and discount sum and
        /// percentage are copied only when the contract does not account for participation. The
        /// pay-to code is set only when the contract has one.
        /// </summary>
        private void SetInvoiceFromMeasurement(DocumentsSBO doc, Contract contract)
        {
            doc.ObjType = eDocumentObjectType.PurchaseInvoice;
            doc.CardCode = _measurement.CardCode;
            doc.CardName = _measurement.CardName;
            doc.TaxDate = doc.DocDate = DataBaseAdapter.GetServerDate();
            doc.DocDueDate = _measurement.DueDate;
            doc.SeqCode = -2;
            doc.Project = contract.ProjectId;
            doc.DocCur = _measurement.Currency;
            if(!contract.AccountsForParticipation)
            {
                doc.DiscSum = _measurement.DiscTotal;
                doc.DiscPrcnt = _measurement.DiscPrcnt;
            }
            doc.Comments = _measurement.GetComments();
            doc.GroupNum = _measurement.GroupNum.To<int>();

            if (!string.IsNullOrEmpty(contract.PayToCode))
                doc.PayToCode = contract.PayToCode;
        }

        /// <summary>
        /// Same header mapping as SetInvoiceFromMeasurement, but read from a loaded purchase order,
        /// including its discount, attachment, comments and payment group.
        /// </summary>
        private void SetInvoiceFromPurchaseOrder(DocumentsSBO doc, Documents purchaseOrder)
        {
            doc.ObjType = eDocumentObjectType.PurchaseInvoice;
            doc.CardCode = purchaseOrder.CardCode;
            doc.CardName = purchaseOrder.CardName;
            doc.TaxDate = doc.DocDate = DataBaseAdapter.GetServerDate();
            doc.DocDueDate = purchaseOrder.DocDueDate;
            doc.SeqCode = -2;
            doc.Project = purchaseOrder.Project;
            doc.DocCur = purchaseOrder.DocCurrency;
            doc.DiscSum = purchaseOrder.TotalDiscount.To<decimal>();
            doc.DiscPrcnt = purchaseOrder.DiscountPercent.To<decimal>();
            doc.AttachmentEntry = purchaseOrder.AttachmentEntry;
            doc.Comments = purchaseOrder.Comments;
            doc.GroupNum = purchaseOrder.PaymentGroupCode;
        }

        /// <summary>
        /// Turns each purchase order line into a DocumentsSBO line that uses the order line as its
        /// base. The measurement line is matched through the order line's U_ContractLineId, with a
        /// missing value read as 0, and supplies the withholding taxes and the measurement line id.
        /// </summary>
        private void SetLinesForSboFromPurchaseOrder(DocumentsSBO pDoc, CompanySource pCompany, Documents document)
        {
            for (int lineIndex = 0; lineIndex < _purchaseOrder.Lines.Count; lineIndex++)
            {
                _purchaseOrder.Lines.SetCurrentLine(lineIndex);
                var purchaseOrderLine = _purchaseOrder.Lines;
                var docLine = new DocumentsSBOLine()
                {
                    DBName = pDoc.DBName,
                    ObjType = pDoc.ObjType,
                    ItemCode = purchaseOrderLine.ItemCode,
                    Dscription = purchaseOrderLine.ItemDescription,
                    Quantity = purchaseOrderLine.Quantity.To<decimal>(),
                    PriceBefDi = purchaseOrderLine.UnitPrice.To<decimal>(),
                    LineTotal = purchaseOrderLine.LineTotal.To<decimal>(),
                    Usage = purchaseOrderLine.Usage.To<int>(),
                    OcrCode = purchaseOrderLine.CostingCode,
                    OcrCode2 = purchaseOrderLine.CostingCode2,
                    OcrCode3 = purchaseOrderLine.CostingCode3,
                    OcrCode4 = purchaseOrderLine.CostingCode4,
                    OcrCode5 = purchaseOrderLine.CostingCode5,
                    WhsCode = purchaseOrderLine.WarehouseCode
                };

                var contractLineIdValue = purchaseOrderLine.UserFields.Fields.Item("U_ContractLineId").Value;
                int contractLineId = contractLineIdValue == null ? 0 : contractLineIdValue.To<int>();
                var line = _measurement.Lines.FirstOrDefault(c => c.ContractLineId == contractLineId);


                docLine.Project = purchaseOrderLine.ProjectCode;
                docLine.BaseLine = purchaseOrderLine.LineNum;
                docLine.BaseEntry = purchaseOrderLine.DocEntry;
                docLine.BaseType = eDocumentObjectType.PurchaseOrder;
                // SetTaxInfo sets TaxCode and CSTCode from tax determination; the two assignments
                // below then replace them with the order line's own codes.
                SetTaxLineForSbo(docLine, line);
                SetTaxInfo(pDoc, docLine);
                docLine.TaxCode = purchaseOrderLine.TaxCode;

                docLine.CSTCode = purchaseOrderLine.CSTCode;
                docLine.MeasurementLineId = line.Id;
                pDoc.LinesSbo.Add(docLine);
            }
        }
        /// <summary>
        /// Creates one DocumentsSBO line per measured line, filling price, dimensions, warehouse,
        /// project, withholding taxes and tax codes. Linking to an order happens when a source
        /// document is given. After every line is added, the withholding amounts are corrected
        /// against the measurement totals.
        /// </summary>
        private void SetLinesForSbo(DocumentsSBO pDoc, CompanySource pCompany, DimensionService dimensionService, DocumentsSBO docSource = null, bool accountsForParticipation = false)
        {
            foreach (var line in _measurement.Lines.Where(c => c.IsMeasured()))
            {
                var docLine = new DocumentsSBOLine { DBName = pDoc.DBName, ObjType = pDoc.ObjType,
                    ItemCode = line.ItemCode, 
                    Dscription = line.ItemName,
                    Usage = line.UsageId,
                };

                // Picks quantity, unit price and total according to the measurement kind and the
                // participation flag.
                SetQuantityAndUnitPrice(docLine, line, accountsForParticipation, _measurement.DiscTotal);

                dimensionService.FillDimensionLineByMeasurement(docLine, line);
                
                docLine.ObjType = pDoc.ObjType;

                // Has to come before SetTaxInfo, because tax code determination uses the line
                // warehouse.
                docLine.WhsCode = GetWarehouse(pCompany, line);
                docLine.Project = line.PrjCode;
                SetTaxLineForSbo(docLine, line);
                SetTaxInfo(pDoc, docLine);
                docLine.MeasurementLineId = line.Id;

                pDoc.LinesSbo.Add(docLine);

                // Runs after the line is added to the list; the line object itself is updated, so
                // the base links still reach the document.
                if(docSource != null) FillFieldsByDocument(docLine, docSource);
            }

            CorrectionDifferenceTax(pDoc.LinesSbo, _measurement);
        }

        /// <summary>
        /// For measurements by quantity, the unit price is the invoice total divided by the
        /// measured quantity: a base of 900 with a discount of 100 and UseDiscountLine false gives
        /// a total of 1000, and with 4 units a price of 250. Other measurements become one unit
        /// priced at the total. With participation, the measurement line's own helpers supply the
        /// values, and the quantity is MeasurementValue.
        /// </summary>
        private void SetQuantityAndUnitPrice(DocumentsSBOLine docLine, MeasurementLine line, bool accountsForParticipation, decimal discTotal)
        {
            if (line.IsMeasurementByQuantity())
            {
                var measuredQuantity = line.GeMeasuredQuantity();
                var lineTotalToInvoice = GetLineTotalToInvoice(line);
                var unitPrice = lineTotalToInvoice / measuredQuantity;


                docLine.Quantity = accountsForParticipation ? line.MeasurementValue : measuredQuantity;
                docLine.PriceBefDi = accountsForParticipation ? line.GetUnitPriceAccountsForParticipationInMeasurementQuantity(line, discTotal) : unitPrice;
                docLine.LineTotal = accountsForParticipation ? line.GetUnitPriceAccountsForParticipation(line) : lineTotalToInvoice;
            }
            else
            {
                var lineTotalToInvoice = GetLineTotalToInvoice(line);

                docLine.Quantity = 1;
                docLine.PriceBefDi = accountsForParticipation ? line.GetUnitPriceAccountsForParticipation(line) : lineTotalToInvoice;
                docLine.LineTotal = accountsForParticipation ? line.GetUnitPriceAccountsForParticipation(line) : lineTotalToInvoice;
            }
        }

        /// <summary>
        /// Returns the discount as a percentage of base plus discount: a discount of 100 on a base
        /// of 900 gives 100 / 1000 * 100 = 10.
        /// </summary>
        private decimal GetDiscPrcToInvoice(MeasurementLine msrLine)
        {
            return (msrLine.Discount / (msrLine.TaxCalcBase + msrLine.Discount)) * 100;
        }

        /// <summary>
        /// With UseDiscountLine the total is the tax base alone; otherwise the discount is added
        /// back. A base of 900 with a discount of 100 gives 900 or 1000, each rounded to 4
        /// decimals.
        /// </summary>
        private decimal GetLineTotalToInvoice(MeasurementLine msrLine)
        {
            return msrLine.UseDiscountLine
                ? Math.Round(msrLine.TaxCalcBase, 4)
                : Math.Round(msrLine.TaxCalcBase + msrLine.Discount, 4);
        }

        /// <summary>
        /// Works back from a line total to a unit price before discount: a total of 900 with a
        /// discount of 100, UseDiscountLine true and 4 units gives (900 + 100) / 4 = 250, rounded
        /// to 4 decimals.
        /// </summary>
        private decimal GetPriceBefDi(MeasurementLine msrLine, Line line)
        {
            decimal priceBefDi = msrLine.UseDiscountLine
                ? line.LineTotal + msrLine.Discount
                : line.LineTotal;

            return Math.Round(priceBefDi / line.Quantity, 4);
        }
        /// <summary>
        /// Lines that come from an item list take their quantity from the item history; other lines
        /// use the measured quantity.
        /// </summary>
        private decimal GetQuantityToInvoice(MeasurementLine msrLine)
        {
            return msrLine.IsListItemOrigin
                ? GetQuantityByLineItem(msrLine)
                : GetQuantityByLine(msrLine);
        }

        private decimal GetQuantityByLineItem(MeasurementLine msrLine)
        {
            // The history must be filled before its quantity is read.
            msrLine.FillMeasurementLineItemHist();
            return msrLine.MeasurementLineItemHist.Quantity;
        }

        /// <summary>
        /// Service lines measured below one unit are invoiced as exactly one: 0.5 or 0 both return
        /// 1, while 3.5 stays 3.5.
        /// </summary>
        private decimal GetQuantityByLine(MeasurementLine msrLine)
        {
            var quantityToMeasure = msrLine.GeMeasuredQuantity();

            int defaultQuantityForServiceLine = 1;
            if (quantityToMeasure.To<double>() < defaultQuantityForServiceLine)
                return defaultQuantityForServiceLine;

            return quantityToMeasure;
        }

        /// <summary>
        /// Makes the line withholding amounts match the measurement's tax totals. It sums the line
        /// amounts whose code is not in the payment category, takes the gap to the measurement's
        /// non-payment tax total, and spreads the gap in proportion to each amount. Lines with 30
        /// and 70 against a measurement total of 101 leave a gap of 1, so they become 30.3 and
        /// 70.7. The second loop visits every withholding entry on the lines.
        /// </summary>
        private void CorrectionDifferenceTax(List<DocumentsSBOLine> pLines, Measurement pMeasurement)
        {
            decimal withholdingTaxWithoutPayment = 0.0m;
            foreach (var line in pLines)
            {
                // Looks up each tax code's category through B1Helper, one lookup per withholding
                // entry.
                withholdingTaxWithoutPayment += line.WithholdingTaxes
                    .Where(c => !IsCategoryIsPayment(c.WTCode, _sboCompany))
                    .Sum(tx => tx.WTAmnt);
            }

            var taxWithoutPayment = pMeasurement.Taxes.Where(c => !c.IsPaymentCategory()).Sum(c => c.TaxSum);
            var diferenceTax = taxWithoutPayment - withholdingTaxWithoutPayment;

            foreach (var line in pLines)
            {
                foreach (var withholdingTax in line.WithholdingTaxes)
                {
                    // When the line-side total is zero, no share is applied so the division never
                    // throws. Otherwise each withholding amount takes its proportional share of the
                    // total gap.
                    var multiplayerTax = withholdingTaxWithoutPayment == decimal.Zero
                        ? decimal.Zero
                        : withholdingTax.WTAmnt / withholdingTaxWithoutPayment;

                    withholdingTax.WTAmnt += diferenceTax * multiplayerTax;
                }
            }
        }

        /// <summary>
        /// Copies each measurement line tax into the DocumentsSBO line unrounded. Code, base,
        /// amount and category are taken as they are.
        /// </summary>
        private void SetTaxLineForSbo(Line pDocline, MeasurementLine pMeasurementLine)
        {
            foreach(var measurementLineTax in pMeasurementLine.Taxes)
            {
                DocumentWithholdingTax documentWithholdingTax = new DocumentWithholdingTax(pDocline.DBName, pDocline.ObjType);
                documentWithholdingTax.WTCode = measurementLineTax.WtCode;
                documentWithholdingTax.TaxbleAmnt = measurementLineTax.TaxBase;
                documentWithholdingTax.WTAmnt = measurementLineTax.TaxSum;
                documentWithholdingTax.Category = measurementLineTax.Category;
                pDocline.WithholdingTaxes.Add(documentWithholdingTax);
            }
        }
        /// <summary>
        /// Writes the measurement line taxes straight onto a DI API line, marking it
        /// withholding-liable on the first tax. Row indexes come from IndexOf, and base and amount
        /// are rounded to 2 decimals.
        /// </summary>
        public void SetTaxLineForSbo(SAPbobsCOM.Document_Lines line, MeasurementLine measurementLine)
        {
            var first = true;
            foreach (var tax in measurementLine.Taxes)
            {
                if (first)
                {
                    first = false;
                    line.WTLiable = BoYesNoEnum.tYES;
                }
                else
                    line.WithholdingTaxLines.Add();

                line.WithholdingTaxLines.SetCurrentLine(measurementLine.Taxes.IndexOf(tax));
                line.WithholdingTaxLines.WTCode = tax.WtCode;
                line.WithholdingTaxLines.TaxableAmount = Math.Round(tax.TaxBase.To<double>(), 2);
                line.WithholdingTaxLines.WTAmount = Math.Round(tax.TaxSum.To<double>(), 2);
            }
        }
        /// <summary>
        /// Copies each withholding row of a DI API order line into the DocumentsSBO line, moving
        /// the row cursor before reading it.
        /// </summary>
        private void SetTaxLineForSboFromPurchaseOrder(Line pDocline, Document_Lines lineSbo)
        {
            for (var index = 0; index < lineSbo.WithholdingTaxLines.Count; index++)
            {
                lineSbo.WithholdingTaxLines.SetCurrentLine(index);
                DocumentWithholdingTax documentWithholdingTax = 
                    new DocumentWithholdingTax(pDocline.DBName, pDocline.ObjType);

                documentWithholdingTax.WTCode = lineSbo.WithholdingTaxLines.WTCode;
                documentWithholdingTax.TaxbleAmnt = lineSbo.WithholdingTaxLines.TaxableAmount.To<decimal>();
                documentWithholdingTax.WTAmnt = lineSbo.WithholdingTaxLines.WTAmount.To<decimal>();
                pDocline.WithholdingTaxes.Add(documentWithholdingTax);
            }
        }

        /// <summary>
        /// A warehouse on the measurement line wins. Without one, an empty string is returned when
        /// no branch is set or the company is not multi-branch. In multi-branch mode the last
        /// warehouse listed for the branch is used and checked, and a branch with no warehouses
        /// throws.
        /// </summary>
        private string GetWarehouse(CompanySource pCompany, MeasurementLine line)
        {
            if (!string.IsNullOrEmpty(line.WhsCode))
                return line.WhsCode;

            if (pCompany.BusinessPlaceId == 0)
                return string.Empty;

            string dbName = Connection.Instance.ConnectionParameter.CompanyDb;

            if (Setting.IsMultiBranch())
            {
                List<B1Warehouses.Warehouse> warehouse =
                    new WarehouseHelper().GetBy(pCompany.BusinessPlaceId, dbName);

                if (warehouse.Count == 0)
                    throw new Exception("Não encontrado depósito para filial " + pCompany.BusinessPlaceName);

                // The count check above guarantees LastOrDefault returns a warehouse here.
                string WhsCode = warehouse.LastOrDefault().WhsCode;

                CheckWarehouseForCompany(WhsCode, pCompany);

                return WhsCode;
            }
            return string.Empty;
        }

        /// <summary>
        /// Throws in multi-branch mode when no branch is set, and throws when the warehouse code is
        /// not among the branch's warehouses. The branch record is loaded only to put its name in
        /// the message.
        /// </summary>
        private void CheckWarehouseForCompany(string WhsCode, CompanySource company)
        {
            if (Setting.IsMultiBranch() && company.BusinessPlaceId == 0)
                throw new Exception("Não foi definida empresa Multi Filial SAP\nVerifique cadastro de empresas fiscais");

            string dbName = Connection.Instance.ConnectionParameter.CompanyDb;

            List<B1Warehouses.Warehouse> warehouse = 
                new WarehouseHelper().GetBy(company.BusinessPlaceId, dbName);

            B1BusinessPlaces.BusinessPlace businessPlace = new B1BusinessPlaces.BusinessPlace(dbName);
            businessPlace.BPLId = company.BusinessPlaceId;
            businessPlace.GetByKey();

            if (!warehouse.Exists(c => c.WhsCode == WhsCode))
                throw new Exception($"Não encontrado depósito {WhsCode} para filial {businessPlace.BPLName} na empresa {company.CompanyName}");
        }

        /// <summary>
        /// Looks up the tax code from usage, business partner, item, warehouse and branch of the
        /// parent document. A found tax code is written to the line and then used to find the CFOP,
        /// from which only the ICMS CST code is copied. When a lookup fails, the line keeps its
        /// previous values.
        /// </summary>
        public void SetTaxInfo(Document pDocument, Line pLine) // Documento pai
        {
            TaxCodeDetermination determination = new TaxCodeDetermination(
                pDocument.DBName,
                DocumentObjectType.GetDocTransactionType(pDocument.ObjType));

            if (determination.GetTaxCode(pLine.Usage,
                        pDocument.CardCode,
                        pLine.ItemCode,
                        "",
                        pLine.WhsCode,
                        pDocument.BPLId))
            {
                pLine.TaxCode = determination.TaxCode;

                CfopDetermination ctpDetermination = new CfopDetermination(
                    pDocument.DBName,
                    determination.TransType);
                
                if (ctpDetermination.GetCfop(determination.Usage,
                    determination.TaxCode,
                    determination.ItemCode))
                {
                    pLine.CSTCode = ctpDetermination.CstForIcms;
                }
            }
        }

        /// <summary>
        /// Same determination as the overload above, for a DI API line, with the document data
        /// passed separately and the usage converted to an integer.
        /// </summary>
        public void SetTaxInfo(SAPbobsCOM.Document_Lines pLine, eDocumentObjectType objType, string dbName, string cardCode, int bplId) // Documento pai
        {
            TaxCodeDetermination determination = new TaxCodeDetermination(
                dbName,
                DocumentObjectType.GetDocTransactionType(objType));
            
            if (determination.GetTaxCode(pLine.Usage.To<int>(),
                        cardCode,
                        pLine.ItemCode,
                        "",
                        pLine.WarehouseCode,
                        bplId))
            {
                pLine.TaxCode = determination.TaxCode;

                CfopDetermination ctpDetermination = new CfopDetermination(
                    dbName,
                    determination.TransType);
                
                if (ctpDetermination.GetCfop(determination.Usage,
                    determination.TaxCode,
                    determination.ItemCode))
                {
                    pLine.CSTCode = ctpDetermination.CstForIcms;
                }
            }
        }

        /// <summary>
        /// Pending and disapproved invoices are handled as draft documents and cancelled through
        /// the draft service. Every other status cancels the purchase invoice itself, passing on
        /// whether the measurement is cancelled too.
        /// </summary>
        internal void CancelPurchaseInvoiceSbo(bool cancelMeasurement)
        {
            if (_measurement.StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Pending || _measurement.StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Disapproved)
            {
                DraftDocumentSboService draftDocumentSbo = new DraftDocumentSboService();
                draftDocumentSbo.CancelDraftDocument(_measurement.DocEntry, BoObjectTypes.oPurchaseInvoices);                
            }
            else
            {
                ICancelDocumentSboService cancelDocumentSbo = new CancelDocumentSboService();
                cancelDocumentSbo.CancelInvoice(
                    BoObjectTypes.oPurchaseInvoices,
                    eDocumentObjectType.PurchaseInvoice,
                    _measurement.DocEntry,
                    cancelMeasurement);
            }
        }

        /// <summary>
        /// Reloads an existing document and writes the measurement and contract ids onto it. The
        /// measurement becomes payment-provisioned once Update returns.
        /// </summary>
        public void UpdateInvoice(int docEntry, BoObjectTypes objTypeInSbo)
        {
            var _invoice = _sboRepository.GetByKey(objTypeInSbo, docEntry);
            _invoice.UserFields.Fields.Item("U_MeasureId").Value = _measurement.Id;
            _invoice.UserFields.Fields.Item("U_ContractId").Value = _measurement.ContractId;
            _sboRepository.Update(_invoice, "Erro ao atualizar documento no SAP.");
            _measurement.StatusEnum = MeasurementStatusEnum.PaymentProvisioned;
        }

        /// <summary>
        /// Uses the latest line due date, or the server date when that maximum is
        /// DateTime.MinValue. An empty line list makes Max throw.
        /// </summary>
        private DateTime GetMaxDate()
        {
            var maxDate = _measurement.Lines.Max(c => c.DueDate);

            return maxDate != DateTime.MinValue
                ? maxDate
                : DataBaseAdapter.GetServerDate();
        }
        /// <summary>
        /// Reads the withholding tax definition from the given company database and checks its
        /// category against PAYMENT_CATEGORY.
        /// </summary>
        private static bool IsCategoryIsPayment(string wtCode, Company sboCompany)
        {
            var wt = B1Helper.GetWitholdingTax(wtCode, sboCompany.CompanyDB);
            return wt.Category == PAYMENT_CATEGORY;
        }

        /// <summary>
        /// Fills header user fields from the contract row whose Id equals contractId.
        /// </summary>
        public void FillInvoiceUserFieldsByContract(Documents invoice, int contractId)
        {
            var info = new UserFieldHelperParams(
                Contract.Definition.TableName,
                Contract.FieldsName.Id,
                contractId,
                ApprovalPlaceEnum.Contract,
                UserFieldDocumentLineTypeEnum.Header);

            _userFieldHelper.FillDocumentByUserFields(invoice, info);
        }

        /// <summary>
        /// Fills line user fields from the contract line row whose Id equals contractLine.
        /// </summary>
        public void FillInvoiceUserFieldsByContractLine(Document_Lines invoiceLine, int contractLine)
        {
            var info = new UserFieldHelperParams(
                ContractLine.Definition.TableName,
                ContractLineAbstract.FieldsName.Id,
                contractLine,
                ApprovalPlaceEnum.Contract,
                UserFieldDocumentLineTypeEnum.Line);

            _userFieldHelper.FillDocumentByUserFields(invoiceLine, info);
        }

        /// <summary>
        /// Collects the archive records of every measurement document flagged for the invoice and
        /// hands them to the attachment service in one call. Returns early when no document is
        /// flagged, and skips flagged documents that have no attachments.
        /// </summary>
        public void AddAttachmentInInvoice(Documents document)
        {
            var docs = _measurement.Documents.Where(c => c.SaveAttachmentInNfe);

            if (docs.IsEmpty())
                return;

            List<Archive> archiveList = new List<Archive>();
            foreach (var msrDoc in docs)
            {
                msrDoc.FillAttachments();

                if (msrDoc.Attachments.IsEmpty())
                    continue;

                msrDoc.Attachments.ForEach(c => archiveList.Add(DBContractOne.GetByKey<Archive>(c.ArchiveId)));
            }

            _attachmentSboService.AddAttachmentInDocSbo(document, archiveList);
        }

        /// <summary>
        /// Writes the archive bytes into the system temp folder under the attachment's file name,
        /// then points the attachment line at that folder. The name is given without extension, and
        /// the extension without dots, so ".pdf" becomes "pdf".
        /// </summary>
        private void SetAttachment(SAPbobsCOM.Attachments2 oAttachments, MeasurementDocumentAttach docAttach)
        {
            var archive = DBContractOne.GetByKey<Archive>(docAttach.ArchiveId);
            var systemTempFolder = Path.GetTempPath();
            var tempFileWithNewExtension = Path.Combine(systemTempFolder, docAttach.FileName);
            File.WriteAllBytes(tempFileWithNewExtension, archive.File.ToArray());

            oAttachments.Lines.SourcePath = systemTempFolder;
            oAttachments.Lines.FileName = Path.GetFileNameWithoutExtension(docAttach.FileName);
            oAttachments.Lines.FileExtension = docAttach.ExtensionFile.Replace(".", "");
        }

        /// <summary>
        /// Returns a purchase order object, loaded only when the measurement has a non-zero
        /// PurchaseOrderId. A failed load throws with the order number; with no order id the object
        /// is returned unloaded.
        /// </summary>
        private Documents GetDocument(Measurement measurement)
        {
            var purchaseOrder = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseOrders);

            if (measurement.PurchaseOrderId != decimal.Zero &&
                !_sboRepository.GetByKey(purchaseOrder, measurement.PurchaseOrderId))
                throw new Exception($"Não foi possível localizar o pedido de compra [{measurement.PurchaseOrderId}]");

            return purchaseOrder;
        }

        /// <summary>
        /// Copies sequence code, serial and series string from a loaded source document. A source
        /// with DocEntry zero changes nothing.
        /// </summary>
        private void LinkDocumentSbo(DocumentsSBO pDocDestination, Documents pDocSource)
        {
            if (pDocSource.DocEntry == decimal.Zero)
                return;

            pDocDestination.SeqCode = pDocSource.SequenceCode;
            pDocDestination.Serial = pDocSource.SequenceSerial;
            pDocDestination.SeriesStr = pDocSource.SeriesString;
        }

        /// <summary>
        /// Makes the line reference an open source line with the same item code and line number.
        /// The loop does not stop at a match, so the last matching line is the one kept, and the
        /// base type is set to PurchaseRequest.
        /// </summary>
        private void LinkDocumentLineSbo(Documents pDocSource, Line pLine, MeasurementLine msrLine)
        {
            if (pDocSource.DocEntry == decimal.Zero)
                return;

            for (int i = 0; i < pDocSource.Lines.Count; i++)
            {
                pDocSource.Lines.SetCurrentLine(i);
                if (msrLine.ItemCode == pDocSource.Lines.ItemCode &&
                    msrLine.LineNumSbo == pDocSource.Lines.LineNum &&
                    pDocSource.Lines.LineStatus == BoStatus.bost_Open)
                {
                    pLine.BaseLine = pDocSource.Lines.LineNum;
                    pLine.BaseEntry = pDocSource.Lines.DocEntry;
                    pLine.BaseType = eDocumentObjectType.PurchaseRequest;
                }
            }
        }

        /// <summary>
        /// Comments longer than 200 characters are cut to their first 199; shorter ones are
        /// returned unchanged.
        /// </summary>
        public string GetComments(DocumentsSBO doc)
        {
            if (doc.Comments.Length > 200)
            {
                return doc.Comments.Substring(0, 199);
            }
            else
            {
                return doc.Comments;
            }

        }

        /// <summary>
        /// Reads the item's WTLiable column through a one-column query mapped onto
        /// TableAdapterString. An unknown item throws, and only "Y" counts as liable.
        /// </summary>
        public bool IsWTLiable(string itemCode)
        {
            var dbName = Connection.Instance.ConnectionParameter.CompanyDb;
            var item = new Item(dbName);

            TableQuery query = new TableQuery(item, false, "T0");
            query.Fields.Add(new TableAdapterField("WTLiable"){
                Alias = Helpers.AdapterHelper.TableAdapterString.FieldsName.StringColumn
            });
            query.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.ItemCode], itemCode));

            var tableAdapterString = item.FillCollection<Helpers.AdapterHelper.TableAdapterString>(query).FirstOrDefault();

            if (tableAdapterString == null)
                throw new Exception("Não foi possível encontrar item com código " + itemCode);

            return "Y".Equals(tableAdapterString.StringColumn);
        }

        /// <summary>
        /// Applies only to measurements created by a service measurement. The order is closed when
        /// it was loaded, is still open, and the line under the Lines cursor has no
        /// U_MeasurementLineId.
        /// </summary>
        public void ClosePurchaseOrderByServiceMeasurement(Measurement measurement)
        {
            if (!measurement.WasCreatedByServiceMeasurement())
                return;

            var document = GetDocument(measurement);

            if (document.DocEntry != 0 && document.IsDocumentOpen() && document.Lines.UserFields.Fields.Item("U_MeasurementLineId").Value.To<int>() == 0)
                ContractSboService.CloseDocSbo(document);
        }

        /// <summary>
        /// Links a new line to a purchase order line. A source line with the same MeasurementLineId
        /// is used first; that search covers the whole list and does not depend on the loop
        /// variable, so it decides on the first pass. Otherwise the first open line with the same
        /// item, unit price, project and all five dimensions is used.
        /// </summary>
        void FillFieldsByDocument(DocumentsSBOLine docSboLine, DocumentsSBO docOnSap)
        {
            foreach (var line in docOnSap.LinesSbo)
            {
                var docLine = docOnSap.LinesSbo.FirstOrDefault(c => c.MeasurementLineId == docSboLine.MeasurementLineId);
                if (docLine != null)
                {
                    docSboLine.BaseLine = docLine.LineNum;
                    docSboLine.BaseEntry = docLine.DocEntry;
                    docSboLine.BaseType = eDocumentObjectType.PurchaseOrder;
                    break;
                }

                // Any differing field, or a closed source line, moves on to the next candidate.
                if (docSboLine.ItemCode != line.ItemCode ||
                    docSboLine.PriceBefDi != line.PriceBefDi ||
                    docSboLine.Project != line.Project ||
                    docSboLine.OcrCode != line.OcrCode ||
                    docSboLine.OcrCode2 != line.OcrCode2 ||
                    docSboLine.OcrCode3 != line.OcrCode3 ||
                    docSboLine.OcrCode4 != line.OcrCode4 ||
                    docSboLine.OcrCode5 != line.OcrCode5 ||
                    line.LineStatus == eDocStatus.Closed)
                {
                    continue;
                }

                docSboLine.BaseLine = line.LineNum;
                docSboLine.BaseEntry = line.DocEntry;
                docSboLine.BaseType = eDocumentObjectType.PurchaseOrder;
                break;
            }
        }

        /// <summary>
        /// Returns every line of the given document type whose DocEntry equals docEntry.
        /// </summary>
        private List<DocumentsSBOLine> GetDocumentsSBOLine(string companyDb, eDocumentObjectType documentObjectType, int docEntry)
        {
            DocumentsSBOLine documentsSBOLine = new DocumentsSBOLine(companyDb, documentObjectType);

            TableQuery query = new TableQuery(documentsSBOLine, false);
            query.Where.Add(new QueryParam(documentsSBOLine.Collumns[Line.FieldsName.DocEntry], docEntry));

            return documentsSBOLine.FillCollection<DocumentsSBOLine>(query);
        }


        /// <summary>
        /// Finds the measurement's apportionment, refuses to go on when it is missing or its
        /// pre-invoice is still pending, and closes the linked sales order if it exists and is not
        /// closed yet.
        /// </summary>
        public void ClosePurchaseOrderLinnkedOnMsrApportionment(int measurementId)
        {
            var apportionment = DBContractOne.GetAll<MeasurementApportionment>(
                new KeyValuePair<string, object>(MeasurementApportionment.FieldsName.MeasurementId, measurementId)).FirstOrDefault();

            if (apportionment == null)
                throw new Exception(string.Format("Não encontrado rateio da medição para a medição {0}", measurementId));

            if (apportionment.IsPreInvoiceStatusPending())
                throw new Exception(string.Format("Pedido de venda vinculado ao rateio da medição não está aprovado. \nVerifique o status do documento na tela de faturamento"));

            // A sales order entry of zero or less means no order is linked, so nothing is closed.
            if (apportionment.SalesOrderDocEntry > 0)
            {
                Documents doc = ContractSboService.GetDocumentSbo(BoObjectTypes.oOrders, apportionment.SalesOrderDocEntry);
                if (!ContractSboService.IsDocumentClosed(doc))
                    ContractSboService.CloseDocSbo(doc);
            }
        }
    }
}
