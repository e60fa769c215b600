/*
 * Helpers for building sales documents from a contract. One fetches the quotation linked to the
 * contract, with its lines and tax extension filled in. One produces localized comment text.
 * Others copy user fields from the contract and then from the measurement onto a document or a
 * line, and set the line's unit of measure from the contract line when settings ask for it.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
{
    public interface IReleaseOrderSharedService
    {
        Document GetQuotation(Contract contract);
        string GetComments(eDocObjectType objectType, int contractId, int billingId = 0);
        void SetUserFields(IMarketingDocument document, Contract contract, Measurement measurement);
        void SetUserFields(IMarketingDocumentLine documentLine, MeasurementLine measurementLine, ContractLine contractLine);
        void SetMeasureUnit(IMarketingDocumentLine documentLine, Setting setting, ContractLine contractLine);
    }

    public class ReleaseOrderSharedService: IReleaseOrderSharedService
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
        public Document GetQuotation(Contract contract)
        {

            // With no linked quotation, callers get an empty Document instead of null or an
            // exception.
            if (!contract.HasSalesQuotationAtached()) return new Document();

            int docCode = contract.DocEntrySbo;
            Document quotation = _documentService.GetByKey(contract.DocEntrySbo, eDocObjectType.Quotations);
            // A contract that claims a quotation which cannot be loaded is treated as an error,
            // and the message carries the quotation's doc entry.
            if (quotation == null) throw new DocumentNotFoundExeption(eDocObjectType.Quotations, docCode);

            // Lines and tax extension are loaded separately, after the header lookup succeeds.
            _documentService.FillLines(quotation);
            _documentService.FillTaxExtension(quotation);

            return quotation;
        }
        public string GetComments(eDocObjectType objectType, int contractId, int billingId = 0)
        {
            // Only Orders use the contract-only text. Every other type gets billing id, contract
            // id and a trailing newline; billingId defaults to 0, so omitting it puts 0 in that
            // text.
            return objectType == eDocObjectType.Orders ?
                "Baseado no Contrato [{0}]".i18n(contractId) :
                "Baseado no Faturamento[{0}] do Contrato [{1}]{2}".i18n(billingId, contractId, System.Environment.NewLine);
        }
        public void SetUserFields(IMarketingDocument document, Contract contract, Measurement measurement)
        {
            // Checked before any fill, so a missing measurement leaves the document untouched.
            if (measurement == null) throw new MeasurementNotAssignedToApportionmentException();
            _userFieldDService.FillDocumentByUserFields(document, contract.UserFieldsTemp);
            // Measurement fields are applied after contract fields, so they are written second.
            _userFieldDService.FillDocumentByUserFields(document, measurement.UserFieldsTemp);
        }
        public void SetUserFields(IMarketingDocumentLine documentLine, MeasurementLine measurementLine, ContractLine contractLine)
        {
            // Validated first, so nothing is filled when the measurement line is missing.
            if (measurementLine == null) throw new MeasurementLineNotAssignedToApportionmentLineException();
            _userFieldDService.FillDocumentLineByUserFields(documentLine, contractLine.UserFieldsTemp);
            // The measurement line's fields come after the contract line's, in the same order as
            // the header.
            _userFieldDService.FillDocumentLineByUserFields(documentLine, measurementLine.UserFieldsTemp);

        }
        public void SetMeasureUnit(IMarketingDocumentLine documentLine, Setting setting, ContractLine contractLine)
        {
            // When this setting is off the line is left as it is.
            if (setting.UseUnitContratSale)
            {
                documentLine.MeasureUnit = contractLine.MeasureUnitId;

                // Manual items get only the unit code; others also get the UoMEntry looked up from
                // that code.
                if (!_itemService.GetItemToBillDTO(contractLine.ItemCode).IsManual())
                {
                    UoMMasterData um = _uoMMasterDataService.GetUnitMeasureByUomCode(contractLine.MeasureUnitId);
                    documentLine.UoMEntry = um.UomEntry;
                }
            }
        }
    }
}
