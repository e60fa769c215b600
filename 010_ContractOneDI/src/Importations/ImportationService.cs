/*
 * Turns pending document-import records into contracts or additives. Each pending record is
 * loaded, validated against company, partner, project, payment, currency, item, warehouse and
 * cost-center data, and then either becomes a new contract or an additive to an existing contract
 * with the same alternative number. The record is then marked as imported or failed, along with a
 * reason. When a new contract gets document attachments, FillContractDocumentAtach and
 * FillDocument share the _currentDraft and _document fields, so FillDocument must run before the
 * attachment stream is filled. ExecuteMeasurement routes the same pending records to measurement
 * creation instead, and ReimportDocuments refreshes records from SBO before importing them again.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Archives.ArchivesDto;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.CenterCostsCodes;
using ContractOne.DI.Sbo.Currencies;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.PaymentMethod;
using ContractOne.DI.Sbo.Usages;
using ContractOne.DI.Sbo.WareHouse;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using ContractOne.DI.Settings.Projects;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.SalesPersons;
using ContractOne.DI.UnitMeasures;
using DraftDocuments.Documents;
using DraftDocuments.Documents.Enums;
using SAPbobsCOM;
using DraftDocument = ContractOne.DI.Contracts.Drafts.DraftDocument;
using ContractOne.DI.Contracts.Measurements;
using log4net;
using Obberel.DI;
using Obberel.DI.B1;
using ContractOne.DI.Importations.ImportationSbo;
using Obberel.DI.B1.Itens;
using CenterCostsCode = Obberel.DI.B1.CenterCosts.CenterCostsCode;
using Obberel.DI.B1.SalesPersons;
using Obberel.Framework;
using Newtonsoft.Json;
using Currencies = SAPbobsCOM.Currencies;
using IItemService = ContractOne.DI.Sbo.Interfaces.IItemService;

namespace ContractOne.DI.Importations;

/// <summary>
/// Every dependency arrives through the primary constructor and is captured for the lifetime of the
/// instance.
/// </summary>
public class ImportationService(
    IContractDocumentImportService service,
    IContractService contractService,
    IContractAdditiveService contractAdditiveService,
    IDocumentImportService documentImportService,
    IClassificationTypeDocumentService classificationTypeDocumentService,
    IDraftContractService draftContractService,
    IDraftInstallmentService draftInstallmentService,
    IDraftDocumentQueryService draftDocumentQueryService,
    IDraftContractSignService draftContractSignService,
    ICompanySourceService companySourceService,
    IBusinessPartnerSboService businessPartnerSboService,
    IProjectService projectService,
    ISalesPersonService salesPersonService,
    IPaymentTermService paymentTermService,
    IPaymentMethodService paymentMethodService,
    ICurrenciesService currenciesService,
    IItemService itemService,
    ICenterCostsCodeService centerCostsCodeService,
    IWarehouseService iWarehouseService,
    IUsageService usageService,
    IBussinessPartnerPaymentMethodService bussinessPartnerPaymentMethodService,
    ISettingService settingService,
    ICreateMeasurementByPurchaseOrderService createMeasurementByPurchaseOrderService,
    IClassificationService classificationService) : IImportationService
{
    /// <summary>
    /// The logger is named with the short type name rather than the full name.
    /// </summary>
    private static readonly ILog Logger = LogManager.GetLogger(typeof(ImportationService).Name);

    /// <summary>
    /// Holds the draft being processed by FillContractDocumentAtach. FillDocument reads its
    /// UseQuery, TypeEnum, Queries and Id values.
    /// </summary>
    private DraftDocument? _currentDraft;
    /// <summary>
    /// FillDocument replaces this snapshot and FillContractDocumentAtach then writes its stream.
    /// Before the first FillDocument call it holds null despite the non-null declaration.
    /// </summary>
    private DocumentSnap _document = null!;

    /// <summary>
    /// Passing null imports every record still waiting in the database. Passing a list imports only
    /// the entries of that list that are still waiting.
    /// </summary>
    public void Execute(List<DocumentImport>? selectedDocImport = null)
    {
        Logger.Debug(
            "Iniciando pesquisa de importação de documentos...".i18n());

        // Returns an empty list rather than null when the given list has no waiting entries, so
        // the count check below ends the run.
        var docs = GetDocs(selectedDocImport);

        if (docs.Count.IsNullOrZero())
        {
            Logger.Debug("Nenhum documento encontrato.".i18n());
            return;
        }

        CreateContractOrAdditiveByDocuments(docs);
    }

    /// <summary>
    /// Shares the lookup and empty-check with Execute but sends each waiting record to measurement
    /// creation, and creates no contracts or additives.
    /// </summary>
    public void ExecuteMeasurement(List<DocumentImport>? selectedDocImport = null)
    {
        Logger.Debug(
            "Iniciando pesquisa de importação de documentos...".i18n());

        var docs = GetDocs(selectedDocImport);

        if (docs.Count.IsNullOrZero())
        {
            Logger.Debug("Nenhum documento encontrato.".i18n());
            return;
        }

        // Only the filtered docs, those waiting importation, are sent to measurement creation.
        foreach (var selectedDocConfiguration in docs)
        {
            createMeasurementByPurchaseOrderService.CreateMeasuremnetByPurchaseOrder(selectedDocConfiguration);
        }
    }

    /// <summary>
    /// Each record gets its own transaction. A failure is caught per record and logged on that
    /// record, so one bad document does not stop the rest of the batch.
    /// </summary>
    private void CreateContractOrAdditiveByDocuments(List<DocumentImport> docs)
    {
        // The settings are read once for the whole batch and passed to both GenerateNewContract
        // and CreateAdditive.
        var settings = settingService.Get();

        foreach (var docImport in docs)
        {
            // The lines, apportionments and sale reports are loaded before validation because
            // ValidFildsContractLine checks every line and its Apportionments.
            docImport.FillLines();
            documentImportService.FillApportionmentsInLines(docImport);
            documentImportService.FillSaleReportsInLines(docImport);
            // The contract is created outside the try block so that the SAP DI catch can still
            // read contract.Id.
            var contract = DBContractOne.CreateObject<Contract>();
            try
            {
                using var trans = TransManager.GetTrans();
                // The server date, not the local clock, stamps the start time. The end time is
                // stamped the same way before Update.
                docImport.DateTimeStartImportation = DataBaseAdapter.GetServerDate();
                var contractTypeEnum = GetContractType(docImport);
                // Contracts of the derived type that carry the record's origin id as their
                // alternative number. Whether this list is empty decides between a new contract
                // and an additive.
                var contracts = contract.GetContractsByAlternativeNumber(docImport.ContractOriginId, contractTypeEnum);
                // Validation runs before any contract or additive is written. It can also rewrite
                // CardName and line descriptions to match SBO.
                ValidFildsContract(docImport);

                // For example, with NotRepeatCustAltNumber off and exactly one active match,
                // GenerateNewContract returns false and an additive is created. With zero or two
                // active matches it returns true and a new contract is created.
                if (contracts.Any() && !GenerateNewContract(contracts, settings))
                {
                    CreateAdditive(contracts, docImport, settings);
                }
                else
                {
                    // Webhook records choose sale or purchase filling by their contract type.
                    // Other records choose by document type and must not be linked to an existing
                    // contract.
                    if (docImport.IsSourceWebHook())
                    {
                        if (docImport.IsContractTypeCustomer())
                            FillContractByImportOfSale(contract, docImport);
                        else
                            FillContractByImportOfPurchase(contract, docImport);
                    }
                    else
                    {
                        if (docImport.IsDocumentSale())
                            FillContractByImportOfSale(contract, docImport);
                        else
                            FillContractByImportOfPurchase(contract, docImport);
                        // This check runs after filling because it reads DocEntrySbo and
                        // ObjTypeSbo from the filled contract.
                        ValidIfExistContractWithDocumentLinked(contract.DocEntrySbo, contract.ObjTypeSbo);
                    }

                    // The contract's classification must be tied to its contract type. If it is
                    // not, the exception reaches the generic catch and the record is marked as an
                    // error.
                    if (!classificationTypeDocumentService.HasClassificationLinkedToTheTypeOfContract(contract.ClassificationId,
                            contract.ContractTypeId))
                        throw new Exception(
                            "Essa classificação não está vinculada ao tipo de contrato.".i18n());

                    // The contract documents are filled from the classification first, because the
                    // attachment map list below is built from contract.Documents.
                    classificationTypeDocumentService.PopulateContractDocument(contract.ClassificationId, contract);
                    var mapDataToContractAtachesList = new List<MapDataToContractAtach>();

                    foreach (var contractDocuments in contract.Documents)
                    {
                        // One map entry is collected for each contract document, keyed by its type
                        // document id. FillContractDocumentAtach later matches these entries
                        // against each draft's ArchiveId.
                        mapDataToContractAtachesList.Add(classificationTypeDocumentService.GetMapDataToContractAtach( contractDocuments.TypeDocumentId));
                    }
                    // The contract is persisted before attachments are added, because each
                    // attachment stores its contract document's Id.
                    contractService.Add(contract);
                    FillContractDocumentAtach(mapDataToContractAtachesList, contract.Documents, contract);

                    // The record points at the new contract. CreateAdditive sets DocEntry and
                    // DocRefTypeId the same way for the additive path.
                    docImport.DocEntry = contract.Id;
                    docImport.DocRefTypeId = (int)DocRefTypeEnum.Contract;
                    Logger.Debug("Contrato Nº {0} criado com sucesso.".i18n(contract.Id));
                }

                // A success reason is added even when CreateAdditive returned early because no
                // suitable contract was found.
                SetSucessReason(docImport);

                docImport.StatusImportEnum = ImportStatusEnum.Imported;
                docImport.DateTimeEndImportation = DataBaseAdapter.GetServerDate();
                docImport.Update();
                // Complete is called only after the record update succeeds. Any exception before
                // this point leaves the using block without Complete.
                trans.Complete();
                Logger.Debug("[Execute] : Os documentos foram importados com sucesso!".i18n());
            }
            catch (ExceptionSAPDI exceptionSapDi)
            {
                // Error code -2038 only adds a warning reason, saved directly with Add. The
                // record's status and dates are not updated on this branch.
                if (exceptionSapDi.ErrorCode == -2038)
                    SaveErrorReason(docImport, exceptionSapDi, ReasonTypeEnum.Warning);
                else
                    SetReasonAndSetFieldsDocImport(docImport, contract.Id, exceptionSapDi);

                Logger.ErrorFormat("[SAPDIError] : " + exceptionSapDi.Message);
            }
            catch (Exception e)
            {
                // Any non-SAP failure marks the record as Error in a separate transaction, so the
                // failure is still stored after the import transaction was not completed.
                SetImporterError(docImport, e);
                Logger.Error(e.Message);
            }
        }
    }

    /// <summary>
    /// Returns true to create a new contract. That happens only when NotRepeatCustAltNumber is off
    /// and either no matching contract is active or more than one is. With the setting on, the
    /// result is always false and an additive is created.
    /// </summary>
    private bool GenerateNewContract(List<Contract> contracts, Setting setting)
    {
        return !setting.NotRepeatCustAltNumber &&
               (!contracts.Any(c => c.IsActived()) || contracts.Where(c => c.IsActived()).Count() > 1);
    }

    /// <summary>
    /// For each contract document whose type has a draft, every map entry with the same archive id
    /// becomes an attachment holding the generated document. Types without a draft are skipped.
    /// </summary>
    private void FillContractDocumentAtach(List<MapDataToContractAtach> mapDataToContractAtachesList,
        List<ContractDocument> contractDocumentsList, Contract contract)
    {
        foreach (var contractDocument in contractDocumentsList)
        {
            _currentDraft = classificationTypeDocumentService.GetDraftDocument(contractDocument.TypeDocumentId);

            if (_currentDraft == null)
                continue;

            // GetArchive is called before ArchiveId is compared in the loop below.
            _currentDraft.GetArchive();

            foreach (var mapDataToContractAtach in mapDataToContractAtachesList)
            {
                if (mapDataToContractAtach.Id != _currentDraft.ArchiveId)
                    continue;

                // The snapshot is rebuilt for each matching map entry, because the stream written
                // into it below replaces the previous content.
                FillDocument(contract);

                var extensionFileType =
                    DBContractOne.GetByKey<FileExtensionType>(_currentDraft.FileExtensionType);

                var contractDocumentAttach = DBContractOne.CreateObject<ContractDocumentAttach>();
                // The map entry's file is placed into the snapshot, which FillTextStream then
                // converts into the format chosen below.
                _document.TextStream = mapDataToContractAtach.File;

                // A PDF draft produces a PDF base64 stream. Every other extension type produces
                // DOCX base64.
                var documentFormatType = _currentDraft.FileExtensionTypeEnum == FileExtensionTypeEnum.Pdf
                    ? DocumentFormatType.PdfBase64
                    : DocumentFormatType.DocxBase64;
                _document.FillTextStream(documentFormatType);

                contractDocumentAttach.ContractDocumentId = contractDocument.Id;
                contractDocumentAttach.SignProviderName = mapDataToContractAtach.SignProviderName;
                contractDocumentAttach.SignProviderId = mapDataToContractAtach.SignProviderId;
                contractDocumentAttach.Archive = _document.TextStreamDocumentFormat;
                contractDocumentAttach.FileName = mapDataToContractAtach.Name;
                contractDocumentAttach.ExtensionFile = extensionFileType.Description;
                // Attachments created here are marked as manual-source before they are saved.
                contractDocumentAttach.SetSourceManual();

                contractDocumentAttach.Add();
            }
        }
    }

    /// <summary>
    /// Builds _document from the current draft. Query-based drafts use query data or the sign
    /// service, and the others use the installment or contract snapshot services.
    /// </summary>
    private void FillDocument(Contract contract)
    {
        if (_currentDraft.UseQuery)
        {
            switch (_currentDraft.TypeEnum)
            {
                case DraftDocumentTypeEnum.Installment:
                    // For an installment draft, its stored queries are run, with 0 passed as the
                    // first argument.
                    _document = new DocumentSnap(
                        draftDocumentQueryService.GetDataTablesByQueries(0, _currentDraft.Queries));
                    break;
                case DraftDocumentTypeEnum.Contract:
                // A contract draft and any unlisted type both take the sign-service snapshot of
                // this contract.
                default:
                    _document = new DocumentSnap(draftContractSignService.CreateTableSnap(contract, _currentDraft.Id));
                    break;
            }
        }
        else
        {
            switch (_currentDraft.TypeEnum)
            {
                case DraftDocumentTypeEnum.Installment:
                    _document = new DocumentSnap(draftInstallmentService.CreateTableSnap());
                    // Returns here so that the contract snapshot below does not overwrite the
                    // installment snapshot.
                    return;
                case DraftDocumentTypeEnum.Contract:
                    break;
            }

            // Reached for contract drafts and for any type the switch does not list.
            _document = new DocumentSnap(draftContractService.CreateTableSnap(contract));
        }
    }

    /// <summary>
    /// Fills the header, then the lines, then the representative, from a sale document. The
    /// purchase variant below follows the same order.
    /// </summary>
    private void FillContractByImportOfSale(Contract contract, DocumentImport docImport)
    {
        var objTypeDesc = GetDocDescByObjType(docImport.ObjTypeEnum);
        Logger.Debug("Importando {0} Nº {1}".i18n(objTypeDesc, docImport.DocRef));

        service.FillContractByDocImportOfSale(contract, docImport);
        service.FillContractLineByDocImportOfSale(contract, docImport);
        service.FillContractRepresentative(contract, docImport);
    }

    private void FillContractByImportOfPurchase(Contract contract, DocumentImport docImport)
    {
        var objTypeDesc = GetDocDescByObjType(docImport.ObjTypeEnum);
        Logger.Debug("Importando {0} Nº {1}".i18n(objTypeDesc, docImport.DocRef));

        service.FillContractByDocImportOfPurchase(contract, docImport);
        service.FillContractLineByDocImportOfPurchase(contract, docImport);
        service.FillContractRepresentative(contract, docImport);
    }

    /// <summary>
    /// Adds an additive to an existing contract. With NotRepeatCustAltNumber on, the first match is
    /// used even if it is inactive. Otherwise the first active match is used. If none qualifies,
    /// nothing is created and the record is left without DocEntry.
    /// </summary>
    private void CreateAdditive(List<Contract> contracts, DocumentImport docImport, Setting setting)
    {
        var contract = setting.NotRepeatCustAltNumber
            ? contracts.FirstOrDefault()
            : contracts.FirstOrDefault(c => c.IsActived());

        if (contract is null)
            return;

        var contractId = contract.Id;
        Logger.Debug("Criando aditivo para contrato Nº {0}".i18n(contractId));

        // Both flags are passed as false, so the additive is built as a single import rather than
        // a batch or spreadsheet run.
        var additive = service.CreateAdditiveFromDocImport(docImport, contractId, isCreatingAdditives: false, isFromSpreadsheet: false);
        if (!docImport.IsSourceWebHook())
        {
            // For non-webhook records, the SBO document must not already be linked to any additive
            // or contract. The text "aditivo" makes the contract-link message name an additive.
            ValidIfExistAdditiveWithDocumentLinked(additive.DocEntrySbo, additive.ObjTypeSbo);
            ValidIfExistContractWithDocumentLinked(additive.DocEntrySbo, additive.ObjTypeSbo, "aditivo");
        }

        contractAdditiveService.AddAdditive(additive);

        docImport.DocEntry = additive.Id;
        docImport.DocRefTypeId = (int)DocRefTypeEnum.Additive;
        Logger.Debug("Aditivo Nº {0} criado com sucesso.".i18n(additive.Id));
    }

    /// <summary>
    /// Records the error reason and the Error status in a transaction of its own.
    /// </summary>
    private void SetImporterError(DocumentImport docImport, Exception ex)
    {
        using var trans = TransManager.GetTrans();
        SetErrorReason(docImport, ex);
        docImport.StatusImportEnum = ImportStatusEnum.Error;
        docImport.Update();
        trans.Complete();
    }

    /// <summary>
    /// Despite the error, this marks the record as Imported and stores the contract id next to the
    /// error reason.
    /// </summary>
    private void SetReasonAndSetFieldsDocImport(DocumentImport docImport, int contractId, Exception ex)
    {
        using var trans = TransManager.GetTrans();
        SetErrorReason(docImport, ex);
        docImport.StatusImportEnum = ImportStatusEnum.Imported;
        docImport.DocEntry = contractId;
        docImport.Update();
        trans.Complete();
    }

    /// <summary>
    /// The reason is only added to the record's Reasons collection. It is saved when the caller
    /// runs docImport.Update.
    /// </summary>
    private void SetErrorReason(DocumentImport docImport, Exception ex)
    {
        var documentImportReason = DBContractOne.CreateObject<DocumentImportReason>();
        documentImportReason.LogTypeEnum = ReasonTypeEnum.Error;
        documentImportReason.Message = ex.Message;
        // The inner exception's message is kept separately when one exists.
        if (ex.InnerException != null)
            documentImportReason.InnerMessageError = ex.InnerException.Message;

        docImport.Reasons.Add(documentImportReason);
    }

    /// <summary>
    /// Unlike SetErrorReason, this saves the reason at once through its own DocumentImportId. It
    /// does not depend on the record being updated.
    /// </summary>
    private void SaveErrorReason(DocumentImport docImport, Exception ex, ReasonTypeEnum type)
    {
        var documentImportReason = DBContractOne.CreateObject<DocumentImportReason>();
        documentImportReason.DocumentImportId = docImport.Id;
        documentImportReason.LogTypeEnum = type;
        documentImportReason.Message = ex.Message;
        documentImportReason.Add();
    }

    private void SetSucessReason(DocumentImport docImport)
    {
        var documentImportReason = DBContractOne.CreateObject<DocumentImportReason>();
        documentImportReason.LogTypeEnum = ReasonTypeEnum.Sucess;
        documentImportReason.Message = "Registro importado com sucesso.".i18n();
        docImport.Reasons.Add(documentImportReason);
    }

    private List<DocumentImport> GetDocs(List<DocumentImport>? selectedDocImport)
    {
        ImportStatusEnum[] statusEnums = [ImportStatusEnum.WaintingImportation];

        // Filtering the given list yields an empty list, not null, when nothing is waiting, so the
        // database query below runs only when no list was passed.
        var docs = selectedDocImport?
            .Where(c => c.IsWaintingImportation())
            .ToList();

        // Loads every waiting record with no source filter, default date limits, and filtering by
        // document date.
        docs ??= DBContractOne.CreateObject<DocumentImport>().GetBy(statusEnums, IntegrationSourceEnum.None,
            default, default, DateType.DocDate);
        return docs;
    }

    private ContractTypeEnum GetContractType(DocumentImport docImport)
    {
        // An explicit contract type wins; otherwise sale documents become Customer and purchase
        // documents Provider.
        if (docImport.ContractTypeEnum != ContractTypeEnum.None)
            return docImport.ContractTypeEnum;
        return docImport.IsDocumentSale() ? ContractTypeEnum.Customer : ContractTypeEnum.Provider;
    }

    /// <summary>
    /// Refreshes each record from SBO by source type: sales quotations, then sales orders, then
    /// purchase orders, then purchase quotations. The full list is then imported again, records of
    /// other sources included.
    /// </summary>
    public void ReimportDocuments(List<DocumentImport> documents, string? companyDb)
    {
        if (documents.IsEmpty())
            return;
        // A fresh SBO import service is created for the given company database. A null companyDb
        // is passed on as it is.
        var importSboService = new ImportationSboService(companyDb!);

        var docsSalesQuote = documents.Where(c => c.IsSourceSalesQuotation());
        var docsSalesOrder = documents.Where(c => c.IsSourceSalesOrder());
        var docsPurchaseOrder = documents.Where(c => c.IsSourcePurchaseOrder());
        var docsPurchaseQuote = documents.Where(c => c.IsSourcePurchaseQuotation());

        foreach (var docImport in docsSalesQuote)
            importSboService.ReimportDocument(docImport);

        foreach (var docImport in docsSalesOrder)
            importSboService.ReimportDocument(docImport);

        foreach (var docImport in docsPurchaseOrder)
            importSboService.ReimportDocument(docImport);

        foreach (var docImport in docsPurchaseQuote)
            importSboService.ReimportDocument(docImport);

        // The list is imported directly, so records that are not waiting are not filtered out here
        // as they are in GetDocs.
        CreateContractOrAdditiveByDocuments(documents);
    }

    /// <summary>
    /// Gives the Portuguese label used in import log messages. Any other object type falls back to
    /// the sales-order label.
    /// </summary>
    private string GetDocDescByObjType(BoObjectTypes objType)
    {
        return objType switch
        {
            BoObjectTypes.oOrders => "pedido de venda",
            BoObjectTypes.oQuotations => "cotação de venda",
            BoObjectTypes.oPurchaseOrders => "pedido de compra",
            BoObjectTypes.oPurchaseQuotations => "oferta de compra",
            _ => "pedido de venda"
        };
    }

    /// <summary>
    /// Each check below throws on failure, and so stops the import of that record. This method
    /// reads Setting.GetSetting rather than the settings passed into the batch.
    /// </summary>
    private void ValidFildsContract(DocumentImport docImport)
    {
        var setting = Setting.GetSetting();

        var existCompanySource = companySourceService.ExistCompanySource(docImport.CompanyID);
        ValidImportationContractFields.ExistCompanySource(existCompanySource);

        var businessPartner = businessPartnerSboService.ExistBusinessPartner(docImport.CardCode);
        ValidImportationContractFields.ExistBusinessPartner(businessPartner);
        // The SBO partner name replaces the imported name whenever the two differ.
        if (businessPartner.CardName != docImport.CardName)
            docImport.CardName = businessPartner.CardName;

        ValidImportationContractFields.DateIsValid(docImport.DocDueDate, docImport.DocDate);

        // With ProjectInContract on, the header project must exist and be active even when it is
        // empty. A non-empty project is checked again just below.
        if (setting.ProjectInContract)
        {
            var project = projectService.ExistProject(docImport.Project);
            ValidImportationContractFields.ExistProject(project);
            ValidImportationContractFields.ProjectIsActive(project);
        }

        if (!docImport.Project.IsEmpty())
        {
            var project = projectService.ExistProject(docImport.Project);
            ValidImportationContractFields.ExistProject(project);
            ValidImportationContractFields.ProjectIsActive(project);
        }

        // A sales person code of 0 means none was given, so the check is skipped.
        if (docImport.SlpCode != 0)
        {
            var salesPerson = salesPersonService.ExistSalesPerson(docImport.SlpCode);
            ValidImportationContractFields.ExistSalesPerson(salesPerson);
            ValidImportationContractFields.SalesPersonIsActive(salesPerson);
        }

        var groupNum = paymentTermService.ExistGroupNum(docImport.GroupNum);
        ValidImportationContractFields.ExistGroupNum(groupNum);

        // A payment method must exist and must also be registered for this business partner.
        if (!string.IsNullOrEmpty(docImport.PayMethod))
        {
            var payMethodCode = paymentMethodService.ExistPayMethod(docImport.PayMethod);
            ValidImportationContractFields.ExistPayMethod(payMethodCode);
            var exitRegistrationWithThisPaymentMethod =
                bussinessPartnerPaymentMethodService.ExitRegistrationWithThisPaumentMethod(docImport.PayMethod,
                    docImport.CardCode);
            ValidImportationContractFields.ExitRegistrationWithThisPaumentMethod(
                exitRegistrationWithThisPaymentMethod,
                docImport.PayMethod);
        }

        // The document currency is checked against the partner's currency only when that currency
        // is not "##".
        if (businessPartner.Currency != "##")
        {
            ValidImportationContractFields.ValidCurrency(businessPartner.Currency, docImport.DocCur);
        }

        ValidImportationContractFields.ValidProductSaleReportType(docImport.ProductSaleReportTypeEnum);

        // A classification value of 0 skips the active check.
        if (docImport.Classification != 0)
        {
            var classification = classificationService.GetClassificationById(docImport.Classification);
            ValidImportationContractFields.IsActiveClassification(classification.NotActive);
        }

        // The lines are checked last, using the company source's business place to validate
        // warehouses.
        ValidFildsContractLine(docImport.Lines, docImport.IsContractTypeCustomer(),
            existCompanySource.BusinessPlaceId, setting.ProjectInContract);
    }

    /// <summary>
    /// Applies the per-line rules. Each item must exist, and its SBO name replaces a differing
    /// description. Enums, dates, usage, unit, cost centers, warehouse, project, sales person and
    /// apportionment date are all checked.
    /// </summary>
    private void ValidFildsContractLine(List<DocumentImportLine> lines, bool customer, int businessPlaceId,
        bool projectInContract)
    {
        var unitMeasurementService = new UnitMeasurementService();
        var dimensionService = new DimensionService();
        foreach (var line in lines)
        {
            var item = itemService.ExistItemCode(line.ItemCode);
            ValidImportationContractFields.ExistItemCode(item);
            if (item.ItemName != line.Description)
                line.Description = item.ItemName;

            ValidImportationContractFields.ValidBillingTypeEnum(line.BillingTypeEnum);

            ValidImportationContractFields.ValidRecurrenceTypeEnum(line.RecurrenceTypeEnum);
            ValidImportationContractFields.ValidDateLine(line.BirthdayDate, line.DueDateBase);

            ValidImportationContractFields.ExistUsageId(usageService.ExistUsageId(line.Usage));
            ValidImportationContractFields.GetUnitMeasure(unitMeasurementService.GetUnitMeasure(line.MeasureUnit));

            // Cost centers in dimensions 2 to 5 are checked only when the dimension 1 code is
            // present. Each non-empty code is validated against its own dimension number.
            if (!string.IsNullOrEmpty(line.OcrCode))
            {
                var pairs = new[]
                {
                    new
                    {
                        OcrCode = line.OcrCode,
                        DimCode = 1
                    },
                    new
                    {
                        OcrCode = line.OcrCode2,
                        DimCode = 2
                    },
                    new
                    {
                        OcrCode = line.OcrCode3,
                        DimCode = 3
                    },
                    new
                    {
                        OcrCode = line.OcrCode4,
                        DimCode = 4
                    },
                    new
                    {
                        OcrCode = line.OcrCode5,
                        DimCode = 5
                    },
                };

                foreach (var pair in pairs)
                {
                    var itemOcrCode = pair.OcrCode;
                    var itemDimCode = pair.DimCode;
                    ValidOcrCode(dimensionService, itemOcrCode, itemDimCode);
                }
            }

            // Only inventory items on customer contracts need a warehouse, and it must belong to
            // the company's business place.
            if (item.InvntItem == eYesNo.Yes && customer)
            {
                var warehouse = iWarehouseService.ExistWhsCode(line.WhsCode);
                ValidImportationContractFields.ExistWhsCode(warehouse);
                ValidImportationContractFields.BplidIsValid(warehouse, businessPlaceId);
            }

            // With ProjectInContract on, every line needs an existing, active project. A non-empty
            // line project is checked again below.
            if (projectInContract)
            {
                var projectLine = projectService.ExistProject(line.ProjectCode);
                ValidImportationContractFields.ExistProject(projectLine);
                ValidImportationContractFields.ProjectIsActive(projectLine);
            }

            if (!line.ProjectCode.IsEmpty())
            {
                var existProject = projectService.ExistProject(line.ProjectCode);
                ValidImportationContractFields.ExistProject(existProject);
                ValidImportationContractFields.ProjectIsActive(existProject);
            }

            if (line.SlpCode != 0)
            {
                var existSalesPerson = salesPersonService.ExistSalesPerson(line.SlpCode);
                ValidImportationContractFields.ExistSalesPerson(existSalesPerson);
                ValidImportationContractFields.SalesPersonIsActive(existSalesPerson);
            }

            // The measurement value is checked with the same recurrence validator as
            // RecurrenceTypeEnum.
            ValidImportationContractFields.ValidRecurrenceTypeEnum(line.MeasurementByEnum);

            // An effective date is required only for lines that have apportionments.
            if (line.Apportionments.Any())
            {
                ValidImportationContractFields.ApportionmentsDate(line.EffectiveDate);
            }
        }
    }

    /// <summary>
    /// An empty code is accepted. Otherwise the cost center must exist and be active, belong to
    /// dimension dimCode, and that dimension must be active.
    /// </summary>
    private void ValidOcrCode(DimensionService dimensionService, string ocrCode, int dimCode)
    {
        if (!string.IsNullOrEmpty(ocrCode))
        {
            var centerCost = centerCostsCodeService.ExistOcrCode(ocrCode);
            ValidImportationContractFields.ExistOcrCode(centerCost, ocrCode, dimCode);
            ValidImportationContractFields.OcrCodeIsActive(centerCost, ocrCode, dimCode);
            ValidImportationContractFields.DimCodeIsValid(centerCost, ocrCode, dimCode);
            ValidImportationContractFields.DimCodeIsActive(dimensionService.IsActive(centerCost.DimCode), dimCode);
        }
    }

    /// <summary>
    /// Uses "contrato" as the description in the error message.
    /// </summary>
    private void ValidIfExistContractWithDocumentLinked(int docEntrySbo, int objType)
    {
        ValidIfExistContractWithDocumentLinked(docEntrySbo, objType, "contrato");
    }

    /// <summary>
    /// Throws if any contract already references this SBO document entry and object type, naming
    /// docSourceDescription in the message.
    /// </summary>
    private void ValidIfExistContractWithDocumentLinked(int docEntrySbo, int objType, string docSourceDescription)
    {
        if (ExistContractImportWithDocRef(docEntrySbo, objType))
        {
            throw new Exception("Não é possível criar {0} a partir do documento de marketing Nº [{1}].{2}O documento de marketing está vinculado a outro contrato.".i18n(docSourceDescription, docEntrySbo, Environment.NewLine));
        }
    }

    private void ValidIfExistAdditiveWithDocumentLinked(int docEntrySbo, int objType)
    {
        if (ExistAdditiveImportWithDocRef(docEntrySbo, objType))
        {
            throw new Exception("Não é possível criar aditivo a partir do documento de marketing Nº [{0}].{1}O documento de marketing está vinculado a outro aditivo.".i18n(docEntrySbo, Environment.NewLine));
        }
    }
    /// <summary>
    /// Selects only the contract Id, aliased to IntColumn so that FillCollection can map each row
    /// to TableAdapterInt. Any row means the document is already linked.
    /// </summary>
    private bool ExistContractImportWithDocRef(int docEntrySbo, int objType)
    {
        var contract = DBContractOne.CreateObject<Contract>();

        var query = new TableQuery(contract);
        query.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
        query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.DocEntrySbo], docEntrySbo));
        query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ObjTypeSbo], objType));
        contract.Collumns[Contract.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

        var contractDocRef = contract.FillCollection<TableAdapterInt>(query);

        return contractDocRef.Any();
    }

    /// <summary>
    /// Follows the same query pattern as ExistContractImportWithDocRef, but against the additive
    /// table.
    /// </summary>
    private bool ExistAdditiveImportWithDocRef(int docEntrySbo, int objtType)
    {
        var additive = DBContractOne.CreateObject<ContractAdditive>();

        var query = new TableQuery(additive);
        query.Fields.Add(additive.Collumns[ContractAdditive.FieldsName.Id]);
        query.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.DocEntrySbo], docEntrySbo));
        query.Where.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.ObjTypeSbo], objtType));
        additive.Collumns[ContractAdditive.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

        var additiveDocRef = additive.FillCollection<TableAdapterInt>(query);

        return additiveDocRef.Any();
    }
}
