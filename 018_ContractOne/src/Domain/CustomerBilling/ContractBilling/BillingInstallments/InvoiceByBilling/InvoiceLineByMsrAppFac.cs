/*
 * Builds one marketing document line from a measurement apportionment and appends it to a
 * document. SetInvoiceLine creates the line and calls SetValues and then SetLine. SetValues sets
 * quantity and unit price, converting the price by the rate when the contract bills in system
 * currency. It also writes the converted price onto the given billing line, so the caller's
 * BillingLine is changed too. SetLine copies item, warehouse and reference ids from the
 * apportionment. It then calls SetFieldsByContractLine, which loads the contract line to fill
 * costing codes, salesperson, segment, project, user fields and, optionally, the unit of measure.
 */
using System;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
public class InvoiceLineByMsrAppFac : IInvoiceLineByMsrAppFac
{
    private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;
    private readonly IInvoiceLineFacHelper _billingInvoiceLineFacHelper;
    private readonly IUoMMasterDataService _uoMMasterDataService;
    private readonly IContractLineService _contractLineService;
    private readonly IUserFieldDService _userFieldDService;

    public InvoiceLineByMsrAppFac(IInvoiceLineFacHelper billingInvoiceLineFacHelper, IUserFieldDService userFieldDService, IContractLineService contractLineService, IUoMMasterDataService uoMMasterDataService, IBillingInstallmentEntityLoader billingInstallmentEntityLoader)
    {
        _billingInvoiceLineFacHelper = billingInvoiceLineFacHelper;
        _userFieldDService = userFieldDService;
        _contractLineService = contractLineService;
        _uoMMasterDataService = uoMMasterDataService;
        _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
    }

    public void SetInvoiceLine(IMarketingDocument document, MeasurementApportionment msrApp, Setting setting, Contract contract, BillingLine billingLine, decimal rate)
    {
        IMarketingDocumentLine line = new MarketingDocumentLine();
        SetValues(line, msrApp, contract, setting, billingLine, rate);
        SetLine(line, setting, msrApp, contract);
        document.Lines.Add(line);
    }

    public void SetValues(IMarketingDocumentLine documentLine, MeasurementApportionment msrApp, Contract contract, Setting setting, BillingLine billingLine, decimal rate)
    {
        // A quantity below one, including zero or a negative value, becomes one unit priced at the
        // apportionment's DocTotal, so the line total matches the apportioned total. For example,
        // Quantity 0.5 and DocTotal 150 give Quantity 1 and UnitPrice 150. Otherwise Quantity and
        // PriceUnit are used as given. Prices are rounded to 6 decimals with midpoints away from
        // zero.
        if (msrApp.Quantity < Decimal.One)
        {
            documentLine.Quantity = Decimal.One;
            documentLine.UnitPrice = Math.Round(msrApp.DocTotal, 6, MidpointRounding.AwayFromZero);
        }
        else
        {
            documentLine.Quantity = msrApp.Quantity;
            documentLine.UnitPrice = Math.Round(msrApp.PriceUnit, 6, MidpointRounding.AwayFromZero);
        }
        if (contract.ShouldBillInSystemCurrency(setting))
        {
            // The conversion uses the already rounded price and rounds again. For example,
            // UnitPrice 10 and rate 5.25 give 52.5, which is stored on both the line and
            // billingLine.NewValueAfterRate.
            billingLine.NewValueAfterRate = documentLine.UnitPrice = Math.Round(documentLine.UnitPrice * rate, 6, MidpointRounding.AwayFromZero);
        }
    }

    public void SetLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionment msrApp, Contract contract)
    {
        documentLine.ItemCode = msrApp.ItemCode;
        documentLine.ItemDescription = _billingInvoiceLineFacHelper.GetItemDescription(msrApp.ItemName);
        documentLine.DiscountPercent = msrApp.DiscPercent;
        documentLine.ProjectCode = msrApp.PrjCode;
        documentLine.Usage = msrApp.UsageId;
        documentLine.WarehouseCode = msrApp.WhsCode;
        documentLine.U_ContractLineId = msrApp.ContractLineId;
        documentLine.U_MeasurementLineId = msrApp.MeasurementLineId;
        documentLine.U_MsrApportmntId = msrApp.Id;

        // The account is set only when TransId is positive and Account is non-empty; otherwise
        // AccountCode keeps the line's default.
        if (msrApp.TransId > 0 && !String.IsNullOrEmpty(msrApp.Account)) documentLine.AccountCode = msrApp.Account;

        SetFieldsByContractLine(documentLine, setting, msrApp, contract);
    }

    public void SetFieldsByContractLine(IMarketingDocumentLine documentLine, Setting setting, MeasurementApportionment msrApp, Contract contract)
    {
        // The contract line is looked up for each invoice line, and its user fields are fetched
        // with the tYES flag.
        var contractLine = _contractLineService.Get(msrApp.ContractLineId);
        var userFields = _contractLineService.GetUserFieldsWithValue(contractLine.Id, eYesNo.tYES);

        documentLine.CostingCode = contractLine.OcrCode;
        documentLine.CostingCode2 = contractLine.OcrCode2;
        documentLine.CostingCode3 = contractLine.OcrCode3;
        documentLine.CostingCode4 = contractLine.OcrCode4;
        documentLine.CostingCode5 = contractLine.OcrCode5;
        documentLine.SalesPersonCode = contractLine.SlpCode;
        // An empty or null segment is stored as "-".
        documentLine.U_SegRecDLO = String.IsNullOrEmpty(contractLine.Segment) ? "-" : contractLine.Segment;

        // This can replace the ProjectCode set in SetLine. The apportionment's project is kept
        // only when the contract has AvailableProduct set and that code is non-empty; otherwise
        // the contract line's project is used.
        _billingInvoiceLineFacHelper.SetProjectFromProductUnit(documentLine, contractLine, contract.AvailableProduct, msrApp.PrjCode);
        _userFieldDService.FillDocumentLineByUserFields(documentLine, userFields);

        // When this setting is on, the item-to-bill data is loaded and stored on the contract line
        // object. A UoMEntry is looked up only for items that are not manual.
        if (setting.UseUnitContratSale)
        {
            contractLine.ItemToBillDTO = _billingInstallmentEntityLoader.GetItemToBillDTO(contractLine.ItemCode);
            documentLine.MeasureUnit = contractLine.MeasureUnitId;

            if (!contractLine.ItemToBillDTO.IsManual())
            {
                var uom = _uoMMasterDataService.GetUnitMeasureByUomCode(contractLine.MeasureUnitId);
                documentLine.UoMEntry = uom.UomEntry;
            }
        }
    }
}
