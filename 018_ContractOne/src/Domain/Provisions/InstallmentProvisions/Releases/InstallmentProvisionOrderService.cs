/*
 * Maps an approved measurement to a purchase-order marketing document. The header combines
 * measurement data, contract settings and contract user fields. Each measurement line becomes one
 * document line with its own quantity, unit price and contract line user fields. The measurement
 * id is written as the integration key with the pre-provision type, which the sending services
 * look up before adding an order. Document and tax dates follow a fixed precedence among the
 * setting, the release parameters and the server date.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.UserFieldsDoc;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public class InstallmentProvisionOrderService : IInstallmentProvisionOrderService
{
    private const int MaxCommentsLength = 200;
    private const int QuantityOne = 1;
    private const int FourDecimalPlaces = 4;
    private readonly IContractService _contractService;
    private readonly IUserFieldDService _userFieldDService;
    private readonly IContractLineService _contractLineService;

    public InstallmentProvisionOrderService(IContractService contractService,
        IUserFieldDService userFieldDService,
        IContractLineService contractLineService)
    {
        _contractService = contractService;
        _userFieldDService = userFieldDService;
        _contractLineService = contractLineService;
    }

    /// <summary>
    /// Document lines are added in the order of measurement.Lines.
    /// </summary>
    public IMarketingDocument CreatePurchaseOrder(InstallmentProvisionReleaseContext context, Measurement measurement, int bplId)
    {
        var marketingDocument = CreateHeader(context, measurement, bplId);

        foreach (var measurementLine in measurement.Lines)
            marketingDocument.Lines.Add(CreateLine(measurement, measurementLine));
        
        return marketingDocument;
    }
    
    
    private IMarketingDocument CreateHeader(InstallmentProvisionReleaseContext context, Measurement measurement, int bplId)
    {
        var contract = context.Contract;
        var document = new MarketingDocument
        {
            BoObjectTypesEnum = eDocObjectType.eDocObject_Order,
            BoDocumentTypesEnum = eDocType.eDocType_Item,
            CardCode = measurement.CardCode,
            CardName = measurement.CardName,
            DocDueDate = measurement.DueDate,
            Comments = GetComments(measurement),
            BPL_IDAssignedToInvoice = bplId,
            SalesPersonCode = contract.SlpCode,
            DocCurrency = measurement.Currency,
            Project = contract.ProjectId,
            PayToCode = contract.PayToCode,
            ShipToCode = contract.ShipToCode,
            U_MeasureId = measurement.Id,
            U_ContractId = measurement.ContractId,
            U_InstallmentId = measurement.InstallmetId,
            U_TX_CodCei = measurement.TX_CodCei,
            U_DocumentSboType = (int)DocumentSboTypeEnum.PreProvision,
            U_C1_IntegrationKey = measurement.Id,
            U_C1_IntegrationType = (int)DocumentSboTypeEnum.PreProvision
        };

        // Payment method and payment group are copied from the measurement only when the contract
        // defines them; otherwise the document fields are left unset.
        if (!string.IsNullOrEmpty(contract.PaymentMethod))
            document.PaymentMethod = measurement.PaymentMethod;

        if (contract.GroupNum != 0)
            document.PaymentGroupCode = measurement.GroupNum;

        SetDocDateAndTaxDate(document, context);
        SetContractUserFields(document, contract);

        return document;
    }

    /// <summary>
    /// The setting wins over the release parameters, which win over the server date. With the
    /// billing-date setting, both dates take the earliest provision billing date, and an empty
    /// provision list makes Min throw InvalidOperationException.
    /// </summary>
    private static void SetDocDateAndTaxDate(IMarketingDocument document, InstallmentProvisionReleaseContext context)
    {
        if (context.Setting.ConsiderBillingDateOnBillingSupplier)
        {
            var dateBilling = context.Provisions.Min(c => c.DateBilling);
            document.DocDate = dateBilling;
            document.TaxDate = dateBilling;   
        }
        else if (context.ReleaseParams.UseDatesFromProvision)
        {
            document.DocDate = context.ReleaseParams.ProvisionDocDate;
            document.TaxDate = context.ReleaseParams.ProvisionTaxDate;   
        }
        else
        {
            document.DocDate = context.ServerDate;
            document.TaxDate = context.ServerDate;   
        }
    }
    
    /// <summary>
    /// The localized template names the measurement sequence number and contract id, followed by
    /// the measurement comments. Text longer than MaxCommentsLength is cut to its first 199
    /// characters.
    /// </summary>
    private static string GetComments(Measurement measurement)
    {
        var comments = "Baseado na Medição [{0}] do Contrato [{1}]. {2}".i18n(measurement.SequenceNumber, measurement.ContractId, measurement.Comments);
        return comments.Length > MaxCommentsLength ? comments[..199] : comments;
    }

    /// <summary>
    /// The temporary user fields must be filled on the contract before they are copied onto the
    /// document.
    /// </summary>
    private void SetContractUserFields(IMarketingDocument document, Contract contract)
    {
        _contractService.FillUserFieldsTempInContract(contract, eYesNo.Yes);
        _userFieldDService.FillDocumentByUserFields(document, contract.UserFieldsTemp);
    }

    
    /// <summary>
    /// AccountCode comes from the measurement header, so every line gets the same account. Item
    /// data and costing codes come from the measurement line.
    /// </summary>
    private IMarketingDocumentLine CreateLine(Measurement measurement, MeasurementLine measurementLine)
    {
        var marketingDocumentLine = new MarketingDocumentLine
        {
            ItemCode = measurementLine.ItemCode,
            ItemDescription = measurementLine.ItemName,
            ProjectCode = measurementLine.PrjCode,
            WarehouseCode = measurementLine.WhsCode,
            Usage = measurementLine.UsageId,
            AccountCode = measurement.Account,
            CostingCode = measurementLine.OcrCode,
            CostingCode2 = measurementLine.OcrCode2,
            CostingCode3 = measurementLine.OcrCode3,
            CostingCode4 = measurementLine.OcrCode4,
            CostingCode5 = measurementLine.OcrCode5,
            U_ContractLineId = measurementLine.ContractLineId,
            U_MeasurementLineId = measurementLine.Id,
            U_LineItemDesc = measurementLine.ContractLineItemDesc
        };
        
        
        SetQuantityAndUnitPrice(marketingDocumentLine, measurementLine);
        SetContractLineUserFields(marketingDocumentLine, measurementLine.ContractLineId);
        
        return marketingDocumentLine;
    }

    /// <summary>
    /// By-quantity lines split the order total over the measured quantity; a total of 100 over a
    /// quantity of 3 gives a unit price of 33.333333. A zero quantity makes the decimal division
    /// throw DivideByZeroException. Other lines get quantity 1, with the total rounded to four
    /// places as the unit price.
    /// </summary>
    private static void SetQuantityAndUnitPrice(IMarketingDocumentLine documentLine, MeasurementLine measurementLine)
    {
        var lineTotal = GetLineTotalToOrder(measurementLine);
        
        if (measurementLine.IsMeasurementByQuantity())
        {
            var quantity = measurementLine.GeMeasuredQuantity();
            
            documentLine.Quantity = quantity;
            documentLine.UnitPrice = Math.Round(lineTotal / quantity, 6);
        }
        else
        {
            documentLine.Quantity = QuantityOne;
            documentLine.UnitPrice = Math.Round(lineTotal, FourDecimalPlaces);
        }
    }

    /// <summary>
    /// With UseDiscountLine the tax calculation base is used as is. Otherwise the discount is added
    /// back, so a base of 90 and a discount of 10 give 100. Either result is rounded to six places.
    /// </summary>
    private static decimal GetLineTotalToOrder(MeasurementLine measurementLine)
    {
        return measurementLine.UseDiscountLine
            ? Math.Round(measurementLine.TaxCalcBase, 6)
            : Math.Round(measurementLine.TaxCalcBase + measurementLine.Discount, 6);
    }
    
    /// <summary>
    /// The contract line is reloaded for each document line, and its temporary user fields are
    /// filled before they are copied.
    /// </summary>
    private void SetContractLineUserFields(IMarketingDocumentLine documentLine, int contractLineId)
    {
        var contractLine = _contractLineService.Get(contractLineId);
        _contractLineService.FillUserFieldsTempInContractLine(contractLine, eYesNo.Yes);
        _userFieldDService.FillDocumentLineByUserFields(documentLine, contractLine.UserFieldsTemp);
    }
}
