/*
 * Provides helpers used when building a release order from a contract. They load the contract's
 * attached sales quotation with its lines and tax extension, produce the comment text, copy user
 * fields from the contract and measurement onto a document or line, and set a line's unit of
 * measure. Each method works only on the data passed in and the injected item, document,
 * user-field and unit-of-measure services; no state is kept between calls.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using System;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public class ReleaseOrderSharedService : IReleaseOrderSharedService
{
    private readonly IItemService _itemService;
    private readonly IDocumentService _documentService;
    private readonly IUserFieldDService _userFieldDService;
    private readonly IUoMMasterDataService _uoMMasterDataService;

    public ReleaseOrderSharedService(IItemService itemService, IDocumentService documentService, IUserFieldDService userFieldDService, IUoMMasterDataService uoMMasterDataService)
    {
        _itemService = itemService;
        _documentService = documentService;
        _userFieldDService = userFieldDService;
        _uoMMasterDataService = uoMMasterDataService;
    }

    /// <summary>
    /// Without an attached sales quotation, callers get a new empty Document rather than null.
    /// Otherwise the quotation is loaded by the contract's DocEntrySbo, and
    /// DocumentNotFoundException is thrown when it is absent.
    /// </summary>
    public Document GetQuotation(Contracts.Contract contract)
    {
        if (!contract.HasSalesQuotationAtached())
            return new Document();

        var contractDocEntry = contract.DocEntrySbo;
        var quotation = _documentService.GetByKey(contract.DocEntrySbo, ContractOne.Common.Sbo.Documents.eDocObjectType.Quotation)
            ?? throw new DocumentNotFoundException(ContractOne.Common.Sbo.Documents.eDocObjectType.Quotation, contractDocEntry);
        // Lines and tax extension are filled only after the header has been loaded.
        _documentService.FillLines(quotation);
        _documentService.FillTaxExtension(quotation);
        return quotation;
    }

    /// <summary>
    /// The Document object type yields text with only the contract id. Any other type yields the
    /// billing id, then the contract id, then a line break, with placeholders filled through i18n;
    /// billingId defaults to 0 when it is not passed.
    /// </summary>
    public string GetComments(ContractOne.Common.Sbo.Documents.eDocObjectType objectType, int contractId, int billingId = 0)
    {
        return objectType == ContractOne.Common.Sbo.Documents.eDocObjectType.Document
           ? "Baseado no Contrato [{0}]".i18n(contractId)
           : "Baseado no Faturamento[{0}] do Contrato [{1}]{2}".i18n(billingId, contractId, Environment.NewLine);
    }

    /// <summary>
    /// A null measurement throws MeasurementNotAssignedToApportionmentException before anything is
    /// written. The contract's user fields are applied first and the measurement's second.
    /// </summary>
    public void SetUserFields(IMarketingDocument document, Contracts.Contract contract, Measurements.Measurement measurement)
    {
        if (measurement == null)
            throw new MeasurementNotAssignedToApportionmentException();

        _userFieldDService.FillDocumentByUserFields(document, contract.UserFieldsTemp);
        _userFieldDService.FillDocumentByUserFields(document, measurement.UserFieldsTemp);
    }

    /// <summary>
    /// The same rule applies per line: a null measurement line throws before any write, then the
    /// contract line's fields and the measurement line's fields are applied in that order.
    /// </summary>
    public void SetUserFields(IMarketingDocumentLine documentLine, Measurements.MeasurementLines.MeasurementLine measurementLine, Contracts.ContractLines.ContractLine contractLine)
    {
        if (measurementLine == null)
            throw new MeasurementLineNotAssignedToApportionmentLineException();

        _userFieldDService.FillDocumentLineByUserFields(documentLine, contractLine.UserFieldsTemp);
        _userFieldDService.FillDocumentLineByUserFields(documentLine, measurementLine.UserFieldsTemp);
    }

    /// <summary>
    /// Does nothing unless UseUnitContratSale is on. Then the line always takes the contract line's
    /// unit code. The UoMEntry is looked up by that code only for items not flagged manual; manual
    /// items keep their current UoMEntry.
    /// </summary>
    public void SetMeasureUnit(IMarketingDocumentLine documentLine, Setting setting, Contracts.ContractLines.ContractLine contractLine)
    {
        if (!setting.UseUnitContratSale) return;
        documentLine.MeasureUnit = contractLine.MeasureUnitId;
        var isManual = _itemService.GetItemToBillDTO(contractLine.ItemCode).IsManual();

        if (isManual) return;
        var uoMMasterData = _uoMMasterDataService.GetUnitMeasureByUomCode(contractLine.MeasureUnitId);
        documentLine.UoMEntry = uoMMasterData.UomEntry;
    }

}
