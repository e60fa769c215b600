/*
 * Assembles an unsaved sales order from a measurement apportionment and its contract, returned as
 * a DocumentMark. GetSalesOrder loads the contract's attached quotation (if any) and fills the
 * header. It then lets the quotation override payment and tax fields and builds lines, either one
 * per apportionment line or one per group of lines. Last, it attaches header user fields and an
 * expando built from the header and lines. Lines that match an open quotation line by item and
 * quantity are linked to it through the base entry, line and type fields. User fields from a
 * measurement take precedence over the contract's fields of the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.Settings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Sbo;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents.Repositories;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo;
using ContractOne.DI.Measurements;
using SapHanaServiceLayerClient.Domain.B1;
using ContractOne.DI.UnitMeasures;
using Obberel.DI.B1.MeasuresUnits;
using Obberel.DI.B1.Documents;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Factories
{
    public class OrderProvisionGroupFacServLayer : IOrderProvisionGroupFac
    {
        /// <summary>
        /// Supplies ship-to, comments, item description and quantity adjustment; GetQuantity feeds
        /// the grouped unit price.
        /// </summary>
        private IProvisionHelper _helper;
        /// <summary>
        /// Used only to read the attached quotation through the service layer.
        /// </summary>
        private IDocumentMarkRepository _repository;
        private UserFieldHelper _userFieldHelper;
        private UnitMeasurementService _unitMsrServ;

        public OrderProvisionGroupFacServLayer(IDocumentMarkRepository repository, IProvisionHelper helper)
        {
            _helper = helper;
            _repository = repository;
            _userFieldHelper = new UserFieldHelper();
            _unitMsrServ = new UnitMeasurementService();
        }

        /// <summary>
        /// The result is built as a DocumentMark and cast through object, so T must be DocumentMark
        /// or a type it derives from or implements, otherwise the cast throws InvalidCastException.
        /// The order of steps matters: header first, so the quotation step can override its payment
        /// fields and lines can fall back to the header Project, then lines, then user fields, then
        /// the expando, which needs both the header user fields and the finished lines.
        /// </summary>
        public T GetSalesOrder<T>(
            MeasurementApportionment msrApportionment,
            Contract contract, 
            Setting setting
            )
        {
            String companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            DocumentMark salesOrder = new DocumentMark();
            DocumentMark quotationOnSap = GetQuotationOnSap(contract);
            // Lines are filled lazily; an apportionment that already has lines is used as is.
            if (msrApportionment.Lines.Count == 0) msrApportionment.FillLines();

            FillSalesOrderHeader(salesOrder, msrApportionment, contract);
            FillSalesOrderFieldsFromQuotation(salesOrder, contract, quotationOnSap, setting);
            List<DocumentMarkLine> salesOrderLines = GetLinesGroupedOrSimple(setting, msrApportionment, contract, quotationOnSap, salesOrder, companyDb);

            salesOrder.UserFields.AddRange(GetUserFieldsByHeader(contract.Id, msrApportionment));
            salesOrder.DocumentMarkExpando = _userFieldHelper.CreateExpandoObjByDocument(salesOrder, salesOrderLines);
            salesOrder.DocumentLines = salesOrderLines;
            return (T)(Object)salesOrder;
        }

        /// <summary>
        /// When no quotation is attached an empty DocumentMark is returned; later quotation steps
        /// check HasSalesQuotationAtached before reading it.
        /// </summary>
        private DocumentMark GetQuotationOnSap(Contract contract)
        {
            DocumentMark quotationOnSap = new DocumentMark();
            if (contract.HasSalesQuotationAtached())
                quotationOnSap = _repository.GetByKey(ServiceLayerPathEntitiesEnum.Quotations, contract.DocEntrySbo);
            
            return quotationOnSap;
        }

        /// <summary>
        /// Sets customer, dates, remarks, currency, ship-to and payment terms, and marks the
        /// document as confirmed, pickable and a pre-invoice linked to the contract and
        /// measurement.
        /// </summary>
        private void FillSalesOrderHeader(DocumentMark salesOrder, MeasurementApportionment msrApportionment, Contract contract)
        {
            String companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            BusinessPartnerService bsService = new BusinessPartnerService();
            String shipTo = _helper.GetShipFromBusinessPartner(contract, msrApportionment.CardCode, companyDb);
            SetSalesOrderDates(salesOrder, msrApportionment.BillCalcParams);

            salesOrder.CardCode = msrApportionment.CardCode;
            salesOrder.CardName = msrApportionment.CardName;
            salesOrder.DocDueDate = msrApportionment.DueDate;
            salesOrder.Project = contract.ProjectId;
            salesOrder.DocType = BoDocumentTypes.dDocument_Items.ToString();
            salesOrder.ClosingRemarks = msrApportionment.Footer;
            salesOrder.OpeningRemarks = msrApportionment.Header;
            salesOrder.SalesPersonCode = contract.SlpCode;
            salesOrder.Confirmed = BoYesNoEnum.tYES.ToString();
            salesOrder.Pick = BoYesNoEnum.tYES.ToString();
            salesOrder.Comments = _helper.GetComments(eDocumentObjectType.Contracts, msrApportionment.ContractId);
            salesOrder.U_ContractId = msrApportionment.ContractId;
            salesOrder.U_MeasureId = msrApportionment.MeasurementId;
            salesOrder.U_DocumentSboType = (int)DocumentSboTypeEnum.PreInvoice;
            
            // A Series of zero leaves the document's series unset.
            if (msrApportionment.Series != 0) salesOrder.Series = msrApportionment.Series;
            // Header discount is applied only when positive.
            if (msrApportionment.HeaderDiscPerc > 0) salesOrder.DiscountPercent = msrApportionment.HeaderDiscPerc.To<Double>();
            // Apportionment currency wins over contract currency; when the resolved value is "##",
            // DocCurrency is left unset.
            String docCurrency = String.IsNullOrEmpty(msrApportionment.Currency) ? contract.Currency : msrApportionment.Currency;
            if (!"##".Equals(docCurrency)) salesOrder.DocCurrency = docCurrency;
            if (!String.IsNullOrEmpty(shipTo)) salesOrder.ShipToCode = shipTo;

            // Owner mode takes payment method and group code from the owner partner; otherwise
            // they come from the contract, and an empty contract payment method leaves the field
            // unset.
            if (msrApportionment.GenerateSalesOrderToOwner) bsService.SetPaymentMethodAndGroupCodeFromOwner(salesOrder, msrApportionment.CardCode, companyDb);
            else
            {
                if (!Verify.IsNullOrEmpty(contract.PaymentMethod)) salesOrder.PaymentMethod = contract.PaymentMethod;
                SetGroupNumByContract(contract, salesOrder);
            }
                
        }

        /// <summary>
        /// Runs after the header is filled, so the quotation's payment method replaces the
        /// contract's unless ConsiderContractPaymentMethodOnRelease is set. The quotation's payment
        /// group replaces it unless AlwaysUseGroupNumFromMsr is set.
        /// </summary>
        private void FillSalesOrderFieldsFromQuotation(DocumentMark salesOrder, Contract contract, DocumentMark quotationOnSap, Setting setting)
        {
            if (!contract.HasSalesQuotationAtached()) return;

            if (!setting.ConsiderContractPaymentMethodOnRelease)
                salesOrder.PaymentMethod = quotationOnSap.PaymentMethod;

            if (setting.AlwaysUseGroupNumFromMsr)
                SetGroupNumByContract(contract, salesOrder);
            else
                salesOrder.PaymentGroupCode = quotationOnSap.PaymentGroupCode;

            Decimal zeroValue = 0;
            // Main usage is copied unless it equals the decimal zero, and incoterms only when
            // non-empty, so blank quotation values do not clear the order's.
            if(!zeroValue.Equals(quotationOnSap.TaxExtension.MainUsage)) salesOrder.TaxExtension.MainUsage = quotationOnSap.TaxExtension.MainUsage.To<Int32>();
            if(!String.IsNullOrEmpty(quotationOnSap.TaxExtension.Incoterms)) salesOrder.TaxExtension.Incoterms = quotationOnSap.TaxExtension.Incoterms;
        }

        private List<DocumentMarkLine> GetLinesGroupedOrSimple(
            Setting setting, 
            MeasurementApportionment msrApportionment,
            Contract contract, 
            DocumentMark quotationOnSap, 
            DocumentMark salesOrder,
            String companyDb)
        {
            // GroupApportionmentItem collapses lines sharing a key into one order line; otherwise
            // each apportionment line becomes its own order line.
            if (setting.GroupApportionmentItem)
                return SetLinesGrouped(msrApportionment, quotationOnSap, contract, salesOrder, setting, companyDb);
            else
                return SetLines(msrApportionment, quotationOnSap, contract, salesOrder, setting, companyDb);
        }

        private List<DocumentMarkLine> SetLinesGrouped(
            MeasurementApportionment msrApportionment, DocumentMark quotationOnSap,
            Contract contract, DocumentMark salesOrder, Setting setting, String companyDb)
        {
            List<DocumentMarkLine> salesOrderLines = new List<DocumentMarkLine>();
            DocumentMarkLine salesOrderLine;
            // The anonymous-type key compares by value over usage, item and the first four costing
            // codes; OcrCode5, warehouse, contract line and user fields of the group are taken
            // from its first line only.
            foreach (var line in msrApportionment.Lines.GroupBy(c => new { c.UsageId, c.ItemCode, c.OcrCode, c.OcrCode2, c.OcrCode3, c.OcrCode4 }))
            {
                salesOrderLine = GetLineByGroup(salesOrder, contract, quotationOnSap, line, msrApportionment, setting, companyDb);
                salesOrderLines.Add(salesOrderLine);
            }

            return salesOrderLines;
        }

        private List<DocumentMarkLine> SetLines(
            MeasurementApportionment msrApportionment, DocumentMark quotationOnSap,
            Contract contract, DocumentMark salesOrder, Setting setting, String companyDb)
        {
            List<DocumentMarkLine> salesOrderLines = new List<DocumentMarkLine>();
            foreach (var line in msrApportionment.Lines)
            {
                DocumentMarkLine salesOrderLine = GetLine(line, salesOrder, contract, quotationOnSap, msrApportionment, setting, companyDb);
                salesOrderLines.Add(salesOrderLine);
            }

            return salesOrderLines;
        }

        /// <summary>
        /// Sums quantity and total across the group, but fills every other field from the group's
        /// first line.
        /// </summary>
        private DocumentMarkLine GetLineByGroup(
            DocumentMark salesOrder, 
            Contract contract,
            DocumentMark quotationOnSap, 
            IGrouping<object, MeasurementApportionmentLine> line, 
            MeasurementApportionment msrApportionment,
            Setting setting,
            String companyDb)
        {
            DocumentMarkLine orderLine = new DocumentMarkLine();
            MeasurementApportionmentLine oneLine = line.First();
            SetValues(orderLine, line);
            FillLines(salesOrder, orderLine, oneLine, contract, setting, companyDb, msrApportionment);
            orderLine.UserFields = GetUserFieldsByLine(oneLine.ContractLineId, oneLine, msrApportionment);
            // The grouped overload matches quotation lines against the group's summed quantity
            // rather than the first line's quantity.
            if (contract.HasSalesQuotationAtached()) FillFieldsByQuotation(oneLine, line, orderLine, quotationOnSap);

            return orderLine;
        }

        private DocumentMarkLine GetLine(
            MeasurementApportionmentLine line, 
            DocumentMark salesOrder, 
            Contract contract,
            DocumentMark quotationOnSap, 
            MeasurementApportionment msrApportionment,
            Setting setting,
            String companyDb)
        {
            DocumentMarkLine orderLine = new DocumentMarkLine();
            
            SetValues(orderLine, line);
            FillLines(salesOrder, orderLine, line, contract, setting, companyDb, msrApportionment);
            orderLine.UserFields = GetUserFieldsByLine(line.ContractLineId, line, msrApportionment);

            if (contract.HasSalesQuotationAtached()) FillFieldsByQuotation(line, orderLine, quotationOnSap);

            return orderLine;
        }

        /// <summary>
        /// Example: two lines of the same item with quantities 2 and 3 and totals 100 and 150 give
        /// quantity 5 and total 250; if GetQuantity returns 5, the unit price is 250 / 5 = 50. The
        /// total is rounded to 4 decimals before dividing.
        /// </summary>
        private void SetValues(DocumentMarkLine orderLine, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup)
        {
            Double quantity = msrAppLineGroup.Sum(c => c.Quantity.To<Double>());
            Double quantityOnDoc = _helper.GetQuantity(quantity);
            Double lineTotal = Math.Round(msrAppLineGroup.Sum(c => c.LineTotal).To<Double>(), 4);

            // The zero check is on the raw sum, while the division below uses the adjusted
            // quantity from GetQuantity.
            if (quantity == 0) throw new Exception("Erro ao somar linhas para lançamento agrupado, a soma da quantidades é zero");
            
            orderLine.Quantity = quantityOnDoc;
            orderLine.UnitPrice = lineTotal / quantityOnDoc;
        }

        /// <summary>
        /// Quantities below 1 (fractions, zero or negatives) become one unit priced at the line
        /// total, so the document total still equals the line total. Example: 0.5 units totalling
        /// 40 become quantity 1 at price 40. Otherwise quantity and unit price are taken directly,
        /// with the price rounded to 4 decimals.
        /// </summary>
        private void SetValues(DocumentMarkLine orderLine, MeasurementApportionmentLine line)
        {
            Int32 unitQuantity = 1;

            if (line.Quantity.To<Double>() < 1)
            {
                orderLine.Quantity = unitQuantity;
                orderLine.UnitPrice = Math.Round(line.LineTotal.To<Double>(), 4);
            }
            else
            {
                orderLine.Quantity = line.Quantity.To<Double>();
                orderLine.UnitPrice = Math.Round(line.PriceUnit.To<Double>(), 4);
            }
                 
        }

        /// <summary>
        /// Copies item, usage, discount, costing codes, contract-line fields, warehouse and
        /// account, and stores the contract line and measurement line ids for traceability.
        /// </summary>
        private void FillLines(
            DocumentMark salesOrder, 
            DocumentMarkLine orderLine, 
            MeasurementApportionmentLine msrAppLine,
            Contract contract, 
            Setting setting, 
            String companyDb,
            MeasurementApportionment msrApportionment)
        {
            orderLine.ItemCode = msrAppLine.ItemCode;
            orderLine.ItemDescription = _helper.GetItemDescription(msrAppLine.ItemName);
            // A UsageId of zero leaves Usage unset; non-zero values are written with invariant
            // culture.
            if (msrAppLine.UsageId != 0) orderLine.Usage = msrAppLine.UsageId.ToString(CultureInfo.InvariantCulture);
            orderLine.DiscPrcnt = msrAppLine.DiscPercent.To<Double>();

            SetCostingCode(orderLine, msrAppLine);
            SetFieldsByContractLine(salesOrder, orderLine, msrAppLine, contract, setting, companyDb); // Project
            if (!String.IsNullOrEmpty(msrAppLine.WhsCode)) orderLine.WarehouseCode = msrAppLine.WhsCode;
            // The apportionment account is used only when a positive TransId and a non-empty
            // account are both present.
            if (msrApportionment.TransId > 0 && !String.IsNullOrEmpty(msrApportionment.Account)) orderLine.AccountCode = msrApportionment.Account;

            orderLine.U_ContractLineId = msrAppLine.ContractLineId;
            orderLine.U_MeasurementLineId = msrAppLine.MeasurementLineId;
        }

        private void SetCostingCode(DocumentMarkLine orderLine, MeasurementApportionmentLine msrAppLine)
        {
            orderLine.COGSCostingCode = msrAppLine.OcrCode;
            orderLine.COGSCostingCode2 = msrAppLine.OcrCode2;
            orderLine.COGSCostingCode3 = msrAppLine.OcrCode3;
            orderLine.COGSCostingCode4 = msrAppLine.OcrCode4;
            orderLine.COGSCostingCode5 = msrAppLine.OcrCode5;
        }

        /// <summary>
        /// Queries the contract line once per order line, so a grouped or long apportionment issues
        /// one query per resulting line.
        /// </summary>
        private void SetFieldsByContractLine(
            DocumentMark salesOrder, 
            DocumentMarkLine orderLine, 
            MeasurementApportionmentLine msrAppLine, 
            Contract contract,
            Setting setting,
            String companyDb)
        {
            ContractQuery contractQuery = new ContractQuery();
            ContractLine cntLine = contractQuery.GetContractLineById(msrAppLine.ContractLineId);

            // An empty segment is stored as "-".
            orderLine.U_SegRecDLO = String.IsNullOrEmpty(cntLine.Segment) ? "-" : cntLine.Segment;
            // Project precedence: apportionment line project (for product-enabled contracts), then
            // contract line project, then the order header project.
            if (!SetProjectFromProductUnit(orderLine, contract, msrAppLine))
                orderLine.ProjectCode = !String.IsNullOrEmpty(cntLine.PrjCode) ? cntLine.PrjCode : salesOrder.Project;

            Decimal zeroValue = 0;
            if (!zeroValue.Equals(cntLine.SlpCode)) orderLine.SalesPersonCode = cntLine.SlpCode;

            // With UseUnitContratSale the contract line's unit is written, and UoMEntry is looked
            // up only when the item's unit group is not manual.
            if (setting.UseUnitContratSale)
            {
                orderLine.MeasureUnit = cntLine.MeasureUnitId;
                if (!_unitMsrServ.ManualGroup(cntLine.ItemCode, companyDb))
                {
                    UoMMasterData uom = _unitMsrServ.GetUnitMeasureSbo(cntLine.MeasureUnitId, companyDb);
                    orderLine.UoMEntry = uom.UomEntry;
                }
            }
        }

        /// <summary>
        /// Every open quotation line that matches overwrites the base fields, so with several
        /// matches the last one in quotation order wins; with none, the order line stays unlinked.
        /// </summary>
        private void FillFieldsByQuotation(
            MeasurementApportionmentLine msrAppLine,
            IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup, 
            DocumentMarkLine salesOrderLine, 
            DocumentMark quotationOnSap)
        {
            foreach (DocumentMarkLine quotationLine in quotationOnSap.DocumentLines)
                if (SameItem(msrAppLine, quotationLine, msrAppLineGroup)) FillFieldByQuotationLine(salesOrderLine, quotationLine);
        }

        private void FillFieldsByQuotation(
            MeasurementApportionmentLine line,
            DocumentMarkLine salesOrderLine,
            DocumentMark quotationOnSap)
        {
            foreach (DocumentMarkLine quotationLine in quotationOnSap.DocumentLines)
                if (SameItem(line, quotationLine)) FillFieldByQuotationLine(salesOrderLine, quotationLine);
        }

        /// <summary>
        /// Base type Quotation together with entry and line links the order line to the quotation
        /// line.
        /// </summary>
        private void FillFieldByQuotationLine(DocumentMarkLine salesOrderLine, DocumentMarkLine quotationLine)
        {
            salesOrderLine.BaseLine = quotationLine.LineNum;
            salesOrderLine.BaseEntry = quotationLine.DocEntry;
            salesOrderLine.BaseType = ((Int32)eDocumentObjectType.Quotation);
        }

        /// <summary>
        /// Quantities are compared as doubles with exact equality, so a quotation line whose
        /// quantity differs by any fraction does not match. Closed quotation lines never match.
        /// </summary>
        private Boolean SameItem(MeasurementApportionmentLine line, DocumentMarkLine quotationLine)
        {
            return line.ItemCode == quotationLine.ItemCode
                && line.Quantity.To<double>() == quotationLine.Quantity
                && quotationLine.LineStatus != BoStatus.bost_Close.ToString();
        }

        /// <summary>
        /// Compares the first line's item and the group's summed quantity against the quotation
        /// line, excluding closed lines.
        /// </summary>
        private Boolean SameItem(
            MeasurementApportionmentLine msrAppLine, 
            DocumentMarkLine quotationLine, 
            IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup)
        {
            return msrAppLine.ItemCode == quotationLine.ItemCode
                && msrAppLineGroup.Sum(c => c.Quantity).To<double>() == quotationLine.Quantity
                && quotationLine.LineStatus != BoStatus.bost_Close.ToString();
        }

        /// <summary>
        /// The group code comes from the contract; it is used both in the non-owner header path and
        /// when settings force the contract's group over the quotation's.
        /// </summary>
        private void SetGroupNumByContract(Contract contract, DocumentMark salesOrder)
        {
            Int16 groupCode = contract.GetGroupNumToSalesOrder();
            Decimal zeroValue = 0;
            if (!zeroValue.Equals(groupCode)) salesOrder.PaymentGroupCode = groupCode;
        }

        /// <summary>
        /// Without calculation parameters, or when they say not to use their dates, document and
        /// tax dates both take the database server date.
        /// </summary>
        private void SetSalesOrderDates(DocumentMark salesOrder, BillingCalcParams billCalcParams)
        {
            if (billCalcParams != null && billCalcParams.UseDatesFromBillCalc)
            {
                salesOrder.DocDate = billCalcParams.CalculationDocDate;
                salesOrder.TaxDate = billCalcParams.CalculationTaxDate;
            }
            else
            {
                DateTime dateNow = DataBaseAdapter.GetServerDate();
                salesOrder.DocDate = dateNow;
                salesOrder.TaxDate = dateNow;
            }
        }

        /// <summary>
        /// Returns true only when it set the project, so the caller knows to skip its own fallback.
        /// It needs a product-enabled contract and a non-empty line project.
        /// </summary>
        private Boolean SetProjectFromProductUnit(DocumentMarkLine line, Contract contract, MeasurementApportionmentLine appLine)
        {
            if (!contract.AvailableProduct || String.IsNullOrEmpty(appLine.PrjCode))
                return false;
            
            line.ProjectCode = appLine.PrjCode;
            return true;
        }

        /// <summary>
        /// Measurement header fields are added first, when the measurement asks for it. Contract
        /// fields are then added only for names not already present, so measurement values win.
        /// Null and DBNull values are dropped from both sources. Example: if the measurement gives
        /// A=1 and the contract gives A=2 and B=3, the result is A=1 and B=3.
        /// </summary>
        private List<UserFieldD> GetUserFieldsByHeader(Int32 contractId, MeasurementApportionment msrApportionment)
        {
            List<UserFieldD> userFields = new List<UserFieldD>();
            List<UserFieldD> userFieldsByContract = _userFieldHelper.GetUserFieldsByContract(contractId);
            Measurement measurement = msrApportionment.Measurement;

            if(measurement != null && measurement.SetUserFieldsByMeasurement)
            {
                var userFieldsByMsrHeader = _userFieldHelper.GetUserFieldsBy(Approvals.ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, measurement.Id);
                foreach (var userField in userFieldsByMsrHeader)
                    if (!Verify.IsNullOrDbNull(userField.Value)) userFields.Add(userField);
            }

            foreach (UserFieldD userFieldByCnt in userFieldsByContract)
            {
                if(!userFields.Any(c => c.FieldName.Equals(userFieldByCnt.FieldName)))
                    if (!Verify.IsNullOrDbNull(userFieldByCnt.Value)) userFields.Add(userFieldByCnt);
            }

            return userFields;
        }

        /// <summary>
        /// Same merge as the header version, but it uses the measurement line's fields and the
        /// contract line's fields. The measurement source is consulted only when the apportionment
        /// line carries a measurement line.
        /// </summary>
        private List<UserFieldD> GetUserFieldsByLine(Int32 contractLineId, MeasurementApportionmentLine line, MeasurementApportionment msrApportionment)
        {
            List<UserFieldD> userFields = new List<UserFieldD>();
            List<UserFieldD> userFieldsByContractLine = _userFieldHelper.GetUserFieldsByCntLine(contractLineId);
            Measurement measurement = msrApportionment.Measurement;
            MeasurementLine measurementLine = line.MeasurementLine;

            if (measurement != null && measurement.SetUserFieldsByMeasurement && measurementLine != null)
            {
                var userFieldsByMsrHeader = _userFieldHelper.GetUserFieldsBy(Approvals.ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line, measurementLine.Id);
                foreach (var userField in userFieldsByMsrHeader)
                    if (!Verify.IsNullOrDbNull(userField.Value)) userFields.Add(userField);
            }

            foreach (UserFieldD userFieldByCntLine in userFieldsByContractLine)
            {
                if (!userFields.Any(c => c.FieldName.Equals(userFieldByCntLine.FieldName)))
                    if (!Verify.IsNullOrDbNull(userFieldByCntLine.Value)) userFields.Add(userFieldByCntLine);
            }

            return userFields;
        }
    }
}
