/*
 * Declares a fixed set of named paths under the ServiceLayer namespace and tags each member with a
 * DescriptionAttribute whose text matches the member name character for character. For every
 * current member, reading the attribute through reflection and calling ToString() give the same
 * string. No member sets an explicit value, so each one gets an int counted from zero in
 * declaration order: 0 for AccountCategoryService_GetCategoryList, 185 for Login and 352 for
 * WorkflowTaskService_GetApprovalTaskList. Most names join a service prefix to an operation with
 * an underscore, and members that share a prefix sit next to each other. The enum holds no state
 * and needs no call order.
 */
using System.ComponentModel;

namespace ContractOne.Domain.ServiceLayer.Paths.Enums;

/// <summary>
/// The enum declares no underlying type, so it is int, and it has no Flags attribute, so each value
/// is one position and not a combinable bit. Adding a member anywhere except after the last one
/// moves the number of every member below it up by one. Any stored or exchanged integer form of
/// these values would then point at a different member. Renaming a member without changing its
/// Description string makes ToString() and the attribute text differ for that member.
/// </summary>
public enum ServiceLayerPath
{
    /// <summary>
    /// This member holds value 0, so default(ServiceLayerPath), a field that was never assigned,
    /// and a cast from integer zero all read as this member. Any other member placed above it would
    /// take over that role.
    /// </summary>
    [Description("AccountCategoryService_GetCategoryList")]
    AccountCategoryService_GetCategoryList,

    [Description("AccountsService_CreateOpenBalance")]
    AccountsService_CreateOpenBalance,

    [Description("AccrualTypesService_GetAccrualTypeList")]
    AccrualTypesService_GetAccrualTypeList,

    /// <summary>
    /// These five Activities members mix a plain list call with four that act on single instances
    /// inside a series, so one service prefix here covers two kinds of target.
    /// </summary>
    [Description("ActivitiesService_GetActivityList")]
    ActivitiesService_GetActivityList,

    [Description("ActivitiesService_GetSingleInstanceFromSeries")]
    ActivitiesService_GetSingleInstanceFromSeries,

    [Description("ActivitiesService_UpdateSingleInstanceInSeries")]
    ActivitiesService_UpdateSingleInstanceInSeries,

    [Description("ActivitiesService_DeleteSingleInstanceFromSeries")]
    ActivitiesService_DeleteSingleInstanceFromSeries,

    [Description("ActivitiesService_GetTopNActivityInstances")]
    ActivitiesService_GetTopNActivityInstances,

    [Description("AlertService_RunAlert")]
    AlertService_RunAlert,

    [Description("AlternativeItemsService_AddItem")]
    AlternativeItemsService_AddItem,

    [Description("AlternativeItemsService_UpdateItem")]
    AlternativeItemsService_UpdateItem,

    [Description("AlternativeItemsService_DeleteItem")]
    AlternativeItemsService_DeleteItem,

    [Description("AlternativeItemsService_GetItem")]
    AlternativeItemsService_GetItem,

    /// <summary>
    /// The three approval-request list names differ only by the words Open and All inside the
    /// operation part. Picking among them therefore depends on that middle text and not on the
    /// prefix.
    /// </summary>
    [Description("ApprovalRequestsService_GetApprovalRequestList")]
    ApprovalRequestsService_GetApprovalRequestList,

    [Description("ApprovalRequestsService_GetOpenApprovalRequestList")]
    ApprovalRequestsService_GetOpenApprovalRequestList,

    [Description("ApprovalRequestsService_GetAllApprovalRequestsList")]
    ApprovalRequestsService_GetAllApprovalRequestsList,

    [Description("ApprovalStagesService_GetApprovalStageList")]
    ApprovalStagesService_GetApprovalStageList,

    [Description("ApprovalTemplatesService_GetApprovalTemplateList")]
    ApprovalTemplatesService_GetApprovalTemplateList,

    /// <summary>
    /// From here down to AssetTransferService_GetList, five asset services each bring a Cancel
    /// member followed by a GetList member. The AssetCapitalizationCreditMemo pair comes before the
    /// AssetCapitalization pair. Because the underscore follows the word Service, the
    /// AssetCapitalizationService_ text is not the start of the
    /// AssetCapitalizationCreditMemoService_ text, so an exact match on the part before the
    /// underscore keeps the two services apart.
    /// </summary>
    [Description("AssetCapitalizationCreditMemoService_Cancel")]
    AssetCapitalizationCreditMemoService_Cancel,

    [Description("AssetCapitalizationCreditMemoService_GetList")]
    AssetCapitalizationCreditMemoService_GetList,

    [Description("AssetCapitalizationService_Cancel")]
    AssetCapitalizationService_Cancel,

    [Description("AssetCapitalizationService_GetList")]
    AssetCapitalizationService_GetList,

    /// <summary>
    /// The three asset members starting here, for classes, depreciation groups and groups, each
    /// have only a GetList operation. They sit between the Cancel and GetList pairs because the
    /// members are arranged by prefix and not by operation.
    /// </summary>
    [Description("AssetClassesService_GetList")]
    AssetClassesService_GetList,

    [Description("AssetDepreciationGroupsService_GetList")]
    AssetDepreciationGroupsService_GetList,

    [Description("AssetGroupsService_GetList")]
    AssetGroupsService_GetList,

    [Description("AssetManualDepreciationService_Cancel")]
    AssetManualDepreciationService_Cancel,

    [Description("AssetManualDepreciationService_GetList")]
    AssetManualDepreciationService_GetList,

    [Description("AssetRetirementService_Cancel")]
    AssetRetirementService_Cancel,

    [Description("AssetRetirementService_GetList")]
    AssetRetirementService_GetList,

    [Description("AssetTransferService_Cancel")]
    AssetTransferService_Cancel,

    [Description("AssetTransferService_GetList")]
    AssetTransferService_GetList,

    [Description("AttributeGroupsService_GetList")]
    AttributeGroupsService_GetList,

    [Description("BankChargesAllocationCodesService_GetBankChargesAllocationCodeList")]
    BankChargesAllocationCodesService_GetBankChargesAllocationCodeList,

    [Description("BankStatementsService_GetBankStatementList")]
    BankStatementsService_GetBankStatementList,

    [Description("BarCodesService_GetList")]
    BarCodesService_GetList,

    [Description("BinLocationAttributesService_GetList")]
    BinLocationAttributesService_GetList,

    [Description("BinLocationFieldsService_GetList")]
    BinLocationFieldsService_GetList,

    [Description("BinLocationsService_GetList")]
    BinLocationsService_GetList,

    [Description("BlanketAgreementsService_GetBlanketAgreementList")]
    BlanketAgreementsService_GetBlanketAgreementList,

    /// <summary>
    /// The BOE prefixes keep their capital letters exactly in both the member name and the
    /// Description. An ordinal, case-sensitive comparison has to match BOE and not Boe.
    /// </summary>
    [Description("BOEDocumentTypesService_GetBOEDocumentTypeList")]
    BOEDocumentTypesService_GetBOEDocumentTypeList,

    [Description("BOEInstructionsService_GetBOEInstructionList")]
    BOEInstructionsService_GetBOEInstructionList,

    [Description("BOELinesService_GetBOELine")]
    BOELinesService_GetBOELine,

    [Description("BOEPortfoliosService_GetBOEPortfolioList")]
    BOEPortfoliosService_GetBOEPortfolioList,

    [Description("BPOpeningBalanceService_CreateOpenBalance")]
    BPOpeningBalanceService_CreateOpenBalance,

    [Description("BranchesService_GetBranchList")]
    BranchesService_GetBranchList,

    [Description("BrazilBeverageIndexersService_GetList")]
    BrazilBeverageIndexersService_GetList,

    [Description("BrazilFuelIndexersService_GetList")]
    BrazilFuelIndexersService_GetList,

    [Description("BusinessPartnerPropertiesService_GetBusinessPartnerPropertyList")]
    BusinessPartnerPropertiesService_GetBusinessPartnerPropertyList,

    [Description("BusinessPartnersService_CreateOpenBalance")]
    BusinessPartnersService_CreateOpenBalance,

    [Description("CampaignResponseTypeService_GetResponseTypeList")]
    CampaignResponseTypeService_GetResponseTypeList,

    [Description("CampaignsService_GetList")]
    CampaignsService_GetList,

    [Description("CashDiscountsService_GetCashDiscountList")]
    CashDiscountsService_GetCashDiscountList,

    [Description("CashFlowLineItemsService_GetCashFlowLineItemList")]
    CashFlowLineItemsService_GetCashFlowLineItemList,

    [Description("CertificateSeriesService_GetCertificateSeriesList")]
    CertificateSeriesService_GetCertificateSeriesList,

    /// <summary>
    /// ChangeLogsService_GetChangeLog is the exact start of
    /// ChangeLogsService_GetChangeLogDifferences. A lookup that tests whether a string starts with
    /// a description could return either member, and only an exact comparison tells them apart.
    /// </summary>
    [Description("ChangeLogsService_GetChangeLog")]
    ChangeLogsService_GetChangeLog,

    [Description("ChangeLogsService_GetChangeLogDifferences")]
    ChangeLogsService_GetChangeLogDifferences,

    [Description("CheckLinesService_GetCheckLine")]
    CheckLinesService_GetCheckLine,

    [Description("CheckLinesService_GetValidCheckLineList")]
    CheckLinesService_GetValidCheckLineList,

    /// <summary>
    /// Of the four Cockpits members, three are list reads for all cockpits, the current user's
    /// cockpits and template cockpits, and one is the single publish action.
    /// </summary>
    [Description("CockpitsService_GetCockpitList")]
    CockpitsService_GetCockpitList,

    [Description("CockpitsService_PublishCockpit")]
    CockpitsService_PublishCockpit,

    [Description("CockpitsService_GetUserCockpitList")]
    CockpitsService_GetUserCockpitList,

    [Description("CockpitsService_GetTemplateCockpitList")]
    CockpitsService_GetTemplateCockpitList,

    /// <summary>
    /// CompanyService has the longest run of members sharing one prefix, nineteen from
    /// GetCompanyInfo to GetAdvancedGLAccount. Several of its texts start with another member's
    /// full text: GetPeriod starts GetPeriods, CreatePeriod starts CreatePeriodWithFinanceParams,
    /// and GetFinancePeriod starts GetFinancePeriods. Matching on a prefix alone would return the
    /// wrong member for these.
    /// </summary>
    [Description("CompanyService_GetCompanyInfo")]
    CompanyService_GetCompanyInfo,

    [Description("CompanyService_UpdateCompanyInfo")]
    CompanyService_UpdateCompanyInfo,

    [Description("CompanyService_GetAdminInfo")]
    CompanyService_GetAdminInfo,

    [Description("CompanyService_UpdateAdminInfo")]
    CompanyService_UpdateAdminInfo,

    [Description("CompanyService_CreatePeriod")]
    CompanyService_CreatePeriod,

    [Description("CompanyService_GetPeriods")]
    CompanyService_GetPeriods,

    [Description("CompanyService_GetPeriod")]
    CompanyService_GetPeriod,

    [Description("CompanyService_UpdatePeriod")]
    CompanyService_UpdatePeriod,

    [Description("CompanyService_GetFinancePeriods")]
    CompanyService_GetFinancePeriods,

    [Description("CompanyService_GetFinancePeriod")]
    CompanyService_GetFinancePeriod,

    [Description("CompanyService_UpdateFinancePeriod")]
    CompanyService_UpdateFinancePeriod,

    [Description("CompanyService_RemoveFinancePeriod")]
    CompanyService_RemoveFinancePeriod,

    [Description("CompanyService_CreatePeriodWithFinanceParams")]
    CompanyService_CreatePeriodWithFinanceParams,

    [Description("CompanyService_GetFeaturesStatus")]
    CompanyService_GetFeaturesStatus,

    [Description("CompanyService_GetPathAdmin")]
    CompanyService_GetPathAdmin,

    [Description("CompanyService_UpdatePathAdmin")]
    CompanyService_UpdatePathAdmin,

    [Description("CompanyService_RoundDecimal")]
    CompanyService_RoundDecimal,

    [Description("CompanyService_GetItemPrice")]
    CompanyService_GetItemPrice,

    [Description("CompanyService_GetAdvancedGLAccount")]
    CompanyService_GetAdvancedGLAccount,

    /// <summary>
    /// From here the document-style services repeat a three-member pattern: GetApprovalTemplates,
    /// then Preview, then HandleApprovalRequest. The Correction services come in reversal and plain
    /// forms for both sales and purchase invoices. Because CorrectionInvoiceService and
    /// CorrectionInvoiceReversalService share the stem CorrectionInvoice, matching on that stem
    /// without the Service suffix would cover both.
    /// </summary>
    [Description("CorrectionInvoiceReversalService_GetApprovalTemplates")]
    CorrectionInvoiceReversalService_GetApprovalTemplates,

    [Description("CorrectionInvoiceReversalService_Preview")]
    CorrectionInvoiceReversalService_Preview,

    [Description("CorrectionInvoiceReversalService_HandleApprovalRequest")]
    CorrectionInvoiceReversalService_HandleApprovalRequest,

    [Description("CorrectionInvoiceService_GetApprovalTemplates")]
    CorrectionInvoiceService_GetApprovalTemplates,

    [Description("CorrectionInvoiceService_Preview")]
    CorrectionInvoiceService_Preview,

    [Description("CorrectionInvoiceService_HandleApprovalRequest")]
    CorrectionInvoiceService_HandleApprovalRequest,

    [Description("CorrectionPurchaseInvoiceReversalService_GetApprovalTemplates")]
    CorrectionPurchaseInvoiceReversalService_GetApprovalTemplates,

    [Description("CorrectionPurchaseInvoiceReversalService_Preview")]
    CorrectionPurchaseInvoiceReversalService_Preview,

    [Description("CorrectionPurchaseInvoiceReversalService_HandleApprovalRequest")]
    CorrectionPurchaseInvoiceReversalService_HandleApprovalRequest,

    [Description("CorrectionPurchaseInvoiceService_GetApprovalTemplates")]
    CorrectionPurchaseInvoiceService_GetApprovalTemplates,

    [Description("CorrectionPurchaseInvoiceService_Preview")]
    CorrectionPurchaseInvoiceService_Preview,

    [Description("CorrectionPurchaseInvoiceService_HandleApprovalRequest")]
    CorrectionPurchaseInvoiceService_HandleApprovalRequest,

    [Description("CostCenterTypesService_GetCostCenterTypeList")]
    CostCenterTypesService_GetCostCenterTypeList,

    [Description("CountriesService_GetCountryList")]
    CountriesService_GetCountryList,

    [Description("CreditLinesService_GetCreditLine")]
    CreditLinesService_GetCreditLine,

    [Description("CreditLinesService_GetValidCreditLineList")]
    CreditLinesService_GetValidCreditLineList,

    [Description("CreditNotesService_GetApprovalTemplates")]
    CreditNotesService_GetApprovalTemplates,

    [Description("CreditNotesService_Preview")]
    CreditNotesService_Preview,

    [Description("CreditNotesService_HandleApprovalRequest")]
    CreditNotesService_HandleApprovalRequest,

    [Description("CycleCountDeterminationsService_GetList")]
    CycleCountDeterminationsService_GetList,

    [Description("DashboardPackagesService_ImportDashboardPackage")]
    DashboardPackagesService_ImportDashboardPackage,

    [Description("DeductionTaxSubGroupsService_GetDeductionTaxSubGroupList")]
    DeductionTaxSubGroupsService_GetDeductionTaxSubGroupList,

    [Description("DeliveryNotesService_GetApprovalTemplates")]
    DeliveryNotesService_GetApprovalTemplates,

    [Description("DeliveryNotesService_Preview")]
    DeliveryNotesService_Preview,

    [Description("DeliveryNotesService_HandleApprovalRequest")]
    DeliveryNotesService_HandleApprovalRequest,

    [Description("DepartmentsService_GetDepartmentList")]
    DepartmentsService_GetDepartmentList,

    [Description("DepositsService_GetDepositList")]
    DepositsService_GetDepositList,

    /// <summary>
    /// DepositsService_CancelCheckRow is the exact start of the next member's text, so only an
    /// exact comparison separates the two.
    /// </summary>
    [Description("DepositsService_CancelCheckRow")]
    DepositsService_CancelCheckRow,

    /// <summary>
    /// The word by is lowercase in both the member name and its Description. A case-sensitive
    /// comparison against a string written with a capital B finds no member, and Enum.Parse without
    /// ignoreCase fails on it the same way.
    /// </summary>
    [Description("DepositsService_CancelCheckRowbyCurrentSystemDate")]
    DepositsService_CancelCheckRowbyCurrentSystemDate,

    [Description("DepreciationAreasService_GetList")]
    DepreciationAreasService_GetList,

    [Description("DepreciationTypePoolsService_GetList")]
    DepreciationTypePoolsService_GetList,

    [Description("DepreciationTypesService_GetList")]
    DepreciationTypesService_GetList,

    [Description("DeterminationCriteriasService_GetList")]
    DeterminationCriteriasService_GetList,

    [Description("DimensionsService_GetDimensionList")]
    DimensionsService_GetDimensionList,

    [Description("DistributionRulesService_GetDistributionRuleList")]
    DistributionRulesService_GetDistributionRuleList,

    [Description("DNFCodeSetupService_GetDNFCodeSetupList")]
    DNFCodeSetupService_GetDNFCodeSetupList,

    [Description("DownPaymentsService_GetApprovalTemplates")]
    DownPaymentsService_GetApprovalTemplates,

    [Description("DownPaymentsService_Preview")]
    DownPaymentsService_Preview,

    [Description("DownPaymentsService_HandleApprovalRequest")]
    DownPaymentsService_HandleApprovalRequest,

    /// <summary>
    /// Drafts follows the three-member approval pattern and adds a fourth member,
    /// SaveDraftToDocument, right after it. This is the only member under the Drafts prefix whose
    /// operation lies outside the pattern.
    /// </summary>
    [Description("DraftsService_GetApprovalTemplates")]
    DraftsService_GetApprovalTemplates,

    [Description("DraftsService_Preview")]
    DraftsService_Preview,

    [Description("DraftsService_HandleApprovalRequest")]
    DraftsService_HandleApprovalRequest,

    [Description("DraftsService_SaveDraftToDocument")]
    DraftsService_SaveDraftToDocument,

    [Description("DunningTermsService_GetDunningTermList")]
    DunningTermsService_GetDunningTermList,

    /// <summary>
    /// ElectronicCommunicationActionService, singular, is a separate prefix from
    /// ElectronicCommunicationActionsService, plural, which starts three entries below. The
    /// singular service has five members and the plural one has eight. Any grouping by prefix has
    /// to keep the trailing s to put each member under its own service.
    /// </summary>
    [Description("ElectronicCommunicationActionService_GetAction")]
    ElectronicCommunicationActionService_GetAction,

    [Description("ElectronicCommunicationActionService_UpdateAction")]
    ElectronicCommunicationActionService_UpdateAction,

    [Description("ElectronicCommunicationActionService_ConfirmSuccessOfCommunication")]
    ElectronicCommunicationActionService_ConfirmSuccessOfCommunication,

    [Description("ElectronicCommunicationActionService_ReportErrorAndContinue")]
    ElectronicCommunicationActionService_ReportErrorAndContinue,

    [Description("ElectronicCommunicationActionService_ReportErrorAndStop")]
    ElectronicCommunicationActionService_ReportErrorAndStop,

    /// <summary>
    /// Inside the plural service, GetEcmAction is the exact start of GetEcmActionByDoc, and
    /// GetEcmActionLog is the exact start of GetEcmActionLogList. These four members can only be
    /// told apart by comparing whole strings.
    /// </summary>
    [Description("ElectronicCommunicationActionsService_GetEcmAction")]
    ElectronicCommunicationActionsService_GetEcmAction,

    [Description("ElectronicCommunicationActionsService_AddEcmAction")]
    ElectronicCommunicationActionsService_AddEcmAction,

    [Description("ElectronicCommunicationActionsService_UpdateEcmAction")]
    ElectronicCommunicationActionsService_UpdateEcmAction,

    [Description("ElectronicCommunicationActionsService_DeleteEcmAction")]
    ElectronicCommunicationActionsService_DeleteEcmAction,

    [Description("ElectronicCommunicationActionsService_GetEcmActionByDoc")]
    ElectronicCommunicationActionsService_GetEcmActionByDoc,

    [Description("ElectronicCommunicationActionsService_GetEcmActionLogList")]
    ElectronicCommunicationActionsService_GetEcmActionLogList,

    [Description("ElectronicCommunicationActionsService_GetEcmActionLog")]
    ElectronicCommunicationActionsService_GetEcmActionLog,

    [Description("ElectronicCommunicationActionsService_AddEcmActionLog")]
    ElectronicCommunicationActionsService_AddEcmActionLog,

    [Description("ElectronicFileFormatsService_GetElectronicFileFormatList")]
    ElectronicFileFormatsService_GetElectronicFileFormatList,

    [Description("EmailGroupsService_GetList")]
    EmailGroupsService_GetList,

    [Description("EmployeeIDTypeService_GetList")]
    EmployeeIDTypeService_GetList,

    [Description("EmployeePositionService_GetList")]
    EmployeePositionService_GetList,

    [Description("EmployeeRolesSetupService_GetEmployeeRoleSetupList")]
    EmployeeRolesSetupService_GetEmployeeRoleSetupList,

    [Description("EmployeeStatusService_GetList")]
    EmployeeStatusService_GetList,

    [Description("EmployeeTransfersService_GetEmployeeTransferList")]
    EmployeeTransfersService_GetEmployeeTransferList,

    [Description("EnhancedDiscountGroupsService_GetList")]
    EnhancedDiscountGroupsService_GetList,

    [Description("ExtendedTranslationsService_GetExtendedTranslationList")]
    ExtendedTranslationsService_GetExtendedTranslationList,

    /// <summary>
    /// The three ExternalCalls members cover sending, updating and reading a call. They follow the
    /// members of their group in the order send, update, get, not in alphabetical order.
    /// </summary>
    [Description("ExternalCallsService_SendCall")]
    ExternalCallsService_SendCall,

    [Description("ExternalCallsService_UpdateCall")]
    ExternalCallsService_UpdateCall,

    [Description("ExternalCallsService_GetCall")]
    ExternalCallsService_GetCall,

    /// <summary>
    /// Reconcile, GetReconciliation, CancelReconciliation and GetReconciliationList all share the
    /// ExternalReconciliationsService prefix. GetReconciliation is the exact start of
    /// GetReconciliationList.
    /// </summary>
    [Description("ExternalReconciliationsService_Reconcile")]
    ExternalReconciliationsService_Reconcile,

    [Description("ExternalReconciliationsService_GetReconciliation")]
    ExternalReconciliationsService_GetReconciliation,

    [Description("ExternalReconciliationsService_CancelReconciliation")]
    ExternalReconciliationsService_CancelReconciliation,

    [Description("ExternalReconciliationsService_GetReconciliationList")]
    ExternalReconciliationsService_GetReconciliationList,

    [Description("FAAccountDeterminationsService_GetList")]
    FAAccountDeterminationsService_GetList,

    [Description("FinancialYearsService_GetFinancialYearList")]
    FinancialYearsService_GetFinancialYearList,

    [Description("FiscalPrinterService_GetFiscalPrinterList")]
    FiscalPrinterService_GetFiscalPrinterList,

    /// <summary>
    /// The FixedAssetItems members have one read of a values list plus a Get and Update pair for
    /// the end balance. The pair uses the same noun, AssetEndBalance, after both verbs.
    /// </summary>
    [Description("FixedAssetItemsService_GetAssetValuesList")]
    FixedAssetItemsService_GetAssetValuesList,

    [Description("FixedAssetItemsService_GetAssetEndBalance")]
    FixedAssetItemsService_GetAssetEndBalance,

    [Description("FixedAssetItemsService_UpdateAssetEndBalance")]
    FixedAssetItemsService_UpdateAssetEndBalance,

    [Description("GLAccountAdvancedRulesService_GetList")]
    GLAccountAdvancedRulesService_GetList,

    [Description("GovPayCodesService_GetList")]
    GovPayCodesService_GetList,

    [Description("GTIsService_Import")]
    GTIsService_Import,

    [Description("IntegrationPackagesConfigureService_GetList")]
    IntegrationPackagesConfigureService_GetList,

    [Description("IntrastatConfigurationService_GetList")]
    IntrastatConfigurationService_GetList,

    [Description("InventoryCountingsService_GetList")]
    InventoryCountingsService_GetList,

    /// <summary>
    /// InventoryGenEntry and InventoryGenExit each repeat the three-member approval pattern. Their
    /// prefixes differ only by Entry and Exit.
    /// </summary>
    [Description("InventoryGenEntryService_GetApprovalTemplates")]
    InventoryGenEntryService_GetApprovalTemplates,

    [Description("InventoryGenEntryService_Preview")]
    InventoryGenEntryService_Preview,

    [Description("InventoryGenEntryService_HandleApprovalRequest")]
    InventoryGenEntryService_HandleApprovalRequest,

    [Description("InventoryGenExitService_GetApprovalTemplates")]
    InventoryGenExitService_GetApprovalTemplates,

    [Description("InventoryGenExitService_Preview")]
    InventoryGenExitService_Preview,

    [Description("InventoryGenExitService_HandleApprovalRequest")]
    InventoryGenExitService_HandleApprovalRequest,

    [Description("InventoryOpeningBalancesService_GetList")]
    InventoryOpeningBalancesService_GetList,

    [Description("InventoryPostingsService_GetList")]
    InventoryPostingsService_GetList,

    /// <summary>
    /// SetCopyOption is the one InventoryPostings member that is not a list read, so this prefix
    /// covers both a query and a setting.
    /// </summary>
    [Description("InventoryPostingsService_SetCopyOption")]
    InventoryPostingsService_SetCopyOption,

    /// <summary>
    /// InventoryTransferRequests has GetApprovalTemplates and HandleApprovalRequest but no Preview
    /// member, unlike the three-member groups around it. Code that builds a Preview member from a
    /// prefix string would find no match for this service.
    /// </summary>
    [Description("InventoryTransferRequestsService_GetApprovalTemplates")]
    InventoryTransferRequestsService_GetApprovalTemplates,

    [Description("InventoryTransferRequestsService_HandleApprovalRequest")]
    InventoryTransferRequestsService_HandleApprovalRequest,

    [Description("InvoicesService_GetApprovalTemplates")]
    InvoicesService_GetApprovalTemplates,

    [Description("InvoicesService_Preview")]
    InvoicesService_Preview,

    [Description("InvoicesService_HandleApprovalRequest")]
    InvoicesService_HandleApprovalRequest,

    [Description("JournalEntryDocumentTypeService_GetList")]
    JournalEntryDocumentTypeService_GetList,

    [Description("JournalVouchersService_Add")]
    JournalVouchersService_Add,

    [Description("KPIsService_GetList")]
    KPIsService_GetList,

    [Description("LandedCostsService_GetLandedCostList")]
    LandedCostsService_GetLandedCostList,

    [Description("LicenseService_GetInstallationNumber")]
    LicenseService_GetInstallationNumber,

    /// <summary>
    /// Login and Logout are the only members whose names and descriptions contain no underscore and
    /// no service prefix. Splitting on the first underscore returns the whole string for them. By
    /// counting down from zero, Login has value 185 and Logout has value 186.
    /// </summary>
    [Description("Login")]
    Login,

    [Description("Logout")]
    Logout,

    [Description("MaterialGroupsService_GetMaterialGroupList")]
    MaterialGroupsService_GetMaterialGroupList,

    [Description("MaterialRevaluationFIFOService_GetMaterialRevaluationFIFO")]
    MaterialRevaluationFIFOService_GetMaterialRevaluationFIFO,

    [Description("MaterialRevaluationSNBService_GetList")]
    MaterialRevaluationSNBService_GetList,

    /// <summary>
    /// The Messages members read the inbox, outbox and sent messages, and one member sends a
    /// message. Each of the three reads names its folder directly and not through a GetList suffix.
    /// </summary>
    [Description("MessagesService_GetInbox")]
    MessagesService_GetInbox,

    [Description("MessagesService_GetOutbox")]
    MessagesService_GetOutbox,

    [Description("MessagesService_GetSentMessages")]
    MessagesService_GetSentMessages,

    [Description("MessagesService_SendMessage")]
    MessagesService_SendMessage,

    [Description("NatureOfAssesseesService_GetNatureOfAssesseeList")]
    NatureOfAssesseesService_GetNatureOfAssesseeList,

    [Description("NCMCodesSetupService_GetNCMCodeSetupList")]
    NCMCodesSetupService_GetNCMCodeSetupList,

    [Description("NFModelsService_GetList")]
    NFModelsService_GetList,

    [Description("NFTaxCategoriesService_GetList")]
    NFTaxCategoriesService_GetList,

    [Description("OccurrenceCodesService_GetList")]
    OccurrenceCodesService_GetList,

    [Description("OrdersService_GetApprovalTemplates")]
    OrdersService_GetApprovalTemplates,

    [Description("OrdersService_Preview")]
    OrdersService_Preview,

    [Description("OrdersService_HandleApprovalRequest")]
    OrdersService_HandleApprovalRequest,

    [Description("PartnersSetupsService_GetList")]
    PartnersSetupsService_GetList,

    [Description("PaymentBlocksService_GetPaymentBlockList")]
    PaymentBlocksService_GetPaymentBlockList,

    /// <summary>
    /// PaymentCalculationService has a single member, GetPaymentAmount, so this prefix maps to
    /// exactly one value in the enum.
    /// </summary>
    [Description("PaymentCalculationService_GetPaymentAmount")]
    PaymentCalculationService_GetPaymentAmount,

    [Description("PickListsService_Close")]
    PickListsService_Close,

    [Description("PickListsService_UpdateReleasedAllocation")]
    PickListsService_UpdateReleasedAllocation,

    [Description("PredefinedTextsService_GetPredefinedTextList")]
    PredefinedTextsService_GetPredefinedTextList,

    [Description("ProfitCentersService_GetProfitCenterList")]
    ProfitCentersService_GetProfitCenterList,

    /// <summary>
    /// ProjectManagementConfigurationService repeats a Get, Add, Update and Delete quartet for six
    /// kinds of item: SubprojectTypes, StageTypes, Areas, Priorities, Activities and Tasks. That
    /// makes 24 members in this order. A new kind added in the same style would normally bring four
    /// members, and inserting them here would renumber everything below.
    /// </summary>
    [Description("ProjectManagementConfigurationService_GetSubprojectTypes")]
    ProjectManagementConfigurationService_GetSubprojectTypes,

    [Description("ProjectManagementConfigurationService_AddSubprojectTypes")]
    ProjectManagementConfigurationService_AddSubprojectTypes,

    [Description("ProjectManagementConfigurationService_UpdateSubprojectTypes")]
    ProjectManagementConfigurationService_UpdateSubprojectTypes,

    [Description("ProjectManagementConfigurationService_DeleteSubprojectTypes")]
    ProjectManagementConfigurationService_DeleteSubprojectTypes,

    [Description("ProjectManagementConfigurationService_GetStageTypes")]
    ProjectManagementConfigurationService_GetStageTypes,

    [Description("ProjectManagementConfigurationService_AddStageTypes")]
    ProjectManagementConfigurationService_AddStageTypes,

    [Description("ProjectManagementConfigurationService_UpdateStageTypes")]
    ProjectManagementConfigurationService_UpdateStageTypes,

    [Description("ProjectManagementConfigurationService_DeleteStageTypes")]
    ProjectManagementConfigurationService_DeleteStageTypes,

    [Description("ProjectManagementConfigurationService_GetAreas")]
    ProjectManagementConfigurationService_GetAreas,

    [Description("ProjectManagementConfigurationService_AddAreas")]
    ProjectManagementConfigurationService_AddAreas,

    [Description("ProjectManagementConfigurationService_UpdateAreas")]
    ProjectManagementConfigurationService_UpdateAreas,

    [Description("ProjectManagementConfigurationService_DeleteAreas")]
    ProjectManagementConfigurationService_DeleteAreas,

    [Description("ProjectManagementConfigurationService_GetPriorities")]
    ProjectManagementConfigurationService_GetPriorities,

    [Description("ProjectManagementConfigurationService_AddPriorities")]
    ProjectManagementConfigurationService_AddPriorities,

    [Description("ProjectManagementConfigurationService_UpdatePriorities")]
    ProjectManagementConfigurationService_UpdatePriorities,

    [Description("ProjectManagementConfigurationService_DeletePriorities")]
    ProjectManagementConfigurationService_DeletePriorities,

    [Description("ProjectManagementConfigurationService_GetActivities")]
    ProjectManagementConfigurationService_GetActivities,

    [Description("ProjectManagementConfigurationService_AddActivities")]
    ProjectManagementConfigurationService_AddActivities,

    [Description("ProjectManagementConfigurationService_UpdateActivities")]
    ProjectManagementConfigurationService_UpdateActivities,

    [Description("ProjectManagementConfigurationService_DeleteActivities")]
    ProjectManagementConfigurationService_DeleteActivities,

    [Description("ProjectManagementConfigurationService_GetTasks")]
    ProjectManagementConfigurationService_GetTasks,

    [Description("ProjectManagementConfigurationService_AddTasks")]
    ProjectManagementConfigurationService_AddTasks,

    [Description("ProjectManagementConfigurationService_UpdateTasks")]
    ProjectManagementConfigurationService_UpdateTasks,

    [Description("ProjectManagementConfigurationService_DeleteTasks")]
    ProjectManagementConfigurationService_DeleteTasks,

    /// <summary>
    /// ProjectManagementService has five members for subprojects: a list read, then Get, Add,
    /// Update and Delete. Its prefix differs from the configuration service above, even though both
    /// begin with ProjectManagement.
    /// </summary>
    [Description("ProjectManagementService_GetSubprojectsList")]
    ProjectManagementService_GetSubprojectsList,

    [Description("ProjectManagementService_GetSubproject")]
    ProjectManagementService_GetSubproject,

    [Description("ProjectManagementService_AddSubproject")]
    ProjectManagementService_AddSubproject,

    [Description("ProjectManagementService_UpdateSubproject")]
    ProjectManagementService_UpdateSubproject,

    [Description("ProjectManagementService_DeleteSubproject")]
    ProjectManagementService_DeleteSubproject,

    [Description("ProjectsService_GetProjectList")]
    ProjectsService_GetProjectList,

    /// <summary>
    /// The purchase document services that start here, from credit notes to returns, each repeat
    /// the three-member approval pattern. PurchaseRequestService is written in the singular while
    /// its neighbours are plural, and the Description keeps that spelling exactly.
    /// </summary>
    [Description("PurchaseCreditNotesService_GetApprovalTemplates")]
    PurchaseCreditNotesService_GetApprovalTemplates,

    [Description("PurchaseCreditNotesService_Preview")]
    PurchaseCreditNotesService_Preview,

    [Description("PurchaseCreditNotesService_HandleApprovalRequest")]
    PurchaseCreditNotesService_HandleApprovalRequest,

    [Description("PurchaseDeliveryNotesService_GetApprovalTemplates")]
    PurchaseDeliveryNotesService_GetApprovalTemplates,

    [Description("PurchaseDeliveryNotesService_Preview")]
    PurchaseDeliveryNotesService_Preview,

    [Description("PurchaseDeliveryNotesService_HandleApprovalRequest")]
    PurchaseDeliveryNotesService_HandleApprovalRequest,

    [Description("PurchaseDownPaymentsService_GetApprovalTemplates")]
    PurchaseDownPaymentsService_GetApprovalTemplates,

    [Description("PurchaseDownPaymentsService_Preview")]
    PurchaseDownPaymentsService_Preview,

    [Description("PurchaseDownPaymentsService_HandleApprovalRequest")]
    PurchaseDownPaymentsService_HandleApprovalRequest,

    [Description("PurchaseInvoicesService_GetApprovalTemplates")]
    PurchaseInvoicesService_GetApprovalTemplates,

    [Description("PurchaseInvoicesService_Preview")]
    PurchaseInvoicesService_Preview,

    [Description("PurchaseInvoicesService_HandleApprovalRequest")]
    PurchaseInvoicesService_HandleApprovalRequest,

    [Description("PurchaseOrdersService_GetApprovalTemplates")]
    PurchaseOrdersService_GetApprovalTemplates,

    [Description("PurchaseOrdersService_Preview")]
    PurchaseOrdersService_Preview,

    [Description("PurchaseOrdersService_HandleApprovalRequest")]
    PurchaseOrdersService_HandleApprovalRequest,

    [Description("PurchaseQuotationsService_GetApprovalTemplates")]
    PurchaseQuotationsService_GetApprovalTemplates,

    [Description("PurchaseQuotationsService_Preview")]
    PurchaseQuotationsService_Preview,

    [Description("PurchaseQuotationsService_HandleApprovalRequest")]
    PurchaseQuotationsService_HandleApprovalRequest,

    [Description("PurchaseRequestService_GetApprovalTemplates")]
    PurchaseRequestService_GetApprovalTemplates,

    [Description("PurchaseRequestService_Preview")]
    PurchaseRequestService_Preview,

    [Description("PurchaseRequestService_HandleApprovalRequest")]
    PurchaseRequestService_HandleApprovalRequest,

    [Description("PurchaseReturnsService_GetApprovalTemplates")]
    PurchaseReturnsService_GetApprovalTemplates,

    [Description("PurchaseReturnsService_Preview")]
    PurchaseReturnsService_Preview,

    [Description("PurchaseReturnsService_HandleApprovalRequest")]
    PurchaseReturnsService_HandleApprovalRequest,

    [Description("QuotationsService_GetApprovalTemplates")]
    QuotationsService_GetApprovalTemplates,

    [Description("QuotationsService_Preview")]
    QuotationsService_Preview,

    [Description("QuotationsService_HandleApprovalRequest")]
    QuotationsService_HandleApprovalRequest,

    /// <summary>
    /// Both RecurringTransaction members use the singular RecurringTransactionService prefix. One
    /// lists the available transactions and the other executes them.
    /// </summary>
    [Description("RecurringTransactionService_GetAvailableRecurringTransactions")]
    RecurringTransactionService_GetAvailableRecurringTransactions,

    [Description("RecurringTransactionService_ExecuteRecurringTransactions")]
    RecurringTransactionService_ExecuteRecurringTransactions,

    [Description("ReportFilterService_GetTaxReportFilterList")]
    ReportFilterService_GetTaxReportFilterList,

    /// <summary>
    /// ReportLayoutsService has eleven members. AddReportLayout is the exact start of
    /// AddReportLayoutToMenu, and DeleteReportLayout is the exact start of
    /// DeleteReportLayoutAndMenu. GetReportLayout starts both GetReportLayoutList and, after the
    /// word Default, GetDefaultReportLayout only differs from GetDefaultReport by its last word.
    /// Exact comparison is the only way to separate these members.
    /// </summary>
    [Description("ReportLayoutsService_SetDefaultReport")]
    ReportLayoutsService_SetDefaultReport,

    [Description("ReportLayoutsService_GetDefaultReport")]
    ReportLayoutsService_GetDefaultReport,

    [Description("ReportLayoutsService_AddReportLayout")]
    ReportLayoutsService_AddReportLayout,

    [Description("ReportLayoutsService_UpdatePrinterSettings")]
    ReportLayoutsService_UpdatePrinterSettings,

    [Description("ReportLayoutsService_DeleteReportLayout")]
    ReportLayoutsService_DeleteReportLayout,

    [Description("ReportLayoutsService_GetReportLayout")]
    ReportLayoutsService_GetReportLayout,

    [Description("ReportLayoutsService_GetDefaultReportLayout")]
    ReportLayoutsService_GetDefaultReportLayout,

    [Description("ReportLayoutsService_GetReportLayoutList")]
    ReportLayoutsService_GetReportLayoutList,

    [Description("ReportLayoutsService_UpdateLanguageReport")]
    ReportLayoutsService_UpdateLanguageReport,

    [Description("ReportLayoutsService_AddReportLayoutToMenu")]
    ReportLayoutsService_AddReportLayoutToMenu,

    [Description("ReportLayoutsService_DeleteReportLayoutAndMenu")]
    ReportLayoutsService_DeleteReportLayoutAndMenu,

    [Description("ReportTypesService_GetReportTypeList")]
    ReportTypesService_GetReportTypeList,

    [Description("ResourceCapacitiesService_GetList")]
    ResourceCapacitiesService_GetList,

    /// <summary>
    /// ResourceCapacitiesService_GetList is the exact start of this member's text, so a prefix test
    /// for the shorter name would also hit GetListWithFilter.
    /// </summary>
    [Description("ResourceCapacitiesService_GetListWithFilter")]
    ResourceCapacitiesService_GetListWithFilter,

    [Description("ResourceGroupsService_GetList")]
    ResourceGroupsService_GetList,

    [Description("ResourcePropertiesService_GetList")]
    ResourcePropertiesService_GetList,

    [Description("ResourcesService_GetList")]
    ResourcesService_GetList,

    [Description("RetornoCodesService_GetList")]
    RetornoCodesService_GetList,

    [Description("ReturnsService_GetApprovalTemplates")]
    ReturnsService_GetApprovalTemplates,

    [Description("ReturnsService_Preview")]
    ReturnsService_Preview,

    [Description("ReturnsService_HandleApprovalRequest")]
    ReturnsService_HandleApprovalRequest,

    [Description("SalesOpportunityCompetitorsSetupService_GetSalesOpportunityCompetitorSetupList")]
    SalesOpportunityCompetitorsSetupService_GetSalesOpportunityCompetitorSetupList,

    [Description("SalesOpportunityInterestsSetupService_GetSalesOpportunityInterestSetupList")]
    SalesOpportunityInterestsSetupService_GetSalesOpportunityInterestSetupList,

    [Description("SalesOpportunityReasonsSetupService_GetSalesOpportunityReasonSetupList")]
    SalesOpportunityReasonsSetupService_GetSalesOpportunityReasonSetupList,

    [Description("SalesOpportunitySourcesSetupService_GetSalesOpportunitySourceSetupList")]
    SalesOpportunitySourcesSetupService_GetSalesOpportunitySourceSetupList,

    /// <summary>
    /// SBOBobService has eight members: permission, currency, due-date, index-rate and formatting
    /// reads, plus the one setter, SetCurrencyRate.
    /// </summary>
    [Description("SBOBobService_GetSystemPermission")]
    SBOBobService_GetSystemPermission,

    [Description("SBOBobService_GetSystemCurrency")]
    SBOBobService_GetSystemCurrency,

    [Description("SBOBobService_GetDueDate")]
    SBOBobService_GetDueDate,

    [Description("SBOBobService_GetLocalCurrency")]
    SBOBobService_GetLocalCurrency,

    [Description("SBOBobService_GetCurrencyRate")]
    SBOBobService_GetCurrencyRate,

    [Description("SBOBobService_GetIndexRate")]
    SBOBobService_GetIndexRate,

    /// <summary>
    /// This Description has two underscores, one after the service prefix and one inside the
    /// operation name. Splitting at the first underscore gives the prefix and Format_MoneyToString,
    /// while splitting at the last one gives SBOBobService_Format and MoneyToString.
    /// </summary>
    [Description("SBOBobService_Format_MoneyToString")]
    SBOBobService_Format_MoneyToString,

    [Description("SBOBobService_SetCurrencyRate")]
    SBOBobService_SetCurrencyRate,

    [Description("SectionsService_GetSectionList")]
    SectionsService_GetSectionList,

    /// <summary>
    /// SeriesService has nineteen members, the same count as CompanyService. The last six carry the
    /// word ElectronicSeries, and GetSeries, GetDefaultSeries and GetDocumentSeries are separate
    /// members even though their names overlap in part.
    /// </summary>
    [Description("SeriesService_AddSeries")]
    SeriesService_AddSeries,

    [Description("SeriesService_RemoveSeries")]
    SeriesService_RemoveSeries,

    [Description("SeriesService_AttachSeriesToDocument")]
    SeriesService_AttachSeriesToDocument,

    [Description("SeriesService_UnattachSeriesFromDocument")]
    SeriesService_UnattachSeriesFromDocument,

    /// <summary>
    /// Three default-series setters differ only in their ending, ForAllUsers, ForCurrentUser and
    /// ForUser. ForUser is not the start of the other two, but all three share the
    /// SetDefaultSeriesFor stem.
    /// </summary>
    [Description("SeriesService_SetDefaultSeriesForAllUsers")]
    SeriesService_SetDefaultSeriesForAllUsers,

    [Description("SeriesService_SetDefaultSeriesForCurrentUser")]
    SeriesService_SetDefaultSeriesForCurrentUser,

    [Description("SeriesService_SetDefaultSeriesForUser")]
    SeriesService_SetDefaultSeriesForUser,

    [Description("SeriesService_UpdateSeries")]
    SeriesService_UpdateSeries,

    [Description("SeriesService_GetDefaultSeries")]
    SeriesService_GetDefaultSeries,

    [Description("SeriesService_GetDocumentSeries")]
    SeriesService_GetDocumentSeries,

    [Description("SeriesService_GetSeries")]
    SeriesService_GetSeries,

    [Description("SeriesService_GetDocumentChangedMenuName")]
    SeriesService_GetDocumentChangedMenuName,

    [Description("SeriesService_ChangeDocumentMenuName")]
    SeriesService_ChangeDocumentMenuName,

    /// <summary>
    /// The electronic-series members follow a Get, Add, Remove, Update order, then a Get and Set
    /// pair for the default. This order differs from the plain series members above.
    /// </summary>
    [Description("SeriesService_GetElectronicSeries")]
    SeriesService_GetElectronicSeries,

    [Description("SeriesService_AddElectronicSeries")]
    SeriesService_AddElectronicSeries,

    [Description("SeriesService_RemoveElectronicSeries")]
    SeriesService_RemoveElectronicSeries,

    [Description("SeriesService_UpdateElectronicSeries")]
    SeriesService_UpdateElectronicSeries,

    [Description("SeriesService_GetDefaultElectronicSeries")]
    SeriesService_GetDefaultElectronicSeries,

    [Description("SeriesService_SetDefaultElectronicSeries")]
    SeriesService_SetDefaultElectronicSeries,

    /// <summary>
    /// The six ServiceCall members from here to ServiceCallTypesService each have one list read.
    /// Each prefix repeats its service noun inside the operation name, as in
    /// ServiceCallOriginsService_GetServiceCallOriginList.
    /// </summary>
    [Description("ServiceCallOriginsService_GetServiceCallOriginList")]
    ServiceCallOriginsService_GetServiceCallOriginList,

    [Description("ServiceCallProblemSubTypesService_GetServiceCallProblemSubTypeList")]
    ServiceCallProblemSubTypesService_GetServiceCallProblemSubTypeList,

    [Description("ServiceCallProblemTypesService_GetServiceCallProblemTypeList")]
    ServiceCallProblemTypesService_GetServiceCallProblemTypeList,

    [Description("ServiceCallSolutionStatusService_GetServiceCallSolutionStatusList")]
    ServiceCallSolutionStatusService_GetServiceCallSolutionStatusList,

    [Description("ServiceCallStatusService_GetServiceCallStatusList")]
    ServiceCallStatusService_GetServiceCallStatusList,

    [Description("ServiceCallTypesService_GetServiceCallTypeList")]
    ServiceCallTypesService_GetServiceCallTypeList,

    [Description("ServiceGroupsService_GetServiceGroupList")]
    ServiceGroupsService_GetServiceGroupList,

    [Description("ServiceTaxPostingService_PostServiceTax")]
    ServiceTaxPostingService_PostServiceTax,

    [Description("ServiceTaxPostingService_GetTaxableDeliveries")]
    ServiceTaxPostingService_GetTaxableDeliveries,

    [Description("StatesService_GetStateList")]
    StatesService_GetStateList,

    /// <summary>
    /// StockTransferDraft, like StockTransfer just below it, has GetApprovalTemplates and
    /// HandleApprovalRequest but no Preview member. StockTransferService_ is not the start of
    /// StockTransferDraftService_, so an exact match on the prefix keeps the two apart.
    /// </summary>
    [Description("StockTransferDraftService_GetApprovalTemplates")]
    StockTransferDraftService_GetApprovalTemplates,

    [Description("StockTransferDraftService_HandleApprovalRequest")]
    StockTransferDraftService_HandleApprovalRequest,

    [Description("StockTransferService_GetApprovalTemplates")]
    StockTransferService_GetApprovalTemplates,

    [Description("StockTransferService_HandleApprovalRequest")]
    StockTransferService_HandleApprovalRequest,

    [Description("TargetGroupsService_GetList")]
    TargetGroupsService_GetList,

    /// <summary>
    /// TaxCodeDeterminationsService and TaxCodeDeterminationsTCDService share the stem
    /// TaxCodeDeterminations. Only the text up to the underscore separates them.
    /// </summary>
    [Description("TaxCodeDeterminationsService_GetTaxCodeDeterminationList")]
    TaxCodeDeterminationsService_GetTaxCodeDeterminationList,

    [Description("TaxCodeDeterminationsTCDService_GetTaxCodeDeterminationTCDList")]
    TaxCodeDeterminationsTCDService_GetTaxCodeDeterminationTCDList,

    [Description("TaxWebSitesService_GetTaxWebSiteList")]
    TaxWebSitesService_GetTaxWebSiteList,

    [Description("TaxWebSitesService_GetDefaultWebSite")]
    TaxWebSitesService_GetDefaultWebSite,

    [Description("TerminationReasonService_GetList")]
    TerminationReasonService_GetList,

    [Description("TrackingNotesService_GetList")]
    TrackingNotesService_GetList,

    [Description("TransactionCodesService_GetList")]
    TransactionCodesService_GetList,

    [Description("UnitOfMeasurementGroupsService_GetList")]
    UnitOfMeasurementGroupsService_GetList,

    [Description("UnitOfMeasurementsService_GetList")]
    UnitOfMeasurementsService_GetList,

    /// <summary>
    /// UserMenuService pairs a Get and Update for the current user with a Get and Update for a
    /// named user. GetCurrentUserMenu and GetUserMenu are separate members and neither text starts
    /// the other.
    /// </summary>
    [Description("UserMenuService_GetCurrentUserMenu")]
    UserMenuService_GetCurrentUserMenu,

    [Description("UserMenuService_UpdateCurrentUserMenu")]
    UserMenuService_UpdateCurrentUserMenu,

    [Description("UserMenuService_GetUserMenu")]
    UserMenuService_GetUserMenu,

    [Description("UserMenuService_UpdateUserMenu")]
    UserMenuService_UpdateUserMenu,

    [Description("WarehouseSublevelCodesService_GetList")]
    WarehouseSublevelCodesService_GetList,

    /// <summary>
    /// WorkflowTaskService has one action, Complete, and one list read for approval tasks.
    /// </summary>
    [Description("WorkflowTaskService_Complete")]
    WorkflowTaskService_Complete,

    /// <summary>
    /// This last member has value 352, counting from zero, and the enum has 353 members. New
    /// members added after it keep every earlier value unchanged. The trailing comma is allowed in
    /// C#, so the next member can be added on a new line without editing this one.
    /// </summary>
    [Description("WorkflowTaskService_GetApprovalTaskList")]
    WorkflowTaskService_GetApprovalTaskList,
}
