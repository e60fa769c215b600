/*
 * Holds the application's configuration as one row of a settings table: each setting is a
 * TableAdapterField that pairs a column name from FieldsName with a label from FieldsDescription,
 * and a typed property reads or writes that field. The constructor wires five TableAdapter hooks.
 * Before an add it runs the general and e-mail checks; before an update it demands at least one
 * company and runs the general checks. After an add or update it saves the Companies and
 * StocksPatrimony lists, and after a select it reloads both lists. GetSetting returns the first
 * stored row, or a newly created object, with those lists filled, while static helpers list
 * freight item candidates from a company database and require a branch for each company when the
 * installation is multi-branch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using Obberel.DI;
using Obberel.DI.B1;
using Item = Obberel.DI.B1.Itens.Item;
using Obberel.Framework;
using System.Linq;
// ReSharper disable InconsistentNaming
// ReSharper disable UseObjectOrCollectionInitializer
// ReSharper disable PossibleNullReferenceException

namespace ContractOne.DI.Settings
{
    /// <summary>
    /// Adding a setting touches four places that must agree: a FieldsName entry, a
    /// FieldsDescription entry, a TableAdapterField whose constructor takes the name and label from
    /// those two structs, and a property that is the only typed access to that field.
    /// </summary>
    public class Setting : TableAdapter
    {
        #region Definição campos banco

        //Nome tabela no banco de dados
        public struct Definition
        {
            /// <summary>
            /// Resolved once, when Definition's static fields are first used, by passing the bare
            /// name through Prefix.DefaultTableName; the Setting constructor hands the result to
            /// the TableAdapter base.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("Setting");
        }

        //Nome dos campos no banco de dados
        public struct FieldsName
        {
            /// <summary>
            /// These values, not the member names, are handed to each TableAdapterField as its
            /// column name. Editing a string therefore points the field at a different column while
            /// every property keeps compiling unchanged.
            /// </summary>
            public static readonly string Id = "Id";

            /// <summary>
            /// Integer column read by CompanyFromId and reinterpreted by CompanyFromEnum through a
            /// plain cast.
            /// </summary>
            public static readonly string CompanyFromId = "CompanyFromId";

            /// <summary>
            /// Member and stored name differ here: the column string is
            /// IsMandatoryDimentionOnContract. Renaming the member must leave this text untouched,
            /// because the text is what the field is built with.
            /// </summary>
            public static readonly string IsMandatoryDimensionContract = "IsMandatoryDimentionOnContract";

            public static readonly string LockMeasurementDocDate = "LockMeasurementDocDate";

            public static readonly string TransValidation = "TransValidation";

            public static readonly string CheckUnitMeasureItem = "CheckUnitMeasureItem";

            public static readonly string AllowProvisionOfRetentionsUnrelated = "AllowProvisionOfRetentionsUnrelated";

            public static readonly string ShowDownPaysByContract = "ShowDownPaysByContract";
            
            public static readonly string UseTaxLogon = "UseTaxLogon";

            /// <summary>
            /// Six parallel flags follow, one per document kind (contract, additive, down payment,
            /// disagreement, measurement, guarantee). Each is its own Boolean column with its own
            /// property, and none of them reads another.
            /// </summary>
            public static readonly string ContractForceDisapprovalReason = "ContractForceDisapprovalReason";

            public static readonly string AdditiveForceDisapprovalReason = "AdditiveForceDisapprovalReason";

            public static readonly string DownPayForceDisapprovalReason = "DownPayForceDisapprovalReason";

            public static readonly string DisagreementForceDisapprovalReason = "DisagreementForceDisapprovalReason";

            public static readonly string MsrForceDisapprovalReason = "MsrForceDisapprovalReason";

            public static readonly string GuaranteeForceDisapprovalReason = "GuaranteeForceDisapprovalReason";

            /// <summary>
            /// Decimal column whose property has a private setter, so only code inside this class
            /// can assign it.
            /// </summary>
            public static readonly string ValueDiffAllowAdjustment = "ValueDiffAllowAdjustment";

            /// <summary>
            /// Member and column differ again: HideCostCenter is built with the column text
            /// HideHostCenter, and that spelling must stay as it is.
            /// </summary>
            public static readonly string HideCostCenter = "HideHostCenter";

            public static readonly string ProjectInContract = "ProjectInContract";
            
            public static readonly string RestrictContractByProject = "RestrictContractByProject";

            /// <summary>
            /// CustomerUsageId and SupplierUsageId are integer columns exposed through single-line
            /// properties with no range check.
            /// </summary>
            public static readonly string CustomerUsageId = "CustomerUsageId";

            public static readonly string SupplierUsageId = "SupplierUsageId";

            public static readonly string EnableFreightAdditionalExpenses = "EnableFreightAdditionalExpenses";

            /// <summary>
            /// Integer column; FreightItem, a few entries below, is the only freight setting stored
            /// as text.
            /// </summary>
            public static readonly string AdditionalExpCodeFreight = "AdditionalExpCodeFreight";

            public static readonly string ContractFromQuotation = "ContractFromQuotation";

            public static readonly string GroupApportionmentItem = "GroupApportionmentItem";

            public static readonly string UsageOfFreight = "UsageOfFreight";

            /// <summary>
            /// Text column given size 20 in its field definition, with no length check in Validate.
            /// </summary>
            public static readonly string FreightItem = "FreightItem";

            public static readonly string AllowChangeTaxesApproveMeasurement = "AllowChangeTaxesApproveMeasurement";

            public static readonly string GenerateRetainedTaxProvision = "GenerateRetainedTaxProvision";

            public static readonly string CreateContractAutomatic = "CreateContractAutomatic";

            public static readonly string ActivateContractWhenApproving = "ActivateContractWhenApproving";

            public static readonly string ActivateCustomerCntWhenApproving = "ActivateCustomerCntWhenApproving";

            public static readonly string LinkDocIntoApprovedMeasurement = "LinkDocIntoApprovedMeasurement";

            public static readonly string SetTitleInTheReportByMeasurement = "SetTitleInTheReportByMeasurement";

            /// <summary>
            /// ValueToConsiderLowOfDecimalBalance and ValueToConsiderLowOfDecimalQuantity are
            /// decimal columns built with the same 18 and 6 arguments as ValueDiffAllowAdjustment.
            /// </summary>
            public static readonly string ValueToConsiderLowOfDecimalBalance = "ValueToConsiderLowOfDecimalBalance";

            public static readonly string ValueToConsiderLowOfDecimalQuantity = "ValueToConsiderLowOfDecimalQuantity";

            public static readonly string ExtendToBillingDate = "ExtendToBillingDate";

            public static readonly string ReleaseDeliveryWhenApprovingContract = "ReleaseDeliveryWhenApprovingContract";

            public static readonly string ReleaseDeliveryWhenApprovingAdditive = "ReleaseDeliveryWhenApprovingAdditive";

            public static readonly string NotCloseContractPendingDocLinked = "NotCloseContractPendingDocLinked";

            public static readonly string CloseSalesOrdersWhenClosingContract = "CloseSalesOrdersWhenClosingContract";

            public static readonly string ClosePurchaseOrdersWhenClosingContract = "ClosePurchaseOrdersWhenClosingContract";

            public static readonly string ChangeCostCenterOnContractLine = "ChangeCostCenterOnContractLine";

            /// <summary>
            /// Four cash flow flags: two for supplier contracts and two for customer contracts,
            /// each pair made of a plain flag and a Detail flag that are stored and read
            /// independently.
            /// </summary>
            public static readonly string CashFlowIncludeSupplierContract = "CashFlowIncludeSupplierContract";

            public static readonly string CashFlowIncludeSupplierContractDetail = "CashFlowIncludeSupplierContractDetail";

            public static readonly string CashFlowIncludeCustomerContract = "CashFlowIncludeCustomerContract";

            /// <summary>
            /// Wrapped onto two lines only for width; the value is a single literal like its
            /// neighbours.
            /// </summary>
            public static readonly string CashFlowIncludeCustomerContractDetail =
                "CashFlowIncludeCustomerContractDetail";

            public static readonly string GroupInvoiceByCustomer = "GroupInvoiceByCustomer";


            public static readonly string ConsiderParameterReleaseInstallment = "ConsiderParameterReleaseInstallment";

            public static readonly string EditContractheaderFields = "EditContractheaderFields";

            public static readonly string PurchaseRequestInSAP = "PurchaseRequestInSAP";

            public static readonly string UseTaxDeterminationIRFSAP = "UseTaxDeterminationIRFSAP";

            public static readonly string ChangeTheDetailsOfTheContract = "ChangeTheDetailsOfTheContract";

            public static readonly string ChangeCenterCostInMensurement = "ChangeCenterCostInMensurement";

            public static readonly string ChangeWithholdingTaxesInProvision = "ChangeWithholdingTaxesInProvision";

            public static readonly string RestrictContractByClassification = "RestrictContractByClassification";
            
            public static readonly string GuaranteeTaxDefault = "GuaranteeTaxDefault";

            public static readonly string CloseContractsWithBalance = "CloseContractsWithBalance";

            public static readonly string FilterResponsibleWithCollaborator = "FilterResponsibleWithCollaborator";

            public static readonly string GeneratePurchaseOrderWhenAprovingMsr = "GeneratePurchaseOrderWhenAprovingMsr";

            public static readonly string ConsiderBillingDateOnBilling = "ConsiderBillingDateOnBilling";

            public static readonly string UsePriceListToAddProviderContracts = "UsePriceListToAddProviderContracts";

            public static readonly string UsePriceListToAddCustomerContracts = "UsePriceListToAddCustomerContracts";

            public static readonly string UsePriceListToAddProviderAdditives = "UsePriceListToAddProviderAdditives";

            public static readonly string UsePriceListToAddCustomerAdditives = "UsePriceListToAddCustomerAdditives";

            public static readonly string EnableAutomaticAlternativeNumber = "EnableAutomaticAlternativeNumber";

            public static readonly string ConsiderDueDateOnReleaseInstGroup = "ConsiderDueDateOnReleaseInstGroup";

            public static readonly string CopyContractLineToApportionment = "CopyContractLineToApportionment";

            public static readonly string SetCenterCostInContractWhenSetInLine = "SetCenterCostInContractWhenSetInLine";
            
            /// <summary>
            /// From here through DimensionProject the descriptions repeat these names verbatim and
            /// skip i18n, so the labels equal the column names.
            /// </summary>
            public static readonly string UserViewOnlyOwnDocuments = "UserViewOnlyOwnDocuments";

            public static readonly string WorkPlanRequired = "WorkPlanRequired";

            public static readonly string ProjectRequired = "ProjectRequired";

            public static readonly string CompanyLogoId = "CompanyLogoId";

            public static readonly string EnableScriptApproval = "EnableScriptApproval";

            public static readonly string PurchaseInvoiceDocNumber = "PurchaseInvoiceDocNumber";

            public static readonly string EnableCostCenterInDocument = "EnableCostCenterInDocument";

            public static readonly string PurchaseObjectType = "PurchaseObjectType";

            /// <summary>
            /// Despite the name, this column is declared Boolean and read through GetBoolean.
            /// </summary>
            public static readonly string DimensionProject = "DimensionProject";

            /// <summary>
            /// UseServiceLayer, ServiceLayerServer, SaveServiceLayerPayload and
            /// ServiceLayerPayloadPath form one group; the two text columns of the group are the
            /// ones ValidaServiceLayerFields length-checks.
            /// </summary>
            public static readonly string UseServiceLayer = "UseServiceLayer";

            public static readonly string ServiceLayerServer = "ServiceLayerServer";

            /// <summary>
            /// ProjectDesc is the text column that Validate measures on every add and update,
            /// against its field size of 20.
            /// </summary>
            public static readonly string ProjectDesc = "ProjectDesc";

            /// <summary>
            /// Text column of size 20; nothing in this class checks its length.
            /// </summary>
            public static readonly string WhsCodeDefault = "WhsCodeDefault";

            public static readonly string ChangeWhsCodeInMensurement = "ChangeWhsCodeInMensurement";

            /// <summary>
            /// UseGroupNumFromMeasurement and AlwaysUseGroupNumFromMsr are separate Boolean
            /// columns; nothing in this class ties one to the other.
            /// </summary>
            public static readonly string UseGroupNumFromMeasurement = "UseGroupNumFromMeasurement";

            public static readonly string AlwaysUseGroupNumFromMsr = "AlwaysUseGroupNumFromMsr";

            public static readonly string UseUnitContratSale = "UseUnitContratSale";

            public static readonly string EditMeasurementDiscountLine = "EditMeasurementDiscountLine";

            /// <summary>
            /// ForceCustomerAltNumber and NotRepeatCustAltNumber are independent flags with
            /// separate columns and properties.
            /// </summary>
            public static readonly string ForceCustomerAltNumber = "ForceCustomerAltNumber";

            public static readonly string NotRepeatCustAltNumber = "NotRepeatCustAltNumber";

            public static readonly string EnableUsageMarketingDocuments = "EnableUsageMarketingDocuments";

            public static readonly string RevenueTypeDefault = "RevenueTypeDefault";

            public static readonly string UseAutomaticInstallmentBilling = "UseAutomaticInstallmentBilling";

            /// <summary>
            /// Integer column that Validate rejects when negative, on both add and update; zero is
            /// accepted.
            /// </summary>
            public static readonly string DaysBeforeDueToBill = "DaysBeforeDueToBill";
            
            public static readonly string DateDeliveryByLeadTime = "DateDeliveryByLeadTime";

            public static readonly string SaveCommentsAsHeader = "SaveCommentsAsHeader";

            public static readonly string ShowBudgetValue = "ShowBudgetValue";

            public static readonly string AllowChooseAcctCode = "AllowChooseAcctCode";

            public static readonly string CleanFraction = "CleanFraction";

            public static readonly string ConsiderCntInGroupInvoice = "ConsiderCntInGroupInvoice";

            public static readonly string ConsiderContractGroupingParameter = "ConsiderContractGroupingParameter";

            public static readonly string BillingSystemCurrency = "BillingSystemCurrency";

            public static readonly string AddDestinationDocumentOnApprove = "AddDestinationDocumentOnApprove";

            public static readonly string UseBillingCalculation = "UseBillingCalculation";

            /// <summary>
            /// Spelled MiniumDaysToRequest in both member and column; keep that spelling, since the
            /// string is the column name.
            /// </summary>
            public static readonly string MiniumDaysToRequest = "MiniumDaysToRequest";

            public static readonly string CloseCntWhenAddConclusionDisag = "CloseCntWhenAddConclusionDisag";

            /// <summary>
            /// Text column sized 60 in its field definition, with no length check in this class.
            /// </summary>
            public static readonly string ReportServerAddress = "ReportServerAddress";

            public static readonly string CalcDaysProratedFromLastInst = "CalcDaysProratedFromLastInst";

            /// <summary>
            /// The seven Email columns hold the outgoing mail setup. ValidateEmailFields checks the
            /// lengths of EmailSmtp, Email, EmailPassword and EmailCopy and the sign of EmailPort,
            /// but not EmailSsl or EmailUseDefaultCredentials.
            /// </summary>
            public static readonly string EmailSmtp = "EmailSmtp";

            public static readonly string EmailPort = "EmailPort";

            public static readonly string Email = "Email";

            public static readonly string EmailPassword = "EmailPassword";

            public static readonly string EmailSsl = "EmailSsl";

            public static readonly string EmailCopy = "EmailCopy";

            public static readonly string EmailUseDefaultCredentials = "EmailUseDefaultCredentials";

            /// <summary>
            /// Integer column; UseOAuth2 casts it to EmailAuthType and compares it with OAuth2.
            /// </summary>
            public static readonly string AuthType = "AuthType";

            /// <summary>
            /// The OAuth text columns have sizes set in their field definitions, from 100 up to
            /// 4000 for the refresh token, and this class performs no length check on any of them.
            /// </summary>
            public static readonly string OAuthProvider = "OAuthProvider";

            public static readonly string OAuthClientId = "OAuthClientId";

            public static readonly string OAuthClientSecret = "OAuthClientSecret";

            public static readonly string OAuthTenantId = "OAuthTenantId";

            public static readonly string OAuthRefreshToken = "OAuthRefreshToken";

            public static readonly string OAuthAccount = "OAuthAccount";

            /// <summary>
            /// OAuthAuthorizedAt, like LastSendErrorAt, is a DateTime column read through
            /// GetDateTime.
            /// </summary>
            public static readonly string OAuthAuthorizedAt = "OAuthAuthorizedAt";

            /// <summary>
            /// LastSendErrorAt and LastSendError are stored separately; HasSendError looks only at
            /// LastSendError.
            /// </summary>
            public static readonly string LastSendErrorAt = "LastSendErrorAt";

            public static readonly string LastSendError = "LastSendError";

            public static readonly string UpdateContractPendingApproval = "UpdateContractPendingApproval";

            public static readonly string EnableItemGroupInBranch = "EnableItemGroupInBranch";

            public static readonly string UseDflWhsBranch = "UseDflWhsBranch";

            public static readonly string EnableContract = "EnableContract";

            public static readonly string RequireProjectOnQuotation = "RequireProjectOnQuotation";

            public static readonly string ShowBranchChargesAssignedToConnectedSapUser = "ShowBranchChargesAssignedToConnectedSapUser";

            /// <summary>
            /// Integer column with two properties: ProductSaleReportType exposes the raw number and
            /// ProductSaleReportTypeEnum casts it to the enum.
            /// </summary>
            public static readonly string ProductSaleReportType = "ProductSaleReportType";

            public static readonly string NotChangeContractStatusWhenAddPartialDisag = "NotChangeContractStatusWhenAddPartialDisag";

            public static readonly string DoNotViewCntLineDisTotal = "DoNotViewCntLineDisTotal";

            public static readonly string DoNotViewCntLineWithoutBalance = "DoNotViewCntLineWithoutBalance";

            public static readonly string SendClientNameUpdatedToDocMark = "SendClientNameUpdatedToDocMark";

            public static readonly string DoNotCloseSalesQuotationLines = "DoNotCloseSalesQuotationLines";

            public static readonly string SendProviderNameUpdatedToDocMark = "SendProviderNameUpdatedToDocMark";

            /// <summary>
            /// Integer column, not Boolean like most of the flags around it.
            /// </summary>
            public static readonly string DimensionForBudgetPlanIntegration = "DimensionForBudgetPlanIntegration";
            
            public static readonly string UseBlockingCenterCost = "UseBlockingCenterCost";

            public static readonly string UseProcessMeasurementAdjustment = "UseProcessMeasurementAdjustment";

            /// <summary>
            /// Nine RestrictByClassification flags follow, each with its own column and property;
            /// RestrictContractByClassification, declared earlier, is a tenth of the same kind.
            /// </summary>
            public static readonly string RestrictAccessByClassification = "RestrictAccessByClassification";

            public static readonly string RestrictAdditiveByClassification = "RestrictAdditiveByClassification";

            public static readonly string RestrictDownPaymentByClassification = "RestrictDownPaymentByClassification";

            public static readonly string RestrictMeasurementByClassification = "RestrictMeasurementByClassification";

            public static readonly string RestrictDisagreementByClassification = "RestrictDisagreementByClassification";

            public static readonly string RestrictGuaranteeByClassification = "RestrictGuaranteeByClassification";

            public static readonly string RestrictCntModificationByClassification = "RestrictCntModificationByClassification";

            public static readonly string RestrictDocMeasurementByClassification = "RestrictDocMeasurementByClassification";

            public static readonly string RestrictApprovalByClassification = "RestrictApprovalByClassification";

            /// <summary>
            /// Four release flags split by partner side (provider or customer) and by document
            /// (contract activation or additive approval).
            /// </summary>
            public static readonly string ReleaseServWhenActiveProviderContract = "ReleaseServWhenActiveProviderContract";

            public static readonly string ReleaseServWhenActiveCustomerContract = "ReleaseServWhenActiveCustomerContract";

            public static readonly string ReleaseServWhenApprovedProviderAdditive = "ReleaseServWhenApprovedProviderAdditive";

            public static readonly string ReleaseServWhenApprovedCustomerAdditive = "ReleaseServWhenApprovedCustomerAdditive";

            public static readonly string UseDocumentApprovalProcess = "UseDocumentApprovalProcess";

            public static readonly string AllowIncludeItemsInMsrListItems = "AllowIncludeItemsInMsrListItems";

            public static readonly string NotCreateCntForInactiveCustomer = "NotCreateCntForInactiveCustomer";
            
            public static readonly string NotCreateCntForInactiveProvider = "NotCreateCntForInactiveProvider";

            public static readonly string ClosePurchaseRequestOnSap = "ClosePurchaseRequestOnSap";

            public static readonly string UseMonthYearDueDateInCalcBilling = "UseMonthYearDueDateInCalcBilling";
            
            public static readonly string NotAllowItemCalcWithValueZero = "NotAllowItemCalcWithValueZero";

            public static readonly string UsePartnerFromMsrToCreatSalesDocMark = "UsePartnerFromMsrToCreatSalesDocMark";

            public static readonly string UseMonthYearDueDateInCondMeasurement = "UseMonthYearDueDateInCondMeasurement";

            public static readonly string CheckIfExistInvoiceWhenBill = "CheckIfExistInvoiceWhenBill";
            
            public static readonly string UpdateRemarksOnOrderWhenBill = "UpdateRemarksOnOrderWhenBill";

            public static readonly string InformDefaultReasonForCancellation = "InformDefaultReasonForCancellation";

            public static readonly string NotGroupItemOnQuotation = "NotGroupItemOnQuotation";

            public static readonly string NotChangeDocParamsWithContractActived = "NotChangeDocParamsWithContractActived";

            public static readonly string AllowEditPurchaseRequestAndOrderApproved = "AllowEditPurchaseRequestAndOrderApproved";

            public static readonly string SetContractLinesOnServiceAdditives = "SetContractLinesOnServiceAdditives";

            public static readonly string UseEquipmentControlInCustomerContracts = "UseEquipmentControlInCustomerContracts";

            public static readonly string CreateQuerySearchingForSapStandardItemSerialNumber = "CreateQuerySearchingForSapStandardItemSerialNumber";

            public static readonly string AllowApproverViewReqAndApprovedDoc = "AllowApproverViewReqAndApprovedDoc";

            /// <summary>
            /// Integer column; its description further down is a plain literal inside the V12
            /// region.
            /// </summary>
            public static readonly string MaxDowntime = "MaxDowntime";

            public static readonly string UseDocNumberSerieWhenAllowOrder = "UseDocNumberSerieWhenAllowOrder";

            public static readonly string UseMsrDateAddAsPurchaseOrderDocDate = "UseMsrDateAddAsPurchaseOrderDocDate";

            /// <summary>
            /// ContractWebHookName and ContractWebHookId are text columns of size 200 each, with no
            /// length check in this class.
            /// </summary>
            public static readonly string ContractWebHookName = "ContractWebHookName";

            public static readonly string ContractWebHookId = "ContractWebHookId";

            public static readonly string AllowCancelPendingPurchaseOrder = "AllowCancelPendingPurchaseOrder";

            public static readonly string AllowCancelPendingPurchaseRequester = "AllowCancelPendingPurchaseRequester";

            public static readonly string ConsiderCalculatedQuantityWhenReleasing = "ConsiderCalculatedQuantityWhenReleasing";

            public static readonly string AllowAdjustmentInContractWithAprovedMsr = "AllowAdjustmentInContractWithAprovedMsr";

            public static readonly string SaveServiceLayerPayload = "SaveServiceLayerPayload";

            public static readonly string ServiceLayerPayloadPath = "ServiceLayerPayloadPath";

            /// <summary>
            /// Four supplier billing columns, grouped under the Billing Supplier region in both the
            /// descriptions and the fields.
            /// </summary>
            public static readonly string ConsiderBillingDateOnBillingSupplier = "ConsiderBillingDateOnBillingSupplier";

            public static readonly string GroupProvisionByPartner = "GroupProvisionByPartner";

            public static readonly string ConsiderParameterReleaseInstallmentInProvision = "ConsiderParameterReleaseInstallmentInProvision";

            public static readonly string ConsiderCntInGroupProvision = "ConsiderCntInGroupProvision";

            public static readonly string AllowEditInvoiceNumberInBilledDoc = "AllowEditInvoiceNumberInBilledDoc";

            public static readonly string AdvancePaymentAndTaxWithheld = "AdvancePaymentAndTaxWithheld";

            public static readonly string BlockPreMeasurementChange = "BlockPreMeasurementChange";

            /// <summary>
            /// Last column name; its description, field and property are also the last of their
            /// kind declared.
            /// </summary>
            public static readonly string ConsiderContractPaymentMethodOnRelease = "ConsiderContractPaymentMethodOnRelease";

        }

        //Descrição dos campos no banco de dados
        public struct FieldsDescription
        {
            /// <summary>
            /// Each label is computed by LanguageExtension.i18n when this struct's static fields
            /// initialize, on first use of FieldsDescription, and the stored text is reused from
            /// then on; a later language change does not recompute these strings.
            /// </summary>
            public static readonly string Id = LanguageExtension.i18n("Código");

            public static readonly string CompanyFromId = LanguageExtension.i18n("Origem das Empresas");

            public static readonly string IsMandatoryDimensionContract = LanguageExtension.i18n("Centro de Custo Obrigatório");

            /// <summary>
            /// LockMeasurementDocDate and TransValidation pass the column name itself to i18n
            /// rather than a descriptive sentence, so their label is whatever i18n returns for that
            /// bare text.
            /// </summary>
            public static readonly string LockMeasurementDocDate = LanguageExtension.i18n("LockMeasurementDocDate");

            public static readonly string TransValidation = LanguageExtension.i18n("TransValidation");

            public static readonly string CheckUnitMeasureItem = LanguageExtension.i18n("Habilitar validade da unidade dos itens de compra");

            public static readonly string AllowProvisionOfRetentionsUnrelated = LanguageExtension.i18n("Permitir provisão de retenção desvinculdas");

            public static readonly string ShowDownPaysByContract = LanguageExtension.i18n("Na medição, exibir somente adiantamentos do contrato");

            public static readonly string UseTaxLogon = LanguageExtension.i18n("Habilitar Tax Logon");

            public static readonly string ContractForceDisapprovalReason = LanguageExtension.i18n("Obrigatório informar um motivo para reprovar contratos");

            public static readonly string AdditiveForceDisapprovalReason = LanguageExtension.i18n("Obrigatório informar um motivo para reprovar aditivos");

            public static readonly string DownPayForceDisapprovalReason = LanguageExtension.i18n("Obrigatório informar um motivo para reprovar adiantamentos");

            public static readonly string DisagreementForceDisapprovalReason = LanguageExtension.i18n("Obrigatório informar um motivo para reprovar distratos");

            public static readonly string MsrForceDisapprovalReason = LanguageExtension.i18n("Obrigatório informar um motivo para reprovar medições");

            public static readonly string GuaranteeForceDisapprovalReason = LanguageExtension.i18n("Obrigatório informar um motivo para reprovar retenções");

            public static readonly string ValueDiffAllowAdjustment = LanguageExtension.i18n("Diferença de valor permissivel para ajuste");

            public static readonly string HideCostCenter = LanguageExtension.i18n("Ocultar aba centro de custo da tela de contrato");

            public static readonly string ProjectInContract = LanguageExtension.i18n("Obrigar projeto no contrato");

            public static readonly string RestrictContractByProject = LanguageExtension.i18n("Restringir contrato por projeto");

            public static readonly string CustomerUsageId = LanguageExtension.i18n("Utilização padrão para cliente");

            public static readonly string SupplierUsageId = LanguageExtension.i18n("Utilização padrão para fornecedor");

            public static readonly string EnableFreightAdditionalExpenses = LanguageExtension.i18n("Habilitar a utilização do frete como despesa adicional");

            public static readonly string AdditionalExpCodeFreight = LanguageExtension.i18n("Código da despesa adicional relacionada ao frete");

            public static readonly string ContractFromQuotation = LanguageExtension.i18n("Contratos com base no documento de cotação de vendas");

            public static readonly string GroupApportionmentItem = LanguageExtension.i18n("Agrupo itens do rateio");

            public static readonly string UsageOfFreight = LanguageExtension.i18n("Utilização padrão para frete");

            public static readonly string FreightItem = LanguageExtension.i18n("Item padrão para frete");

            public static readonly string AllowChangeTaxesApproveMeasurement = LanguageExtension.i18n("Permitir alterar impostos retidos de medição aprovada");

            public static readonly string GenerateRetainedTaxProvision = LanguageExtension.i18n("Gerar provisão de impostos retidos");

            public static readonly string CreateContractAutomatic = LanguageExtension.i18n("Criar contrato ao criar  documento de Marketing");

            public static readonly string ActivateContractWhenApproving = LanguageExtension.i18n("Ativar contrato de fornecedor ao aprovar");

            public static readonly string ActivateCustomerCntWhenApproving = LanguageExtension.i18n("Ativar contrato de cliente ao aprovar");

            public static readonly string LinkDocIntoApprovedMeasurement = LanguageExtension.i18n("Vinc. Doc. em Medição Aprovada/Aguardando Faturamento");

            public static readonly string SetTitleInTheReportByMeasurement = LanguageExtension.i18n("Definir Título no Relatório Por Medição");

            public static readonly string ValueToConsiderLowOfDecimalBalance = LanguageExtension.i18n("Valor a considerar baixa de saldo decimal");

            public static readonly string ValueToConsiderLowOfDecimalQuantity = LanguageExtension.i18n("Valor a considerar baixa de quantidade decimal");

            public static readonly string ExtendToBillingDate = LanguageExtension.i18n("Prorrogar para data de faturamento");

            public static readonly string ReleaseDeliveryWhenApprovingContract = LanguageExtension.i18n("Liberar entrega ao aprovar contrato");

            public static readonly string ReleaseDeliveryWhenApprovingAdditive = LanguageExtension.i18n("Liberar entrega ao aprovar aditivo");

            public static readonly string NotCloseContractPendingDocLinked = LanguageExtension.i18n("Não encerrar contrato com pendência de documento vinculado");

            public static readonly string CloseSalesOrdersWhenClosingContract = LanguageExtension.i18n("Fechar automaticamente pedidos de venda ao encerrar o contrato");

            public static readonly string ClosePurchaseOrdersWhenClosingContract = LanguageExtension.i18n("Fechar automaticamente pedidos de compras ao encerrar o contrato");

            public static readonly string ChangeCostCenterOnContractLine = LanguageExtension.i18n("Alterar Centro de Custo na Linha do Contrato");

            public static readonly string CashFlowIncludeSupplierContract = LanguageExtension.i18n("Incluir contrato de fornecedor no fluxo de caixa");

            public static readonly string CashFlowIncludeSupplierContractDetail = LanguageExtension.i18n("Detalhar contrato de fornecedor");

            public static readonly string CashFlowIncludeCustomerContract = LanguageExtension.i18n("Incluir contrato de cliente no fluxo de caixa");

            public static readonly string CashFlowIncludeCustomerContractDetail = LanguageExtension.i18n("Detalhar contrato de cliente");

            public static readonly string GroupInvoiceByCustomer = LanguageExtension.i18n("Agrupar nota fiscal por cliente no faturamento do pedido");

            /// <summary>
            /// Same text as the ConsiderParameterReleaseInstallmentInProvision label in the Billing
            /// Supplier region, so the two labels read identically even though they describe
            /// different columns.
            /// </summary>
            public static readonly string ConsiderParameterReleaseInstallment = LanguageExtension.i18n("Considerar parâmetro \"Liberação de Parcelas\" no cadastro de parceiro de negócios");

            public static readonly string EditContractheaderFields = LanguageExtension.i18n("Editar campos do cabeçalho do contrato ativo");

            public static readonly string PurchaseRequestInSAP = LanguageExtension.i18n("Inserir solicitação de compra direto no SAP");

            public static readonly string UseTaxDeterminationIRFSAP = LanguageExtension.i18n("Utiliza Determinal de imposto Retido do SAP");

            public static readonly string ChangeTheDetailsOfTheContract = LanguageExtension.i18n("Alterar Os Detalhes Do Contrato");

            public static readonly string ChangeCenterCostInMensurement = LanguageExtension.i18n("Permitir editar centro de custo e projeto na medição");

            public static readonly string ChangeWithholdingTaxesInProvision = LanguageExtension.i18n("Alterar impostos retidos no lançamento da provisão da medição");

            public static readonly string RestrictContractByClassification = LanguageExtension.i18n("Restringir contrato por classificação");

            public static readonly string GuaranteeTaxDefault = LanguageExtension.i18n("Imposto padrão para retenção");

            public static readonly string CloseContractsWithBalance = LanguageExtension.i18n("Permitir encerrar contratos com saldo");

            public static readonly string FilterResponsibleWithCollaborator = LanguageExtension.i18n("Filtrar responsáveis com colaboradores vinculados");

            public static readonly string GeneratePurchaseOrderWhenAprovingMsr = LanguageExtension.i18n("Gerar pedido de compra ao aprovar medição");

            public static readonly string ConsiderBillingDateOnBilling = LanguageExtension.i18n("Considerar data de faturamento como data do documento e lançamento na liberação e faturamento");

            public static readonly string UsePriceListToAddProviderContracts = LanguageExtension.i18n("Considerar lista de preços para cadastro de contratos de fornecedor");

            public static readonly string UsePriceListToAddCustomerContracts = LanguageExtension.i18n("Considerar lista de preços para cadastro de contratos de cliente");

            public static readonly string UsePriceListToAddProviderAdditives = LanguageExtension.i18n("Considerar lista de preços para cadastro de aditivos de fornecedor");

            public static readonly string UsePriceListToAddCustomerAdditives = LanguageExtension.i18n("Considerar lista de preços para cadastro de aditivos de cliente");

            public static readonly string EnableAutomaticAlternativeNumber = LanguageExtension.i18n("Habilitar número alternativo automático");

            public static readonly string ConsiderDueDateOnReleaseInstGroup = LanguageExtension.i18n("Considerar data de vencimento na liberação de parcelas agrupadas");

            public static readonly string CopyContractLineToApportionment = LanguageExtension.i18n("Copiar linha do contrato para rateio");

            public static readonly string SetCenterCostInContractWhenSetInLine = LanguageExtension.i18n("Atribuir centro de custo no contrato ao informar na linha");

            /// <summary>
            /// Nine plain literals, not passed through i18n and identical to their column names;
            /// they stay the same whatever language is active.
            /// </summary>
            public static readonly string UserViewOnlyOwnDocuments = "UserViewOnlyOwnDocuments";

            public static readonly string WorkPlanRequired = "WorkPlanRequired";

            public static readonly string ProjectRequired = "ProjectRequired";

            public static readonly string CompanyLogoId = "CompanyLogoId";

            public static readonly string EnableScriptApproval = "EnableScriptApproval";

            public static readonly string PurchaseInvoiceDocNumber = "PurchaseInvoiceDocNumber";

            public static readonly string EnableCostCenterInDocument = "EnableCostCenterInDocument";

            public static readonly string PurchaseObjectType = "PurchaseObjectType";

            public static readonly string DimensionProject = "DimensionProject";

            /// <summary>
            /// From here the labels go through i18n again.
            /// </summary>
            public static readonly string UseServiceLayer = LanguageExtension.i18n("Utilizar Service Layer");

            public static readonly string ServiceLayerServer = LanguageExtension.i18n("Servidor Hana");

            /// <summary>
            /// Validate places this label into its length error as the first argument, followed by
            /// the field size, a line break and the current length.
            /// </summary>
            public static readonly string ProjectDesc = LanguageExtension.i18n("Descrição do campo projeto");

            public static readonly string WhsCodeDefault = LanguageExtension.i18n("Depósito padrão para fornecedor");

            public static readonly string ChangeWhsCodeInMensurement = LanguageExtension.i18n("Permitir editar depósito na medição");

            public static readonly string UseGroupNumFromMeasurement = LanguageExtension.i18n("Uti. cond. pag. da medição");

            public static readonly string AlwaysUseGroupNumFromMsr = LanguageExtension.i18n("Sempre utilizar con. pag. da medição");

            public static readonly string UseUnitContratSale = LanguageExtension.i18n("Considerar unidade do contrato na venda");

            public static readonly string EditMeasurementDiscountLine = LanguageExtension.i18n("Editar desconto na linha da medição");

            public static readonly string ForceCustomerAltNumber = LanguageExtension.i18n("Obrigatório Nº alternativo em contrato de cliente");

            public static readonly string NotRepeatCustAltNumber = LanguageExtension.i18n("Não repetir Nº alternativo em contrato de cliente");

            public static readonly string EnableUsageMarketingDocuments = LanguageExtension.i18n("Habilitar utilização nos documentos de marketing");

            public static readonly string RevenueTypeDefault = LanguageExtension.i18n("Tipo de receita padrão (informativo de venda)");

            public static readonly string UseAutomaticInstallmentBilling = LanguageExtension.i18n("Utiliza processo de faturamento automático de itens parcelados");

            /// <summary>
            /// Validate names this label in the error it throws for a negative DaysBeforeDueToBill.
            /// </summary>
            public static readonly string DaysBeforeDueToBill = LanguageExtension.i18n("Dias para faturar antes do vencimento");
            
            public static readonly string DateDeliveryByLeadTime = LanguageExtension.i18n("Entrega com base em LeadTime");

            public static readonly string SaveCommentsAsHeader = LanguageExtension.i18n("Gravar comentários das req. de compra/NF como obs. iniciais");

            public static readonly string ShowBudgetValue = LanguageExtension.i18n("Exibir valor do orçamento para o ano corrente");

            public static readonly string AllowChooseAcctCode = LanguageExtension.i18n("Permitir selecionar conta contábil de despesa");

            /// <summary>
            /// Mentions ValueToConsiderLowOfDecimalBalance, but the two settings are separate
            /// columns read through their own properties.
            /// </summary>
            public static readonly string CleanFraction = LanguageExtension.i18n("Zerar dízima ao distratar linha onde o novo saldo seja igual ou inferior ao valor a considerar baixa de saldo decimal");

            public static readonly string ConsiderCntInGroupInvoice = LanguageExtension.i18n("Considerar contrato ao agrupar nota fiscal por cliente no faturamento do pedido");

            public static readonly string ConsiderContractGroupingParameter = LanguageExtension.i18n("Considere parâmetro de agrupamento do contrato");

            public static readonly string BillingSystemCurrency = LanguageExtension.i18n("Utiliza o processo de Faturamento na moeda do sistema");

            public static readonly string AddDestinationDocumentOnApprove = LanguageExtension.i18n("Adicionar documento de destino ao aprovar");

            public static readonly string UseBillingCalculation = LanguageExtension.i18n("Utilizar faturamento calculado");

            public static readonly string MiniumDaysToRequest = LanguageExtension.i18n("Dias mínimo para solicitação");

            public static readonly string CloseCntWhenAddConclusionDisag = LanguageExtension.i18n("Encerrar contrato sem saldo ao realizar distrato de conclusão");

            public static readonly string ReportServerAddress = LanguageExtension.i18n("Servidor");

            public static readonly string CalcDaysProratedFromLastInst = LanguageExtension.i18n("Sugerir qtd, Nº de parcelas e dias pro rata para última parcela conforme vencimento base e data de fim do contrato (fat. parcelado)");

            /// <summary>
            /// The e-mail labels are short field names; ValidateEmailFields writes its own fixed
            /// messages and does not use these labels.
            /// </summary>
            public static readonly string EmailSmtp = LanguageExtension.i18n("Smtp");

            public static readonly string EmailPort = LanguageExtension.i18n("Porta");

            public static readonly string Email = LanguageExtension.i18n("E-mail");

            public static readonly string EmailPassword = LanguageExtension.i18n("Senha");

            public static readonly string EmailSsl = LanguageExtension.i18n("SSL");

            public static readonly string EmailCopy = LanguageExtension.i18n("E-mail Secundário");

            public static readonly string EmailUseDefaultCredentials = LanguageExtension.i18n("Credenciais Padrão");

            public static readonly string AuthType = LanguageExtension.i18n("Tipo de Autenticação");

            public static readonly string OAuthProvider = LanguageExtension.i18n("Provedor OAuth");

            public static readonly string OAuthClientId = LanguageExtension.i18n("Client ID");

            public static readonly string OAuthClientSecret = LanguageExtension.i18n("Client Secret");

            public static readonly string OAuthTenantId = LanguageExtension.i18n("Tenant ID");

            public static readonly string OAuthRefreshToken = LanguageExtension.i18n("Token de Renovação");

            public static readonly string OAuthAccount = LanguageExtension.i18n("Conta Conectada");

            public static readonly string OAuthAuthorizedAt = LanguageExtension.i18n("Autorizado em");

            public static readonly string LastSendErrorAt = LanguageExtension.i18n("Falha no último envio automático em");

            public static readonly string LastSendError = LanguageExtension.i18n("Falha no último envio automático");

            public static readonly string UpdateContractPendingApproval = LanguageExtension.i18n("Permitir alterar contrato com status Pendente de Aprovação");

            public static readonly string EnableItemGroupInBranch = LanguageExtension.i18n("Habilitar grupo de itens por filial");

            public static readonly string UseDflWhsBranch = LanguageExtension.i18n("Usar depósito padrão da filial");

            public static readonly string EnableContract = LanguageExtension.i18n("Habilitar Contrato Web");

            public static readonly string RequireProjectOnQuotation = LanguageExtension.i18n("Obrigar Projeto na Cotação");

            /// <summary>
            /// Split over two lines only for width; still a single i18n call.
            /// </summary>
            public static readonly string ShowBranchChargesAssignedToConnectedSapUser =
                LanguageExtension.i18n("Adm. de Encargos - Mostra os encargos das filiais atribuidas ao usuário Sap conectado");

            public static readonly string ProductSaleReportType = LanguageExtension.i18n("Informativo de Venda Por");

            public static readonly string NotChangeContractStatusWhenAddPartialDisag = LanguageExtension.i18n("Não alterar o status do contrato ao realizar distrato parcial");

            public static readonly string DoNotViewCntLineDisTotal = LanguageExtension.i18n("Não visualizar itens com distrato total durante visualização e edição do contrato");

            public static readonly string DoNotViewCntLineWithoutBalance = LanguageExtension.i18n("Não visualizar itens sem saldo (exceto itens calculados) durante visualização e edição do contrato");

            public static readonly string SendClientNameUpdatedToDocMark = LanguageExtension.i18n("Enviar o nome do cliente atualizado buscando do cadastro do parceiro de negócio");

            public static readonly string DoNotCloseSalesQuotationLines = LanguageExtension.i18n("Não fechar as linhas da cotação na copia para Contratos ou aditivos");

            public static readonly string SendProviderNameUpdatedToDocMark = LanguageExtension.i18n("Enviar o nome do fornecedor atualizado buscando do cadastro do parceiro de negócio");

            public static readonly string DimensionForBudgetPlanIntegration = LanguageExtension.i18n("Dimensão para integração de plano orçamentário");
            
            public static readonly string UseBlockingCenterCost = LanguageExtension.i18n("Utilizar bloqueio de centro de custo");

            public static readonly string UseProcessMeasurementAdjustment = LanguageExtension.i18n("Utilizar processo de ajuste de medições (Pedido X Nota de Entrada)");

            public static readonly string RestrictAccessByClassification = LanguageExtension.i18n("Restringir acesso por classificação");

            public static readonly string RestrictAdditiveByClassification = LanguageExtension.i18n("Restringir aditivo por classificação");

            public static readonly string RestrictDownPaymentByClassification = LanguageExtension.i18n("Restringir adiantamento por classificação");

            public static readonly string RestrictMeasurementByClassification = LanguageExtension.i18n("Restringir medição por classificação");

            public static readonly string RestrictDisagreementByClassification = LanguageExtension.i18n("Restringir distrato por classificação");

            public static readonly string RestrictGuaranteeByClassification = LanguageExtension.i18n("Restringir retenção por classificação");

            public static readonly string RestrictCntModificationByClassification = LanguageExtension.i18n("Restringir alteração contratual por classificação");

            public static readonly string RestrictDocMeasurementByClassification = LanguageExtension.i18n("Restringir documento de medição por classificação");

            public static readonly string RestrictApprovalByClassification = LanguageExtension.i18n("Restringir acesso na aprovação (Aprovações - Adm de Contratos)");

            public static readonly string ReleaseServWhenActiveProviderContract = LanguageExtension.i18n("Liberar serviço ao ativar contrato de fornecedor");

            public static readonly string ReleaseServWhenActiveCustomerContract = LanguageExtension.i18n("Liberar serviço ao ativar contrato de cliente");

            public static readonly string ReleaseServWhenApprovedProviderAdditive = LanguageExtension.i18n("Liberar serviço ao aprovar aditivo de fornecedor");

            public static readonly string ReleaseServWhenApprovedCustomerAdditive = LanguageExtension.i18n("Liberar serviço ao aprovar aditivo de cliente");

            public static readonly string UseDocumentApprovalProcess = LanguageExtension.i18n("Utilizar o processo de Aprovação de Documento");

            public static readonly string AllowIncludeItemsInMsrListItems = LanguageExtension.i18n("Permitir incluir itens durante medição contratual (Processo Lista de Itens)");

            public static readonly string NotCreateCntForInactiveCustomer = LanguageExtension.i18n("Não permitir criar contratos para cliente inativo");

            public static readonly string NotCreateCntForInactiveProvider = LanguageExtension.i18n("Não permitir criar contratos para fornecedor inativo");

            public static readonly string ClosePurchaseRequestOnSap = LanguageExtension.i18n("Fechar solicitação de compra (SAP)");

            public static readonly string UseMonthYearDueDateInCalcBilling = LanguageExtension.i18n("Informar mês/ano vencimento no filtro de contratos (Fat. Calculado)");

            public static readonly string NotAllowItemCalcWithValueZero = LanguageExtension.i18n("Não liberar itens calculados com valor zero no processo de faturamento calculado");

            public static readonly string UsePartnerFromMsrToCreatSalesDocMark = LanguageExtension.i18n("Faturamento padrão - Utilizar o parceiro de negócio da medição para gerar pedido e nota de saída");

            public static readonly string UseMonthYearDueDateInCondMeasurement = LanguageExtension.i18n("Informar mês/ano vencimento no filtro de contratos (Cobrança de Condomínio)");

            public static readonly string CheckIfExistInvoiceWhenBill = LanguageExtension.i18n("Verificar se nota fiscal de saída foi emitida ao realizar faturamento");

            public static readonly string UpdateRemarksOnOrderWhenBill = LanguageExtension.i18n("Atualizar observações iniciais e finais no pedido ao faturar");

            public static readonly string InformDefaultReasonForCancellation = LanguageExtension.i18n("Obrigar informar motivo padrão para cancelamento de medição e distrato contratual");

            public static readonly string NotGroupItemOnQuotation = LanguageExtension.i18n("Não utilizar o agrupamento por solicitação/item ao selecionar os itens da cotação");

            public static readonly string NotChangeDocParamsWithContractActived = LanguageExtension.i18n("Não permitir alterar flags dos tipos de documentos após contrato ativo (Aba Documentos)");

            public static readonly string AllowEditPurchaseRequestAndOrderApproved = LanguageExtension.i18n("Permitir a edição de solicitação e pedido de compra com status aprovado");

            public static readonly string SetContractLinesOnServiceAdditives = LanguageExtension.i18n("No aditivo de serviço, incluir automaticamente todos os itens ativos com a mesma configuração do contrato");

            public static readonly string UseEquipmentControlInCustomerContracts = LanguageExtension.i18n("Utilizar controle de equipamentos em contratos de cliente");

            public static readonly string CreateQuerySearchingForSapStandardItemSerialNumber = LanguageExtension.i18n("Criar consulta buscando número de série do item padrão SAP");
            #region V12

            /// <summary>
            /// The V12 descriptions down to AllowAdjustmentInContractWithAprovedMsr are plain
            /// literals without i18n, so they stay in the language they are written in; the region
            /// switches back to i18n for the two payload labels.
            /// </summary>
            public static readonly string AllowApproverViewReqAndApprovedDoc = "Permitir que um aprovador veja todos os documentos solicitados e aprovados";

            public static readonly string MaxDowntime = "Tempo Máximo de Inatividade";

            public static readonly string UseDocNumberSerieWhenAllowOrder = "Considerar número de série para pedido de venda na liberação do faturamento";

            public static readonly string UseMsrDateAddAsPurchaseOrderDocDate = "Utilizar a data de lançamento da medição como data de lançamento e documento do pedido de compra";

            /// <summary>
            /// HookName and HookId are short literals, shorter than the column names they describe.
            /// </summary>
            public static readonly string ContractWebHookName = "HookName";

            public static readonly string ContractWebHookId = "HookId";

            public static readonly string AllowCancelPendingPurchaseOrder = "Permitir cancelar pedido de compra pendente";

            public static readonly string AllowCancelPendingPurchaseRequester = "Permitir cancelar solicitação de compra pendente";

            public static readonly string ConsiderCalculatedQuantityWhenReleasing = "Ao liberar faturamento, considerar a quantidade calculada conforme percentual de rateio";

            public static readonly string AllowAdjustmentInContractWithAprovedMsr = "Permitir reajuste contratual em contratos contendo medições com status aprovado";

            public static readonly string SaveServiceLayerPayload = LanguageExtension.i18n("Salvar Service Layer Payload");

            public static readonly string ServiceLayerPayloadPath = LanguageExtension.i18n("Caminho Service Layer Payload");

            #endregion
            #region Billing Supplier

            /// <summary>
            /// Billing Supplier labels go through i18n like most of the others.
            /// </summary>
            public static readonly string ConsiderBillingDateOnBillingSupplier = LanguageExtension.i18n("Considerar data de faturamento como data do documento e data de lançamento na liberação e provisão (Obs: Documentos não agrupados)");

            public static readonly string GroupProvisionByPartner = LanguageExtension.i18n("Agrupar nota fiscal por fornecedor na provisão do pedido");

            /// <summary>
            /// Same text as the ConsiderParameterReleaseInstallment label, for a different column.
            /// </summary>
            public static readonly string ConsiderParameterReleaseInstallmentInProvision = LanguageExtension.i18n("Considerar parâmetro \"Liberação de Parcelas\" no cadastro de parceiro de negócios");

            public static readonly string ConsiderCntInGroupProvision = LanguageExtension.i18n("Considerar contrato ao agrupar nota fiscal por fornecedor");

            #endregion Billing Supplier

            public static readonly string AllowEditInvoiceNumberInBilledDoc = LanguageExtension.i18n("Permitir alterar nota fiscal em documento faturado");

            public static readonly string AdvancePaymentAndTaxWithheld = LanguageExtension.i18n("Contabilizar adiantamento e imposto retido");

            public static readonly string BlockPreMeasurementChange = LanguageExtension.i18n("Bloquear alterações no valor de pré-medição ao lançar medição");

            public static readonly string ConsiderContractPaymentMethodOnRelease = LanguageExtension.i18n("Considerar forma de pagamento do contrato na liberação mesmo quando houver doc. marketing vinculado ao contrato");
        }
        #endregion

        #region Fields

        /// <summary>
        /// Only field built with the seven-argument constructor; the 11, 0, true and true arguments
        /// are passed as given, and their meaning is defined by TableAdapterField.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        /// <summary>
        /// Integer; CompanyFromEnum reinterprets the value read from it.
        /// </summary>
        private TableAdapterField m_CompanyFromId = new TableAdapterField(FieldsName.CompanyFromId, FieldsDescription.CompanyFromId, DbType.Int32);
        /// <summary>
        /// The overload with a DbType and no size is used for every Boolean, Int32 and DateTime
        /// field in this class.
        /// </summary>
        private TableAdapterField m_IsMandatoryDimensionContract = new TableAdapterField(FieldsName.IsMandatoryDimensionContract, FieldsDescription.IsMandatoryDimensionContract, DbType.Boolean);
        private TableAdapterField m_LockMeasurementDocDate = new TableAdapterField(FieldsName.LockMeasurementDocDate, FieldsDescription.LockMeasurementDocDate, DbType.Boolean);
        private TableAdapterField m_TransValidation = new TableAdapterField(FieldsName.TransValidation, FieldsDescription.TransValidation, DbType.Boolean);

        private TableAdapterField m_CheckUnitMeasureItem = new TableAdapterField(FieldsName.CheckUnitMeasureItem, FieldsDescription.CheckUnitMeasureItem, DbType.Boolean);

        private TableAdapterField m_AllowProvisionOfRetentionsUnrelated = new TableAdapterField(FieldsName.AllowProvisionOfRetentionsUnrelated, FieldsDescription.AllowProvisionOfRetentionsUnrelated, DbType.Boolean);

        private TableAdapterField m_ShowDownPaysByContract = new TableAdapterField(FieldsName.ShowDownPaysByContract, FieldsDescription.ShowDownPaysByContract, DbType.Boolean);

        private TableAdapterField m_UseTaxLogon = new TableAdapterField(FieldsName.UseTaxLogon, FieldsDescription.UseTaxLogon, DbType.Boolean);

        private TableAdapterField m_ContractForceDisapprovalReason = new TableAdapterField(FieldsName.ContractForceDisapprovalReason, FieldsDescription.ContractForceDisapprovalReason, DbType.Boolean);
        private TableAdapterField m_AdditiveForceDisapprovalReason = new TableAdapterField(FieldsName.AdditiveForceDisapprovalReason, FieldsDescription.AdditiveForceDisapprovalReason, DbType.Boolean);
        private TableAdapterField m_DownPayForceDisapprovalReason = new TableAdapterField(FieldsName.DownPayForceDisapprovalReason, FieldsDescription.DownPayForceDisapprovalReason, DbType.Boolean);
        private TableAdapterField m_DisagreementForceDisapprovalReason = new TableAdapterField(FieldsName.DisagreementForceDisapprovalReason, FieldsDescription.DisagreementForceDisapprovalReason, DbType.Boolean);
        private TableAdapterField m_MsrForceDisapprovalReason = new TableAdapterField(FieldsName.MsrForceDisapprovalReason, FieldsDescription.MsrForceDisapprovalReason, DbType.Boolean);
        private TableAdapterField m_GuaranteeForceDisapprovalReason = new TableAdapterField(FieldsName.GuaranteeForceDisapprovalReason, FieldsDescription.GuaranteeForceDisapprovalReason, DbType.Boolean);

        /// <summary>
        /// Decimal fields pass DbType.Decimal plus 18 and 6; the two other decimal fields use the
        /// same pair.
        /// </summary>
        private TableAdapterField m_ValueDiffAllowAdjustment = new TableAdapterField(FieldsName.ValueDiffAllowAdjustment, FieldsDescription.ValueDiffAllowAdjustment, DbType.Decimal, 18, 6);
       
        private TableAdapterField m_HideCostCenter = new TableAdapterField(FieldsName.HideCostCenter, FieldsDescription.HideCostCenter, DbType.Boolean);

        private TableAdapterField m_ProjectInContract = new TableAdapterField(FieldsName.ProjectInContract, FieldsDescription.ProjectInContract, DbType.Boolean);

        private TableAdapterField m_RestrictContractByProject = new TableAdapterField(FieldsName.RestrictContractByProject, FieldsDescription.RestrictContractByProject, DbType.Boolean);

        private TableAdapterField m_CustomerUsageId = new TableAdapterField(FieldsName.CustomerUsageId, FieldsDescription.CustomerUsageId, DbType.Int32);

        private TableAdapterField m_SupplierUsageId = new TableAdapterField(FieldsName.SupplierUsageId, FieldsDescription.SupplierUsageId, DbType.Int32);

        private TableAdapterField m_EnableFreightAdditionalExpenses = new TableAdapterField(FieldsName.EnableFreightAdditionalExpenses, FieldsDescription.EnableFreightAdditionalExpenses, DbType.Boolean);

        private TableAdapterField m_AdditionalExpCodeFreight = new TableAdapterField(FieldsName.AdditionalExpCodeFreight, FieldsDescription.AdditionalExpCodeFreight, DbType.Int32);

        private TableAdapterField m_ContractFromQuotation = new TableAdapterField(FieldsName.ContractFromQuotation, FieldsDescription.ContractFromQuotation, DbType.Boolean);

        private TableAdapterField m_GroupApportionmentItem = new TableAdapterField(FieldsName.GroupApportionmentItem, FieldsDescription.GroupApportionmentItem, DbType.Boolean);

        private TableAdapterField m_UsageOfFreight = new TableAdapterField(FieldsName.UsageOfFreight, FieldsDescription.UsageOfFreight, DbType.Int32);

        /// <summary>
        /// Text fields use the overload that takes a number instead of a DbType; for ProjectDesc
        /// and the e-mail and service layer fields that number comes back as Size in the length
        /// checks, and here it is 20.
        /// </summary>
        private TableAdapterField m_FreightItem = new TableAdapterField(FieldsName.FreightItem, FieldsDescription.FreightItem, 20);

        private TableAdapterField m_AllowChangeTaxesApproveMeasurement = new TableAdapterField(FieldsName.AllowChangeTaxesApproveMeasurement, FieldsDescription.AllowChangeTaxesApproveMeasurement, DbType.Boolean);

        private TableAdapterField m_GenerateRetainedTaxProvision = new TableAdapterField(FieldsName.GenerateRetainedTaxProvision, FieldsDescription.GenerateRetainedTaxProvision, DbType.Boolean);

        private TableAdapterField m_CreateContractAutomatic = new TableAdapterField(FieldsName.CreateContractAutomatic, FieldsDescription.CreateContractAutomatic, DbType.Boolean);

        private TableAdapterField m_ActivateContractWhenApproving = new TableAdapterField(FieldsName.ActivateContractWhenApproving, FieldsDescription.ActivateContractWhenApproving, DbType.Boolean);

        private TableAdapterField m_ActivateCustomerCntWhenApproving = new TableAdapterField(FieldsName.ActivateCustomerCntWhenApproving, FieldsDescription.ActivateCustomerCntWhenApproving, DbType.Boolean);

        private TableAdapterField m_LinkDocIntoApprovedMeasurement = new TableAdapterField(FieldsName.LinkDocIntoApprovedMeasurement, FieldsDescription.LinkDocIntoApprovedMeasurement, DbType.Boolean);

        private TableAdapterField m_ValueToConsiderLowOfDecimalBalance = new TableAdapterField(FieldsName.ValueToConsiderLowOfDecimalBalance, FieldsDescription.ValueToConsiderLowOfDecimalBalance, DbType.Decimal, 18, 6);

        /// <summary>
        /// Text field of size 100; no length check reads it in this class.
        /// </summary>
        private TableAdapterField m_SetTitleInTheReportByMeasurement = new TableAdapterField(FieldsName.SetTitleInTheReportByMeasurement, FieldsDescription.SetTitleInTheReportByMeasurement, 100);

        private TableAdapterField m_ValueToConsiderLowOfDecimalQuantity = new TableAdapterField(FieldsName.ValueToConsiderLowOfDecimalQuantity, FieldsDescription.ValueToConsiderLowOfDecimalQuantity, DbType.Decimal, 18, 6);

        private TableAdapterField m_ExtendToBillingDate = new TableAdapterField(FieldsName.ExtendToBillingDate, FieldsDescription.ExtendToBillingDate, DbType.Boolean);

        private TableAdapterField m_ReleaseDeliveryWhenApprovingContract = new TableAdapterField(FieldsName.ReleaseDeliveryWhenApprovingContract, FieldsDescription.ReleaseDeliveryWhenApprovingContract, DbType.Boolean);
        private TableAdapterField m_ReleaseDeliveryWhenApprovingAdditive = new TableAdapterField(FieldsName.ReleaseDeliveryWhenApprovingAdditive, FieldsDescription.ReleaseDeliveryWhenApprovingAdditive, DbType.Boolean);
        private TableAdapterField m_NotCloseContractPendingDocLinked = new TableAdapterField(FieldsName.NotCloseContractPendingDocLinked, FieldsDescription.NotCloseContractPendingDocLinked, DbType.Boolean);
        private TableAdapterField m_CloseSalesOrdersWhenClosingContract = new TableAdapterField(FieldsName.CloseSalesOrdersWhenClosingContract, FieldsDescription.CloseSalesOrdersWhenClosingContract, DbType.Boolean);
        private TableAdapterField m_ClosePurchaseOrdersWhenClosingContract = new TableAdapterField(FieldsName.ClosePurchaseOrdersWhenClosingContract, FieldsDescription.ClosePurchaseOrdersWhenClosingContract, DbType.Boolean);
        private TableAdapterField m_ChangeCostCenterOnContractLine = new TableAdapterField(FieldsName.ChangeCostCenterOnContractLine, FieldsDescription.ChangeCostCenterOnContractLine, DbType.Boolean);

        private TableAdapterField m_CashFlowIncludeSupplierContract = new TableAdapterField(FieldsName.CashFlowIncludeSupplierContract, FieldsDescription.CashFlowIncludeSupplierContract, DbType.Boolean);
        private TableAdapterField m_CashFlowIncludeSupplierContractDetail = new TableAdapterField(FieldsName.CashFlowIncludeSupplierContractDetail, FieldsDescription.CashFlowIncludeSupplierContractDetail, DbType.Boolean);
        private TableAdapterField m_CashFlowIncludeCustomerContract = new TableAdapterField(FieldsName.CashFlowIncludeCustomerContract, FieldsDescription.CashFlowIncludeCustomerContract, DbType.Boolean);
        private TableAdapterField m_CashFlowIncludeCustomerContractDetail = new TableAdapterField(FieldsName.CashFlowIncludeCustomerContractDetail, FieldsDescription.CashFlowIncludeCustomerContractDetail, DbType.Boolean);

        private TableAdapterField m_GroupInvoiceByCustomer = new TableAdapterField(FieldsName.GroupInvoiceByCustomer, FieldsDescription.GroupInvoiceByCustomer, DbType.Boolean);

        private TableAdapterField m_ConsiderParameterReleaseInstallment = new TableAdapterField(FieldsName.ConsiderParameterReleaseInstallment, FieldsDescription.ConsiderParameterReleaseInstallment, DbType.Boolean);

        private TableAdapterField m_EditContractheaderFields = new TableAdapterField(FieldsName.EditContractheaderFields, FieldsDescription.EditContractheaderFields, DbType.Boolean);

        private TableAdapterField m_PurchaseRequestInSAP = new TableAdapterField(FieldsName.PurchaseRequestInSAP, FieldsDescription.PurchaseRequestInSAP, DbType.Boolean);

        private TableAdapterField m_UseTaxDeterminationIRFSAP = new TableAdapterField(FieldsName.UseTaxDeterminationIRFSAP, FieldsDescription.UseTaxDeterminationIRFSAP, DbType.Boolean);

        private TableAdapterField m_ChangeTheDetailsOfTheContract = new TableAdapterField(FieldsName.ChangeTheDetailsOfTheContract, FieldsDescription.ChangeTheDetailsOfTheContract, DbType.Boolean);

        private TableAdapterField m_ChangeCenterCostInMensurement = new TableAdapterField(FieldsName.ChangeCenterCostInMensurement, FieldsDescription.ChangeCenterCostInMensurement, DbType.Boolean);

        private TableAdapterField m_ChangeWithholdingTaxesInProvision = new TableAdapterField(FieldsName.ChangeWithholdingTaxesInProvision, FieldsDescription.ChangeWithholdingTaxesInProvision, DbType.Boolean);

        private TableAdapterField m_RestrictContractByClassification = new TableAdapterField(FieldsName.RestrictContractByClassification, FieldsDescription.RestrictContractByClassification, DbType.Boolean);

        /// <summary>
        /// Text field of size 10, with no length check in this class.
        /// </summary>
        private TableAdapterField m_GuaranteeTaxDefault = new TableAdapterField(FieldsName.GuaranteeTaxDefault, FieldsDescription.GuaranteeTaxDefault, 10);

        private TableAdapterField m_CloseContractsWithBalance = new TableAdapterField(FieldsName.CloseContractsWithBalance, FieldsDescription.CloseContractsWithBalance, DbType.Boolean);

        private TableAdapterField m_FilterResponsibleWithCollaborator = new TableAdapterField(FieldsName.FilterResponsibleWithCollaborator, FieldsDescription.FilterResponsibleWithCollaborator, DbType.Boolean);

        private TableAdapterField m_GeneratePurchaseOrderWhenAprovingMsr = new TableAdapterField(FieldsName.GeneratePurchaseOrderWhenAprovingMsr, FieldsDescription.GeneratePurchaseOrderWhenAprovingMsr, DbType.Boolean);

        private TableAdapterField m_ConsiderBillingDateOnBilling = new TableAdapterField(FieldsName.ConsiderBillingDateOnBilling, FieldsDescription.ConsiderBillingDateOnBilling, DbType.Boolean);

        private TableAdapterField m_UsePriceListToAddProviderContracts = new TableAdapterField(FieldsName.UsePriceListToAddProviderContracts, FieldsDescription.UsePriceListToAddProviderContracts, DbType.Boolean);
        private TableAdapterField m_UsePriceListToAddCustomerContracts = new TableAdapterField(FieldsName.UsePriceListToAddCustomerContracts, FieldsDescription.UsePriceListToAddCustomerContracts, DbType.Boolean);
        private TableAdapterField m_UsePriceListToAddProviderAdditives = new TableAdapterField(FieldsName.UsePriceListToAddProviderAdditives, FieldsDescription.UsePriceListToAddProviderAdditives, DbType.Boolean);
        private TableAdapterField m_UsePriceListToAddCustomerAdditives = new TableAdapterField(FieldsName.UsePriceListToAddCustomerAdditives, FieldsDescription.UsePriceListToAddCustomerAdditives, DbType.Boolean);

        private TableAdapterField m_EnableAutomaticAlternativeNumber = new TableAdapterField(FieldsName.EnableAutomaticAlternativeNumber, FieldsDescription.EnableAutomaticAlternativeNumber, DbType.Boolean);

        private TableAdapterField m_ConsiderDueDateOnReleaseInstGroup = new TableAdapterField(FieldsName.ConsiderDueDateOnReleaseInstGroup, FieldsDescription.ConsiderDueDateOnReleaseInstGroup, DbType.Boolean);
        private TableAdapterField m_CopyContractLineToApportionment = new TableAdapterField(FieldsName.CopyContractLineToApportionment, FieldsDescription.CopyContractLineToApportionment, DbType.Boolean);

        private TableAdapterField m_SetCenterCostInContractWhenSetInLine = new TableAdapterField(FieldsName.SetCenterCostInContractWhenSetInLine, FieldsDescription.SetCenterCostInContractWhenSetInLine, DbType.Boolean);

        private TableAdapterField m_UserViewOnlyOwnDocuments = new TableAdapterField(FieldsName.UserViewOnlyOwnDocuments, FieldsDescription.UserViewOnlyOwnDocuments, DbType.Boolean);

        private TableAdapterField m_WorkPlanRequired = new TableAdapterField(FieldsName.WorkPlanRequired, FieldsDescription.WorkPlanRequired, DbType.Boolean);

        private TableAdapterField m_ProjectRequired = new TableAdapterField(FieldsName.ProjectRequired, FieldsDescription.ProjectRequired, DbType.Boolean);

        private TableAdapterField m_CompanyLogoId = new TableAdapterField(FieldsName.CompanyLogoId, FieldsDescription.CompanyLogoId, DbType.Int32);

        private TableAdapterField m_EnableScriptApproval = new TableAdapterField(FieldsName.EnableScriptApproval, FieldsDescription.EnableScriptApproval, DbType.Boolean);

        private TableAdapterField m_PurchaseInvoiceDocNumber = new TableAdapterField(FieldsName.PurchaseInvoiceDocNumber, FieldsDescription.PurchaseInvoiceDocNumber, DbType.Int32);

        private TableAdapterField m_EnableCostCenterInDocument = new TableAdapterField(FieldsName.EnableCostCenterInDocument, FieldsDescription.EnableCostCenterInDocument, DbType.Boolean);

        private TableAdapterField m_PurchaseObjectType = new TableAdapterField(FieldsName.PurchaseObjectType, FieldsDescription.PurchaseObjectType, DbType.Int32);

        private TableAdapterField m_DimensionProject = new TableAdapterField(FieldsName.DimensionProject, FieldsDescription.DimensionProject, DbType.Boolean);

        private TableAdapterField m_UseServiceLayer = new TableAdapterField(FieldsName.UseServiceLayer, FieldsDescription.UseServiceLayer, DbType.Boolean);

        /// <summary>
        /// Size 100, read back by ValidaServiceLayerFields as the limit for ServiceLayerServer.
        /// </summary>
        private TableAdapterField m_ServiceLayerServer = new TableAdapterField(FieldsName.ServiceLayerServer, FieldsDescription.ServiceLayerServer, 100);

        /// <summary>
        /// Size 20: a ProjectDesc of 21 characters makes Validate throw, reporting size 20 and
        /// current length 21.
        /// </summary>
        private TableAdapterField m_ProjectDesc = new TableAdapterField(FieldsName.ProjectDesc, FieldsDescription.ProjectDesc, 20);

        private TableAdapterField m_WhsCodeDefault = new TableAdapterField(FieldsName.WhsCodeDefault, FieldsDescription.WhsCodeDefault, 20);
        private TableAdapterField m_ChangeWhsCodeInMensurement = new TableAdapterField(FieldsName.ChangeWhsCodeInMensurement, FieldsDescription.ChangeWhsCodeInMensurement, DbType.Boolean);

        private TableAdapterField m_UseGroupNumFromMeasurement = new TableAdapterField(FieldsName.UseGroupNumFromMeasurement, FieldsDescription.UseGroupNumFromMeasurement, DbType.Boolean);

        private TableAdapterField m_AlwaysUseGroupNumFromMsr = new TableAdapterField(FieldsName.AlwaysUseGroupNumFromMsr, FieldsDescription.AlwaysUseGroupNumFromMsr, DbType.Boolean);

        private TableAdapterField m_UseUnitContratSale = new TableAdapterField(FieldsName.UseUnitContratSale, FieldsDescription.UseUnitContratSale, DbType.Boolean);

        private TableAdapterField m_EditMeasurementDiscountLine = new TableAdapterField(FieldsName.EditMeasurementDiscountLine, FieldsDescription.EditMeasurementDiscountLine, DbType.Boolean);

        private TableAdapterField m_ForceCustomerAltNumber = new TableAdapterField(FieldsName.ForceCustomerAltNumber, FieldsDescription.ForceCustomerAltNumber, DbType.Boolean);
        private TableAdapterField m_NotRepeatCustAltNumber = new TableAdapterField(FieldsName.NotRepeatCustAltNumber, FieldsDescription.NotRepeatCustAltNumber, DbType.Boolean);

        private TableAdapterField m_EnableUsageMarketingDocuments = new TableAdapterField(FieldsName.EnableUsageMarketingDocuments, FieldsDescription.EnableUsageMarketingDocuments, DbType.Boolean);

        private TableAdapterField m_RevenueTypeDefault = new TableAdapterField(FieldsName.RevenueTypeDefault, FieldsDescription.RevenueTypeDefault, DbType.Int32);

        private TableAdapterField m_UseAutomaticInstallmentBilling = new TableAdapterField(FieldsName.UseAutomaticInstallmentBilling, FieldsDescription.UseAutomaticInstallmentBilling, DbType.Boolean);

        /// <summary>
        /// Int32 field; Validate accepts 0 and every positive value.
        /// </summary>
        private TableAdapterField m_DaysBeforeDueToBill = new TableAdapterField(FieldsName.DaysBeforeDueToBill, FieldsDescription.DaysBeforeDueToBill, DbType.Int32);

        private TableAdapterField m_DateDeliveryByLeadTime = new TableAdapterField(FieldsName.DateDeliveryByLeadTime, FieldsDescription.DateDeliveryByLeadTime, DbType.Boolean);

        private TableAdapterField m_SaveCommentsAsHeader = new TableAdapterField(FieldsName.SaveCommentsAsHeader, FieldsDescription.SaveCommentsAsHeader, DbType.Boolean);

        private TableAdapterField m_ShowBudgetValue = new TableAdapterField(FieldsName.ShowBudgetValue, FieldsDescription.ShowBudgetValue, DbType.Boolean);

        private TableAdapterField m_AllowChooseAcctCode = new TableAdapterField(FieldsName.AllowChooseAcctCode, FieldsDescription.AllowChooseAcctCode, DbType.Boolean);

        private TableAdapterField m_CleanFraction = new TableAdapterField(FieldsName.CleanFraction, FieldsDescription.CleanFraction, DbType.Boolean);

        private TableAdapterField m_ConsiderCntInGroupInvoice = new TableAdapterField(FieldsName.ConsiderCntInGroupInvoice, FieldsDescription.ConsiderCntInGroupInvoice, DbType.Boolean);

        private TableAdapterField m_ConsiderContractGroupingParameter = new TableAdapterField(FieldsName.ConsiderContractGroupingParameter, FieldsDescription.ConsiderContractGroupingParameter, DbType.Boolean);

        private TableAdapterField m_BillingSystemCurrency = new TableAdapterField(FieldsName.BillingSystemCurrency, FieldsDescription.BillingSystemCurrency, DbType.Boolean);

        private TableAdapterField m_AddDestinationDocumentOnApprove = new TableAdapterField(FieldsName.AddDestinationDocumentOnApprove, FieldsDescription.AddDestinationDocumentOnApprove, DbType.Boolean);

        private TableAdapterField m_UseBillingCalculation = new TableAdapterField(FieldsName.UseBillingCalculation, FieldsDescription.UseBillingCalculation, DbType.Boolean);

        /// <summary>
        /// Int32 field with no range check in this class, unlike DaysBeforeDueToBill.
        /// </summary>
        private TableAdapterField m_MiniumDaysToRequest = new TableAdapterField(FieldsName.MiniumDaysToRequest, FieldsDescription.MiniumDaysToRequest, DbType.Int32);

        private TableAdapterField m_CloseCntWhenAddConclusionDisag = new TableAdapterField(FieldsName.CloseCntWhenAddConclusionDisag, FieldsDescription.CloseCntWhenAddConclusionDisag, DbType.Int32);

        /// <summary>
        /// Text field of size 60.
        /// </summary>
        private TableAdapterField m_ReportServerAddress = new TableAdapterField(FieldsName.ReportServerAddress, FieldsDescription.ReportServerAddress, 60);

        private TableAdapterField m_CalcDaysProratedFromLastInst = new TableAdapterField(FieldsName.CalcDaysProratedFromLastInst, FieldsDescription.CalcDaysProratedFromLastInst, DbType.Boolean);
        
        /// <summary>
        /// From here the e-mail and OAuth fields are readonly: the field objects cannot be replaced
        /// after construction, though their Value still changes through the properties.
        /// </summary>
        private readonly TableAdapterField m_EmailSmtp = new TableAdapterField(FieldsName.EmailSmtp, FieldsDescription.EmailSmtp, 64);

        /// <summary>
        /// Int32; ValidateEmailFields rejects only negative ports and sets no upper bound.
        /// </summary>
        private readonly TableAdapterField m_EmailPort = new TableAdapterField(FieldsName.EmailPort, FieldsDescription.EmailPort, DbType.Int32);

        /// <summary>
        /// EmailSmtp, Email and EmailCopy have size 64 and EmailPassword has 100;
        /// ValidateEmailFields compares each property's Length with these sizes.
        /// </summary>
        private readonly TableAdapterField m_Email = new TableAdapterField(FieldsName.Email, FieldsDescription.Email, 64);

        private readonly TableAdapterField m_EmailPassword = new TableAdapterField(FieldsName.EmailPassword, FieldsDescription.EmailPassword, 100);

        private readonly TableAdapterField m_EmailSsl = new TableAdapterField(FieldsName.EmailSsl, FieldsDescription.EmailSsl, DbType.Boolean);

        private readonly TableAdapterField m_EmailCopy = new TableAdapterField(FieldsName.EmailCopy, FieldsDescription.EmailCopy, 64);

        private readonly TableAdapterField m_EmailUseDefaultCredentials = new TableAdapterField(FieldsName.EmailUseDefaultCredentials, FieldsDescription.EmailUseDefaultCredentials, DbType.Boolean);

        private readonly TableAdapterField m_AuthType = new TableAdapterField(FieldsName.AuthType, FieldsDescription.AuthType, DbType.Int32);

        private readonly TableAdapterField m_OAuthProvider = new TableAdapterField(FieldsName.OAuthProvider, FieldsDescription.OAuthProvider, DbType.Int32);

        private readonly TableAdapterField m_OAuthClientId = new TableAdapterField(FieldsName.OAuthClientId, FieldsDescription.OAuthClientId, 200);

        private readonly TableAdapterField m_OAuthClientSecret = new TableAdapterField(FieldsName.OAuthClientSecret, FieldsDescription.OAuthClientSecret, 254);

        private readonly TableAdapterField m_OAuthTenantId = new TableAdapterField(FieldsName.OAuthTenantId, FieldsDescription.OAuthTenantId, 100);

        private readonly TableAdapterField m_OAuthRefreshToken = new TableAdapterField(FieldsName.OAuthRefreshToken, FieldsDescription.OAuthRefreshToken, 4000);

        private readonly TableAdapterField m_OAuthAccount = new TableAdapterField(FieldsName.OAuthAccount, FieldsDescription.OAuthAccount, 150);

        private readonly TableAdapterField m_OAuthAuthorizedAt = new TableAdapterField(FieldsName.OAuthAuthorizedAt, FieldsDescription.OAuthAuthorizedAt, DbType.DateTime);

        private readonly TableAdapterField m_LastSendErrorAt = new TableAdapterField(FieldsName.LastSendErrorAt, FieldsDescription.LastSendErrorAt, DbType.DateTime);

        /// <summary>
        /// Size 500 for the last error text; HasSendError tests only whether this text is null or
        /// empty.
        /// </summary>
        private readonly TableAdapterField m_LastSendError = new TableAdapterField(FieldsName.LastSendError, FieldsDescription.LastSendError, 500);

        private readonly TableAdapterField m_UpdateContractPendingApproval = new TableAdapterField(FieldsName.UpdateContractPendingApproval, FieldsDescription.UpdateContractPendingApproval, DbType.Boolean);
        private TableAdapterField m_EnableItemGroupInBranch = new TableAdapterField(FieldsName.EnableItemGroupInBranch, FieldsDescription.EnableItemGroupInBranch, DbType.Boolean);
        private TableAdapterField m_UseDflWhsBranch = new TableAdapterField(FieldsName.UseDflWhsBranch, FieldsDescription.UseDflWhsBranch, DbType.Boolean);

        private TableAdapterField m_EnableContract = new TableAdapterField(FieldsName.EnableContract, FieldsDescription.EnableContract, DbType.Boolean);

        private TableAdapterField m_RequireProjectOnQuotation = new TableAdapterField(FieldsName.RequireProjectOnQuotation, FieldsDescription.RequireProjectOnQuotation, DbType.Boolean);

        private readonly TableAdapterField m_ShowBranchChargesAssignedToConnectedSapUser = new TableAdapterField(FieldsName.ShowBranchChargesAssignedToConnectedSapUser, FieldsDescription.ShowBranchChargesAssignedToConnectedSapUser, DbType.Boolean);

        /// <summary>
        /// Int32 storage behind both ProductSaleReportType properties.
        /// </summary>
        private readonly TableAdapterField m_ProductSaleReportType = new TableAdapterField(FieldsName.ProductSaleReportType, FieldsDescription.ProductSaleReportType, DbType.Int32);

        private readonly TableAdapterField m_NotChangeContractStatusWhenAddPartialDisag = new TableAdapterField(FieldsName.NotChangeContractStatusWhenAddPartialDisag, FieldsDescription.NotChangeContractStatusWhenAddPartialDisag, DbType.Boolean);

        private readonly TableAdapterField m_DoNotViewCntLineDisTotal = new TableAdapterField(FieldsName.DoNotViewCntLineDisTotal, FieldsDescription.DoNotViewCntLineDisTotal, DbType.Boolean);

        private readonly TableAdapterField m_DoNotViewCntLineWithoutBalance = new TableAdapterField(FieldsName.DoNotViewCntLineWithoutBalance, FieldsDescription.DoNotViewCntLineWithoutBalance, DbType.Boolean);

        private readonly TableAdapterField m_SendClientNameUpdatedToDocMark = new TableAdapterField(FieldsName.SendClientNameUpdatedToDocMark, FieldsDescription.SendClientNameUpdatedToDocMark, DbType.Boolean);

        private readonly TableAdapterField m_DoNotCloseSalesQuotationLines = new TableAdapterField(FieldsName.DoNotCloseSalesQuotationLines, FieldsDescription.DoNotCloseSalesQuotationLines, DbType.Boolean);

        private readonly TableAdapterField m_SendProviderNameUpdatedToDocMark = new TableAdapterField(FieldsName.SendProviderNameUpdatedToDocMark, FieldsDescription.SendProviderNameUpdatedToDocMark, DbType.Boolean);

        private readonly TableAdapterField m_DimensionForBudgetPlanIntegration = new TableAdapterField(FieldsName.DimensionForBudgetPlanIntegration, FieldsDescription.DimensionForBudgetPlanIntegration, DbType.Int32);

        private readonly TableAdapterField m_UseBlockingCenterCost = new TableAdapterField(FieldsName.UseBlockingCenterCost, FieldsDescription.UseBlockingCenterCost, DbType.Boolean);

        private readonly TableAdapterField m_UseProcessMeasurementAdjustment = new TableAdapterField(FieldsName.UseProcessMeasurementAdjustment, FieldsDescription.UseProcessMeasurementAdjustment, DbType.Boolean);

        private readonly TableAdapterField m_RestrictAccessByClassification = new TableAdapterField(FieldsName.RestrictAccessByClassification, FieldsDescription.RestrictAccessByClassification, DbType.Boolean);

        private readonly TableAdapterField m_RestrictAdditiveByClassification = new TableAdapterField(FieldsName.RestrictAdditiveByClassification, FieldsDescription.RestrictAdditiveByClassification, DbType.Boolean);

        private readonly TableAdapterField m_RestrictDownPaymentByClassification = new TableAdapterField(FieldsName.RestrictDownPaymentByClassification, FieldsDescription.RestrictDownPaymentByClassification, DbType.Boolean);

        private readonly TableAdapterField m_RestrictMeasurementByClassification = new TableAdapterField(FieldsName.RestrictMeasurementByClassification, FieldsDescription.RestrictMeasurementByClassification, DbType.Boolean);

        private readonly TableAdapterField m_RestrictDisagreementByClassification = new TableAdapterField(FieldsName.RestrictDisagreementByClassification, FieldsDescription.RestrictDisagreementByClassification, DbType.Boolean);

        private readonly TableAdapterField m_RestrictGuaranteeByClassification = new TableAdapterField(FieldsName.RestrictGuaranteeByClassification, FieldsDescription.RestrictGuaranteeByClassification, DbType.Boolean);

        private readonly TableAdapterField m_RestrictCntModificationByClassification = new TableAdapterField(FieldsName.RestrictCntModificationByClassification, FieldsDescription.RestrictCntModificationByClassification, DbType.Boolean);

        private readonly TableAdapterField m_RestrictDocMeasurementByClassification = new TableAdapterField(FieldsName.RestrictDocMeasurementByClassification, FieldsDescription.RestrictDocMeasurementByClassification, DbType.Boolean);

        private readonly TableAdapterField m_RestrictApprovalByClassification = new TableAdapterField(FieldsName.RestrictApprovalByClassification, FieldsDescription.RestrictApprovalByClassification, DbType.Boolean);

        private readonly TableAdapterField m_ReleaseServWhenActiveProviderContract = new TableAdapterField(FieldsName.ReleaseServWhenActiveProviderContract, FieldsDescription.ReleaseServWhenActiveProviderContract, DbType.Boolean);

        private readonly TableAdapterField m_ReleaseServWhenActiveCustomerContract = new TableAdapterField(FieldsName.ReleaseServWhenActiveCustomerContract, FieldsDescription.ReleaseServWhenActiveCustomerContract, DbType.Boolean);

        private readonly TableAdapterField m_ReleaseServWhenApprovedProviderAdditive = new TableAdapterField(FieldsName.ReleaseServWhenApprovedProviderAdditive, FieldsDescription.ReleaseServWhenApprovedProviderAdditive, DbType.Boolean);

        private readonly TableAdapterField m_ReleaseServWhenApprovedCustomerAdditive = new TableAdapterField(FieldsName.ReleaseServWhenApprovedCustomerAdditive, FieldsDescription.ReleaseServWhenApprovedCustomerAdditive, DbType.Boolean);

        private readonly TableAdapterField m_UseDocumentApprovalProcess = new TableAdapterField(FieldsName.UseDocumentApprovalProcess, FieldsDescription.UseDocumentApprovalProcess, DbType.Boolean);

        private readonly TableAdapterField m_AllowIncludeItemsInMsrListItems = new TableAdapterField(FieldsName.AllowIncludeItemsInMsrListItems, FieldsDescription.AllowIncludeItemsInMsrListItems, DbType.Boolean);

        private readonly TableAdapterField m_NotCreateCntForInactiveCustomer = new TableAdapterField(FieldsName.NotCreateCntForInactiveCustomer, FieldsDescription.NotCreateCntForInactiveCustomer, DbType.Boolean);

        private readonly TableAdapterField m_NotCreateCntForInactiveProvider = new TableAdapterField(FieldsName.NotCreateCntForInactiveProvider, FieldsDescription.NotCreateCntForInactiveProvider, DbType.Boolean);

        private readonly TableAdapterField m_ClosePurchaseRequestOnSap = new TableAdapterField(FieldsName.ClosePurchaseRequestOnSap, FieldsDescription.ClosePurchaseRequestOnSap, DbType.Boolean);

        private readonly TableAdapterField m_UseMonthYearDueDateInCalcBilling = new TableAdapterField(FieldsName.UseMonthYearDueDateInCalcBilling, FieldsDescription.UseMonthYearDueDateInCalcBilling, DbType.Boolean);

        private readonly TableAdapterField m_NotAllowItemCalcWithValueZero = new TableAdapterField(FieldsName.NotAllowItemCalcWithValueZero, FieldsDescription.NotAllowItemCalcWithValueZero, DbType.Boolean);
        
        private readonly TableAdapterField m_UsePartnerFromMsrToCreatSalesDocMark = new TableAdapterField(FieldsName.UsePartnerFromMsrToCreatSalesDocMark, FieldsDescription.UsePartnerFromMsrToCreatSalesDocMark, DbType.Boolean);

        private readonly TableAdapterField m_UseMonthYearDueDateInCondMeasurement = new TableAdapterField(FieldsName.UseMonthYearDueDateInCondMeasurement, FieldsDescription.UseMonthYearDueDateInCondMeasurement, DbType.Boolean);

        private readonly TableAdapterField m_CheckIfExistInvoiceWhenBill = new TableAdapterField(FieldsName.CheckIfExistInvoiceWhenBill, FieldsDescription.CheckIfExistInvoiceWhenBill, DbType.Boolean);

        private readonly TableAdapterField m_UpdateRemarksOnOrderWhenBill = new TableAdapterField(FieldsName.UpdateRemarksOnOrderWhenBill, FieldsDescription.UpdateRemarksOnOrderWhenBill, DbType.Boolean);

        private readonly TableAdapterField m_InformDefaultReasonForCancellation = new TableAdapterField(FieldsName.InformDefaultReasonForCancellation, FieldsDescription.InformDefaultReasonForCancellation, DbType.Boolean);
        
        private readonly TableAdapterField m_NotGroupItemOnQuotation = new TableAdapterField(FieldsName.NotGroupItemOnQuotation, FieldsDescription.NotGroupItemOnQuotation, DbType.Boolean);

        private readonly TableAdapterField m_NotChangeDocParamsWithContractActived = new TableAdapterField(FieldsName.NotChangeDocParamsWithContractActived, FieldsDescription.NotChangeDocParamsWithContractActived, DbType.Boolean);

        private readonly TableAdapterField m_AllowEditPurchaseRequestAndOrderApproved = new TableAdapterField(FieldsName.AllowEditPurchaseRequestAndOrderApproved, FieldsDescription.AllowEditPurchaseRequestAndOrderApproved, DbType.Boolean);

        private readonly TableAdapterField m_SetContractLinesOnServiceAdditives = new TableAdapterField(FieldsName.SetContractLinesOnServiceAdditives, FieldsDescription.SetContractLinesOnServiceAdditives, DbType.Boolean);

        private readonly TableAdapterField m_UseEquipmentControlInCustomerContracts = new TableAdapterField(FieldsName.UseEquipmentControlInCustomerContracts, FieldsDescription.UseEquipmentControlInCustomerContracts, DbType.Boolean);

        private readonly TableAdapterField m_CreateQuerySearchingForSapStandardItemSerialNumber = new TableAdapterField(FieldsName.CreateQuerySearchingForSapStandardItemSerialNumber, FieldsDescription.CreateQuerySearchingForSapStandardItemSerialNumber, DbType.Boolean);
        #region V12

        private readonly TableAdapterField m_AllowApproverViewReqAndApprovedDoc = new TableAdapterField(FieldsName.AllowApproverViewReqAndApprovedDoc, FieldsDescription.AllowApproverViewReqAndApprovedDoc, DbType.Boolean);

        private readonly TableAdapterField m_MaxDowntime = new TableAdapterField(FieldsName.MaxDowntime, FieldsDescription.MaxDowntime, DbType.Int32);

        private readonly TableAdapterField m_UseDocNumberSerieWhenAllowOrder = new TableAdapterField(FieldsName.UseDocNumberSerieWhenAllowOrder, FieldsDescription.UseDocNumberSerieWhenAllowOrder, DbType.Boolean);

        private readonly TableAdapterField m_UseMsrDateAddAsPurchaseOrderDocDate = new TableAdapterField(FieldsName.UseMsrDateAddAsPurchaseOrderDocDate, FieldsDescription.UseMsrDateAddAsPurchaseOrderDocDate, DbType.Boolean);

        /// <summary>
        /// Webhook name and id are text fields of size 200 each.
        /// </summary>
        private readonly TableAdapterField m_ContractWebHookName = new TableAdapterField(FieldsName.ContractWebHookName, FieldsDescription.ContractWebHookName, 200);

        private readonly TableAdapterField m_ContractWebHookId = new TableAdapterField(FieldsName.ContractWebHookId, FieldsDescription.ContractWebHookId, 200);

        private readonly TableAdapterField m_AllowCancelPendingPurchaseOrder = new TableAdapterField(FieldsName.AllowCancelPendingPurchaseOrder, FieldsDescription.AllowCancelPendingPurchaseOrder, DbType.Boolean);

        private readonly TableAdapterField m_AllowCancelPendingPurchaseRequester = new TableAdapterField(FieldsName.AllowCancelPendingPurchaseRequester, FieldsDescription.AllowCancelPendingPurchaseRequester, DbType.Boolean);

        private readonly TableAdapterField m_ConsiderCalculatedQuantityWhenReleasing = new TableAdapterField(FieldsName.ConsiderCalculatedQuantityWhenReleasing, FieldsDescription.ConsiderCalculatedQuantityWhenReleasing, DbType.Boolean);

        private readonly TableAdapterField m_AllowAdjustmentInContractWithAprovedMsr = new TableAdapterField(FieldsName.AllowAdjustmentInContractWithAprovedMsr, FieldsDescription.AllowAdjustmentInContractWithAprovedMsr, DbType.Boolean);

        private readonly TableAdapterField m_SaveServiceLayerPayload = new TableAdapterField(FieldsName.SaveServiceLayerPayload, FieldsDescription.SaveServiceLayerPayload, DbType.Boolean);

        /// <summary>
        /// Size 100, checked by ValidaServiceLayerFields against ServiceLayerPayloadPath.Length.
        /// </summary>
        private readonly TableAdapterField m_ServiceLayerPayloadPath = new TableAdapterField(FieldsName.ServiceLayerPayloadPath, FieldsDescription.ServiceLayerPayloadPath, 100);

        #endregion

        #region Billing Supplier

        private readonly TableAdapterField m_ConsiderBillingDateOnBillingSupplier = new TableAdapterField(FieldsName.ConsiderBillingDateOnBillingSupplier, FieldsDescription.ConsiderBillingDateOnBillingSupplier, DbType.Boolean);

        private readonly TableAdapterField m_GroupProvisionByPartner = new TableAdapterField(FieldsName.GroupProvisionByPartner, FieldsDescription.GroupProvisionByPartner, DbType.Boolean);

        private readonly TableAdapterField m_ConsiderParameterReleaseInstallmentInProvision = new TableAdapterField(FieldsName.ConsiderParameterReleaseInstallmentInProvision, FieldsDescription.ConsiderParameterReleaseInstallmentInProvision, DbType.Boolean);

        private readonly TableAdapterField m_ConsiderCntInGroupProvision = new TableAdapterField(FieldsName.ConsiderCntInGroupProvision, FieldsDescription.ConsiderCntInGroupProvision, DbType.Boolean);

        #endregion

        private readonly TableAdapterField m_AllowEditInvoiceNumberInBilledDoc = new TableAdapterField(FieldsName.AllowEditInvoiceNumberInBilledDoc, FieldsDescription.AllowEditInvoiceNumberInBilledDoc, DbType.Boolean);

        private readonly TableAdapterField m_AdvancePaymentAndTaxWithheld = new TableAdapterField(FieldsName.AdvancePaymentAndTaxWithheld, FieldsDescription.AdvancePaymentAndTaxWithheld, DbType.Boolean);

        private readonly TableAdapterField m_BlockPreMeasurementChange = new TableAdapterField(FieldsName.BlockPreMeasurementChange, FieldsDescription.BlockPreMeasurementChange, DbType.Boolean);

        private readonly TableAdapterField m_ConsiderContractPaymentMethodOnRelease = new TableAdapterField(FieldsName.ConsiderContractPaymentMethodOnRelease, FieldsDescription.ConsiderContractPaymentMethodOnRelease, DbType.Boolean);
        

        #endregion
        /// <summary>
        /// Passes the table name and true to TableAdapter; the list creation and hook subscriptions
        /// below run for every instance, including those made by the copy constructor, which chains
        /// here.
        /// </summary>
        public Setting() : base(Definition.TableName, true)
        {
            // Both lists start empty rather than null, so the update guard's IsEmpty call and
            // GetSetting's checks find an empty list on a new object. An update of such an object
            // throws until a company is added or a select reloads the lists.
            Companies = new List<CompanySource>();
            StocksPatrimony = new List<StockPatrimony>();

            // Each hook is subscribed once per instance: the two before hooks validate, the add
            // and update after hooks persist the two lists, and the select hook reloads them.
            this.OnBeforeAdd += Setting_OnBeforeAdd;
            this.OnBeforeUpdate += Setting_OnBeforeUpdate;
            this.OnAfterAdd += Setting_OnAfterAdd;
            this.OnAfterUpdate += Setting_OnAfterUpdate;
            this.OnAfterSelect += Setting_OnAfterSelect;
        }

        /// <summary>
        /// Add path: general checks first, then e-mail checks, and the first failing check throws
        /// so the rest are skipped. Unlike the update path, no company is required here.
        /// </summary>
        private void Setting_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidateEmailFields();
        }

        /// <summary>
        /// Reloads both lists from DBContractOne with no filter, replacing whatever the object
        /// held, so every CompanySource and StockPatrimony row is attached to this setting
        /// regardless of its Id.
        /// </summary>
        private void Setting_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            Companies = DBContractOne.GetAll<CompanySource>();
            StocksPatrimony = DBContractOne.GetAll<StockPatrimony>();
        }

        /// <summary>
        /// Update and add share one after-save routine, so the child lists are written the same way
        /// in both cases.
        /// </summary>
        private void Setting_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Setting_OnAfterSave(sender, e);
        }

        private void Setting_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Setting_OnAfterSave(sender, e);
        }

        #region Properties


        /// <summary>
        /// Each property reads its field through a typed accessor (here GetBoolean) and writes by
        /// assigning the field's Value; the same get and set pattern repeats for almost every
        /// property below.
        /// </summary>
        public bool CashFlowIncludeSupplierContract
        {
            get { return m_CashFlowIncludeSupplierContract.GetBoolean(); }
            set { m_CashFlowIncludeSupplierContract.Value = value; }
        }

        public bool CashFlowIncludeCustomerContract
        {
            get { return m_CashFlowIncludeCustomerContract.GetBoolean(); }
            set { m_CashFlowIncludeCustomerContract.Value = value; }
        }

        public bool CashFlowIncludeCustomerContractDetail
        {
            get { return m_CashFlowIncludeCustomerContractDetail.GetBoolean(); }
            set { m_CashFlowIncludeCustomerContractDetail.Value = value; }
        }

        public bool CashFlowIncludeSupplierContractDetail
        {
            get { return m_CashFlowIncludeSupplierContractDetail.GetBoolean(); }
            set { m_CashFlowIncludeSupplierContractDetail.Value = value; }
        }
        /// <summary>
        /// Integer with no range check in Validate, unlike DaysBeforeDueToBill.
        /// </summary>
        public int MiniumDaysToRequest
        {
            get { return m_MiniumDaysToRequest.GetInt32(); }
            set { m_MiniumDaysToRequest.Value = value; }
        }

        public bool CloseCntWhenAddConclusionDisag
        {
            get { return m_CloseCntWhenAddConclusionDisag.GetBoolean(); }
            set { m_CloseCntWhenAddConclusionDisag.Value = value; }
        }

        /// <summary>
        /// Backed by a text field of size 60; no length check in this class.
        /// </summary>
        public string ReportServerAddress
        {
            get { return m_ReportServerAddress.GetString(); }
            set { m_ReportServerAddress.Value = value; }
        }

        public bool CalcDaysProratedFromLastInst
        {
            get { return m_CalcDaysProratedFromLastInst.GetBoolean(); }
            set { m_CalcDaysProratedFromLastInst.Value = value; }
        }

        /// <summary>
        /// EnableItemGroupInBranch, UseDflWhsBranch and ShowBranchChargesAssignedToConnectedSapUser
        /// read through GetBool rather than GetBoolean; both accessors come from TableAdapterField.
        /// </summary>
        public bool EnableItemGroupInBranch
        {
            get { return m_EnableItemGroupInBranch.GetBool(); }
            set { m_EnableItemGroupInBranch.Value = value; }
        }

        public bool UseDflWhsBranch
        {
            get { return m_UseDflWhsBranch.GetBool(); }
            set { m_UseDflWhsBranch.Value = value; }
        }

        public bool ShowBranchChargesAssignedToConnectedSapUser
        {
            get { return m_ShowBranchChargesAssignedToConnectedSapUser.GetBool(); }
            set { m_ShowBranchChargesAssignedToConnectedSapUser.Value = value; }
        }

        /// <summary>
        /// Raw integer kept alongside the enum view below; both properties write the same field.
        /// </summary>
        public int ProductSaleReportType
        {
            get { return m_ProductSaleReportType.GetInt32(); }
            set { m_ProductSaleReportType.Value = value; }
        }

        /// <summary>
        /// Set stores the enum as an int through ProductSaleReportType, and get casts the stored
        /// number back. A number with no matching enum member still casts without error and yields
        /// an unnamed value, so code switching on it needs a default branch.
        /// </summary>
        public ProductSaleReportTypeEnum ProductSaleReportTypeEnum
        {
            get { return (ProductSaleReportTypeEnum)ProductSaleReportType; }
            set { ProductSaleReportType = (int)value; }
        }

        /// <summary>
        /// Companies are saved before StocksPatrimony; if the first SaveLines throws, the second
        /// does not run.
        /// </summary>
        private void Setting_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            DBContractOne.SaveLines(this.Companies);

            DBContractOne.SaveLines(this.StocksPatrimony);
        }

        /// <summary>
        /// Update path: an empty Companies list throws before Validate runs, and the e-mail checks
        /// are not repeated. Example: a Setting fresh from the parameterless constructor has an
        /// empty Companies list, so updating it without filling the list throws.
        /// </summary>
        private void Setting_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            if (this.Companies.IsEmpty()) throw new Exception(LanguageExtension.i18n("Deve haver ao menos uma empresa cadastrada."));
            Validate();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so both lists exist and all five hooks are
        /// subscribed before CopyBy fills this object from pSetting.
        /// </summary>
        public Setting(Setting pSetting)
            : this()
        {
            CopyBy(pSetting);
        }

        /// <summary>
        /// Int32 key read through GetInt32; GetSetting does not look up a row by Id and instead
        /// takes the first row returned.
        /// </summary>
        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }

        public bool GroupApportionmentItem
        {
            get { return m_GroupApportionmentItem.GetBoolean(); }
            set { m_GroupApportionmentItem.Value = value; }
        }

        public bool AllowProvisionOfRetentionsUnrelated
        {
            get { return m_AllowProvisionOfRetentionsUnrelated.GetBoolean(); }
            set { m_AllowProvisionOfRetentionsUnrelated.Value = value; }
        }

        public bool UseTaxLogon
        {
            get { return m_UseTaxLogon.GetBoolean(); }
            set { m_UseTaxLogon.Value = value; }
        }


        public bool AddDestinationDocumentOnApprove
        {
            get { return m_AddDestinationDocumentOnApprove.GetBool(); }
            set { m_AddDestinationDocumentOnApprove.Value = value; }
        }

        /// <summary>
        /// Integer storage behind CompanyFromEnum.
        /// </summary>
        public int CompanyFromId { get { return m_CompanyFromId.GetInt32(); } set { m_CompanyFromId.Value = value; } }

         /// <summary>
         /// Get casts CompanyFromId to the enum, and set converts through the To&lt;int&gt;
         /// extension; any stored integer casts, including ones that name no member.
         /// </summary>
         public CompanyFromEnum CompanyFromEnum
        {
            get { return (CompanyFromEnum)CompanyFromId; }
            set { CompanyFromId = value.To<int>(); }
        }

        public bool IsMandatoryDimensionContract
        {
            get { return m_IsMandatoryDimensionContract.GetBoolean(); }
            set { m_IsMandatoryDimensionContract.Value = value; }
        }

        public bool LockMeasurementDocDate
        {
            get { return m_LockMeasurementDocDate.GetBoolean(); }
            set { m_LockMeasurementDocDate.Value = value; }
        }
        public bool TransValidation
        {
            get { return m_TransValidation.GetBoolean(); }
            set { m_TransValidation.Value = value; }
        }

        public bool CheckUnitMeasureItem
        {
            get { return m_CheckUnitMeasureItem.GetBoolean(); }
            set { m_CheckUnitMeasureItem.Value = value; }
        }

        public bool ShowDownPaysByContract
        {
            get { return m_ShowDownPaysByContract.GetBoolean(); }
            set { m_ShowDownPaysByContract.Value = value; }
        }

        /// <summary>
        /// First of six disapproval-reason flags, each on its own column; setting one does not
        /// touch the others in this class.
        /// </summary>
        public bool ContractForceDisapprovalReason
        {
            get { return m_ContractForceDisapprovalReason.GetBoolean(); }
            set { m_ContractForceDisapprovalReason.Value = value; }
        }

        public bool AdditiveForceDisapprovalReason
        {
            get { return m_AdditiveForceDisapprovalReason.GetBoolean(); }
            set { m_AdditiveForceDisapprovalReason.Value = value; }
        }

        public bool DownPayForceDisapprovalReason
        {
            get { return m_DownPayForceDisapprovalReason.GetBoolean(); }
            set { m_DownPayForceDisapprovalReason.Value = value; }
        }

        public bool DisagreementForceDisapprovalReason
        {
            get { return m_DisagreementForceDisapprovalReason.GetBoolean(); }
            set { m_DisagreementForceDisapprovalReason.Value = value; }
        }

        public bool MsrForceDisapprovalReason
        {
            get { return m_MsrForceDisapprovalReason.GetBoolean(); }
            set { m_MsrForceDisapprovalReason.Value = value; }
        }

        public bool GuaranteeForceDisapprovalReason
        {
            get { return m_GuaranteeForceDisapprovalReason.GetBoolean(); }
            set { m_GuaranteeForceDisapprovalReason.Value = value; }
        }

        public bool ContractFromQuotation
        {
            get { return m_ContractFromQuotation.GetBoolean(); }
            set { m_ContractFromQuotation.Value = value; }
        }
        
        public bool AllowChangeTaxesApproveMeasurement
        {
            get { return m_AllowChangeTaxesApproveMeasurement.GetBoolean(); }
            set { m_AllowChangeTaxesApproveMeasurement.Value = value; }
        }

        public bool GenerateRetainedTaxProvision
        {
            get { return m_GenerateRetainedTaxProvision.GetBoolean(); }
            set { m_GenerateRetainedTaxProvision.Value = value; }
        }

        public bool GeneratePurchaseOrderWhenAprovingMsr
        {
            get { return m_GeneratePurchaseOrderWhenAprovingMsr.GetBoolean(); }
            set { m_GeneratePurchaseOrderWhenAprovingMsr.Value = value; }
        }

        public bool UseBillingCalculation
        {
            get { return m_UseBillingCalculation.GetBoolean(); }
            set { m_UseBillingCalculation.Value = value; }
        }

        /// <summary>
        /// EmailSmtp, Email, EmailPassword and EmailCopy are measured by ValidateEmailFields
        /// against their field sizes, but only on the add path or when a caller invokes it
        /// directly.
        /// </summary>
        public string EmailSmtp
        {
            get { return m_EmailSmtp.GetString(); }
            set { m_EmailSmtp.Value = value; }
        }

        /// <summary>
        /// Compared with zero in ValidateEmailFields; no upper bound applies here.
        /// </summary>
        public int EmailPort
        {
            get { return m_EmailPort.GetInt32(); }
            set { m_EmailPort.Value = value; }
        }

        public string Email
        {
            get { return m_Email.GetString(); }
            set { m_Email.Value = value; }
        }

        public string EmailPassword
        {
            get { return m_EmailPassword.GetString(); }
            set { m_EmailPassword.Value = value; }
        }

        public bool EmailSsl
        {
            get { return m_EmailSsl.GetBoolean(); }
            set { m_EmailSsl.Value = value; }
        }

        public string EmailCopy
        {
            get { return m_EmailCopy.GetString(); }
            set { m_EmailCopy.Value = value; }
        }

        public bool EmailUseDefaultCredentials
        {
            get { return m_EmailUseDefaultCredentials.GetBoolean(); }
            set { m_EmailUseDefaultCredentials.Value = value; }
        }

        /// <summary>
        /// Raw integer that UseOAuth2 reads as an EmailAuthType.
        /// </summary>
        public int AuthType
        {
            get { return m_AuthType.GetInt32(); }
            set { m_AuthType.Value = value; }
        }

        public int OAuthProvider
        {
            get { return m_OAuthProvider.GetInt32(); }
            set { m_OAuthProvider.Value = value; }
        }

        public string OAuthClientId
        {
            get { return m_OAuthClientId.GetString(); }
            set { m_OAuthClientId.Value = value; }
        }

        public string OAuthClientSecret
        {
            get { return m_OAuthClientSecret.GetString(); }
            set { m_OAuthClientSecret.Value = value; }
        }

        public string OAuthTenantId
        {
            get { return m_OAuthTenantId.GetString(); }
            set { m_OAuthTenantId.Value = value; }
        }

        public string OAuthRefreshToken
        {
            get { return m_OAuthRefreshToken.GetString(); }
            set { m_OAuthRefreshToken.Value = value; }
        }

        public string OAuthAccount
        {
            get { return m_OAuthAccount.GetString(); }
            set { m_OAuthAccount.Value = value; }
        }

        public DateTime OAuthAuthorizedAt
        {
            get { return m_OAuthAuthorizedAt.GetDateTime(); }
            set { m_OAuthAuthorizedAt.Value = value; }
        }

        /// <summary>
        /// Casts AuthType to EmailAuthType and compares it with OAuth2, so it is true only when the
        /// stored integer equals OAuth2's underlying value; any other number, including ones no
        /// member names, gives false.
        /// </summary>
        public bool UseOAuth2 => EmailAuthType.OAuth2.Equals((EmailAuthType)AuthType);

        public DateTime LastSendErrorAt
        {
            get { return m_LastSendErrorAt.GetDateTime(); }
            set { m_LastSendErrorAt.Value = value; }
        }

        public string LastSendError
        {
            get { return m_LastSendError.GetString(); }
            set { m_LastSendError.Value = value; }
        }

        /// <summary>
        /// True when LastSendError holds text: null or an empty string gives false, while any
        /// message, even a single space, gives true; LastSendErrorAt is not consulted.
        /// </summary>
        public bool HasSendError => !string.IsNullOrEmpty(LastSendError);

        public bool UpdateContractPendingApproval
        {
            get { return m_UpdateContractPendingApproval.GetBoolean(); }
            set { m_UpdateContractPendingApproval.Value = value; }
        }


        /// <summary>
        /// Not a table column: filled by the select hook or by GetSetting, and written by the
        /// after-save routine through SaveLines.
        /// </summary>
        public List<CompanySource> Companies { get; set; }

        /// <summary>
        /// Same life cycle as Companies, and saved right after it.
        /// </summary>
        public List<StockPatrimony> StocksPatrimony { get; set; }

        /// <summary>
        /// Obtem o objeto de configuração da base ContractOne, somentecontendo as empresas banco de dados das empresas
        /// </summary>
        /// <returns>Objeto carregado</returns>
        public static Setting GetSetting()
        {
            // Takes the first Setting that GetAll returns, and any further rows are ignored; which
            // row comes first depends on GetAll's ordering.
            Setting oSetting = DBContractOne.GetAll<Setting>().FirstOrDefault();

            // When no row exists, the method falls back to CreateObject rather than returning null
            // from here.
            if (oSetting == null) oSetting = DBContractOne.CreateObject<Setting>();

            // Each list is replaced by every row from DBContractOne only when it is null or empty;
            // a list that already holds rows, for example from the select hook, is kept as it is.
            if (oSetting.Companies == null || oSetting.Companies.IsEmpty()) oSetting.Companies = DBContractOne.GetAll<CompanySource>();
            if (oSetting.StocksPatrimony == null || oSetting.StocksPatrimony.IsEmpty()) oSetting.StocksPatrimony = DBContractOne.GetAll<StockPatrimony>();

            return oSetting;
        }

        public int CustomerUsageId { get { return m_CustomerUsageId.GetInt32(); } set { m_CustomerUsageId.Value = value; } }

        public int SupplierUsageId { get { return m_SupplierUsageId.GetInt32(); } set { m_SupplierUsageId.Value = value; } }

        public bool EnableFreightAdditionalExpenses
        {
            get { return m_EnableFreightAdditionalExpenses.GetBoolean(); }
            set { m_EnableFreightAdditionalExpenses.Value = value; }
        }

        /// <summary>
        /// Reads the field built with the column text HideHostCenter.
        /// </summary>
        public bool HideCostCenter
        {
            get { return m_HideCostCenter.GetBoolean(); }
            set { m_HideCostCenter.Value = value; }
        }

        public bool ProjectInContract
        {
            get { return m_ProjectInContract.GetBoolean(); }
            set { m_ProjectInContract.Value = value; }
        }


        public bool RestrictContractByProject
        {
            get { return m_RestrictContractByProject.GetBoolean(); }
            set { m_RestrictContractByProject.Value = value; }
        }

        public int AdditionalExpCodeFreight
        {
            get { return m_AdditionalExpCodeFreight.GetInt32(); }
            set { m_AdditionalExpCodeFreight.Value = value; }
        }

        public int UsageOfFreight
        {
            get { return m_UsageOfFreight.GetInt32(); }
            set { m_UsageOfFreight.Value = value; }
        }

        /// <summary>
        /// Text field of size 20; no length check in this class.
        /// </summary>
        public string FreightItem
        {
            get { return m_FreightItem.GetString(); }
            set { m_FreightItem.Value = value; }
        }

        /// <summary>
        /// CreateContractAutomatic through CopyContractLineToApportionment read through GetBool,
        /// like the branch flags earlier.
        /// </summary>
        public bool CreateContractAutomatic
        {
            get { return m_CreateContractAutomatic.GetBool(); }
            set { m_CreateContractAutomatic.Value = value; }
        }

        public bool ActivateContractWhenApproving
        {
            get { return m_ActivateContractWhenApproving.GetBool(); }
            set { m_ActivateContractWhenApproving.Value = value; }
        }

        public bool ActivateCustomerCntWhenApproving
        {
            get { return m_ActivateCustomerCntWhenApproving.GetBool(); }
            set { m_ActivateCustomerCntWhenApproving.Value = value; }
        }
        public bool LinkDocIntoApprovedMeasurement
        {
            get { return m_LinkDocIntoApprovedMeasurement.GetBool(); }
            set { m_LinkDocIntoApprovedMeasurement.Value = value; }
        }

        public bool ExtendToBillingDate
        {
            get { return m_ExtendToBillingDate.GetBool(); }
            set { m_ExtendToBillingDate.Value = value; }
        }

        public bool ConsiderBillingDateOnBilling
        {
            get { return m_ConsiderBillingDateOnBilling.GetBool(); }
            set { m_ConsiderBillingDateOnBilling.Value = value; }
        }

        public bool CopyContractLineToApportionment
        {
            get { return m_CopyContractLineToApportionment.GetBool(); }
            set { m_CopyContractLineToApportionment.Value = value; }
        }

        /// <summary>
        /// Builds a code-to-name map of items from the Item table of the company database named by
        /// companyDb. Its three Where parameters select rows whose SellItem and InvntItem equal N
        /// and whose PrchseItem equals Y.
        /// </summary>
        public static Dictionary<object, string> GetItemOfFreigh(string companyDb)
        {
            Dictionary<object,string> item = new Dictionary<object, string>(); 
            // Item is the alias for Obberel.DI.B1.Itens.Item, bound here to companyDb rather than
            // to the ContractOne database.
            Item oItem = new Item(companyDb);
            TableQuery query = new TableQuery(oItem,false);
            query.Where.Add(new QueryParam(oItem.Collumns[Item.FieldsName.SellItem], "N"));
            query.Where.Add(new QueryParam(oItem.Collumns[Item.FieldsName.InvntItem],"N"));
            query.Where.Add(new QueryParam(oItem.Collumns[Item.FieldsName.PrchseItem], "Y"));
            
            // GetData runs the query and returns a table whose rows are read below by column name.
            var result = oItem.GetData(query);
            foreach (System.Data.DataRow row in result.Rows)
            {
                // ItemCode becomes the key and ItemName the value; Dictionary.Add throws
                // ArgumentException on a repeated code and ArgumentNullException on a null code,
                // since Field<string> yields null for a database null.
                item.Add(row.Field<string>(Item.FieldsName.ItemCode),row.Field<string>(Item.FieldsName.ItemName));
            } 
            // An empty result gives an empty dictionary, not null.
            return item;



        }

        /// <summary>
        /// Setter is private, so code outside the class can only read this value.
        /// </summary>
        public decimal ValueDiffAllowAdjustment
        {
            get { return m_ValueDiffAllowAdjustment.GetDecimal(); }
            private set { m_ValueDiffAllowAdjustment.Value = value; }
        }


        public decimal ValueToConsiderLowOfDecimalBalance
        {
            get { return m_ValueToConsiderLowOfDecimalBalance.GetDecimal(); }
            set { m_ValueToConsiderLowOfDecimalBalance.Value = value; }
        }

        /// <summary>
        /// Text field of size 100, with no length check in this class.
        /// </summary>
        public string SetTitleInTheReportByMeasurement
        {
            get { return m_SetTitleInTheReportByMeasurement.GetString(); }
            set { m_SetTitleInTheReportByMeasurement.Value = value; }
        }

        public decimal ValueToConsiderLowOfDecimalQuantity
        {
            get { return m_ValueToConsiderLowOfDecimalQuantity.GetDecimal(); }
            set { m_ValueToConsiderLowOfDecimalQuantity.Value = value; }
        }


        public bool ReleaseDeliveryWhenApprovingContract
        {
            get { return m_ReleaseDeliveryWhenApprovingContract.GetBoolean(); }
            set { m_ReleaseDeliveryWhenApprovingContract.Value = value; }
        }

        public bool ReleaseDeliveryWhenApprovingAdditive
        {
            get { return m_ReleaseDeliveryWhenApprovingAdditive.GetBoolean(); }
            set { m_ReleaseDeliveryWhenApprovingAdditive.Value = value; }
        }

        public bool NotCloseContractPendingDocLinked
        {
            get { return m_NotCloseContractPendingDocLinked.GetBoolean(); }
            set { m_NotCloseContractPendingDocLinked.Value = value; }
        }

        public bool CloseSalesOrdersWhenClosingContract
        {
            get { return m_CloseSalesOrdersWhenClosingContract.GetBoolean(); }
            set { m_CloseSalesOrdersWhenClosingContract.Value = value; }
        }
        public bool ClosePurchaseOrdersWhenClosingContract
        {
            get { return m_ClosePurchaseOrdersWhenClosingContract.GetBoolean(); }
            set { m_ClosePurchaseOrdersWhenClosingContract.Value = value; }
        }

        public bool ChangeCostCenterOnContractLine
        {
            get { return m_ChangeCostCenterOnContractLine.GetBoolean(); }
            set { m_ChangeCostCenterOnContractLine.Value = value; }
        }

        public bool GroupInvoiceByCustomer
        {
            get { return m_GroupInvoiceByCustomer.GetBoolean(); }
            set { m_GroupInvoiceByCustomer.Value = value; }
        }

        public bool ConsiderParameterReleaseInstallment
        {
            get { return m_ConsiderParameterReleaseInstallment.GetBoolean(); }
            set { m_ConsiderParameterReleaseInstallment.Value = value; }
        }

        public bool EditContractheaderFields
        {
            get { return m_EditContractheaderFields.GetBoolean(); }
            set { m_EditContractheaderFields.Value = value; }
        }

        public bool PurchaseRequestInSAP
        {
            get { return m_PurchaseRequestInSAP.GetBoolean(); }
            set { m_PurchaseRequestInSAP.Value = value; }
        }

        public bool UseTaxDeterminationIRFSAP
        {
            get { return m_UseTaxDeterminationIRFSAP.GetBoolean(); }
            set { m_UseTaxDeterminationIRFSAP.Value = value; }
        }

        public bool ChangeTheDetailsOfTheContract
        {
            get { return m_ChangeTheDetailsOfTheContract.GetBoolean(); }
            set { m_ChangeTheDetailsOfTheContract.Value = value; }
        }

        public bool ChangeCenterCostInMensurement
        {
            get { return m_ChangeCenterCostInMensurement.GetBoolean(); }
            set { m_ChangeCenterCostInMensurement.Value = value; }
        }

        public bool ChangeWithholdingTaxesInProvision
        {
            get { return m_ChangeWithholdingTaxesInProvision.GetBoolean(); }
            set { m_ChangeWithholdingTaxesInProvision.Value = value; }
        }

        /// <summary>
        /// RestrictContractByClassification; the other nine classification flags are declared near
        /// the end of the properties.
        /// </summary>
        public bool RestrictContractByClassification
        {
            get { return m_RestrictContractByClassification.GetBoolean(); }
            set { m_RestrictContractByClassification.Value = value; }
        }

        /// <summary>
        /// Text field of size 10, with no length check here.
        /// </summary>
        public string GuaranteeTaxDefault
        {
            get { return m_GuaranteeTaxDefault.GetString(); }
            set { m_GuaranteeTaxDefault.Value = value; }
        }

        public bool CloseContractsWithBalance
        {
            get { return m_CloseContractsWithBalance.GetBoolean(); }
            set { m_CloseContractsWithBalance.Value = value; }
        }

        public bool FilterResponsibleWithCollaborator
        {
            get { return m_FilterResponsibleWithCollaborator.GetBoolean(); }
            set { m_FilterResponsibleWithCollaborator.Value = value; }
        }

        public bool UsePriceListToAddProviderContracts
        {
            get { return m_UsePriceListToAddProviderContracts.GetBoolean(); }
            set { m_UsePriceListToAddProviderContracts.Value = value; }
        }

        public bool UsePriceListToAddCustomerContracts
        {
            get { return m_UsePriceListToAddCustomerContracts.GetBoolean(); }
            set { m_UsePriceListToAddCustomerContracts.Value = value; }
        }

        public bool UsePriceListToAddProviderAdditives
        {
            get { return m_UsePriceListToAddProviderAdditives.GetBoolean(); }
            set { m_UsePriceListToAddProviderAdditives.Value = value; }
        }

        public bool UsePriceListToAddCustomerAdditives
        {
            get { return m_UsePriceListToAddCustomerAdditives.GetBoolean(); }
            set { m_UsePriceListToAddCustomerAdditives.Value = value; }
        }

        public bool EnableAutomaticAlternativeNumber
        {
            get { return m_EnableAutomaticAlternativeNumber.GetBoolean(); }
            set { m_EnableAutomaticAlternativeNumber.Value = value; }
        }

        public bool ConsiderDueDateOnReleaseInstGroup
        {
            get { return m_ConsiderDueDateOnReleaseInstGroup.GetBoolean(); }
            set { m_ConsiderDueDateOnReleaseInstGroup.Value = value; }
        }

        public bool SetCenterCostInContractWhenSetInLine
        {
            get { return m_SetCenterCostInContractWhenSetInLine.GetBoolean(); }
            set { m_SetCenterCostInContractWhenSetInLine.Value = value; }
        }

        public bool UserViewOnlyOwnDocuments
        {
            get { return m_UserViewOnlyOwnDocuments.GetBoolean(); }
            set { m_UserViewOnlyOwnDocuments.Value = value; }
        }

        public bool WorkPlanRequired
        {
            get { return m_WorkPlanRequired.GetBoolean(); }
            set { m_WorkPlanRequired.Value = value; }
        }

        public bool ProjectRequired
        {
            get { return m_ProjectRequired.GetBoolean(); }
            set { m_ProjectRequired.Value = value; }
        }

        public int CompanyLogoId
        {
            get { return m_CompanyLogoId.GetInt32(); }
            set { m_CompanyLogoId.Value = value; }
        }

        public bool EnableScriptApproval
        {
            get { return m_EnableScriptApproval.GetBoolean(); }
            set { m_EnableScriptApproval.Value = value; }
        }

        public int PurchaseInvoiceDocNumber
        {
            get { return m_PurchaseInvoiceDocNumber.GetInt32(); }
            set { m_PurchaseInvoiceDocNumber.Value = value; }
        }

        public bool EnableCostCenterInDocument
        {
            get { return m_EnableCostCenterInDocument.GetBoolean(); }
            set { m_EnableCostCenterInDocument.Value = value; }
        }

        public int PurchaseObjectType
        {
            get { return m_PurchaseObjectType.GetInt32(); }
            set { m_PurchaseObjectType.Value = value; }
        }

        public bool DimensionProject
        {
            get { return m_DimensionProject.GetBoolean(); }
            set { m_DimensionProject.Value = value; }
        }

        public bool UseServiceLayer
        {
            get { return m_UseServiceLayer.GetBoolean(); }
            set { m_UseServiceLayer.Value = value; }
        }

        /// <summary>
        /// Text of size 100, length-checked only by ValidaServiceLayerFields.
        /// </summary>
        public string ServiceLayerServer
        {
            get { return m_ServiceLayerServer.GetString(); }
            set { m_ServiceLayerServer.Value = value; }
        }

        /// <summary>
        /// Length-checked by Validate against size 20 on add and update.
        /// </summary>
        public string ProjectDesc
        {
            get { return m_ProjectDesc.GetString(); }
            set { m_ProjectDesc.Value = value; }
        }

        /// <summary>
        /// Size 20; Validate does not check it.
        /// </summary>
        public string WhsCodeDefault
        {
            get { return m_WhsCodeDefault.GetString(); }
            set { m_WhsCodeDefault.Value = value; }
        }

        public bool ChangeWhsCodeInMensurement
        {
            get { return m_ChangeWhsCodeInMensurement.GetBoolean(); }
            set { m_ChangeWhsCodeInMensurement.Value = value; }
        }

        public bool UseGroupNumFromMeasurement
        {
            get { return m_UseGroupNumFromMeasurement.GetBoolean(); }
            set { m_UseGroupNumFromMeasurement.Value = value; }
        }

        public bool AlwaysUseGroupNumFromMsr
        {
            get { return m_AlwaysUseGroupNumFromMsr.GetBoolean(); }
            set { m_AlwaysUseGroupNumFromMsr.Value = value; }
        }

        public bool UseUnitContratSale
        {
            get { return m_UseUnitContratSale.GetBoolean(); }
            set { m_UseUnitContratSale.Value = value; }
        }

        public bool EditMeasurementDiscountLine
        {
            get { return m_EditMeasurementDiscountLine.GetBoolean(); }
            set { m_EditMeasurementDiscountLine.Value = value; }
        }

        public bool ForceCustomerAltNumber
        {
            get { return m_ForceCustomerAltNumber.GetBoolean(); }
            set { m_ForceCustomerAltNumber.Value = value; }
        }

        public bool NotRepeatCustAltNumber
        {
            get { return m_NotRepeatCustAltNumber.GetBoolean(); }
            set { m_NotRepeatCustAltNumber.Value = value; }
        }

        public bool EnableUsageMarketingDocuments
        {
            get { return m_EnableUsageMarketingDocuments.GetBoolean(); }
            set { m_EnableUsageMarketingDocuments.Value = value; }
        }

        public bool UseAutomaticInstallmentBilling
        {
            get { return m_UseAutomaticInstallmentBilling.GetBoolean(); }
            set { m_UseAutomaticInstallmentBilling.Value = value; }
        }

        /// <summary>
        /// Validate rejects negative values on add and update; zero passes.
        /// </summary>
        public int DaysBeforeDueToBill
        {
            get { return m_DaysBeforeDueToBill.GetInt32(); }
            set { m_DaysBeforeDueToBill.Value = value; }
        }

        public int RevenueTypeDefault
        {
            get { return m_RevenueTypeDefault.GetInt32(); }
            set { m_RevenueTypeDefault.Value = value; }
        }

        public bool DateDeliveryByLeadTime
        {
            get { return m_DateDeliveryByLeadTime.GetBoolean(); }
            set { m_DateDeliveryByLeadTime.Value = value; }
        }

        public bool SaveCommentsAsHeader
        {
            get { return m_SaveCommentsAsHeader.GetBoolean(); }
            set { m_SaveCommentsAsHeader.Value = value; }
        }

        public bool ShowBudgetValue
        {
            get { return m_ShowBudgetValue.GetBoolean(); }
            set { m_ShowBudgetValue.Value = value; }
        }

        public bool AllowChooseAcctCode
        {
            get { return m_AllowChooseAcctCode.GetBoolean(); }
            set { m_AllowChooseAcctCode.Value = value; }
        }

        public bool CleanFraction
        {
            get { return m_CleanFraction.GetBoolean(); }
            set { m_CleanFraction.Value = value; }
        }

        public bool ConsiderCntInGroupInvoice
        {
            get { return m_ConsiderCntInGroupInvoice.GetBoolean(); }
            set { m_ConsiderCntInGroupInvoice.Value = value; }
        }

        public bool ConsiderContractGroupingParameter
        {
            get { return m_ConsiderContractGroupingParameter.GetBoolean(); }
            set { m_ConsiderContractGroupingParameter.Value = value; }
        }

        public bool BillingSystemCurrency
        {
            get { return m_BillingSystemCurrency.GetBoolean(); }
            set { m_BillingSystemCurrency.Value = value; }
        }

        public bool EnableContract
        {
            get { return m_EnableContract.GetBool(); }
            set { m_EnableContract.Value = value; }
        }

        public bool RequireProjectOnQuotation
        {
            get { return m_RequireProjectOnQuotation.GetBoolean(); }
            set { m_RequireProjectOnQuotation.Value = value; }
        }

        /// <summary>
        /// Forwards to Verify.IsMultiBranch; ValidMultiBranch calls it on every check instead of
        /// caching the answer.
        /// </summary>
        public static bool IsMultiBranch()
        {
            return Verify.IsMultiBranch();
        }

        /// <summary>
        /// Throws only when IsMultiBranch is true and the company's BusinessPlaceId is 0. Example:
        /// multi-branch with BusinessPlaceId 0 throws, with CompanyName in the first slot and a
        /// line break in the second; multi-branch with 5, or single-branch with 0, returns
        /// normally. Because &amp;&amp; short-circuits, a null companySrc fails with
        /// NullReferenceException only in the multi-branch case.
        /// </summary>
        public static void ValidMultiBranch(CompanySource companySrc)
        {
            if (IsMultiBranch() && companySrc.BusinessPlaceId == 0) throw new Exception(LanguageExtension.i18n("Não definida filial para empresa {0}, para resolver esse problema acesse:{1}[C1 - Adm de Contratos/Configuração/Parâmetros Gerais/Empresas] e defina a filial.", companySrc.CompanyName, Environment.NewLine));
        }

        public bool NotChangeContractStatusWhenAddPartialDisag
        {
            get { return m_NotChangeContractStatusWhenAddPartialDisag.GetBoolean(); }
            set { m_NotChangeContractStatusWhenAddPartialDisag.Value = value; }
        }

        public bool DoNotViewCntLineDisTotal
        {
            get { return m_DoNotViewCntLineDisTotal.GetBoolean(); }
            set { m_DoNotViewCntLineDisTotal.Value = value; }
        }

        public bool DoNotViewCntLineWithoutBalance
        {
            get { return m_DoNotViewCntLineWithoutBalance.GetBoolean(); }
            set { m_DoNotViewCntLineWithoutBalance.Value = value; }
        }

        public bool SendClientNameUpdatedToDocMark
        {
            get { return m_SendClientNameUpdatedToDocMark.GetBoolean(); }
            set { m_SendClientNameUpdatedToDocMark.Value = value; }
        }

        public bool DoNotCloseSalesQuotationLines
        {
            get { return m_DoNotCloseSalesQuotationLines.GetBoolean(); }
            set { m_DoNotCloseSalesQuotationLines.Value = value; }
        }

        public bool SendProviderNameUpdatedToDocMark
        {
            get { return m_SendProviderNameUpdatedToDocMark.GetBoolean(); }
            set { m_SendProviderNameUpdatedToDocMark.Value = value; }
        }

        public int DimensionForBudgetPlanIntegration
        {
            get { return m_DimensionForBudgetPlanIntegration.GetInt32(); }
            set { m_DimensionForBudgetPlanIntegration.Value = value; }
        }

        public bool UseBlockingCenterCost
        {
            get { return m_UseBlockingCenterCost.GetBoolean(); }
            set { m_UseBlockingCenterCost.Value = value; }
        }

        public bool UseProcessMeasurementAdjustment
        {
            get { return m_UseProcessMeasurementAdjustment.GetBoolean(); }
            set { m_UseProcessMeasurementAdjustment.Value = value; }
        }

        public bool RestrictAccessByClassification
        {
            get { return m_RestrictAccessByClassification.GetBoolean(); }
            set { m_RestrictAccessByClassification.Value = value; }
        }

        public bool RestrictAdditiveByClassification
        {
            get { return m_RestrictAdditiveByClassification.GetBoolean(); }
            set { m_RestrictAdditiveByClassification.Value = value; }
        }

        public bool RestrictDownPaymentByClassification
        {
            get { return m_RestrictDownPaymentByClassification.GetBoolean(); }
            set { m_RestrictDownPaymentByClassification.Value = value; }
        }

        public bool RestrictMeasurementByClassification
        {
            get { return m_RestrictMeasurementByClassification.GetBoolean(); }
            set { m_RestrictMeasurementByClassification.Value = value; }
        }

        public bool RestrictDisagreementByClassification
        {
            get { return m_RestrictDisagreementByClassification.GetBoolean(); }
            set { m_RestrictDisagreementByClassification.Value = value; }
        }

        public bool RestrictGuaranteeByClassification
        {
            get { return m_RestrictGuaranteeByClassification.GetBoolean(); }
            set { m_RestrictGuaranteeByClassification.Value = value; }
        }

        public bool RestrictCntModificationByClassification
        {
            get { return m_RestrictCntModificationByClassification.GetBoolean(); }
            set { m_RestrictCntModificationByClassification.Value = value; }
        }

        public bool RestrictDocMeasurementByClassification
        {
            get { return m_RestrictDocMeasurementByClassification.GetBoolean(); }
            set { m_RestrictDocMeasurementByClassification.Value = value; }
        }

        public bool RestrictApprovalByClassification
        {
            get { return m_RestrictApprovalByClassification.GetBoolean(); }
            set { m_RestrictApprovalByClassification.Value = value; }
        }

        public bool ReleaseServWhenActiveProviderContract
        {
            get { return m_ReleaseServWhenActiveProviderContract.GetBoolean(); }
            set { m_ReleaseServWhenActiveProviderContract.Value = value; }
        }

        public bool ReleaseServWhenActiveCustomerContract
        {
            get { return m_ReleaseServWhenActiveCustomerContract.GetBoolean(); }
            set { m_ReleaseServWhenActiveCustomerContract.Value = value; }
        }

        public bool ReleaseServWhenApprovedProviderAdditive
        {
            get { return m_ReleaseServWhenApprovedProviderAdditive.GetBoolean(); }
            set { m_ReleaseServWhenApprovedProviderAdditive.Value = value; }
        }

        public bool ReleaseServWhenApprovedCustomerAdditive
        {
            get { return m_ReleaseServWhenApprovedCustomerAdditive.GetBoolean(); }
            set { m_ReleaseServWhenApprovedCustomerAdditive.Value = value; }
        }

        /// <summary>
        /// Same get and set pattern, written with expression bodies.
        /// </summary>
        public bool UseDocumentApprovalProcess { get => m_UseDocumentApprovalProcess.GetBoolean(); set => m_UseDocumentApprovalProcess.Value = value; }

        public bool AllowIncludeItemsInMsrListItems
        {
            get { return m_AllowIncludeItemsInMsrListItems.GetBoolean(); }
            set { m_AllowIncludeItemsInMsrListItems.Value = value; }
        }

        public bool NotCreateCntForInactiveCustomer
        {
            get { return m_NotCreateCntForInactiveCustomer.GetBoolean(); }
            set { m_NotCreateCntForInactiveCustomer.Value = value; }
        }

        public bool NotCreateCntForInactiveProvider
        {
            get { return m_NotCreateCntForInactiveProvider.GetBoolean(); }
            set { m_NotCreateCntForInactiveProvider.Value = value; }
        }

        public bool ClosePurchaseRequestOnSap
        {
            get { return m_ClosePurchaseRequestOnSap.GetBoolean(); }
            set { m_ClosePurchaseRequestOnSap.Value = value; }
        }

        public bool UseMonthYearDueDateInCalcBilling
        {
            get { return m_UseMonthYearDueDateInCalcBilling.GetBoolean(); }
            set { m_UseMonthYearDueDateInCalcBilling.Value = value; }
        }

        public bool NotAllowItemCalcWithValueZero
        {
            get { return m_NotAllowItemCalcWithValueZero.GetBoolean(); }
            set { m_NotAllowItemCalcWithValueZero.Value = value; }
        }
        
        public bool UsePartnerFromMsrToCreatSalesDocMark
        {
            get { return m_UsePartnerFromMsrToCreatSalesDocMark.GetBoolean(); }
            set { m_UsePartnerFromMsrToCreatSalesDocMark.Value = value; }
        }

        public bool UseMonthYearDueDateInCondMeasurement
        {
            get { return m_UseMonthYearDueDateInCondMeasurement.GetBoolean(); }
            set { m_UseMonthYearDueDateInCondMeasurement.Value = value; }
        }

        public bool CheckIfExistInvoiceWhenBill
        {
            get { return m_CheckIfExistInvoiceWhenBill.GetBoolean(); }
            set { m_CheckIfExistInvoiceWhenBill.Value = value; }
        }

        public bool UpdateRemarksOnOrderWhenBill
        {
            get { return m_UpdateRemarksOnOrderWhenBill.GetBoolean(); }
            set { m_UpdateRemarksOnOrderWhenBill.Value = value; }
        }

        public bool InformDefaultReasonForCancellation
        {
            get { return m_InformDefaultReasonForCancellation.GetBoolean(); }
            set { m_InformDefaultReasonForCancellation.Value = value; }
        }

        public bool NotGroupItemOnQuotation
        {
            get { return m_NotGroupItemOnQuotation.GetBoolean(); }
            set { m_NotGroupItemOnQuotation.Value = value; }
        }

        public bool NotChangeDocParamsWithContractActived
        {
            get { return m_NotChangeDocParamsWithContractActived.GetBoolean(); }
            set { m_NotChangeDocParamsWithContractActived.Value = value; }
        }

        public bool AllowEditPurchaseRequestAndOrderApproved
        {
            get { return m_AllowEditPurchaseRequestAndOrderApproved.GetBoolean(); }
            set { m_AllowEditPurchaseRequestAndOrderApproved.Value = value; }
        }

        public bool SetContractLinesOnServiceAdditives
        {
            get { return m_SetContractLinesOnServiceAdditives.GetBoolean(); }
            set { m_SetContractLinesOnServiceAdditives.Value = value; }
        }

        public bool UseDocNumberSerieWhenAllowOrder
        {
            get { return m_UseDocNumberSerieWhenAllowOrder.GetBoolean(); }
            set { m_UseDocNumberSerieWhenAllowOrder.Value = value; }
        }

        public bool UseMsrDateAddAsPurchaseOrderDocDate
        {
            get { return m_UseMsrDateAddAsPurchaseOrderDocDate.GetBoolean(); }
            set { m_UseMsrDateAddAsPurchaseOrderDocDate.Value = value; }
        }

        /// <summary>
        /// Size 200 each; no length check in this class.
        /// </summary>
        public string ContractWebHookName
        {
            get { return m_ContractWebHookName.GetString(); }
            set { m_ContractWebHookName.Value = value; }
        }

        public string ContractWebHookId
        {
            get { return m_ContractWebHookId.GetString(); }
            set { m_ContractWebHookId.Value = value; }
        }

        public bool AllowCancelPendingPurchaseOrder
        {
            get { return m_AllowCancelPendingPurchaseOrder.GetBoolean(); }
            set { m_AllowCancelPendingPurchaseOrder.Value = value; }
        }

        public bool AllowCancelPendingPurchaseRequester
        {
            get { return m_AllowCancelPendingPurchaseRequester.GetBoolean(); }
            set { m_AllowCancelPendingPurchaseRequester.Value = value; }
        }

        public bool ConsiderCalculatedQuantityWhenReleasing
        {
            get { return m_ConsiderCalculatedQuantityWhenReleasing.GetBoolean(); }
            set { m_ConsiderCalculatedQuantityWhenReleasing.Value = value; }
        }

        public bool AllowAdjustmentInContractWithAprovedMsr
        {
            get { return m_AllowAdjustmentInContractWithAprovedMsr.GetBoolean(); }
            set { m_AllowAdjustmentInContractWithAprovedMsr.Value = value; }
        }

        public bool SaveServiceLayerPayload
        {
            get { return m_SaveServiceLayerPayload.GetBoolean(); }
            set { m_SaveServiceLayerPayload.Value = value; }
        }

        /// <summary>
        /// Size 100, checked by ValidaServiceLayerFields.
        /// </summary>
        public string ServiceLayerPayloadPath
        {
            get { return m_ServiceLayerPayloadPath.GetString(); }
            set { m_ServiceLayerPayloadPath.Value = value; }
        }

        /// <summary>
        /// Billing Supplier properties: four independent flags, each over its own column.
        /// </summary>
        public bool ConsiderBillingDateOnBillingSupplier
        {
            get { return m_ConsiderBillingDateOnBillingSupplier.GetBoolean(); }
            set { m_ConsiderBillingDateOnBillingSupplier.Value = value; }
        }

        public bool GroupProvisionByPartner
        {
            get { return m_GroupProvisionByPartner.GetBoolean(); }
            set { m_GroupProvisionByPartner.Value = value; }
        }

        public bool ConsiderParameterReleaseInstallmentInProvision
        {
            get { return m_ConsiderParameterReleaseInstallmentInProvision.GetBoolean(); }
            set { m_ConsiderParameterReleaseInstallmentInProvision.Value = value; }
        }

        public bool ConsiderCntInGroupProvision
        {
            get { return m_ConsiderCntInGroupProvision.GetBoolean(); }
            set { m_ConsiderCntInGroupProvision.Value = value; }
        }

        public bool AllowEditInvoiceNumberInBilledDoc
        {
            get { return m_AllowEditInvoiceNumberInBilledDoc.GetBoolean(); }
            set { m_AllowEditInvoiceNumberInBilledDoc.Value = value; }
        }

        public bool AdvancePaymentAndTaxWithheld
        {
            get { return m_AdvancePaymentAndTaxWithheld.GetBoolean(); }
            set { m_AdvancePaymentAndTaxWithheld.Value = value; }
        }

        public bool BlockPreMeasurementChange
        {
            get { return m_BlockPreMeasurementChange.GetBoolean(); }
            set { m_BlockPreMeasurementChange.Value = value; }
        }

        public bool ConsiderContractPaymentMethodOnRelease
        {
            get { return m_ConsiderContractPaymentMethodOnRelease.GetBoolean(); }
            set { m_ConsiderContractPaymentMethodOnRelease.Value = value; }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Shared by the add and update hooks; it throws on the first rule broken, so an over-long
        /// ProjectDesc hides a negative DaysBeforeDueToBill until the first is corrected.
        /// </summary>
        private void Validate()
        {
            // Length is measured against the field's declared size of 20. Example: a 23-character
            // ProjectDesc throws with the label, 20, a line break and 23 in the message.
            if (ProjectDesc.Length > m_ProjectDesc.Size) throw new Exception(LanguageExtension.i18n("Campo [{0}] não pode conter mais que {1} caracteres{2}Tamanho atual: {3}", FieldsDescription.ProjectDesc, m_ProjectDesc.Size, Environment.NewLine, ProjectDesc.Length));
            // Zero passes; only values below zero throw.
            if (DaysBeforeDueToBill < 0) throw new Exception(LanguageExtension.i18n("[{0}] não pode ser negativo.", FieldsDescription.DaysBeforeDueToBill));
        }

        /// <summary>
        /// Public so it can be called outside the hooks; the add hook runs it after Validate, and
        /// the update hook does not run it at all.
        /// </summary>
        public void ValidateEmailFields()
        {
            if (EmailSmtp.Length > m_EmailSmtp.Size) throw new Exception(LanguageExtension.i18n("Smtp não pode possuir mais que {0} caracteres. Tamanho atual: {1}", m_EmailSmtp.Size, EmailSmtp.Length));
            if (Email.Length > m_Email.Size) throw new Exception(LanguageExtension.i18n("E-mail não pode possuir mais que {0} caracteres. Tamanho atual: {1}", m_Email.Size, Email.Length));
            if (EmailPassword.Length > m_EmailPassword.Size) throw new Exception(LanguageExtension.i18n("Senha não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_EmailPassword.Size, EmailPassword.Length));
            // EmailPort is an int compared with a decimal literal through implicit conversion: -1
            // throws, while 0 and any positive value pass.
            if (EmailPort < 0.00m) throw new Exception(LanguageExtension.i18n("Porta não pode ser menor que 0."));
            if (EmailCopy.Length > m_EmailCopy.Size) throw new Exception(LanguageExtension.i18n("E-mail secundário não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_EmailCopy.Size, EmailCopy.Length));
        }

        /// <summary>
        /// Neither hook calls this, so the two service layer length limits apply only where a
        /// caller invokes it; each check throws on the first text longer than its field size of
        /// 100.
        /// </summary>
        public void ValidaServiceLayerFields()
        {
            if (ServiceLayerServer.Length > m_ServiceLayerServer.Size) throw new Exception(LanguageExtension.i18n("Service layer URL não pode possuir mais que {0} caracteres. Tamanho atual: {1}", m_ServiceLayerServer.Size, ServiceLayerServer.Length));
            if (ServiceLayerPayloadPath.Length > m_ServiceLayerPayloadPath.Size) throw new Exception(LanguageExtension.i18n("Pasta de destino exportar requisições com erro não pode possuir mais que {0} caracteres. Tamanho atual: {1}", m_ServiceLayerPayloadPath.Size, ServiceLayerPayloadPath.Length));
        }

        /// <summary>
        /// Boolean property with the same pattern as the others, although it sits inside the
        /// Functions region.
        /// </summary>
        public bool UseEquipmentControlInCustomerContracts
        {
            get { return m_UseEquipmentControlInCustomerContracts.GetBoolean(); }
            set { m_UseEquipmentControlInCustomerContracts.Value = value; }

        }

        public bool CreateQuerySearchingForSapStandardItemSerialNumber
        {
            get { return m_CreateQuerySearchingForSapStandardItemSerialNumber.GetBoolean(); }
            set { m_CreateQuerySearchingForSapStandardItemSerialNumber.Value = value; }
        }

        #endregion
    }
}
