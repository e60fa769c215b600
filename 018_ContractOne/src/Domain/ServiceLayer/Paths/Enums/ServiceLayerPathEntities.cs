/*
 * Maps named entities, and operations on them, to fixed strings. Each enum member carries a
 * DescriptionAttribute from System.ComponentModel, and a caller reads that text through
 * reflection, since the enum value itself stores only an integer. Plain members name a collection,
 * while members written as Base_Action pair a base with an operation and keep the underscore in
 * their text. The type system links no member to another, so any relation between a base and its
 * variants exists only in the spelling of the names and strings. Nothing here holds state or runs
 * code; the order that matters is declaration order, which fixes every member's number.
 */
using System.ComponentModel;

namespace ContractOne.Domain.ServiceLayer.Paths.Enums;

/// <summary>
/// The underlying type is int and no member sets a value, so the compiler numbers members 0, 1, 2
/// and so on in the order written. Inserting, removing or reordering a member shifts the number of
/// every member after it, which changes the meaning of any value already stored or sent as an
/// integer; members added after the last one leave existing numbers alone. Casting an int outside
/// the declared range gives a value with no name and no attribute, and Enum.IsDefined returns false
/// for it.
/// </summary>
public enum ServiceLayerPathEntities
{
	/// <summary>
	/// As the member numbered 0, this is what default(ServiceLayerPathEntities), a new array slot
	/// or an unset field holds, so a value nobody assigned reads as AccountCategory rather than as
	/// a missing choice.
	/// </summary>
	[Description("AccountCategory")]
	AccountCategory,

	[Description("AccountSegmentationCategories")]
	AccountSegmentationCategories,

	[Description("AccountSegmentations")]
	AccountSegmentations,

	/// <summary>
	/// Worked numbering: AccountCategory is 0, AccountSegmentationCategories is 1 and
	/// AccountSegmentations is 2, so AccrualTypes is 3; putting a new member above it would make
	/// AccrualTypes 4.
	/// </summary>
	[Description("AccrualTypes")]
	AccrualTypes,

	[Description("Activities")]
	Activities,

	[Description("ActivityLocations")]
	ActivityLocations,

	[Description("ActivityStatuses")]
	ActivityStatuses,

	[Description("ActivityTypes")]
	ActivityTypes,

	[Description("AdditionalExpenses")]
	AdditionalExpenses,

	[Description("AlertManagements")]
	AlertManagements,

	/// <summary>
	/// First of the Base_Action members: its text is the base name, an underscore and the action,
	/// with the underscore kept. The attribute text and the member name are separate literals, so
	/// renaming the member leaves the text unchanged and editing the text leaves the name
	/// unchanged; Enum.Parse, ToString and nameof see only the member name, never the attribute.
	/// </summary>
	[Description("AlertManagements_GetAlertManagement")]
	AlertManagements_GetAlertManagement,

	[Description("AlertManagements_GetAlertManagementList")]
	AlertManagements_GetAlertManagementList,

	[Description("AlternateCatNum")]
	AlternateCatNum,

	[Description("ApprovalRequests")]
	ApprovalRequests,

	[Description("ApprovalStages")]
	ApprovalStages,

	[Description("ApprovalStages_GetApprovalStage")]
	ApprovalStages_GetApprovalStage,

	[Description("ApprovalStages_RemoveApprovalStage")]
	ApprovalStages_RemoveApprovalStage,

	[Description("ApprovalTemplates")]
	ApprovalTemplates,

	[Description("ApprovalTemplates_GetApprovalTemplate")]
	ApprovalTemplates_GetApprovalTemplate,

	[Description("ApprovalTemplates_RemoveApprovalTemplate")]
	ApprovalTemplates_RemoveApprovalTemplate,

	/// <summary>
	/// AssetCapitalizationCreditMemo below starts with this member's whole name but is its own
	/// entry with no underscore, so a test like StartsWith("AssetCapitalization") matches both;
	/// telling a base from its variants needs the underscore, not a prefix.
	/// </summary>
	[Description("AssetCapitalization")]
	AssetCapitalization,

	[Description("AssetCapitalizationCreditMemo")]
	AssetCapitalizationCreditMemo,

	[Description("AssetClasses")]
	AssetClasses,

	[Description("AssetDepreciationGroups")]
	AssetDepreciationGroups,

	[Description("AssetGroups")]
	AssetGroups,

	[Description("AssetManualDepreciation")]
	AssetManualDepreciation,

	[Description("AssetRetirement")]
	AssetRetirement,

	[Description("AssetTransfer")]
	AssetTransfer,

	/// <summary>
	/// The digit belongs to both the member name and its text, so any lookup by string must include
	/// it.
	/// </summary>
	[Description("Attachments2")]
	Attachments2,

	[Description("AttributeGroups")]
	AttributeGroups,

	[Description("BankChargesAllocationCodes")]
	BankChargesAllocationCodes,

	/// <summary>
	/// The action part here repeats the base name; splitting this text at its underscore gives
	/// "BankChargesAllocationCodes" and "SetDefaultBankChargesAllocationCode".
	/// </summary>
	[Description("BankChargesAllocationCodes_SetDefaultBankChargesAllocationCode")]
	BankChargesAllocationCodes_SetDefaultBankChargesAllocationCode,

	[Description("BankPages")]
	BankPages,

	[Description("Banks")]
	Banks,

	[Description("BankStatements")]
	BankStatements,

	[Description("BarCodes")]
	BarCodes,

	[Description("BatchNumberDetails")]
	BatchNumberDetails,

	[Description("BillOfExchangeTransactions")]
	BillOfExchangeTransactions,

	[Description("BinLocationAttributes")]
	BinLocationAttributes,

	[Description("BinLocationFields")]
	BinLocationFields,

	[Description("BinLocations")]
	BinLocations,

	[Description("BlanketAgreements")]
	BlanketAgreements,

	[Description("BlanketAgreements_CancelBlanketAgreement")]
	BlanketAgreements_CancelBlanketAgreement,

	[Description("BlanketAgreements_GetRelatedDocuments")]
	BlanketAgreements_GetRelatedDocuments,

	/// <summary>
	/// This entry sits after BlanketAgreements, although ordinal string comparison puts "BOE"
	/// before "Bl". Declaration order is therefore not a sorted order, so code must not
	/// binary-search members by name, and sorting the list would also renumber them.
	/// </summary>
	[Description("BOEDocumentTypes")]
	BOEDocumentTypes,

	[Description("BOEInstructions")]
	BOEInstructions,

	[Description("BOEPortfolios")]
	BOEPortfolios,

	[Description("BPPriorities")]
	BPPriorities,

	[Description("Branches")]
	Branches,

	[Description("BrazilBeverageIndexers")]
	BrazilBeverageIndexers,

	[Description("BrazilFuelIndexers")]
	BrazilFuelIndexers,

	/// <summary>
	/// The same action text, GetIndexerTypeList, follows three different bases, so the action alone
	/// never identifies a member; a lookup needs both parts.
	/// </summary>
	[Description("BrazilMultiIndexers")]
	BrazilMultiIndexers,

	[Description("BrazilMultiIndexers_GetIndexerTypeList")]
	BrazilMultiIndexers_GetIndexerTypeList,

	[Description("BrazilNumericIndexers")]
	BrazilNumericIndexers,

	[Description("BrazilNumericIndexers_GetIndexerTypeList")]
	BrazilNumericIndexers_GetIndexerTypeList,

	[Description("BrazilStringIndexers")]
	BrazilStringIndexers,

	[Description("BrazilStringIndexers_GetIndexerTypeList")]
	BrazilStringIndexers_GetIndexerTypeList,

	[Description("BudgetDistributions")]
	BudgetDistributions,

	[Description("Budgets")]
	Budgets,

	[Description("BudgetScenarios")]
	BudgetScenarios,

	[Description("BusinessPartnerGroups")]
	BusinessPartnerGroups,

	[Description("BusinessPartnerProperties")]
	BusinessPartnerProperties,

	[Description("BusinessPartners")]
	BusinessPartners,

	[Description("BusinessPlaces")]
	BusinessPlaces,

	[Description("CampaignResponseType")]
	CampaignResponseType,

	[Description("Campaigns")]
	Campaigns,

	[Description("Campaigns_Cancel")]
	Campaigns_Cancel,

	[Description("CashDiscounts")]
	CashDiscounts,

	[Description("CashFlowLineItems")]
	CashFlowLineItems,

	[Description("CertificateSeries")]
	CertificateSeries,

	[Description("ChartOfAccounts")]
	ChartOfAccounts,

	/// <summary>
	/// The lower-case "for" is part of the exact text; Enum.Parse without ignoreCase fails on
	/// "ChecksForPayment".
	/// </summary>
	[Description("ChecksforPayment")]
	ChecksforPayment,

	[Description("ChooseFromList")]
	ChooseFromList,

	[Description("Cockpits")]
	Cockpits,

	[Description("CommissionGroups")]
	CommissionGroups,

	[Description("Contacts")]
	Contacts,

	[Description("ContractTemplates")]
	ContractTemplates,

	/// <summary>
	/// This base has Close, Cancel, Reopen and CreateCancellationDocument variants but no
	/// SaveDraftToDocument, while Invoices further down has one. Building Base +
	/// "_SaveDraftToDocument" and parsing it can therefore fail, and Enum.TryParse returns false in
	/// that case.
	/// </summary>
	[Description("CorrectionInvoice")]
	CorrectionInvoice,

	[Description("CorrectionInvoice_Close")]
	CorrectionInvoice_Close,

	[Description("CorrectionInvoice_Cancel")]
	CorrectionInvoice_Cancel,

	[Description("CorrectionInvoice_Reopen")]
	CorrectionInvoice_Reopen,

	[Description("CorrectionInvoice_CreateCancellationDocument")]
	CorrectionInvoice_CreateCancellationDocument,

	[Description("CorrectionInvoiceReversal")]
	CorrectionInvoiceReversal,

	[Description("CorrectionInvoiceReversal_Close")]
	CorrectionInvoiceReversal_Close,

	[Description("CorrectionInvoiceReversal_Cancel")]
	CorrectionInvoiceReversal_Cancel,

	[Description("CorrectionInvoiceReversal_Reopen")]
	CorrectionInvoiceReversal_Reopen,

	[Description("CorrectionInvoiceReversal_CreateCancellationDocument")]
	CorrectionInvoiceReversal_CreateCancellationDocument,

	[Description("CorrectionPurchaseInvoice")]
	CorrectionPurchaseInvoice,

	[Description("CorrectionPurchaseInvoice_Close")]
	CorrectionPurchaseInvoice_Close,

	[Description("CorrectionPurchaseInvoice_Cancel")]
	CorrectionPurchaseInvoice_Cancel,

	[Description("CorrectionPurchaseInvoice_Reopen")]
	CorrectionPurchaseInvoice_Reopen,

	[Description("CorrectionPurchaseInvoice_CreateCancellationDocument")]
	CorrectionPurchaseInvoice_CreateCancellationDocument,

	[Description("CorrectionPurchaseInvoiceReversal")]
	CorrectionPurchaseInvoiceReversal,

	[Description("CorrectionPurchaseInvoiceReversal_Close")]
	CorrectionPurchaseInvoiceReversal_Close,

	[Description("CorrectionPurchaseInvoiceReversal_Cancel")]
	CorrectionPurchaseInvoiceReversal_Cancel,

	[Description("CorrectionPurchaseInvoiceReversal_Reopen")]
	CorrectionPurchaseInvoiceReversal_Reopen,

	[Description("CorrectionPurchaseInvoiceReversal_CreateCancellationDocument")]
	CorrectionPurchaseInvoiceReversal_CreateCancellationDocument,

	[Description("CostCenterTypes")]
	CostCenterTypes,

	[Description("Countries")]
	Countries,

	[Description("CreditCardPayments")]
	CreditCardPayments,

	[Description("CreditCards")]
	CreditCards,

	[Description("CreditNotes")]
	CreditNotes,

	[Description("CreditNotes_Close")]
	CreditNotes_Close,

	[Description("CreditNotes_Cancel")]
	CreditNotes_Cancel,

	[Description("CreditNotes_Reopen")]
	CreditNotes_Reopen,

	[Description("CreditNotes_CreateCancellationDocument")]
	CreditNotes_CreateCancellationDocument,

	[Description("CreditPaymentMethods")]
	CreditPaymentMethods,

	[Description("Currencies")]
	Currencies,

	[Description("CustomerEquipmentCards")]
	CustomerEquipmentCards,

	[Description("CustomsDeclaration")]
	CustomsDeclaration,

	[Description("CustomsGroups")]
	CustomsGroups,

	[Description("CycleCountDeterminations")]
	CycleCountDeterminations,

	[Description("DeductionTaxGroups")]
	DeductionTaxGroups,

	[Description("DeductionTaxHierarchies")]
	DeductionTaxHierarchies,

	[Description("DeductionTaxSubGroups")]
	DeductionTaxSubGroups,

	[Description("DeliveryNotes")]
	DeliveryNotes,

	[Description("DeliveryNotes_Close")]
	DeliveryNotes_Close,

	[Description("DeliveryNotes_Cancel")]
	DeliveryNotes_Cancel,

	[Description("DeliveryNotes_Reopen")]
	DeliveryNotes_Reopen,

	[Description("DeliveryNotes_CreateCancellationDocument")]
	DeliveryNotes_CreateCancellationDocument,

	[Description("Departments")]
	Departments,

	[Description("Deposits")]
	Deposits,

	[Description("Deposits_CancelDeposit")]
	Deposits_CancelDeposit,

	/// <summary>
	/// Here the action is CancelDepositbyCurrentSystemDate rather than Cancel, and the lower-case
	/// "by" must be kept wherever the text is compared case-sensitively.
	/// </summary>
	[Description("Deposits_CancelDepositbyCurrentSystemDate")]
	Deposits_CancelDepositbyCurrentSystemDate,

	[Description("DepreciationAreas")]
	DepreciationAreas,

	[Description("DepreciationTypePools")]
	DepreciationTypePools,

	[Description("DepreciationTypes")]
	DepreciationTypes,

	[Description("DeterminationCriterias")]
	DeterminationCriterias,

	[Description("Dimensions")]
	Dimensions,

	[Description("DistributionRules")]
	DistributionRules,

	[Description("DNFCodeSetup")]
	DNFCodeSetup,

	[Description("DownPayments")]
	DownPayments,

	[Description("DownPayments_Close")]
	DownPayments_Close,

	[Description("DownPayments_Cancel")]
	DownPayments_Cancel,

	[Description("DownPayments_Reopen")]
	DownPayments_Reopen,

	[Description("DownPayments_CreateCancellationDocument")]
	DownPayments_CreateCancellationDocument,

	[Description("Drafts")]
	Drafts,

	[Description("Drafts_Close")]
	Drafts_Close,

	[Description("Drafts_Cancel")]
	Drafts_Cancel,

	[Description("Drafts_Reopen")]
	Drafts_Reopen,

	[Description("Drafts_CreateCancellationDocument")]
	Drafts_CreateCancellationDocument,

	[Description("DunningLetters")]
	DunningLetters,

	[Description("DunningTerms")]
	DunningTerms,

	[Description("DynamicSystemStrings")]
	DynamicSystemStrings,

	[Description("ElectronicFileFormats")]
	ElectronicFileFormats,

	[Description("EmailGroups")]
	EmailGroups,

	[Description("EmployeeIDType")]
	EmployeeIDType,

	[Description("EmployeePosition")]
	EmployeePosition,

	[Description("EmployeeRolesSetup")]
	EmployeeRolesSetup,

	[Description("EmployeesInfo")]
	EmployeesInfo,

	/// <summary>
	/// Variant order differs between bases. For Invoices, Close is the base number plus 1 and
	/// Cancel is plus 2, but for EmployeesInfo, Cancel is plus 1 and Close is plus 2, so a variant
	/// cannot be reached by adding a fixed offset to its base.
	/// </summary>
	[Description("EmployeesInfo_Cancel")]
	EmployeesInfo_Cancel,

	[Description("EmployeesInfo_Close")]
	EmployeesInfo_Close,

	[Description("EmployeeStatus")]
	EmployeeStatus,

	[Description("EmployeeTransfers")]
	EmployeeTransfers,

	[Description("EnhancedDiscountGroups")]
	EnhancedDiscountGroups,

	[Description("ExtendedTranslations")]
	ExtendedTranslations,

	[Description("FAAccountDeterminations")]
	FAAccountDeterminations,

	[Description("FactoringIndicators")]
	FactoringIndicators,

	[Description("FinancialYears")]
	FinancialYears,

	[Description("FiscalPrinter")]
	FiscalPrinter,

	[Description("FormattedSearches")]
	FormattedSearches,

	[Description("FormPreferences")]
	FormPreferences,

	[Description("Forms1099")]
	Forms1099,

	[Description("GLAccountAdvancedRules")]
	GLAccountAdvancedRules,

	[Description("GovPayCodes")]
	GovPayCodes,

	[Description("HouseBankAccounts")]
	HouseBankAccounts,

	[Description("IncomingPayments")]
	IncomingPayments,

	/// <summary>
	/// IncomingPayments, PaymentDrafts and VendorPayments each carry Cancel, SaveDraftToDocument,
	/// GetApprovalTemplates and CancelbyCurrentSystemDate, with no Close or Reopen, so code that
	/// assumes a Close variant for these bases finds no member.
	/// </summary>
	[Description("IncomingPayments_Cancel")]
	IncomingPayments_Cancel,

	[Description("IncomingPayments_SaveDraftToDocument")]
	IncomingPayments_SaveDraftToDocument,

	[Description("IncomingPayments_GetApprovalTemplates")]
	IncomingPayments_GetApprovalTemplates,

	[Description("IncomingPayments_CancelbyCurrentSystemDate")]
	IncomingPayments_CancelbyCurrentSystemDate,

	[Description("Industries")]
	Industries,

	[Description("IntegrationPackagesConfigure")]
	IntegrationPackagesConfigure,

	[Description("IntrastatConfiguration")]
	IntrastatConfiguration,

	[Description("InventoryCountings")]
	InventoryCountings,

	[Description("InventoryCountings_Close")]
	InventoryCountings_Close,

	[Description("InventoryCycles")]
	InventoryCycles,

	[Description("InventoryGenEntries")]
	InventoryGenEntries,

	[Description("InventoryGenEntries_Close")]
	InventoryGenEntries_Close,

	[Description("InventoryGenEntries_Cancel")]
	InventoryGenEntries_Cancel,

	[Description("InventoryGenEntries_Reopen")]
	InventoryGenEntries_Reopen,

	[Description("InventoryGenEntries_SaveDraftToDocument")]
	InventoryGenEntries_SaveDraftToDocument,

	[Description("InventoryGenEntries_CreateCancellationDocument")]
	InventoryGenEntries_CreateCancellationDocument,

	[Description("InventoryGenExits")]
	InventoryGenExits,

	[Description("InventoryGenExits_Close")]
	InventoryGenExits_Close,

	[Description("InventoryGenExits_Cancel")]
	InventoryGenExits_Cancel,

	[Description("InventoryGenExits_Reopen")]
	InventoryGenExits_Reopen,

	[Description("InventoryGenExits_SaveDraftToDocument")]
	InventoryGenExits_SaveDraftToDocument,

	[Description("InventoryGenExits_CreateCancellationDocument")]
	InventoryGenExits_CreateCancellationDocument,

	[Description("InventoryOpeningBalances")]
	InventoryOpeningBalances,

	[Description("InventoryPostings")]
	InventoryPostings,

	[Description("InventoryTransferRequests")]
	InventoryTransferRequests,

	[Description("InventoryTransferRequests_Cancel")]
	InventoryTransferRequests_Cancel,

	[Description("InventoryTransferRequests_Close")]
	InventoryTransferRequests_Close,

	[Description("InventoryTransferRequests_SaveDraftToDocument")]
	InventoryTransferRequests_SaveDraftToDocument,

	/// <summary>
	/// Invoices has the same five suffixes as Orders and Quotations, including SaveDraftToDocument,
	/// and its variants follow the base directly. Adding a variant next to them keeps the group
	/// together but renumbers every member below it.
	/// </summary>
	[Description("Invoices")]
	Invoices,

	[Description("Invoices_Close")]
	Invoices_Close,

	[Description("Invoices_Cancel")]
	Invoices_Cancel,

	[Description("Invoices_Reopen")]
	Invoices_Reopen,

	[Description("Invoices_SaveDraftToDocument")]
	Invoices_SaveDraftToDocument,

	[Description("Invoices_CreateCancellationDocument")]
	Invoices_CreateCancellationDocument,

	[Description("ItemGroups")]
	ItemGroups,

	[Description("ItemImages")]
	ItemImages,

	[Description("ItemProperties")]
	ItemProperties,

	[Description("Items")]
	Items,

	[Description("Items_Cancel")]
	Items_Cancel,

	[Description("JournalEntries")]
	JournalEntries,

	[Description("JournalEntries_Cancel")]
	JournalEntries_Cancel,

	[Description("JournalEntryDocumentTypes")]
	JournalEntryDocumentTypes,

	[Description("KnowledgeBaseSolutions")]
	KnowledgeBaseSolutions,

	[Description("KPIs")]
	KPIs,

	[Description("LandedCosts")]
	LandedCosts,

	/// <summary>
	/// For this base the close and cancel actions are CloseLandedCost and CancelLandedCost, so
	/// appending "_Close" or "_Cancel" to the base name matches no member.
	/// </summary>
	[Description("LandedCosts_CloseLandedCost")]
	LandedCosts_CloseLandedCost,

	[Description("LandedCosts_CancelLandedCost")]
	LandedCosts_CancelLandedCost,

	[Description("LandedCostsCodes")]
	LandedCostsCodes,

	[Description("LegalData")]
	LegalData,

	[Description("LengthMeasures")]
	LengthMeasures,

	[Description("LocalEra")]
	LocalEra,

	[Description("Manufacturers")]
	Manufacturers,

	[Description("MaterialGroups")]
	MaterialGroups,

	[Description("MaterialRevaluation")]
	MaterialRevaluation,

	[Description("MaterialRevaluation_Cancel")]
	MaterialRevaluation_Cancel,

	[Description("MaterialRevaluation_Close")]
	MaterialRevaluation_Close,

	[Description("Messages")]
	Messages,

	[Description("Messages_GetMessage")]
	Messages_GetMessage,

	[Description("MultiLanguageTranslations")]
	MultiLanguageTranslations,

	[Description("NatureOfAssessees")]
	NatureOfAssessees,

	[Description("NCMCodesSetup")]
	NCMCodesSetup,

	[Description("NFModels")]
	NFModels,

	[Description("NFTaxCategories")]
	NFTaxCategories,

	[Description("OccurrenceCodes")]
	OccurrenceCodes,

	[Description("Orders")]
	Orders,

	[Description("Orders_Close")]
	Orders_Close,

	[Description("Orders_Cancel")]
	Orders_Cancel,

	[Description("Orders_Reopen")]
	Orders_Reopen,

	[Description("Orders_SaveDraftToDocument")]
	Orders_SaveDraftToDocument,

	[Description("Orders_CreateCancellationDocument")]
	Orders_CreateCancellationDocument,

	[Description("PackagesTypes")]
	PackagesTypes,

	[Description("PartnersSetups")]
	PartnersSetups,

	[Description("PaymentBlocks")]
	PaymentBlocks,

	[Description("PaymentDrafts")]
	PaymentDrafts,

	[Description("PaymentDrafts_Cancel")]
	PaymentDrafts_Cancel,

	[Description("PaymentDrafts_SaveDraftToDocument")]
	PaymentDrafts_SaveDraftToDocument,

	[Description("PaymentDrafts_GetApprovalTemplates")]
	PaymentDrafts_GetApprovalTemplates,

	[Description("PaymentDrafts_CancelbyCurrentSystemDate")]
	PaymentDrafts_CancelbyCurrentSystemDate,

	[Description("PaymentRunExport")]
	PaymentRunExport,

	[Description("PaymentTermsTypes")]
	PaymentTermsTypes,

	[Description("PickLists")]
	PickLists,

	[Description("PickLists_GetReleasedAllocation")]
	PickLists_GetReleasedAllocation,

	[Description("POSDailySummary")]
	POSDailySummary,

	[Description("PredefinedTexts")]
	PredefinedTexts,

	[Description("PriceLists")]
	PriceLists,

	[Description("ProductionOrders")]
	ProductionOrders,

	[Description("ProductionOrders_Cancel")]
	ProductionOrders_Cancel,

	[Description("ProductTrees")]
	ProductTrees,

	[Description("ProfitCenters")]
	ProfitCenters,

	[Description("ProjectManagements")]
	ProjectManagements,

	[Description("ProjectManagements_CancelProject")]
	ProjectManagements_CancelProject,

	[Description("ProjectManagementTimeSheet")]
	ProjectManagementTimeSheet,

	[Description("Projects")]
	Projects,

	[Description("PurchaseCreditNotes")]
	PurchaseCreditNotes,

	[Description("PurchaseCreditNotes_Close")]
	PurchaseCreditNotes_Close,

	[Description("PurchaseCreditNotes_Cancel")]
	PurchaseCreditNotes_Cancel,

	[Description("PurchaseCreditNotes_Reopen")]
	PurchaseCreditNotes_Reopen,

	[Description("PurchaseCreditNotes_SaveDraftToDocument")]
	PurchaseCreditNotes_SaveDraftToDocument,

	[Description("PurchaseCreditNotes_CreateCancellationDocument")]
	PurchaseCreditNotes_CreateCancellationDocument,

	[Description("PurchaseDeliveryNotes")]
	PurchaseDeliveryNotes,

	[Description("PurchaseDeliveryNotes_Close")]
	PurchaseDeliveryNotes_Close,

	[Description("PurchaseDeliveryNotes_Cancel")]
	PurchaseDeliveryNotes_Cancel,

	[Description("PurchaseDeliveryNotes_Reopen")]
	PurchaseDeliveryNotes_Reopen,

	[Description("PurchaseDeliveryNotes_SaveDraftToDocument")]
	PurchaseDeliveryNotes_SaveDraftToDocument,

	[Description("PurchaseDeliveryNotes_CreateCancellationDocument")]
	PurchaseDeliveryNotes_CreateCancellationDocument,

	[Description("PurchaseDownPayments")]
	PurchaseDownPayments,

	[Description("PurchaseDownPayments_Close")]
	PurchaseDownPayments_Close,

	[Description("PurchaseDownPayments_Cancel")]
	PurchaseDownPayments_Cancel,

	[Description("PurchaseDownPayments_Reopen")]
	PurchaseDownPayments_Reopen,

	[Description("PurchaseDownPayments_SaveDraftToDocument")]
	PurchaseDownPayments_SaveDraftToDocument,

	[Description("PurchaseDownPayments_CreateCancellationDocument")]
	PurchaseDownPayments_CreateCancellationDocument,

	[Description("PurchaseInvoices")]
	PurchaseInvoices,

	[Description("PurchaseInvoices_Close")]
	PurchaseInvoices_Close,

	[Description("PurchaseInvoices_Cancel")]
	PurchaseInvoices_Cancel,

	[Description("PurchaseInvoices_Reopen")]
	PurchaseInvoices_Reopen,

	[Description("PurchaseInvoices_SaveDraftToDocument")]
	PurchaseInvoices_SaveDraftToDocument,

	[Description("PurchaseInvoices_CreateCancellationDocument")]
	PurchaseInvoices_CreateCancellationDocument,

	[Description("PurchaseOrders")]
	PurchaseOrders,

	[Description("PurchaseOrders_Close")]
	PurchaseOrders_Close,

	[Description("PurchaseOrders_Cancel")]
	PurchaseOrders_Cancel,

	[Description("PurchaseOrders_Reopen")]
	PurchaseOrders_Reopen,

	[Description("PurchaseOrders_SaveDraftToDocument")]
	PurchaseOrders_SaveDraftToDocument,

	[Description("PurchaseOrders_CreateCancellationDocument")]
	PurchaseOrders_CreateCancellationDocument,

	[Description("PurchaseQuotations")]
	PurchaseQuotations,

	[Description("PurchaseQuotations_Close")]
	PurchaseQuotations_Close,

	[Description("PurchaseQuotations_Cancel")]
	PurchaseQuotations_Cancel,

	[Description("PurchaseQuotations_Reopen")]
	PurchaseQuotations_Reopen,

	[Description("PurchaseQuotations_SaveDraftToDocument")]
	PurchaseQuotations_SaveDraftToDocument,

	[Description("PurchaseQuotations_CreateCancellationDocument")]
	PurchaseQuotations_CreateCancellationDocument,

	[Description("PurchaseRequests")]
	PurchaseRequests,

	[Description("PurchaseRequests_Close")]
	PurchaseRequests_Close,

	[Description("PurchaseRequests_Cancel")]
	PurchaseRequests_Cancel,

	[Description("PurchaseRequests_Reopen")]
	PurchaseRequests_Reopen,

	[Description("PurchaseRequests_SaveDraftToDocument")]
	PurchaseRequests_SaveDraftToDocument,

	[Description("PurchaseRequests_CreateCancellationDocument")]
	PurchaseRequests_CreateCancellationDocument,

	[Description("PurchaseReturns")]
	PurchaseReturns,

	[Description("PurchaseReturns_Close")]
	PurchaseReturns_Close,

	[Description("PurchaseReturns_Cancel")]
	PurchaseReturns_Cancel,

	[Description("PurchaseReturns_Reopen")]
	PurchaseReturns_Reopen,

	[Description("PurchaseReturns_SaveDraftToDocument")]
	PurchaseReturns_SaveDraftToDocument,

	[Description("PurchaseReturns_CreateCancellationDocument")]
	PurchaseReturns_CreateCancellationDocument,

	[Description("PurchaseTaxInvoices")]
	PurchaseTaxInvoices,

	[Description("QueryCategories")]
	QueryCategories,

	[Description("Queue")]
	Queue,

	[Description("Quotations")]
	Quotations,

	[Description("Quotations_Close")]
	Quotations_Close,

	[Description("Quotations_Cancel")]
	Quotations_Cancel,

	[Description("Quotations_Reopen")]
	Quotations_Reopen,

	[Description("Quotations_SaveDraftToDocument")]
	Quotations_SaveDraftToDocument,

	[Description("Quotations_CreateCancellationDocument")]
	Quotations_CreateCancellationDocument,

	[Description("RecurringTransaction")]
	RecurringTransaction,

	[Description("Relationships")]
	Relationships,

	[Description("ReportFilter")]
	ReportFilter,

	[Description("ReportTypes")]
	ReportTypes,

	[Description("ResourceCapacities")]
	ResourceCapacities,

	[Description("ResourceGroups")]
	ResourceGroups,

	[Description("ResourceProperties")]
	ResourceProperties,

	[Description("Resources")]
	Resources,

	[Description("Resources_CreateLinkedItem")]
	Resources_CreateLinkedItem,

	[Description("RetornoCodes")]
	RetornoCodes,

	[Description("Returns")]
	Returns,

	[Description("Returns_Close")]
	Returns_Close,

	[Description("Returns_Cancel")]
	Returns_Cancel,

	[Description("Returns_Reopen")]
	Returns_Reopen,

	[Description("Returns_SaveDraftToDocument")]
	Returns_SaveDraftToDocument,

	[Description("Returns_CreateCancellationDocument")]
	Returns_CreateCancellationDocument,

	[Description("SalesForecast")]
	SalesForecast,

	[Description("SalesOpportunities")]
	SalesOpportunities,

	[Description("SalesOpportunities_Close")]
	SalesOpportunities_Close,

	[Description("SalesOpportunityCompetitorsSetup")]
	SalesOpportunityCompetitorsSetup,

	[Description("SalesOpportunityInterestsSetup")]
	SalesOpportunityInterestsSetup,

	[Description("SalesOpportunityReasonsSetup")]
	SalesOpportunityReasonsSetup,

	[Description("SalesOpportunitySourcesSetup")]
	SalesOpportunitySourcesSetup,

	[Description("SalesPersons")]
	SalesPersons,

	[Description("SalesStages")]
	SalesStages,

	[Description("SalesTaxAuthorities")]
	SalesTaxAuthorities,

	[Description("SalesTaxAuthoritiesTypes")]
	SalesTaxAuthoritiesTypes,

	[Description("SalesTaxCodes")]
	SalesTaxCodes,

	[Description("SalesTaxInvoices")]
	SalesTaxInvoices,

	[Description("Sections")]
	Sections,

	[Description("SerialNumberDetails")]
	SerialNumberDetails,

	[Description("ServiceCallOrigins")]
	ServiceCallOrigins,

	[Description("ServiceCallProblemSubTypes")]
	ServiceCallProblemSubTypes,

	[Description("ServiceCallProblemTypes")]
	ServiceCallProblemTypes,

	[Description("ServiceCalls")]
	ServiceCalls,

	[Description("ServiceCalls_Close")]
	ServiceCalls_Close,

	[Description("ServiceCallSolutionStatus")]
	ServiceCallSolutionStatus,

	[Description("ServiceCallStatus")]
	ServiceCallStatus,

	[Description("ServiceCallTypes")]
	ServiceCallTypes,

	[Description("ServiceContracts")]
	ServiceContracts,

	[Description("ServiceContracts_Cancel")]
	ServiceContracts_Cancel,

	[Description("ServiceContracts_Close")]
	ServiceContracts_Close,

	[Description("ServiceGroups")]
	ServiceGroups,

	[Description("ShippingTypes")]
	ShippingTypes,

	[Description("SpecialPrices")]
	SpecialPrices,

	[Description("States")]
	States,

	[Description("StockTakings")]
	StockTakings,

	/// <summary>
	/// StockTransferDrafts and StockTransfers share a prefix, and each has its own Cancel, Close
	/// and SaveDraftToDocument variants, so the base must be taken as the whole text before the
	/// underscore.
	/// </summary>
	[Description("StockTransferDrafts")]
	StockTransferDrafts,

	[Description("StockTransferDrafts_Cancel")]
	StockTransferDrafts_Cancel,

	[Description("StockTransferDrafts_Close")]
	StockTransferDrafts_Close,

	[Description("StockTransferDrafts_SaveDraftToDocument")]
	StockTransferDrafts_SaveDraftToDocument,

	[Description("StockTransfers")]
	StockTransfers,

	[Description("StockTransfers_Cancel")]
	StockTransfers_Cancel,

	[Description("StockTransfers_Close")]
	StockTransfers_Close,

	[Description("StockTransfers_SaveDraftToDocument")]
	StockTransfers_SaveDraftToDocument,

	[Description("TargetGroups")]
	TargetGroups,

	[Description("TaxCodeDeterminations")]
	TaxCodeDeterminations,

	/// <summary>
	/// Another separate base that extends the name above without an underscore; a prefix match on
	/// "TaxCodeDeterminations" returns both.
	/// </summary>
	[Description("TaxCodeDeterminationsTCD")]
	TaxCodeDeterminationsTCD,

	[Description("TaxInvoiceReport")]
	TaxInvoiceReport,

	[Description("TaxInvoiceReport_CancelTaxInvoiceReport")]
	TaxInvoiceReport_CancelTaxInvoiceReport,

	[Description("TaxWebSites")]
	TaxWebSites,

	[Description("TaxWebSites_SetAsDefault")]
	TaxWebSites_SetAsDefault,

	[Description("Teams")]
	Teams,

	[Description("TerminationReason")]
	TerminationReason,

	[Description("Territories")]
	Territories,

	[Description("TrackingNotes")]
	TrackingNotes,

	[Description("TransactionCodes")]
	TransactionCodes,

	[Description("UnitOfMeasurementGroups")]
	UnitOfMeasurementGroups,

	[Description("UnitOfMeasurements")]
	UnitOfMeasurements,

	[Description("UserDefaultGroups")]
	UserDefaultGroups,

	/// <summary>
	/// The MD ending is part of the name and text of this member and its neighbours, not an action;
	/// having no underscore, these are bases.
	/// </summary>
	[Description("UserFieldsMD")]
	UserFieldsMD,

	[Description("UserKeysMD")]
	UserKeysMD,

	[Description("UserLanguages")]
	UserLanguages,

	[Description("UserObjectsMD")]
	UserObjectsMD,

	[Description("UserPermissionTree")]
	UserPermissionTree,

	[Description("UserQueries")]
	UserQueries,

	[Description("Users")]
	Users,

	/// <summary>
	/// Users has only this Close variant; a value composed with any other suffix has no member.
	/// </summary>
	[Description("Users_Close")]
	Users_Close,

	[Description("UserTablesMD")]
	UserTablesMD,

	[Description("VatGroups")]
	VatGroups,

	[Description("VendorPayments")]
	VendorPayments,

	[Description("VendorPayments_Cancel")]
	VendorPayments_Cancel,

	[Description("VendorPayments_SaveDraftToDocument")]
	VendorPayments_SaveDraftToDocument,

	[Description("VendorPayments_GetApprovalTemplates")]
	VendorPayments_GetApprovalTemplates,

	[Description("VendorPayments_CancelbyCurrentSystemDate")]
	VendorPayments_CancelbyCurrentSystemDate,

	[Description("WarehouseLocations")]
	WarehouseLocations,

	[Description("Warehouses")]
	Warehouses,

	[Description("WarehouseSublevelCodes")]
	WarehouseSublevelCodes,

	[Description("WeightMeasures")]
	WeightMeasures,

	[Description("WithholdingTaxCodes")]
	WithholdingTaxCodes,

	/// <summary>
	/// This member and its text use "Witholding", while the one above uses "Withholding", so a
	/// search or prefix match on one spelling misses the other; the text must stay as written for
	/// the attribute to return it.
	/// </summary>
	[Description("WitholdingTaxDefinition")]
	WitholdingTaxDefinition,

	[Description("WizardPaymentMethods")]
	WizardPaymentMethods,

	/// <summary>
	/// Last member, with no trailing comma; a member added after it needs a comma here, and the end
	/// is the only place a new member leaves every existing number unchanged.
	/// </summary>
	[Description("WorkOrders")]
	WorkOrders
}
