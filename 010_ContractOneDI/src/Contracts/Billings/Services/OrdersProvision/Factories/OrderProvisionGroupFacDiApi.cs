/*
 * Builds an SAP Business One sales order from a measurement apportionment and its contract, and
 * can link the order lines to a sales quotation attached to the contract. GetSalesOrder loads the
 * quotation when there is one, fills the order header, copies payment and tax data from the
 * quotation, applies user fields and then writes the lines. Lines are written either one per
 * apportionment line or one per group of lines that share usage, item and the first four costing
 * codes. Every line helper writes to the order's current Lines cursor, so Lines.Add must come
 * before each line except the first. The method itself never calls Add on the order; the order is
 * returned as an object cast to T.
 */
using System;
using System.Globalization;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Factories;

public class OrderProvisionGroupFacDiApi : IOrderProvisionGroupFac
{
    private readonly ISboRepository _sboRepository;
    private readonly IProvisionHelper _helper;
    /// <summary>
    /// Both helpers are created here rather than injected, so each factory instance has its own.
    /// </summary>
    private readonly UserFieldHelper _userFieldHelper;
    private readonly UnitMeasurementService _unitMsrServ;

    public OrderProvisionGroupFacDiApi(ISboRepository sboRepository, IProvisionHelper helper)
    {
        _sboRepository = sboRepository;
        _helper = helper;
        _userFieldHelper = new UserFieldHelper();
        _unitMsrServ = new UnitMeasurementService();
    }

    /// <summary>
    /// Gets the sales order - create new with/without sales quotation
    /// </summary>
    public T GetSalesOrder<T>(MeasurementApportionment msrApportionment, Contract contract, Setting setting)
    {
        // The company database name comes from the shared connection and is passed to every helper
        // that queries company data.
        string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
        // The quotation object is created on every call, but it is loaded only when the contract
        // has a quotation. Each step that reads it first checks HasSalesQuotationAtached.
        Document quotationOnSap = new Document(companyDb, eDocumentObjectType.oQuotation);
        Documents salesOrder = _sboRepository.CreateDocument(BoObjectTypes.oOrders);

        // Apportionment lines are loaded only when the list is empty, so lines that are already
        // present are reused as they are.
        if (msrApportionment.Lines.Count == 0)
            msrApportionment.FillLines();

        // A missing quotation aborts the call before anything is written to the order.
        if (contract.HasSalesQuotationAtached() && !quotationOnSap.GetByKey(contract.DocEntrySbo))
            throw new Exception($"Não foi possível localizar a cotação [{contract.DocEntrySbo}]");

        FillDocumentLines(quotationOnSap, contract);
        // The header must come before the lines, because FillLines copies salesOrder.Project into
        // each line's ProjectCode. FillSalesOrderFieldsFromDocument then runs after the header and
        // may overwrite its payment method and group number.
        FillSalesOrderHeader(salesOrder, msrApportionment, contract, companyDb);
        FillSalesOrderFieldsFromDocument(salesOrder, quotationOnSap, contract, setting);
        SetUserFields(salesOrder, contract.Id, msrApportionment);
        SetLinesGroupedOrSimple(setting, msrApportionment, contract, quotationOnSap, salesOrder, companyDb);

        // Casting through object lets the method compile for an unconstrained T. At run time, T
        // must accept a Documents instance or the cast throws InvalidCastException.
        return (T)(object)salesOrder;
    }

    /// <summary>
    /// Loads the quotation lines and tax extension only when a quotation is attached.
    /// FillFieldsByQuotation reads the lines and FillSalesOrderFieldsFromDocument reads the tax
    /// extension.
    /// </summary>
    private void FillDocumentLines(Document document, Contract contract)
    {
        if (!contract.HasSalesQuotationAtached())
            return;

        document.FillLines(true);
        document.FillTaxExtension();
    }

    private void FillSalesOrderHeader(Documents salesOrder, MeasurementApportionment msrApportionment,
        Contract contract, string companyDb)
    {
        // Parameters
        string shipToCode = _helper.GetShipFromBusinessPartner(contract, msrApportionment.CardCode, companyDb);
        // The service is used only in the owner branch below.
        BusinessPartnerService bpService = new BusinessPartnerService();

        SetSalesOrderDates(salesOrder, msrApportionment.BillCalcParams);

        salesOrder.CardCode = msrApportionment.CardCode;
        salesOrder.CardName = msrApportionment.CardName;
        salesOrder.DocDueDate = msrApportionment.DueDate;
        salesOrder.Project = contract.ProjectId;
        salesOrder.DocType = BoDocumentTypes.dDocument_Items;
        salesOrder.ClosingRemarks = msrApportionment.Footer;
        salesOrder.OpeningRemarks = msrApportionment.Header;
        salesOrder.SalesPersonCode = contract.SlpCode;
        salesOrder.Confirmed = BoYesNoEnum.tYES;
        salesOrder.Pick = BoYesNoEnum.tYES;
        salesOrder.Comments = _helper.GetComments(eDocumentObjectType.oOrders, msrApportionment.ContractId, 0);
        salesOrder.UserFields.Fields.Item("U_ContractId").Value = msrApportionment.ContractId;
        salesOrder.UserFields.Fields.Item("U_MeasureId").Value = msrApportionment.MeasurementId;


        // Series is overridden only when it is non-default; otherwise the order keeps its default
        // numbering series.
        if (msrApportionment.Series != default)
            salesOrder.Series = msrApportionment.Series;

        // A header discount is applied only when it is positive, so zero or negative values leave
        // DiscountPercent untouched.
        if (msrApportionment.HeaderDiscPerc > decimal.Zero)
            salesOrder.DiscountPercent = msrApportionment.HeaderDiscPerc.To<double>();

        // The apportionment currency takes precedence over the contract currency. For example, an
        // empty apportionment currency with a contract currency of "USD" gives "USD". A resolved
        // value of "##" leaves DocCurrency unset.
        string currency = string.IsNullOrEmpty(msrApportionment.Currency) ? contract.Currency : msrApportionment.Currency;
        if (!"##".Equals(currency))
            salesOrder.DocCurrency = currency;

        if (!string.IsNullOrEmpty(shipToCode))
            salesOrder.ShipToCode = shipToCode;

        // For owner orders, payment method and group code come from the owner through
        // BusinessPartnerService. Otherwise they come from the contract, and the payment method is
        // set only when the contract has one.
        if (msrApportionment.GenerateSalesOrderToOwner)
            bpService.SetPaymentMethodAndGroupCodeFromOwner(salesOrder, msrApportionment.CardCode, companyDb);
        else
        {
            if (!contract.PaymentMethod.IsNullOrEmpty())
                salesOrder.PaymentMethod = contract.PaymentMethod;

            SetGroupNumByContract(contract, salesOrder);
        }
    }

    private void FillSalesOrderFieldsFromDocument(Documents salesOrder, Document quotationOnSap,
        Contract contract, Setting setting)
    {
        if (!contract.HasSalesQuotationAtached())
            return;

        // Unless the setting says otherwise, the quotation's payment method replaces the one set
        // in the header, including the owner's.
        if (!setting.ConsiderContractPaymentMethodOnRelease)
            salesOrder.PaymentMethod = quotationOnSap.PeyMethod;

        // The group number either comes from the contract again or is taken from the quotation.
        if (setting.AlwaysUseGroupNumFromMsr)
            SetGroupNumByContract(contract, salesOrder);
        else
            salesOrder.GroupNumber = quotationOnSap.GroupNum;

        // Set Taxes
        if (!string.IsNullOrEmpty(quotationOnSap.TaxExtension.MainUsage))
            salesOrder.TaxExtension.MainUsage = quotationOnSap.TaxExtension.MainUsage.To<int>();

        if (!string.IsNullOrEmpty(quotationOnSap.TaxExtension.Incoterms))
            salesOrder.TaxExtension.Incoterms = quotationOnSap.TaxExtension.Incoterms;
    }

    private void SetLinesGroupedOrSimple(Setting setting, MeasurementApportionment msrApportionment,
        Contract contract, Document quotationOnSap, Documents salesOrder, string companyDb)
    {
        if (setting.GroupApportionmentItem)
            SetLinesGrouped(setting, msrApportionment, contract, quotationOnSap, salesOrder, companyDb);
        else
            SetLines(setting, msrApportionment, contract, quotationOnSap, salesOrder, companyDb);
    }

    private void SetLinesGrouped(Setting setting, MeasurementApportionment msrApportionment,
        Contract contract, Document quotationOnSap, Documents salesOrder, string companyDb)
    {
        // Get item from measurement apportionment and set to order
        bool isNewLine = true;
        // The grouping key leaves out OcrCode5. Lines that differ only in it are merged, and the
        // group's first line supplies OcrCode5 along with every other per-line field.
        var linesGrouped = msrApportionment.Lines.GroupBy(c => new
        {
            c.UsageId,
            c.ItemCode,
            c.OcrCode,
            c.OcrCode2,
            c.OcrCode3,
            c.OcrCode4
        });

        foreach (var line in linesGrouped)
        {
            // A new order already has one empty line under the cursor, so Add is skipped for the
            // first group.
            if (!isNewLine)
                salesOrder.Lines.Add();

            isNewLine = false;
            SetOrderLineByGroup(setting, line, salesOrder, contract, quotationOnSap, msrApportionment, companyDb);
        }
    }

    private void SetLines(Setting setting, MeasurementApportionment msrApportionment,
        Contract contract, Document quotationOnSap, Documents salesOrder, string companyDb)
    {
        // Get item from measurement apportionment and set to order
        bool isNewLine = true;
        foreach (MeasurementApportionmentLine line in msrApportionment.Lines)
        {
            if (!isNewLine)
                salesOrder.Lines.Add();

            isNewLine = false;
            SetOrderLine(setting, line, salesOrder, contract, quotationOnSap, msrApportionment, companyDb);
        }
    }

    /// <summary>
    /// Set values in the order line
    /// </summary>
    private void SetOrderLineByGroup(Setting setting, IGrouping<object, MeasurementApportionmentLine> line, Documents salesOrder,
        Contract contract, Document quotationOnSap, MeasurementApportionment msrApportionment, string companyDb)
    {
        // The first line stands in for the whole group for item, costing codes, user fields and
        // the quotation match.
        var firstLine = line.First();
        SetValues(salesOrder.Lines, line);
        FillLines(setting, salesOrder, firstLine, contract, companyDb, msrApportionment);
        SetUserFields(salesOrder, firstLine, msrApportionment);

        if (contract.HasSalesQuotationAtached())
            FillFieldsByQuotation(firstLine, line, salesOrder, quotationOnSap);
    }

    /// <summary>
    /// Set values in the order line
    /// </summary>
    private void SetOrderLine(Setting setting, MeasurementApportionmentLine line, Documents salesOrder,
        Contract contract, Document quotationOnSap, MeasurementApportionment msrApportionment, string companyDb)
    {
        SetValues(salesOrder.Lines, line);
        FillLines(setting, salesOrder, line, contract, companyDb, msrApportionment);
        SetUserFields(salesOrder, line, msrApportionment);

        if (contract.HasSalesQuotationAtached())
            FillFieldsByQuotation(line, salesOrder, quotationOnSap);
    }

    private void SetValues(Document_Lines orderLine, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup)
    {
        // Quantities and totals are summed over the group. Only the total is rounded, to four
        // decimals.
        double quantity = msrAppLineGroup.Sum(c => c.Quantity.To<double>());
        double itemQuantity = _helper.GetQuantity(quantity);
        double lineTotal = Math.Round(msrAppLineGroup.Sum(c => c.LineTotal).To<double>(), 4);

        // The check uses the raw summed quantity, not the value returned by GetQuantity.
        if (quantity == 0)
            throw new Exception("Erro ao somar linhas para lançamento agrupado, a soma da quantidades é zero");

        orderLine.Quantity = itemQuantity;
        // The unit price is derived from the group total. For example, lines with quantities 2 and
        // 3 and totals 20 and 30 give a total of 50; if GetQuantity returns 5, the unit price is
        // 10.
        orderLine.UnitPrice = lineTotal / itemQuantity;
    }

    private void SetValues(Document_Lines orderLine, MeasurementApportionmentLine line)
    {
        int defaultQuantity = 1;

        // A quantity below 1 (fractional, zero or negative) is posted as quantity 1 with the line
        // total as the price, which keeps the total unchanged. For example, quantity 0.5 with
        // total 40 becomes 1 × 40.
        if (line.Quantity.To<double>() < defaultQuantity)
        {
            orderLine.Quantity = defaultQuantity;
            orderLine.UnitPrice = Math.Round(line.LineTotal.To<double>(), 4);
        }
        else
        {
            orderLine.Quantity = line.Quantity.To<double>();
            orderLine.UnitPrice = Math.Round(line.PriceUnit.To<double>(), 4);
        }
    }

    private void FillLines(Setting setting, Documents salesOrder, MeasurementApportionmentLine msrAppLine,
        Contract contract, string companyDb, MeasurementApportionment msrApportionment)
    {
        salesOrder.Lines.ItemCode = msrAppLine.ItemCode;
        salesOrder.Lines.ItemDescription = _helper.GetItemDescription(msrAppLine.ItemName);
        // The header project is only a default here; SetFieldsByContractLine may replace it.
        salesOrder.Lines.ProjectCode = salesOrder.Project;

        // Usage is written only when it is non-zero. Invariant culture keeps a dot as the decimal
        // separator whatever the server locale.
        if (msrAppLine.UsageId != decimal.Zero)
            salesOrder.Lines.Usage = msrAppLine.UsageId.ToString(CultureInfo.InvariantCulture);

        salesOrder.Lines.DiscountPercent = msrAppLine.DiscPercent.To<double>();

        SetCostingCode(salesOrder, msrAppLine);
        SetFieldsByContractLine(setting, salesOrder, msrAppLine, contract, companyDb);

        if (!string.IsNullOrEmpty(msrAppLine.WhsCode))
            salesOrder.Lines.WarehouseCode = msrAppLine.WhsCode;

        // The account is overridden only when the apportionment has a positive TransId and a
        // non-empty account.
        if (msrApportionment.TransId > decimal.Zero &&
            !string.IsNullOrEmpty(msrApportionment.Account))
            salesOrder.Lines.AccountCode = msrApportionment.Account;

        // These two fields store the contract line id and the measurement line id on each order
        // line.
        salesOrder.Lines.UserFields.Fields.Item(QueryUserService.UserFieldsName.ContractLineId.UserFieldName()).Value = msrAppLine.ContractLineId;
        salesOrder.Lines.UserFields.Fields.Item(QueryUserService.UserFieldsName.MeasurementLineId.UserFieldName()).Value = msrAppLine.MeasurementLineId;
    }

    private void SetCostingCode(Documents salesOrder, MeasurementApportionmentLine msrAppLine)
    {
        salesOrder.Lines.CostingCode = msrAppLine.OcrCode;
        salesOrder.Lines.CostingCode2 = msrAppLine.OcrCode2;
        salesOrder.Lines.CostingCode3 = msrAppLine.OcrCode3;
        salesOrder.Lines.CostingCode4 = msrAppLine.OcrCode4;
        salesOrder.Lines.CostingCode5 = msrAppLine.OcrCode5;
    }

    private void SetFieldsByContractLine(Setting setting, Documents salesOrder, MeasurementApportionmentLine msrAppLine,
        Contract contract, string companyDb)
    {
        // The contract line is queried once for every order line written.
        ContractQuery contractQuery = new ContractQuery();
        ContractLine contractLine = contractQuery.GetContractLineById(msrAppLine.ContractLineId);

        // An empty segment is stored as "-".
        salesOrder.Lines.UserFields.Fields.Item("U_SegRecDLO").Value = string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

        if (setting.UseUnitContratSale)
        {
            salesOrder.Lines.MeasureUnit = contractLine.MeasureUnitId;

            // UoMEntry is resolved from the contract's unit only when ManualGroup returns false
            // for the item; otherwise only MeasureUnit is set.
            if (!_unitMsrServ.ManualGroup(contractLine.ItemCode, companyDb))
            {
                Obberel.DI.B1.MeasuresUnits.UoMMasterData unitMeasure = _unitMsrServ.GetUnitMeasureSbo(contractLine.MeasureUnitId, companyDb);
                salesOrder.Lines.UoMEntry = unitMeasure.UomEntry;
            }
        }

        // Notes are cut to their first 100 characters.
        if (!string.IsNullOrEmpty(contractLine.Notes))
            salesOrder.Lines.FreeText = contractLine.Notes.Length > 100 ? contractLine.Notes.Substring(0, 100) : contractLine.Notes;

        if (!decimal.Zero.Equals(contractLine.SlpCode))
            salesOrder.Lines.SalesPersonCode = contractLine.SlpCode;

        // The project is chosen in this order: the apportionment line's PrjCode when the contract
        // has AvailableProduct set, then the contract line's PrjCode, then the header project
        // already copied in.
        if (!SetProjectFromProductUnit(salesOrder.Lines, contract, msrAppLine) && !string.IsNullOrEmpty(contractLine.PrjCode))
            salesOrder.Lines.ProjectCode = contractLine.PrjCode;
    }

    private void FillFieldsByQuotation(MeasurementApportionmentLine msrAppLine, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup,
        Documents salesOrder, Document quotationOnSap)
    {
        // Every open quotation line that matches is applied in turn, so when several lines match,
        // the last one sets the base reference. For grouped lines, the group's summed quantity is
        // compared. For example, grouped quantities 2 and 3 match an open quotation line for the
        // same item with quantity 5.
        foreach (Line quotationLine in quotationOnSap.Lines)
            if (SameItem(msrAppLine, quotationLine, msrAppLineGroup))
                FillFieldByQuotationLine(salesOrder, quotationLine);
    }

    /// <summary>
    /// Fills quotation fields to sales order
    /// </summary>
    private void FillFieldsByQuotation(MeasurementApportionmentLine line, Documents salesOrder, Document quotationOnSap)
    {
        foreach (Line quotationLine in quotationOnSap.Lines)
            if (SameItem(line, quotationLine))
                FillFieldByQuotationLine(salesOrder, quotationLine);
    }

    private void FillFieldByQuotationLine(Documents salesOrder, Line quotationLine)
    {
        // Setting BaseType, BaseEntry and BaseLine links the order line to the quotation line it
        // came from.
        salesOrder.Lines.BaseLine = quotationLine.LineNum;
        salesOrder.Lines.BaseEntry = quotationLine.DocEntry;
        salesOrder.Lines.BaseType = (eDocumentObjectType.oQuotation).To<int>();
    }

    private bool SameItem(MeasurementApportionmentLine line, Line quotationLine)
    {
        // A match needs the same item, an exactly equal quantity and a quotation line that is not
        // closed.
        return (line.ItemCode == quotationLine.ItemCode) &&
          (line.Quantity == quotationLine.Quantity) && (quotationLine.LineStatus != eDocStatus.Closed);
    }

    private bool SameItem(MeasurementApportionmentLine msrAppLine, Line quotationLine, IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup)
    {
        return msrAppLine.ItemCode == quotationLine.ItemCode &&
            msrAppLineGroup.Sum(c => c.Quantity) == quotationLine.Quantity &&
            (quotationLine.LineStatus != eDocStatus.Closed);
    }

    /// <summary>
    /// Configura a condição de pagamento do pedido pelo contrato
    /// </summary>
    private void SetGroupNumByContract(Contract contract, SAPbobsCOM.Documents salesOrder)
    {
        // The group number is taken from the contract through GetGroupNumToSalesOrder.
        short groupNum = contract.GetGroupNumToSalesOrder();

        if (!decimal.Zero.Equals(groupNum))
            salesOrder.PaymentGroupCode = groupNum;
    }

    private void SetSalesOrderDates(Documents salesOrder, BillingCalcParams billCalcParams)
    {
        // When there are no calculation parameters, or they are not to be used, the order is dated
        // with the server date.
        if (billCalcParams != null && billCalcParams.UseDatesFromBillCalc)
        {
            salesOrder.DocDate = billCalcParams.CalculationDocDate;
            salesOrder.TaxDate = billCalcParams.CalculationTaxDate;
        }
        else
        {
            // DocDate and TaxDate are both set to the date returned by ServerDate.GetServerDate
            // rather than the local clock.
            DateTime currentServerDate = ContractOne.DI.Helpers.QueryHelpers.ServerDate.GetServerDate();
            salesOrder.DocDate = currentServerDate;
            salesOrder.TaxDate = currentServerDate;
        }
    }

    private bool SetProjectFromProductUnit(Document_Lines line, Contract contract, MeasurementApportionmentLine appLine)
    {
        // Returns true only when it set the project; the caller then skips the contract line's
        // project.
        if (!contract.AvailableProduct || string.IsNullOrEmpty(appLine.PrjCode))
            return false;

        line.ProjectCode = appLine.PrjCode;
        return true;
    }

    private void SetUserFields(Documents salesOrder, int contractId, MeasurementApportionment msrApportionment)
    {
        // Contract user fields are applied first and the measurement's are applied after them, so
        // the measurement values are written last.
        _userFieldHelper.FillUserFieldsInDocumentByContract(salesOrder, contractId);

        Measurement measurement = msrApportionment.Measurement;

        if (measurement != null &&
            measurement.SetUserFieldsByMeasurement)
            _userFieldHelper.FillDocumentByUserFields(salesOrder, measurement.UserFields);
    }

    private void SetUserFields(Documents salesOrder, MeasurementApportionmentLine line, MeasurementApportionment msrApportionment)
    {
        // At line level, measurement-line user fields are also applied only when the apportionment
        // line carries a MeasurementLine.
        _userFieldHelper.FillUserFieldsInDocumentLineByCntLine(salesOrder.Lines, line.ContractLineId);

        Measurement measurement = msrApportionment.Measurement;
        MeasurementLine msrLine = line.MeasurementLine;

        if (measurement != null && measurement.SetUserFieldsByMeasurement && msrLine != null)
            _userFieldHelper.FillDocumentByUserFields(salesOrder.Lines, msrLine.UserFields);
    }
}
