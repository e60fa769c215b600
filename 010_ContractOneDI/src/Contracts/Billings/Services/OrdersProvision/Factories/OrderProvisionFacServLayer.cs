/*
 * Builds a sales order as a DocumentMark from a billing, its contract and one contract line, to be
 * sent through the Service Layer document repository. GetSalesOrder sets the billing into a shared
 * field, then fills the header from the billing and contract, overlays values from an attached
 * sales quotation, and builds one order line per billing line. When the contract has a quotation,
 * lines are linked to matching open quotation lines as their base document. User fields from the
 * contract and contract line are attached, and an expando view of the finished document is
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents.Repositories;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Common.Verifications;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.MeasuresUnits;
using Obberel.Framework;
using SAPbobsCOM;
using ContractOne.DI.Helpers;
using SapHanaServiceLayerClient.Domain.B1;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Factories
{
    /// <summary>
    /// Each call to GetSalesOrder replaces the billing kept in _billing, which the private methods
    /// below read, so they only give meaningful results within that call.
    /// </summary>
    public class OrderProvisionFacServLayer : IOrderProvisionFac
    {
        private IProvisionHelper _helper;
        private IDocumentMarkRepository _repository;
        private UserFieldHelper _userFieldHelper;
        /// <summary>
        /// Set at the start of each GetSalesOrder call; every header and line step reads the
        /// billing from here rather than from a parameter.
        /// </summary>
        private Domain.Billing _billing;
        private UnitMeasurementService _unitMsrServ;

        /// <summary>
        /// The user field and unit of measure helpers are created here, not injected, so only the
        /// repository and provision helper can be swapped.
        /// </summary>
        public OrderProvisionFacServLayer(IDocumentMarkRepository repository, IProvisionHelper provisionHelper)
        {
            _repository = repository;
            _helper = provisionHelper;
            _userFieldHelper = new UserFieldHelper();
            _unitMsrServ = new UnitMeasurementService();
        }

        /// <summary>
        /// The cast through object succeeds only when T is DocumentMark or a type it derives from
        /// or implements; any other T throws InvalidCastException. _billing must be set before
        /// FillSalesOrder, which reads it. The quotation step runs after the header fill so its
        /// payment values replace the contract ones.
        /// </summary>
        public T GetSalesOrder<T>(Domain.Billing billing, Contract contract, ContractLine contractLine, Setting setting)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            var salesOrder = new DocumentMark();
            var quotationOnSap = GetQuotationOnSap(contract);
            _billing = billing;

            FillSalesOrder(salesOrder, contract, setting, billing.BillCalcParams, companyDb);
            SetOrderFieldsByQuotation(contract, salesOrder, quotationOnSap, setting);
            var ordersLines = GetSalesOrderLines(contract, contractLine, salesOrder, quotationOnSap, setting, companyDb);

            salesOrder.UserFields = _userFieldHelper.GetUserFieldsByContract(contract.Id);
            salesOrder.DocumentMarkExpando = _userFieldHelper.CreateExpandoObjByDocument(salesOrder, ordersLines);
            salesOrder.DocumentLines = ordersLines;

            return (T)(object)salesOrder;
        }

        /// <summary>
        /// With no quotation attached this returns an empty DocumentMark rather than null, so later
        /// code can read it without a null check; only a null from the repository reaches the
        /// exception in SetOrderFieldsByQuotation.
        /// </summary>
        private DocumentMark GetQuotationOnSap(Contract contract)
        {
            var quotationOnSap = new DocumentMark();
            if (contract.HasSalesQuotationAtached())
                quotationOnSap = _repository.GetByKey(ServiceLayerPathEntitiesEnum.Quotations, contract.DocEntrySbo);
            return quotationOnSap;
        }

        /// <summary>
        /// Takes measurement and installment ids from the first billing line only, so a billing
        /// with no lines throws InvalidOperationException here before any order line is built.
        /// </summary>
        private void FillSalesOrder(DocumentMark salesOrder, Contract contract, Setting setting, BillingCalcParams billCalcParams, string companyDb)
        {
            var billingLine = _billing.Lines.First();
            int contractId = contract.Id;
            int measurementId = billingLine.MeasurementId;
            int installmentId = billingLine.InstallmentId;
            int installmentSequence = billingLine.InstallmentSequence;
            string shipToCode = _helper.GetShipFromBusinessPartner(contract, _billing.CardCode, companyDb);

            SetSalesOrderDates(salesOrder, setting, billCalcParams);

            salesOrder.CardCode = _billing.CardCode;
            salesOrder.CardName = _billing.CardName;
            salesOrder.DocDueDate = _billing.DueDate;
            salesOrder.Project = contract.ProjectId;
            salesOrder.DocType = BoDocumentTypes.dDocument_Items.ToString();
            salesOrder.Confirmed = BoYesNoEnum.tYES.ToString();
            salesOrder.Pick = BoYesNoEnum.tYES.ToString();
            salesOrder.Comments = _helper.GetComments(eDocumentObjectType.Order, contractId, 0);
            salesOrder.OpeningRemarks = contract.Header;
            salesOrder.ClosingRemarks = contract.Footer;
            salesOrder.U_ContractId = contractId;
            salesOrder.U_MeasureId = measurementId;
            // A zero series, zero discount or zero installment value leaves that property at its
            // default instead of writing zero.
            if (_billing.Series != 0) salesOrder.Series = _billing.Series;
            if (_billing.HeaderDiscPerc > 0) salesOrder.DiscountPercent = _billing.HeaderDiscPerc.To<double>();
            if (!0.Equals(installmentId)) salesOrder.U_InstallmentId = installmentId;
            if (!0.Equals(installmentSequence)) salesOrder.U_InstallmentSequence = installmentSequence;
            salesOrder.SalesPersonCode = contract.SlpCode;

            // The billing currency wins when it is set; otherwise the contract currency is used.
            // When the result is "##", DocCurrency is left unset.
            string currency = string.IsNullOrEmpty(_billing.Currency) ? contract.Currency : _billing.Currency;
            if (!"##".Equals(currency)) salesOrder.DocCurrency = currency;

            // Payment method and group come from the contract only without a quotation; with one,
            // SetOrderFieldsByQuotation supplies them.
            if (!contract.HasSalesQuotationAtached())
            {
                if (!Verify.IsNullOrEmpty(contract.PaymentMethod)) salesOrder.PaymentMethod = contract.PaymentMethod;
                if (!0.Equals(contract.GroupNum)) salesOrder.PaymentGroupCode = contract.GroupNum;
            }
            if (!string.IsNullOrEmpty(shipToCode)) salesOrder.ShipToCode = shipToCode;
            salesOrder.U_DocumentSboType = (int)Sbo.DocumentSboTypeEnum.PreInvoice;
        }

        private List<DocumentMarkLine> GetSalesOrderLines(Contract contract, ContractLine contractLine, DocumentMark salesOrder, DocumentMark quotationOnSap, Setting setting, string companyDb)
        {
            var list = new List<DocumentMarkLine>();
            foreach (var line in _billing.Lines)
            {
                var orderLine = CreateSalesOrderLine(contract, contractLine, salesOrder, quotationOnSap, line, setting, companyDb);
                list.Add(orderLine);
            }
            return list;
        }

        private DocumentMarkLine CreateSalesOrderLine(Contract contract, ContractLine contractLine, DocumentMark salesOrder, DocumentMark quotationOnSap, BillingLine line, Setting setting, string companyDb)
        {
            var orderLine = new DocumentMarkLine();
            SetItemFields(orderLine, line);
            SetQuantityAndUnitPrice(line, orderLine);
            // The line total is the billing line total rounded to four decimals, independent of
            // the quantity and unit price chosen below.
            orderLine.LineTotal = Math.Round(line.DocTotal.To<double>(), 4);
            // A blank project on the contract line falls back to the header project set by
            // FillSalesOrder.
            orderLine.ProjectCode = !string.IsNullOrEmpty(contractLine.PrjCode) ? contractLine.PrjCode : salesOrder.Project;
            // The account is copied only when the billing has a positive TransId and a non-empty
            // account.
            if (_billing.TransId > 0 && !string.IsNullOrEmpty(_billing.Account)) orderLine.AccountCode = _billing.Account;
            if (line.UsageId != 0) orderLine.Usage = line.UsageId.ToString(CultureInfo.InvariantCulture);
            if (!0.Equals(contractLine.SlpCode)) orderLine.SalesPersonCode = contractLine.SlpCode;

            // UoMEntry is looked up only for items whose unit group is not manual; for manual
            // groups only MeasureUnit is set.
            if (setting.UseUnitContratSale)
            {
                orderLine.MeasureUnit = contractLine.MeasureUnitId;
                if (!_unitMsrServ.ManualGroup(contractLine.ItemCode, companyDb))
                {
                    UoMMasterData unitMeasurement = _unitMsrServ.GetUnitMeasureSbo(contractLine.MeasureUnitId, companyDb);
                    orderLine.UoMEntry = unitMeasurement.UomEntry;
                }
            }

            orderLine.DiscPrcnt = line.DiscPrcnt.To<double>();
            SetCostingCodes(orderLine, contractLine);
            // An empty segment is stored as "-".
            orderLine.U_SegRecDLO = string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;
            orderLine.U_ContractLineId = contractLine.Id;
            orderLine.U_MeasurementLineId = line.MeasurementLineId;
            orderLine.UserFields = _userFieldHelper.GetUserFieldsByCntLine(contractLine.Id);
            // The open status is assigned last, after any quotation link.
            if (contract.HasSalesQuotationAtached()) FillOrderLineByQuotationLine(line, orderLine, quotationOnSap);
            orderLine.LineStatus = BoStatus.bost_Open.ToString();

            return orderLine;
        }

        private void SetItemFields(DocumentMarkLine orderLine, BillingLine line)
        {
            orderLine.ItemCode = line.ItemCode;
            // Names longer than 100 characters are cut to their first 99; a name of exactly 100 is
            // kept. A 150-character name becomes 99 characters.
            orderLine.ItemDescription = line.ItemName.Length > 100 ? line.ItemName.Substring(0, 99) : line.ItemName;
        }

        /// <summary>
        /// Quantities below 1 are billed as one unit at the line total: quantity 0.5 with total
        /// 123.456789 gives Quantity 1 and UnitPrice 123.4568. Otherwise quantity 3 with unit price
        /// 10.123456 gives Quantity 3 and UnitPrice 10.1235.
        /// </summary>
        private void SetQuantityAndUnitPrice(BillingLine line, DocumentMarkLine orderLine)
        {
            int quantity = 1;
            int min = 1;
            if (line.Quantity.To<double>() < min)
            {
                orderLine.Quantity = quantity;
                orderLine.UnitPrice = Math.Round(line.DocTotal.To<double>(), 4);
            }
            else
            {
                orderLine.Quantity = line.Quantity.To<double>();
                orderLine.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
            }
        }

        private void SetCostingCodes(DocumentMarkLine orderLine, ContractLine contractLine)
        {
            orderLine.COGSCostingCode = contractLine.OcrCode;
            orderLine.COGSCostingCode2 = contractLine.OcrCode2;
            orderLine.COGSCostingCode3 = contractLine.OcrCode3;
            orderLine.COGSCostingCode4 = contractLine.OcrCode4;
            orderLine.COGSCostingCode5 = contractLine.OcrCode5;
        }

        /// <summary>
        /// A quotation line matches on item code and exact quantity and must not be closed. Every
        /// match overwrites the base fields, so the last matching line in the quotation wins; with
        /// no match the order line has no base document.
        /// </summary>
        private void FillOrderLineByQuotationLine(BillingLine line, DocumentMarkLine orderLine, DocumentMark quotationOnSap)
        {
            foreach (DocumentMarkLine qLn in quotationOnSap.DocumentLines)
            {
                if (line.ItemCode != qLn.ItemCode) continue;
                if (line.Quantity.To<double>() != qLn.Quantity) continue;
                if (qLn.LineStatus == BoStatus.bost_Close.ToString()) continue;
                orderLine.BaseLine = qLn.LineNum;
                orderLine.BaseEntry = qLn.DocEntry;
                orderLine.BaseType = eDocumentObjectType.Quotation.To<int>();
            }
        }

        private void SetOrderFieldsByQuotation(Contract contract, DocumentMark salesOrder, DocumentMark quotationOnSap, Setting setting)
        {
            if (contract.HasSalesQuotationAtached())
            {
                // The message says, in Portuguese, that the quotation with the given DocEntry
                // could not be located.
                if (quotationOnSap == null) throw new Exception($"Não foi possível localizar a cotação [{contract.DocEntrySbo}]");
                // A zero main usage on the quotation falls back to the first billing line's usage
                // id, or 0 if there is none.
                salesOrder.TaxExtension.MainUsage = quotationOnSap.TaxExtension.MainUsage == 0 ? _billing.Lines.FirstOrDefault()?.UsageId ?? 0 : quotationOnSap.TaxExtension.MainUsage.To<int>();
                // When the setting favours the contract payment method, PaymentMethod is left as
                // FillSalesOrder set it, which is unset when a quotation is attached. The payment
                // group is always taken from the quotation.
                if (!setting.ConsiderContractPaymentMethodOnRelease) salesOrder.PaymentMethod = quotationOnSap.PaymentMethod;
                salesOrder.PaymentGroupCode = quotationOnSap.PaymentGroupCode;
            }
        }

        private void SetSalesOrderDates(DocumentMark salesOrder, Setting setting, BillingCalcParams billCalcParams)
        {
            // Dates from the billing calculation are used only when its parameters exist and ask
            // for it; otherwise DocDate is the server date and TaxDate comes from the helper based
            // on that date.
            if (billCalcParams != null && billCalcParams.UseDatesFromBillCalc)
            {
                salesOrder.DocDate = billCalcParams.CalculationDocDate;
                salesOrder.TaxDate = billCalcParams.CalculationTaxDate;
            }
            else
            {
                DateTime serverDate = ServerDate.GetServerDate();
                DateTime taxDate = _helper.GetDocDate(setting, _billing, serverDate);
                salesOrder.DocDate = serverDate;
                salesOrder.TaxDate = taxDate;
            }
        }
    }
}
