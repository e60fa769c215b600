/*
 * Builds an SAP Business One sales order as a DI API Documents object from a billing, its contract
 * and one contract line, linking lines to a sales quotation when the contract has one attached.
 * GetSalesOrder drives everything in a fixed order: it loads the quotation, fills the header and
 * contract user fields, loads the quotation lines and tax extension, lets the quotation override
 * payment data, sets the main usage, and then writes one document line per billing line. The
 * current billing is kept in the _billing field, which the header, line, usage and date helpers
 * all read, so they depend on GetSalesOrder having set it first. At the end the repository sets
 * the document type to DocumentSboTypeEnum.PreInvoice, and the object is returned cast to T.
 */
#region Using Directives

using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Document = Obberel.DI.B1.Documents.Document;
using QueryHelpers = ContractOne.DI.Helpers.QueryHelpers;

#endregion

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Factories
{
    public class OrderProvisionFacDiApi : IOrderProvisionFac
    {
        private ISboRepository _sboRepository;
        private Helpers.IProvisionHelper _helper;
        private UserFieldHelper _userFieldHelper;
        /// <summary>
        /// Overwritten by each GetSalesOrder call and read by the private helpers, so an instance
        /// holds only the billing of its latest call.
        /// </summary>
        private Domain.Billing _billing;
        private UnitMeasurementService _unitMsrServ;

        public OrderProvisionFacDiApi(ISboRepository sboRepository, Helpers.IProvisionHelper helper)
        {
            _sboRepository = sboRepository;
            _helper = helper;
            _userFieldHelper = new UserFieldHelper();
            _unitMsrServ = new UnitMeasurementService();
        }
        /// <summary>
        /// The cast through object compiles for any T, but at runtime T must be a type the
        /// SAPbobsCOM.Documents object can be cast to, or an InvalidCastException is thrown.
        /// </summary>
        public T GetSalesOrder<T>(Domain.Billing billing, Contract contract, ContractLine contractLine, ContractOne.DI.Settings.Setting setting)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            // The quotation wrapper is always created, but it is loaded only when the contract has
            // a quotation attached.
            Document quotationOnSap = new Document(companyDb, eDocumentObjectType.SalesQuotation);
            SAPbobsCOM.Documents salesOrder = _sboRepository.CreateDocument(BoObjectTypes.oOrders);

            this._billing = billing;
            // An attached quotation that cannot be found by DocEntrySbo aborts the build, with the
            // repository's last error added to the message.
            if (contract.HasSalesQuotationAtached() && !quotationOnSap.GetByKey(contract.DocEntrySbo))
                throw new Exception(_sboRepository.GetLastError($"Não foi possível localizar a cotação [{contract.DocEntrySbo}]"));

            // The order of these calls matters: the header writes the contract's payment method
            // and group first, and FillFieldsByDocument may then replace them with the quotation's
            // values.
            FillSalesOrderHeader(salesOrder, contract, setting, billing.BillCalcParams, companyDb);
            _userFieldHelper.FillUserFieldsInDocumentByContract(salesOrder, contract.Id);
            FillQuotationOnSap(quotationOnSap, contract);
            FillFieldsByDocument(contract, salesOrder, quotationOnSap, setting);
            SetOrderFieldsByQuotation(salesOrder, quotationOnSap);
            FillSalesOrderLines(setting, salesOrder, quotationOnSap, contract, contractLine, _userFieldHelper, companyDb);
            _sboRepository.SetType(salesOrder, DocumentSboTypeEnum.PreInvoice);
            return (T)(object)salesOrder;
        }

        private void FillSalesOrderHeader(SAPbobsCOM.Documents salesOrder, Contract contract, ContractOne.DI.Settings.Setting setting, BillingCalcParams billCalcParams, string companyDb)
        {
            // Header user fields come from the first billing line only, and First() throws when
            // the billing has no lines.
            var billingLine = _billing.Lines.First();
            int contractId = contract.Id;
            int measureId = billingLine.MeasurementId;
            int installmentId = billingLine.InstallmentId;
            int installmentSequence = billingLine.InstallmentSequence;
            string shipFromCode = _helper.GetShipFromBusinessPartner(contract, _billing.CardCode, companyDb);

            SetSalesOrderDates(salesOrder, setting, billCalcParams);

            salesOrder.CardCode = _billing.CardCode;
            salesOrder.CardName = _billing.CardName;
            salesOrder.DocDueDate = _billing.DueDate;
            salesOrder.Project = contract.ProjectId;
            salesOrder.DocType = BoDocumentTypes.dDocument_Items;
            salesOrder.Confirmed = BoYesNoEnum.tYES;
            salesOrder.Pick = BoYesNoEnum.tYES;
            salesOrder.Comments = _helper.GetComments(eDocumentObjectType.SalesOrder, contractId, 0);
            salesOrder.OpeningRemarks = contract.Header;
            salesOrder.ClosingRemarks = contract.Footer;
            salesOrder.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractId)).Value = contractId;
            salesOrder.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasureId)).Value = measureId;

            // A series of 0 leaves the document on its default series.
            if (_billing.Series != 0)
                salesOrder.Series = _billing.Series;

            if (_billing.HeaderDiscPerc > 0)
                salesOrder.DiscountPercent = _billing.HeaderDiscPerc.To<double>();

            if (!decimal.Zero.Equals(installmentId))
                salesOrder.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.InstallmentId)).Value = installmentId;
            if (!decimal.Zero.Equals(installmentSequence))
                salesOrder.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.InstallmentSeq)).Value = installmentSequence;

            salesOrder.SalesPersonCode = contract.SlpCode;
            // An empty billing currency falls back to the contract currency, and the value "##"
            // leaves DocCurrency unset.
            string docCurrency = String.IsNullOrEmpty(_billing.Currency) ? contract.Currency : _billing.Currency;
            if (!"##".Equals(docCurrency))
                salesOrder.DocCurrency = docCurrency;

            if (!Verify.IsNullOrEmpty(contract.PaymentMethod))
                salesOrder.PaymentMethod = contract.PaymentMethod;
            // The decimal GroupNum is truncated to an int for the payment terms code.
            if (decimal.Zero != contract.GroupNum)
                salesOrder.PaymentGroupCode = (int)contract.GroupNum;
            // The code returned by GetShipFromBusinessPartner is written to ShipToCode, and only
            // when it is non-empty.
            if (!String.IsNullOrEmpty(shipFromCode))
                salesOrder.ShipToCode = shipFromCode;
        }

        private void FillQuotationOnSap(Document quotationOnSap, Contract contract)
        {
            if (contract.HasSalesQuotationAtached())
            {
                // Loads the quotation lines and its tax extension, which FillFieldsByQuotation and
                // SetOrderFieldsByQuotation read later.
                quotationOnSap.FillLines(true);
                quotationOnSap.FillTaxExtension();
            }
        }

        private void FillFieldsByDocument(Contract contract, SAPbobsCOM.Documents salesOrder, Document quotationOnSap, ContractOne.DI.Settings.Setting setting)
        {
            if (contract.HasSalesQuotationAtached())
            {
                // Unless the setting keeps the contract's payment method, the quotation's method
                // replaces it. The payment group is taken from the quotation in every case where
                // one is attached.
                if (!setting.ConsiderContractPaymentMethodOnRelease)
                    salesOrder.PaymentMethod = quotationOnSap.PeyMethod;
                salesOrder.PaymentGroupCode = quotationOnSap.GroupNum;
            }
        }
        private void FillSalesOrderLines(ContractOne.DI.Settings.Setting setting, SAPbobsCOM.Documents salesOrder, Document quotationOnSap, Contract contract,
                                 ContractLine contractLine, UserFieldHelper userFieldHelper, string companyDb)
        {
            // A new DI API Documents object already sits on an empty first line, so Lines.Add is
            // called only before the second and later billing lines; each write then targets the
            // line currently selected.
            bool isFirstLine = true;
            foreach (var line in _billing.Lines)
            {
                if (!isFirstLine)
                    salesOrder.Lines.Add();

                isFirstLine = false;

                FillSalesOrderLines(setting, salesOrder, line, contractLine, userFieldHelper, companyDb);

                // The base-document link to the quotation is set per line, after that line's own
                // fields are filled.
                if (contract.HasSalesQuotationAtached())
                    FillFieldsByQuotation(salesOrder, quotationOnSap, line);
            }
        }

        private void FillSalesOrderLines(ContractOne.DI.Settings.Setting setting, SAPbobsCOM.Documents salesOrder, BillingLine line,
            ContractLine contractLine, UserFieldHelper userFieldHelper, string companyDb)
        {
            SetItemFields(salesOrder, line);
            SetQuantityAndUnitPrice(salesOrder, line);
            // The revenue account is overridden only when the billing has a positive TransId and a
            // non-empty account.
            if (_billing.TransId > decimal.Zero && !string.IsNullOrEmpty(_billing.Account))
                salesOrder.Lines.AccountCode = _billing.Account;
            if (setting.UseUnitContratSale)
            {
                salesOrder.Lines.MeasureUnit = contractLine.MeasureUnitId;

                // For items whose unit-of-measure group is not manual, the UoM entry is also
                // looked up in the unit master data by the contract line's unit id.
                if (!_unitMsrServ.ManualGroup(contractLine.ItemCode, companyDb))
                {
                    Obberel.DI.B1.MeasuresUnits.UoMMasterData unitMsr = _unitMsrServ.GetUnitMeasureSbo(contractLine.MeasureUnitId, companyDb);
                    salesOrder.Lines.UoMEntry = unitMsr.UomEntry;
                }
            }
            if (!String.IsNullOrEmpty(contractLine.PrjCode))
                salesOrder.Lines.ProjectCode = contractLine.PrjCode;
            if (line.UsageId != decimal.Zero)
                salesOrder.Lines.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
            // Notes longer than 100 characters are cut to their first 100 characters for the
            // line's free text.
            if (!string.IsNullOrEmpty(contractLine.Notes))
                salesOrder.Lines.FreeText = contractLine.Notes.Length > 100 ? contractLine.Notes.Substring(0, 100) : contractLine.Notes;

            salesOrder.Lines.COGSCostingCode = contractLine.OcrCode;
            salesOrder.Lines.COGSCostingCode2 = contractLine.OcrCode2;
            salesOrder.Lines.COGSCostingCode3 = contractLine.OcrCode3;
            salesOrder.Lines.COGSCostingCode4 = contractLine.OcrCode4;
            salesOrder.Lines.COGSCostingCode5 = contractLine.OcrCode5;

            salesOrder.Lines.DiscountPercent = line.DiscPrcnt.To<double>();

            if (decimal.Zero != contractLine.SlpCode)
                salesOrder.Lines.SalesPersonCode = contractLine.SlpCode;

            if (!string.IsNullOrEmpty(line.WhsCode))
                salesOrder.Lines.WarehouseCode = line.WhsCode;

            userFieldHelper.FillUserFieldsInDocumentLineByCntLine(salesOrder.Lines, contractLine.Id);
            // An empty segment is stored as "-" rather than left blank.
            salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = String.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;
            salesOrder.Lines.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractLineId)).Value = contractLine.Id;
            salesOrder.Lines.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasurementLineId)).Value = line.MeasurementLineId;
        }

        private void SetItemFields(SAPbobsCOM.Documents salesOrder, BillingLine line)
        {
            salesOrder.Lines.ItemCode = line.ItemCode;
            // Names longer than 100 characters are cut to 99 characters.
            salesOrder.Lines.ItemDescription = line.ItemName.Length > 100 ? line.ItemName.Substring(0, 99) : line.ItemName;
        }

        private void SetQuantityAndUnitPrice(SAPbobsCOM.Documents salesOrder, BillingLine line)
        {
            int minQuantity = 1;
            int @default = 1;
            // A quantity below 1 is billed as one unit priced at the line total, so 0.5 units with
            // DocTotal 150.5 and GrossUpValue 10.25 become quantity 1 at 160.75. Otherwise the
            // quantity is kept and the price is PriceUnit plus gross-up, so 3 units at 20.123456
            // with no gross-up give 3 at 20.1235.
            if (line.Quantity.To<double>() < @default)
            {
                salesOrder.Lines.Quantity = minQuantity;
                salesOrder.Lines.UnitPrice = Math.Round(line.DocTotal.To<double>(), 4) + Math.Round(line.GrossUpValue.To<double>(), 4);
            }
            else
            {
                salesOrder.Lines.Quantity = line.Quantity.To<double>();
                salesOrder.Lines.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4) + Math.Round(line.GrossUpValue.To<double>(), 4);
            }
        }

        private void FillFieldsByQuotation(SAPbobsCOM.Documents salesOrder, Document quotationOnSap, BillingLine line)
        {
            // Each open quotation line with the same item code and quantity overwrites the base
            // link, so when several lines match, the last one wins.
            foreach (Line lineQuot in quotationOnSap.Lines)
            {
                // Closed quotation lines are never used as a base, even if their item and quantity
                // match.
                if (line.ItemCode == lineQuot.ItemCode && line.Quantity == lineQuot.Quantity && eDocStatus.Closed != lineQuot.LineStatus)
                {
                    salesOrder.Lines.BaseLine = lineQuot.LineNum;
                    salesOrder.Lines.BaseEntry = lineQuot.DocEntry;
                    // BaseType holds the integer value of the SalesQuotation object type, and
                    // BaseEntry and BaseLine point the order line at that quotation line.
                    salesOrder.Lines.BaseType = eDocumentObjectType.SalesQuotation.To<int>();
                }
            }
        }
        private void SetOrderFieldsByQuotation(SAPbobsCOM.Documents salesOrder, Document quotationOnSap)
        {
            // The quotation's main usage string is converted to int. When it is null or empty, the
            // first billing line's UsageId is used instead.
            if (!string.IsNullOrEmpty(quotationOnSap.TaxExtension.MainUsage))
                salesOrder.TaxExtension.MainUsage = quotationOnSap.TaxExtension.MainUsage.To<int>();
            else
                salesOrder.TaxExtension.MainUsage = _billing.Lines.FirstOrDefault().UsageId;
        }

        private void SetSalesOrderDates(SAPbobsCOM.Documents salesOrder, ContractOne.DI.Settings.Setting setting, BillingCalcParams billCalcParams)
        {
            // When the calculation parameters say so, the document and tax dates come from the
            // billing calculation. Otherwise DocDate is the server date, and TaxDate is the date
            // the helper derives from the setting, the billing and that server date.
            if (billCalcParams != null && billCalcParams.UseDatesFromBillCalc)
            {
                salesOrder.DocDate = billCalcParams.CalculationDocDate;
                salesOrder.TaxDate = billCalcParams.CalculationTaxDate;
            }
            else
            {
                DateTime serverDateTime = QueryHelpers.ServerDate.GetServerDate();
                DateTime date = _helper.GetDocDate(setting, _billing, serverDateTime);

                salesOrder.DocDate = serverDateTime;
                salesOrder.TaxDate = date;
            }
        }
    }
}
