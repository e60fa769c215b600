/*
 * Turns one measurement apportionment into an invoice line and appends it to a marketing document.
 * SetInvoiceLine runs the steps in order: SetValues sets quantity and unit price, and SetLine
 * copies item and accounting fields, then hands off to SetFieldsByContractLine for costing codes,
 * salesperson, segment, unit of measure and the final project. User fields from the contract line
 * are filled last.
 */
using System;
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.BusinessOne.MeasuresUnits;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Sbo.UserDataDefinitions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

public class InvoiceLineByMsrAppFac : IInvoiceLineByMsrAppFac
{
    private readonly IInvoiceLineFacHelper _billingInvoiceLineFacHelper;
    private readonly IUserFieldDService _userFieldDService;
    private readonly IUoMMasterDataService _uoMMasterDataService;
    
    public InvoiceLineByMsrAppFac(IInvoiceLineFacHelper billingInvoiceLineFacHelper, IUserFieldDService userFieldDService, IUoMMasterDataService uoMMasterDataService)
    {
        _billingInvoiceLineFacHelper = billingInvoiceLineFacHelper;
        _userFieldDService = userFieldDService;
        _uoMMasterDataService = uoMMasterDataService;
    }

    public void SetInvoiceLine(IMarketingDocument document, MeasurementApportionment msrApp, Setting setting, Contract contract)
    {
        IMarketingDocumentLine documentLine = new MarketingDocumentLine();

        SetValues(documentLine, msrApp);
        SetLine(documentLine, setting, msrApp, contract);
        _userFieldDService.FillDocumentLineByUserFields(documentLine, msrApp.ContractLine.UserFieldsTemp);

        document.Lines.Add(documentLine);
    }

    public void SetValues(IMarketingDocumentLine documentLine, MeasurementApportionment msrApp)
    {
        // Quantities below 1, including zero or fractions, are billed as one unit priced at the
        // whole apportionment total, so the line total still equals DocTotal; for example,
        // Quantity 0.5 and DocTotal 123.456789 give Quantity 1 and UnitPrice 123.4568.
        if (msrApp.Quantity < 1)
        {
            documentLine.Quantity = 1;
            documentLine.UnitPrice = Math.Round(msrApp.DocTotal, 4);
            return;
        }
        
        documentLine.Quantity = msrApp.Quantity;
        // Math.Round on decimals rounds halves to even, so a PriceUnit of 10.12345 becomes
        // 10.1234.
        documentLine.UnitPrice = Math.Round(msrApp.PriceUnit, 4);
    }

    public void SetLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionment msrApp, Contract contract)
    {
        documentLine.ItemCode = msrApp.ItemCode;
        documentLine.ItemDescription = _billingInvoiceLineFacHelper.GetItemDescription(msrApp.ItemName);
        documentLine.DiscountPercent = msrApp.DiscPercent;
        // This value is replaced later by SetProjectFromProductUnit, which writes ProjectCode in
        // both of its branches.
        documentLine.ProjectCode = msrApp.PrjCode;
        documentLine.Usage = msrApp.UsageId;
        documentLine.WarehouseCode = msrApp.WhsCode;
        documentLine.U_ContractLineId = msrApp.ContractLineId;
        documentLine.U_MeasurementLineId = msrApp.MeasurementLineId;

        // The account is overridden only when there is both a positive TransId and a non-empty
        // account; otherwise the line keeps its default account.
        if (msrApp.TransId > 0 && !string.IsNullOrEmpty(msrApp.Account))
        {
            documentLine.AccountCode = msrApp.Account;
        }

        SetFieldsByContractLine(documentLine, setting, msrApp, contract);
    }

    public void SetFieldsByContractLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionment msrApp,
        Contract contract)
    {
        ContractLine contractLine = msrApp.ContractLine;

        documentLine.CostingCode = contractLine.OcrCode;
        documentLine.CostingCode2 = contractLine.OcrCode2;
        documentLine.CostingCode3 = contractLine.OcrCode3;
        documentLine.CostingCode4 = contractLine.OcrCode4;
        documentLine.CostingCode5 = contractLine.OcrCode5;
        documentLine.SalesPersonCode = contractLine.SlpCode;
        // A null or empty segment is written as a dash instead.
        documentLine.U_SegRecDLO = string.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

        if (setting.UseUnitContratSale.IsNullToBool())
        {
            documentLine.MeasureUnit = contractLine.MeasureUnitId;

            // Manual items get only the unit code, while other items also get the numeric UoMEntry
            // looked up from the unit master data.
            if (!contractLine.ItemToBillDTO.IsManual())
            {
                UoMMasterData unitMeasure = _uoMMasterDataService.GetUnitMeasureByUomCode(contractLine.MeasureUnitId);
                documentLine.UoMEntry = unitMeasure.UomEntry;
            }
        }

        // The final project is the apportionment's PrjCode when the contract's AvailableProduct
        // flag is true and PrjCode is non-empty; otherwise it is the contract line's PrjCode.
        _billingInvoiceLineFacHelper.SetProjectFromProductUnit(documentLine, contractLine, contract.AvailableProduct.IsIntToBool(), msrApp.PrjCode);
    }
}
