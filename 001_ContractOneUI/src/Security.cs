/*
 * Builds two permission trees in code, one rooted at the id "P_C" for the Contratos de Serviços
 * module and one at "P_S" for Suprimentos, and passes each to Permission.CheckForNewPermission
 * when a Security object is constructed. Each permission id is a static string made by appending a
 * short suffix to a parent id, starting from ProjectControl, so most ids show their path, e.g.
 * ContractAdd is "P_C_CT_A". The constructor calls the two root builders, which call the list
 * builders, which call nested builders. The only shared state is the static id strings, and they
 * depend on being initialized in declaration order.
 */
using Obberel.DI.B1.UserPermissions;
using Obberel.UI.Permissions;
using System.Collections.Generic;

namespace ContractOne.UI
{
    // Codifica a estrutura de árvore de permissões nativa do SAP B1 para os módulos Contratos e Suprimentos.
    public class Security
    {
        /// <summary>
        /// Composite format that joins two parts with an underscore. Here it is used only to build
        /// ContOne: string.Format with "P" and "C" gives "P_C". Every other id is built with string
        /// interpolation instead.
        /// </summary>
        internal static readonly string Template = "{0}_{1}";
        /// <summary>
        /// Root prefix at the start of every id in this class. Some ids append to it directly, such
        /// as Classification "P_CF" or SupplyOne "P_S". Others go through ContOne, which is "P_C".
        /// </summary>
        internal static readonly string ProjectControl = "P";

        #region ContractOne
        /// <summary>
        /// Evaluates to "P_C". Static field initializers run in textual order, so each field below
        /// that interpolates ContOne must stay after this line. If it were moved below a field that
        /// reads it, that field would see null, and interpolation turns null into an empty string,
        /// giving an id such as "_CT" with no error raised.
        /// </summary>
        internal static readonly string ContOne = string.Format(Template, ProjectControl, "C");

        // Contratos
        internal static readonly string Contract = $"{ContOne}_CT";
        /// <summary>
        /// Contract is "P_C_CT", and each action appends a suffix to it: ContractAdd "P_C_CT_A",
        /// ContractView "P_C_CT_V", ContractEdit "P_C_CT_U", ContractCancel "P_C_CT_D". These
        /// leaves are attached under the Contract node by GetChieldremOfContract.
        /// </summary>
        internal static readonly string ContractAdd = $"{Contract}_A";
        internal static readonly string ContractView = $"{Contract}_V";
        internal static readonly string ContractEdit = $"{Contract}_U";
        internal static readonly string ContractCancel = $"{Contract}_D";
        /// <summary>
        /// The suffixes "_A", "_Ac" and "_Ad" differ only in their trailing letters, so the full
        /// ids "P_C_CT_A", "P_C_CT_Ac" and "P_C_CT_Ad" stay distinct strings. Reuse these fields
        /// rather than retyping a suffix, because a one-letter slip gives a different id.
        /// </summary>
        internal static readonly string ContractActive = $"{Contract}_Ac";
        /// <summary>
        /// Built on Contract like the fields above: "P_C_CT_RL", "P_C_CT_Ad", "P_C_CT_CL" and
        /// "P_C_CT_CHE". All four are leaf nodes in GetChieldremOfContract.
        /// </summary>
        internal static readonly string ContractReleaseLine = $"{Contract}_RL";
        internal static readonly string ContractAdditive = $"{Contract}_Ad";
        internal static readonly string ContractClose = $"{Contract}_CL";
        internal static readonly string ContractHeaderEdit = $"{Contract}_CHE";

        /// <summary>
        /// ContractApproval, "P_C_CT_App", is both a node and a prefix. ContractApprove is
        /// "P_C_CT_App_A" and ContractDisapprove is "P_C_CT_App_D". GetChieldremOfContract places
        /// the approval node with the two children returned by GetChieldremOfContractAprovation.
        /// </summary>
        internal static readonly string ContractApproval = $"{Contract}_App";
        internal static readonly string ContractApprove = $"{ContractApproval}_A";
        internal static readonly string ContractDisapprove = $"{ContractApproval}_D";

        /// <summary>
        /// Down payment ids hang off "P_C_CT_Dow": add "P_C_CT_Dow_A", edit "P_C_CT_Dow_U", cancel
        /// "P_C_CT_Dow_C". Cancel here uses "_C", while ContractCancel uses "_D". Each family
        /// chooses its own suffix, so take the id from the field rather than building it from
        /// another family's pattern.
        /// </summary>
        internal static readonly string ContractDownPayment = $"{Contract}_Dow";
        internal static readonly string ContractDownPaymentAdd = $"{ContractDownPayment}_A";
        internal static readonly string ContractDownPaymentEdit = $"{ContractDownPayment}_U";
        internal static readonly string ContractDownPaymentCancel = $"{ContractDownPayment}_C";

        /// <summary>
        /// This nesting is three levels deep. ContractDownPaymentApproval is "P_C_CT_Dow_App", and
        /// its approve and disapprove ids are "P_C_CT_Dow_App_A" and "P_C_CT_Dow_App_D".
        /// GetChieldremOfOdContractDownPayment builds the matching subtree inline.
        /// </summary>
        internal static readonly string ContractDownPaymentApproval = $"{ContractDownPayment}_App";
        internal static readonly string ContractDownPaymentApprove = $"{ContractDownPaymentApproval}_A";
        internal static readonly string ContractDownPaymentDisapprove = $"{ContractDownPaymentApproval}_D";

        // Retenções
        internal static readonly string ContractGuarantee = $"{Contract}_G";
        /// <summary>
        /// ContractGuaranteePayment, "P_C_CT_GP", is built from Contract and not from
        /// ContractGuarantee ("P_C_CT_G"). GetchildrenOfGuarantee still places the GP nodes under
        /// the ContractGuarantee node. Tree nesting comes only from the Children lists; an id
        /// prefix does not have to match the id of the parent node.
        /// </summary>
        internal static readonly string ContractGuaranteePayment = $"{Contract}_GP";
        /// <summary>
        /// Payment actions: add is "P_C_CT_GP_Ad", edit "P_C_CT_GP_U", cancel "P_C_CT_GP_C". Add
        /// uses "_Ad" here rather than the "_A" used by most other families.
        /// </summary>
        internal static readonly string ContractGuaranteePaymentAdd = $"{ContractGuaranteePayment}_Ad";
        internal static readonly string ContractGuaranteePaymentEdit = $"{ContractGuaranteePayment}_U";
        internal static readonly string ContractGuaranteePaymentCancel = $"{ContractGuaranteePayment}_C";

        /// <summary>
        /// The approval suffix is "_GApp", giving "P_C_CT_GP_GApp". Its three children are approve
        /// "P_C_CT_GP_GApp_A", disapprove "P_C_CT_GP_GApp_D" and provisioning "P_C_CT_GP_GApp_P".
        /// getchieldrenOfGuaranteeApprovation returns all three.
        /// </summary>
        internal static readonly string ContractGuaranteePaymentApproval = $"{ContractGuaranteePayment}_GApp";
        internal static readonly string ContractGuaranteePaymentApprove = $"{ContractGuaranteePaymentApproval}_A";
        internal static readonly string ContractGuaranteePaymentDisapprove = $"{ContractGuaranteePaymentApproval}_D";
        internal static readonly string ContractGuaranteePaymentProvisioning = $"{ContractGuaranteePaymentApproval}_P";

        //Condominium Statement
        internal static readonly string CondominiumStatement = $"{ContOne}_CS";
        /// <summary>
        /// CondominiumStatement is "P_C_CS", so these become "P_C_CS_A", "P_C_CS_U", "P_C_CS_D",
        /// "P_C_CS_I", "P_C_CS_C" and "P_C_CS_RA".
        /// </summary>
        internal static readonly string CondominiumStatementAdd = $"{CondominiumStatement}_A";
        internal static readonly string CondominiumStatementEdit = $"{CondominiumStatement}_U";
        internal static readonly string CondominiumStatementDelete = $"{CondominiumStatement}_D";
        internal static readonly string CondominiumStatementImport = $"{CondominiumStatement}_I";
        internal static readonly string CondominiumStatementClose = $"{CondominiumStatement}_C";
        internal static readonly string CondominiumStatementReactive = $"{CondominiumStatement}_RA";

        // Distratos
        internal static readonly string Disagreement = $"{ContOne}_DC";
        /// <summary>
        /// Disagreement is "P_C_DC", giving add "P_C_DC_A", edit "P_C_DC_U" and cancel "P_C_DC_C".
        /// These are the first three entries returned by GetChildrenOfDisagreement.
        /// </summary>
        internal static readonly string DisagreementAdd = $"{Disagreement}_A";
        internal static readonly string DisagreementEdit = $"{Disagreement}_U";
        internal static readonly string DisagreementCancel = $"{Disagreement}_C";

        /// <summary>
        /// The suffix "_Dapp" gives "P_C_DC_Dapp". Approve then becomes "P_C_DC_Dapp_A" and
        /// disapprove "P_C_DC_Dapp_D". The approve field is spelled DisagrementApprove, so search
        /// for that exact name.
        /// </summary>
        internal static readonly string DisagreementApproval = $"{Disagreement}_Dapp";
        internal static readonly string DisagrementApprove = $"{DisagreementApproval}_A";
        internal static readonly string DisagreementDisapprove = $"{DisagreementApproval}_D";

        // Medição
        internal static readonly string Measurement = $"{ContOne}_Ms";
        /// <summary>
        /// Measurement is "P_C_Ms", so add, edit and cancel become "P_C_Ms_A", "P_C_Ms_U" and
        /// "P_C_Ms_D".
        /// </summary>
        internal static readonly string MeasurementAdd = $"{Measurement}_A";
        internal static readonly string MeasurementEdit = $"{Measurement}_U";
        internal static readonly string MeasurementCancel = $"{Measurement}_D";
        internal static readonly string MeasurementAdditive = $"{Measurement}_Ad";
        /// <summary>
        /// "_UDT" is also used by InstallmentUpdateDueDate. The parents differ, so the full ids
        /// differ too: "P_C_Ms_UDT" versus "P_C_INS_UDT".
        /// </summary>
        internal static readonly string MeasurementUpdateDueDate = $"{Measurement}_UDT";
        /// <summary>
        /// Adjustment is "P_C_Ms_ADJ" and preliminary is "P_C_Ms_UP". Both are direct leaves of the
        /// Measurement node in GetChieldremOfMeasurement.
        /// </summary>
        internal static readonly string MeasurementAdjustment = $"{Measurement}_ADJ";
        internal static readonly string MeasurementPreliminary = $"{Measurement}_UP";

        /// <summary>
        /// MeasurementApproval, "P_C_Ms_App", has three children: "P_C_Ms_App_A", the
        /// pending-document approval "P_C_Ms_App_Apd", and "P_C_Ms_App_D".
        /// </summary>
        internal static readonly string MeasurementApproval = $"{Measurement}_App";
        internal static readonly string MeasurementApprove = $"{MeasurementApproval}_A";
        internal static readonly string MeasurementApprovePendingDoc = $"{MeasurementApproval}_Apd";
        internal static readonly string MeasurementDisapprove = $"{MeasurementApproval}_D";
        /// <summary>
        /// Although declared among the approval ids, this field is built from Measurement and not
        /// MeasurementApproval, giving "P_C_Ms_LD". GetChieldremOfMeasurement also places it
        /// directly under Measurement.
        /// </summary>
        internal static readonly string MeasurementLockDocDate = $"{Measurement}_LD";

        /// <summary>
        /// Evaluates to "P_C_TP". It is a leaf directly under the contract root in
        /// GetChieldremOfContractOne.
        /// </summary>
        internal static readonly string SettingTaxPartner = $"{ContOne}_TP";

        /// <summary>
        /// Built from ProjectControl rather than ContOne, so Classification is "P_CF" and its child
        /// is "P_CF_TPD". The node is still listed inside the contract tree under "P_C", because
        /// the id string does not decide where a node sits.
        /// </summary>
        internal static readonly string Classification = $"{ProjectControl}_CF";
        internal static readonly string ClassificationTypeDocument = $"{Classification}_TPD";

        /// <summary>
        /// These ids also skip ContOne: "P_CFU" and "P_DiscG". Both are childless leaves under the
        /// contract root.
        /// </summary>
        internal static readonly string ClassificationUser = $"{ProjectControl}_CFU";
        internal static readonly string DiscountGroup = $"{ProjectControl}_DiscG";

        /// <summary>
        /// UnitMeasure is "P_C_UnitMea" and Approvals is "P_C_App". Approvals is a different string
        /// from ContractApproval ("P_C_CT_App") and from the module approval ids further down.
        /// </summary>
        internal static readonly string UnitMeasure = $"{ContOne}_UnitMea";
        internal static readonly string Approvals = $"{ContOne}_App";

        #region Parâmetros Gerais
        /// <summary>
        /// These four ids start from ProjectControl: "P_Sett", "P_UU", "P_UW" and "P_SAN". Each one
        /// is a direct child of the contract root.
        /// </summary>
        internal static readonly string SettingGeneral = $"{ProjectControl}_Sett";
        internal static readonly string SettingUndertakingUser = $"{ProjectControl}_UU";
        internal static readonly string SettingUndertakingWarehouse = $"{ProjectControl}_UW";
        internal static readonly string SettingAlternativeNumber = $"{ProjectControl}_SAN";
        //Filhos
        internal static readonly string SettingTypeDocument = $"{SettingGeneral}_TPD";
        /// <summary>
        /// Both extend SettingGeneral: "P_Sett_SETF" and "P_Sett_SBEI". In the tree,
        /// SettingGeneralFolder is a sibling of SettingGeneral rather than its child.
        /// SettingBtnExportImport sits under SettingGeneralFolder, so the shared "P_Sett" prefix
        /// does not reflect the nesting.
        /// </summary>
        internal static readonly string SettingGeneralFolder = $"{SettingGeneral}_SETF";
        internal static readonly string SettingBtnExportImport = $"{SettingGeneral}_SBEI";
        #endregion Parâmetros Gerais

        /// <summary>
        /// MarketingDocumentNumeration is "P_Sett_MDN". Its three children are "P_Sett_MDN_OUT",
        /// "P_Sett_MDN_IN" and "P_Sett_MDN_ONS". The node is built inline in
        /// GetChieldremOfContractOne.
        /// </summary>
        internal static readonly string MarketingDocumentNumeration = $"{SettingGeneral}_MDN";
        internal static readonly string ModelUserOutput = $"{MarketingDocumentNumeration}_OUT";
        internal static readonly string ModelUserInput = $"{MarketingDocumentNumeration}_IN";
        internal static readonly string OrderDocNumberSerie = $"{MarketingDocumentNumeration}_ONS";

        // Suprimentos
        internal static readonly string SupplyOne = $"{ProjectControl}_S";

        // Requisição de Compra
        internal static readonly string RequestForPurchase = $"{SupplyOne}_RP";
        /// <summary>
        /// RequestForPurchase is "P_S_RP", built from SupplyOne "P_S". Add, edit, cancel and
        /// release become "P_S_RP_A", "P_S_RP_U", "P_S_RP_D" and "P_S_RP_RL".
        /// </summary>
        internal static readonly string RequestForPurchaseAdd = $"{RequestForPurchase}_A";
        internal static readonly string RequestForPurchaseEdit = $"{RequestForPurchase}_U";
        internal static readonly string RequestForPurchaseCancel = $"{RequestForPurchase}_D";
        internal static readonly string RequestForPurchaseRelease = $"{RequestForPurchase}_RL";
        /// <summary>
        /// The approval level is "P_S_RP_App", with approve "P_S_RP_App_A" and disapprove
        /// "P_S_RP_App_D". These match the children returned by GetChieldremOfRquestAprovation.
        /// </summary>
        internal static readonly string RequestForPurchaseApproval = $"{RequestForPurchase}_App";
        internal static readonly string RequestForPurchaseApprove = $"{RequestForPurchaseApproval}_A";
        internal static readonly string RequestForPurchaseDisapprove = $"{RequestForPurchaseApproval}_D";

        // Cotações
        internal static readonly string Quotation = $"{SupplyOne}_QU";
        /// <summary>
        /// Quotation is "P_S_QU". Add, edit, cancel and release become "P_S_QU_A", "P_S_QU_U",
        /// "P_S_QU_D" and "P_S_QU_RL".
        /// </summary>
        internal static readonly string QuotationAdd = $"{Quotation}_A";
        internal static readonly string QuotationEdit = $"{Quotation}_U";
        internal static readonly string QuotationCancel = $"{Quotation}_D";
        internal static readonly string QuotationRelease = $"{Quotation}_RL";
        /// <summary>
        /// Evaluates to "P_S_QU_PO". It is a plain leaf in GetChieldrenOfQuotation, alongside the
        /// CRUD entries.
        /// </summary>
        internal static readonly string QuotationPurchaseOrder = $"{Quotation}_PO";
        /// <summary>
        /// QuotationApproval, "P_S_QU_App", is a node with children approve "P_S_QU_App_A" and
        /// disapprove "P_S_QU_App_D", which are built by GetChieldremOfQuotationAprovation.
        /// </summary>
        internal static readonly string QuotationApproval = $"{Quotation}_App";
        internal static readonly string QuotationApprove = $"{QuotationApproval}_A";
        internal static readonly string QuotationDisapprove = $"{QuotationApproval}_D";

        #region Filhos - Contratos

        /// <summary>
        /// FinancialIndex is "P_C_FI", with "P_C_FI_A", "P_C_FI_U" and "P_C_FI_D".
        /// GetChieldremOfFinancialIndex returns these three.
        /// </summary>
        internal static readonly string FinancialIndex = $"{ContOne}_FI";
        internal static readonly string FinancialIndexAdd = $"{FinancialIndex}_A";
        internal static readonly string FinancialIndexEdit = $"{FinancialIndex}_U";
        internal static readonly string FinancialIndexDelete = $"{FinancialIndex}_D";

        /// <summary>
        /// Holiday is "P_C_HL", with "P_C_HL_A", "P_C_HL_U" and "P_C_HL_D". GetChieldremOfHoliday
        /// returns these three.
        /// </summary>
        internal static readonly string Holiday = $"{ContOne}_HL";
        internal static readonly string HolidayAdd = $"{Holiday}_A";
        internal static readonly string HolidayEdit = $"{Holiday}_U";
        internal static readonly string HolidayDelete = $"{Holiday}_D";

        /// <summary>
        /// Billing is "P_C_BL". Cancel uses "_C" ("P_C_BL_C") and release uses "_RL" ("P_C_BL_RL").
        /// </summary>
        internal static readonly string Billing = $"{ContOne}_BL";
        internal static readonly string BillingAdd = $"{Billing}_A";
        internal static readonly string BillingEdit = $"{Billing}_U";
        internal static readonly string BillingCancel = $"{Billing}_C";
        internal static readonly string BillingRelease = $"{Billing}_RL";

        /// <summary>
        /// Installment is "P_C_INS", with due date "P_C_INS_UDT" and billing date "P_C_INS_UBL".
        /// </summary>
        internal static readonly string Installment = $"{ContOne}_INS";
        internal static readonly string InstallmentUpdateDueDate = $"{Installment}_UDT";
        internal static readonly string InstallmentUpdateBillingDate = $"{Installment}_UBL";

        /// <summary>
        /// A separate group from Installment, covering the same two dates: "P_C_AIB", with children
        /// "P_C_AIB_ACDI" and "P_C_AIB_ACDB". Both groups appear as siblings under the contract
        /// root.
        /// </summary>
        internal static readonly string AllowChangeDateForInstallmentAndBilling = $"{ContOne}_AIB";
        internal static readonly string AllowChangeDueDateOfInstallment = $"{AllowChangeDateForInstallmentAndBilling}_ACDI";
        internal static readonly string AllowChangeBillingDate = $"{AllowChangeDateForInstallmentAndBilling}_ACDB";
        /// <summary>
        /// Evaluates to "P_C_AACD", built from ContOne. GetChieldremOfContract nevertheless places
        /// it inside the Contract node, next to ids that start with "P_C_CT".
        /// </summary>
        internal static readonly string AllowAddReactivationAdditive = $"{ContOne}_AACD";


        /// <summary>
        /// ProductUnit is "P_C_PU", with add, edit and delete ids "P_C_PU_A", "P_C_PU_U" and
        /// "P_C_PU_D".
        /// </summary>
        internal static readonly string ProductUnit = $"{ContOne}_PU";
        internal static readonly string ProductUnitAdd = $"{ProductUnit}_A";
        internal static readonly string ProductUnitEdit = $"{ProductUnit}_U";
        internal static readonly string ProductUnitDelete = $"{ProductUnit}_D";

        /// <summary>
        /// Undertaking is "P_C_UD". Besides CRUD it has import, "P_C_UD_I", which is the fourth
        /// entry in GetChieldremOfUndertaking.
        /// </summary>
        internal static readonly string Undertaking = $"{ContOne}_UD";
        internal static readonly string UndertakingAdd = $"{Undertaking}_A";
        internal static readonly string UndertakingEdit = $"{Undertaking}_U";
        internal static readonly string UndertakingDelete = $"{Undertaking}_D";
        internal static readonly string UndertakingImport = $"{Undertaking}_I";

        /// <summary>
        /// ProductCharge is "P_C_PCH", with "P_C_PCH_A", "P_C_PCH_U" and "P_C_PCH_D".
        /// </summary>
        internal static readonly string ProductCharge = $"{ContOne}_PCH";
        internal static readonly string ProductChargeAdd = $"{ProductCharge}_A";
        internal static readonly string ProductChargeEdit = $"{ProductCharge}_U";
        internal static readonly string ProductChargeDelete = $"{ProductCharge}_D";

        /// <summary>
        /// ProductExpense is "P_C_PEX", while ProductExpression below is "P_C_PEXP". The two differ
        /// only by a trailing "P", so ProductExpenseAdd "P_C_PEX_A" and ProductExpressionAdd
        /// "P_C_PEXP_A" must not be swapped.
        /// </summary>
        internal static readonly string ProductExpense = $"{ContOne}_PEX";
        internal static readonly string ProductExpenseAdd = $"{ProductExpense}_A";
        internal static readonly string ProductExpenseEdit = $"{ProductExpense}_U";
        internal static readonly string ProductExpenseDelete = $"{ProductExpense}_D";
        internal static readonly string ProductExpenseImport = $"{ProductExpense}_I";

        /// <summary>
        /// Expressions have only add, edit and delete: "P_C_PEXP_A", "P_C_PEXP_U" and "P_C_PEXP_D".
        /// </summary>
        internal static readonly string ProductExpression = $"{ContOne}_PEXP";
        internal static readonly string ProductExpressionAdd = $"{ProductExpression}_A";
        internal static readonly string ProductExpressionEdit = $"{ProductExpression}_U";
        internal static readonly string ProductExpressionDelete = $"{ProductExpression}_D";

        /// <summary>
        /// ProductSaleReport is "P_C_PSR", with six actions. Two of them are long suffixes:
        /// "P_C_PSR_VADM" and "P_C_PSR_ICS".
        /// </summary>
        internal static readonly string ProductSaleReport = $"{ContOne}_PSR";
        internal static readonly string ProductSaleReportAdd = $"{ProductSaleReport}_A";
        internal static readonly string ProductSaleReportEdit = $"{ProductSaleReport}_U";
        internal static readonly string ProductSaleReportClose = $"{ProductSaleReport}_C";
        internal static readonly string ProductSaleReportReactive = $"{ProductSaleReport}_RA";
        internal static readonly string ProductSaleReportViewAdm = $"{ProductSaleReport}_VADM";
        internal static readonly string ProductSaleReportControlShop = $"{ProductSaleReport}_ICS";

        /// <summary>
        /// Evaluates to "P_C_PR", and its only child is "P_C_PR_A".
        /// </summary>
        internal static readonly string PriceReplacement = $"{ContOne}_PR";
        internal static readonly string PriceReplacementAdd = $"{PriceReplacement}_A";

        /// <summary>
        /// AccountDefinition is "P_C_ACD", a different string from AllowAddReactivationAdditive
        /// "P_C_AACD" and from the scenario id "P_C_DI_AC".
        /// </summary>
        internal static readonly string AccountDefinition = $"{ContOne}_ACD";
        internal static readonly string AccountDefinitionAdd = $"{AccountDefinition}_A";
        internal static readonly string AccountDefinitionEdit = $"{AccountDefinition}_U";
        internal static readonly string AccountDefinitionDelete = $"{AccountDefinition}_D";

        /// <summary>
        /// ExpenseApportionment is "P_C_EXA". Close uses "_CL" ("P_C_EXA_CL") and cancel uses "_C"
        /// ("P_C_EXA_C"), so these two ids differ by one letter.
        /// </summary>
        internal static readonly string ExpenseApportionment = $"{ContOne}_EXA";
        internal static readonly string ExpenseApportionmentAdd = $"{ExpenseApportionment}_A";
        internal static readonly string ExpenseApportionmentEdit = $"{ExpenseApportionment}_U";
        internal static readonly string ExpenseApportionmentClose = $"{ExpenseApportionment}_CL";
        internal static readonly string ExpenseApportionmentReactive = $"{ExpenseApportionment}_RA";
        internal static readonly string ExpenseApportionmentCancel = $"{ExpenseApportionment}_C";

        /// <summary>
        /// EmailManager is "P_C_EM", with "P_C_EM_A", "P_C_EM_U" and "P_C_EM_D".
        /// </summary>
        internal static readonly string EmailManager = $"{ContOne}_EM";
        internal static readonly string EmailManagerAdd = $"{EmailManager}_A";
        internal static readonly string EmailManagerEdit = $"{EmailManager}_U";
        internal static readonly string EmailManagerDelete = $"{EmailManager}_D";

        /// <summary>
        /// ApprovalSubstitute is "P_C_AS", with add "P_C_AS_A" and activate "P_C_AS_AC".
        /// </summary>
        internal static readonly string ApprovalSubstitute = $"{ContOne}_AS";
        internal static readonly string ApprovalSubstituteAdd = $"{ApprovalSubstitute}_A";
        internal static readonly string ApprovalSubstituteActive = $"{ApprovalSubstitute}_AC";

        /// <summary>
        /// ProductExtraCost is "P_C_PEC". It has seven ids in all, including import "_I", close
        /// "_C" and reactivate "_RA".
        /// </summary>
        internal static readonly string ProductExtraCost = $"{ContOne}_PEC";
        internal static readonly string ProductExtraCostAdd = $"{ProductExtraCost}_A";
        internal static readonly string ProductExtraCostEdit = $"{ProductExtraCost}_U";
        internal static readonly string ProductExtraCostDelete = $"{ProductExtraCost}_D";
        internal static readonly string ProductExtraCostImport = $"{ProductExtraCost}_I";
        internal static readonly string ProductExtraCostClose = $"{ProductExtraCost}_C";
        internal static readonly string ProductExtraCostReactive = $"{ProductExtraCost}_RA";

        /// <summary>
        /// DistributionInvestor, "P_C_DI", is the prefix for six sub-areas: "_RT", "_DE", "_DC",
        /// "_DV", "_AC" and "_DIRP". GetChieldremOfDistributionInvestor builds one node for each.
        /// </summary>
        internal static readonly string DistributionInvestor = $"{ContOne}_DI";

        /// <summary>
        /// The release type ids are "P_C_DI_RT", "P_C_DI_RT_A", "P_C_DI_RT_U" and "P_C_DI_RT_D".
        /// </summary>
        internal static readonly string DistributionInvestorReleaseType = $"{DistributionInvestor}_RT";
        internal static readonly string DistributionInvestorReleaseTypeAdd = $"{DistributionInvestorReleaseType}_A";
        internal static readonly string DistributionInvestorReleaseTypeEdit = $"{DistributionInvestorReleaseType}_U";
        internal static readonly string DistributionInvestorReleaseTypeDelete = $"{DistributionInvestorReleaseType}_D";

        /// <summary>
        /// Event is "P_C_DI_DE". Cancel is spelled with "_U" ("P_C_DI_DE_U") and release with "_R"
        /// ("P_C_DI_DE_R"), so take these ids from the fields.
        /// </summary>
        internal static readonly string DistributionInvestorEvent = $"{DistributionInvestor}_DE";
        internal static readonly string DistributionInvestorEventAdd = $"{DistributionInvestorEvent}_A";
        internal static readonly string DistributionInvestorEventCancel = $"{DistributionInvestorEvent}_U";
        internal static readonly string DistributionInvestorEventDelete = $"{DistributionInvestorEvent}_D";
        internal static readonly string DistributionInvestorEventRelease = $"{DistributionInvestorEvent}_R";

        /// <summary>
        /// Calculation is "P_C_DI_DC". It differs from Disagreement ("P_C_DC") only by the "_DI"
        /// part, so both "_DC" suffixes stay separate.
        /// </summary>
        internal static readonly string DistributionInvestorCalculation = $"{DistributionInvestor}_DC";
        internal static readonly string DistributionInvestorCalculationAdd = $"{DistributionInvestorCalculation}_A";
        internal static readonly string DistributionInvestorCalculationEdit = $"{DistributionInvestorCalculation}_U";
        internal static readonly string DistributionInvestorCalculationCancel = $"{DistributionInvestorCalculation}_C";
        internal static readonly string DistributionInvestorCalculationDelete = $"{DistributionInvestorCalculation}_D";
        /// <summary>
        /// Calculate is "P_C_DI_DC_CL" and CalculateIrrf is "P_C_DI_DC_CI".
        /// </summary>
        internal static readonly string DistributionInvestorCalculationCalculate = $"{DistributionInvestorCalculation}_CL";
        internal static readonly string DistributionInvestorCalculationCalculateIrrf = $"{DistributionInvestorCalculation}_CI";
        /// <summary>
        /// Release, release undo and release report become "P_C_DI_DC_R", "P_C_DI_DC_RU" and
        /// "P_C_DI_DC_RR". The distribute group follows the same pattern with "_DT", "_DU" and
        /// "_DR".
        /// </summary>
        internal static readonly string DistributionInvestorCalculationRelease = $"{DistributionInvestorCalculation}_R";
        internal static readonly string DistributionInvestorCalculationReleaseUndo = $"{DistributionInvestorCalculation}_RU";
        internal static readonly string DistributionInvestorCalculationReleaseReport = $"{DistributionInvestorCalculation}_RR";
        internal static readonly string DistributionInvestorCalculationDistribute = $"{DistributionInvestorCalculation}_DT";
        internal static readonly string DistributionInvestorCalculationDistributeUndo = $"{DistributionInvestorCalculation}_DU";
        internal static readonly string DistributionInvestorCalculationDistributeReport = $"{DistributionInvestorCalculation}_DR";
        internal static readonly string DistributionInvestorCalculationAccounting = $"{DistributionInvestorCalculation}_CT";
        /// <summary>
        /// Appends "_DC" to a prefix that already ends in "_DC", giving "P_C_DI_DC_DC". This is a
        /// different string from DistributionInvestorCalculation itself, "P_C_DI_DC".
        /// </summary>
        internal static readonly string DistributionInvestorCalculationAccountingUndo = $"{DistributionInvestorCalculation}_DC";

        /// <summary>
        /// DistributionValue is "P_C_DI_DV". Its edit id uses "_A" ("P_C_DI_DV_A") and replicate
        /// uses "_R".
        /// </summary>
        internal static readonly string DistributionInvestorDistributionValue = $"{DistributionInvestor}_DV";
        internal static readonly string DistributionInvestorDistributionValueEdit = $"{DistributionInvestorDistributionValue}_A";
        internal static readonly string DistributionInvestorDistributionValueReplicate = $"{DistributionInvestorDistributionValue}_R";

        /// <summary>
        /// AccountingScenario is "P_C_DI_AC", with CRUD ids plus duplicate, "P_C_DI_AC_DP".
        /// </summary>
        internal static readonly string DistributionInvestorAccountingScenario = $"{DistributionInvestor}_AC";
        internal static readonly string DistributionInvestorAccountingScenarioAdd = $"{DistributionInvestorAccountingScenario}_A";
        internal static readonly string DistributionInvestorAccountingScenarioEdit = $"{DistributionInvestorAccountingScenario}_U";
        internal static readonly string DistributionInvestorAccountingScenarioDelete = $"{DistributionInvestorAccountingScenario}_D";
        internal static readonly string DistributionInvestorAccountingScenarioDuplicate = $"{DistributionInvestorAccountingScenario}_DP";

        /// <summary>
        /// Reports is "P_C_DI_DIRP", and the monthly report is "P_C_DI_DIRP_DIRPM".
        /// </summary>
        internal static readonly string DistributionInvestorReports = $"{DistributionInvestor}_DIRP";
        internal static readonly string DistributionInvestorMonthlyRentsReport = $"{DistributionInvestorReports}_DIRPM";

        /// <summary>
        /// SignProvider is "P_C_SP", with add "P_C_SP_A", edit "P_C_SP_U" and view "P_C_SP_V".
        /// </summary>
        internal static readonly string SignProvider = $"{ContOne}_SP";
        internal static readonly string SignProviderAdd = $"{SignProvider}_A";
        internal static readonly string SignProviderEdit = $"{SignProvider}_U";
        internal static readonly string SignProviderView = $"{SignProvider}_V";

        /// <summary>
        /// ContractsAdministration is "P_C_CADM", with children "P_C_CADM_CRJ", "P_C_CADM_MICL" and
        /// "P_C_CADM_CLR". GetChieldremOfContractsAdministration returns all three.
        /// </summary>
        internal static readonly string ContractsAdministration = $"{ContOne}_CADM";
        internal static readonly string ContractReadjustment = $"{ContractsAdministration}_CRJ";
        internal static readonly string MeasuredInstallmentContractLine = $"{ContractsAdministration}_MICL";
        internal static readonly string ContractLineReplacement = $"{ContractsAdministration}_CLR";

        /// <summary>
        /// ContractsManager "P_C_CM", PurchaseDocument "P_C_PD" and DocumentApproval "P_C_DA" are
        /// childless leaves directly under the contract root.
        /// </summary>
        internal static readonly string ContractsManager = $"{ContOne}_CM";

        internal static readonly string PurchaseDocument = $"{ContOne}_PD";

        internal static readonly string DocumentApproval = $"{ContOne}_DA";

        /// <summary>
        /// ContractReports is "P_C_CR", and its one child, ContractAnalysis, is "P_C_CR_CA".
        /// </summary>
        internal static readonly string ContractReports = $"{ContOne}_CR";
        internal static readonly string ContractAnalysis = $"{ContractReports}_CA";

        /// <summary>
        /// Evaluates to "P_C_CANL".
        /// </summary>
        internal static readonly string ContractAnalytics = $"{ContOne}_CANL";

        #endregion Filhos Contratos
        #endregion

        /// <summary>
        /// Construction does all of the work. The static ids are initialized before the constructor
        /// first reads them, then both trees are built and handed to
        /// Permission.CheckForNewPermission. The instance keeps no state, so a new object repeats
        /// the whole build.
        /// </summary>
        public Security()
        {
            // The contract tree is built and passed first, and then the supply tree. Each call
            // receives its own fully built tree, because every builder returns newly created
            // objects.
            Permission.CheckForNewPermission(GetContractTree());
            // Passes the Suprimentos tree, rooted at "P_S".
            Permission.CheckForNewPermission(GetSupplyTree());
        }

        #region Contratos
        /// <summary>
        /// Retorna a estrutura de árvore de permissões para o módulo Contratos.
        /// </summary>
        private UserAutorizationTree GetContractTree()
        {
            // The root node uses ContOne "P_C" and sets no Options, so Options keeps whatever
            // default UserAutorizationTree gives it. The Children list is built right away, which
            // runs every nested contract builder before this node is returned.
            return new()
            {
                AbsId = ContOne,
                Name = "Contratos de Serviços",
                Children = GetChieldremOfContractOne()
            };
        }
        #endregion

        #region Suprimentos
        /// <summary>
        /// Retorna a estrutura de árvore de permissões para o módulo Suprimentos.
        /// </summary>
        private UserAutorizationTree GetSupplyTree()
        {
            // Same form as the contract root, using SupplyOne "P_S". Its children come from
            // GetChieldremOfSupplyOne.
            return new()
            {
                AbsId = SupplyOne,
                Name = "Suprimentos",
                Children = GetChieldremOfSupplyOne()
            };
        }

        /// <summary>
        /// Monta a lista de permissões filhas do módulo Suprimentos, vinculando Cotações e suas aprovações.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfSupplyOne()
        {
            // Returns a single child, the Quotation node "P_S_QU", with Options set to Enabled.
            // All quotation permissions sit below it.
            return new()
            {
                // Cotação
                new()
                {
                    // The parent of every quotation id. Its six children come from
                    // GetChieldrenOfQuotation.
                    AbsId = Quotation,
                    Name = "Permitir visualizar lista de cotações",
                    Options = OptionsType.Enabled,
                    Children = GetChieldrenOfQuotation()
                }
            };
        }

        /// <summary>
        /// Monta as permissões do módulo de Cotações, incluindo operações CRUD e aprovações.
        /// </summary>
        private List<UserAutorizationTree> GetChieldrenOfQuotation()
        {
            // Returns five leaves with no Options set (add, edit, cancel, release, purchase
            // order). The sixth entry is the approval node, which sets Options to Enabled and
            // nests the approve and disapprove leaves.
            return new()
            {
                //Nova cotação
                new()
                {
                    // "P_S_QU_A". The leaves in this list differ only in AbsId and Name.
                    AbsId = QuotationAdd,
                    Name = "Permitir adicionar uma nova cotação"
                },

                // Editar cotação
                new()
                {
                    AbsId = QuotationEdit,
                    Name = "Permitir editar uma cotação"
                },

                // Remover cotação
                new()
                {
                    AbsId = QuotationCancel,
                    Name = "Permitir cancelar uma cotação"
                },

                // Liberar cotação
                new()
                {
                    AbsId = QuotationRelease,
                    Name = "Permitir encerrar uma cotação"
                },

                // Gerar pedido de compra
                new()
                {
                    AbsId = QuotationPurchaseOrder,
                    Name = "Permitir gerar pedido de compra da cotação"
                },

                // Aprovação de cotação
                new()
                {
                    AbsId = QuotationApproval,
                    Name = "Permitir visualizar aprovações das cotações.",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfQuotationAprovation()
                }
            };
        }

        /// <summary>
        /// Monta as opções de aprovação de cotação: aprovar e reprovar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfQuotationAprovation()
        {
            // Returns two leaves in order: approve "P_S_QU_App_A", then disapprove "P_S_QU_App_D".
            return new()
            {
                // Aprovar cotação
                new()
                {
                    // A leaf with no Options. The disapprove entry follows it.
                    AbsId = QuotationApprove,
                    Name = "Permitir aprovar uma cotação pendente"
                },

                // Reprovar cotação
                new()
                {
                    AbsId = QuotationDisapprove,
                    Name = "Permitir reprovar uma cotação pendente"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de distratos: adicionar, editar, cancelar e suas aprovações.
        /// </summary>
        private List<UserAutorizationTree> GetChildrenOfDisagreement()
        {
            // Called from GetChieldremOfContractOne for the Disagreement node "P_C_DC". It returns
            // three action leaves and then the approval node "P_C_DC_Dapp", which is Enabled.
            return new()
            {
                // Disagreement.
                new()
                {
                    // "P_C_DC_A". The comment above each entry names its field; the ids come from
                    // the fields.
                    AbsId = DisagreementAdd,
                    Name = "Permitir adicionar um novo distrato"
                },

                // DisagreementUpd.
                new()
                {
                    AbsId = DisagreementEdit,
                    Name = "Permitir editar um distrato"
                },

                // DisagreementCancel.
                new()
                {
                    AbsId = DisagreementCancel,
                    Name = "Permitir cancelar um distrato"
                },

                // DisagreementApproval.
                new()
                {
                    AbsId = DisagreementApproval,
                    Name = "Permitir visualizar aprovações de distratos",
                    Options = OptionsType.Enabled,
                    Children = GetChildrenOfDisagreementApprovation()
                }
            };
        }

        /// <summary>
        /// Monta as opções de aprovação de distrato: aprovar e reprovar.
        /// </summary>
        private List<UserAutorizationTree> GetChildrenOfDisagreementApprovation()
        {
            // Returns the two approval leaves under "P_C_DC_Dapp": approve first, then disapprove.
            return new()
            {
                // DisagrementApprove.
                new()
                {
                    // "P_C_DC_Dapp_A", taken from the field spelled DisagrementApprove.
                    AbsId = DisagrementApprove,
                    Name = "Permitir aprovar um distrato"
                },

                // DisagreementDisapprove.
                new()
                {
                    AbsId = DisagreementDisapprove,
                    Name = "Permitir reprovar um distrato"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de requisições de compra: adicionar, editar, cancelar, liberar e suas aprovações.
        /// </summary>
        private List<UserAutorizationTree> GetChieldrenOfRequestts()
        {
            // Builds the request-for-purchase subtree under the "P_S_RP" ids. It has four leaves
            // (add, edit, cancel, release) and an Enabled approval node whose children come from
            // GetChieldremOfRquestAprovation.
            return new()
            {
                // Requisição de compra.
                new()
                {
                    // "P_S_RP_A". Each leaf sets no Options.
                    AbsId = RequestForPurchaseAdd,
                    Name = "Permitir adicionar uma nova requisição"
                },

                // Atualização de requisição de compra.
                new()
                {
                    AbsId = RequestForPurchaseEdit,
                    Name = "Permitir editar uma requisição"
                },

                // Cancela requisição de compra.
                new()
                {
                    AbsId = RequestForPurchaseCancel,
                    Name = "Permitir cancelar uma requisição"
                },

                // Libera requisição de compra.
                new()
                {
                    AbsId = RequestForPurchaseRelease,
                    Name = "Permitir liberar requisições para cotação"
                },

                // Aprovação de uma requisição de compra.
                new()
                {
                    AbsId = RequestForPurchaseApproval,
                    Name = "Permitir visualizar aprovações das requisições.",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfRquestAprovation()
                }
            };
        }

        /// <summary>
        /// Monta as opções de aprovação de requisição de compra: aprovar e reprovar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfRquestAprovation()
        {
            // Returns approve "P_S_RP_App_A" and disapprove "P_S_RP_App_D", in that order.
            return new()
            {
                // Aprovar requisição de compra.
                new()
                {
                    // A leaf with no Options, like its sibling below.
                    AbsId = RequestForPurchaseApprove,
                    Name = "Permitir aprovar uma requisição pendente"
                },

                // Reprovar requisição de compra.
                new()
                {
                    AbsId = RequestForPurchaseDisapprove,
                    Name = "Permitir reprovar uma requisição pendente"
                }
            };
        }
        #endregion
        #region ContractOne
        /// <summary>
        /// Monta a lista principal de permissões do módulo Contratos, com todos os submódulos e configurações.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfContractOne()
        {
            // The children of the "P_C" root, in the order written here. The first six nodes are
            // module lists with Options set to Enabled. Most settings and registry nodes use
            // EnabledSameHierarchy. Classification, SettingGeneralFolder and
            // MarketingDocumentNumeration build their children inline; the other nodes delegate to
            // one builder each.
            return new List<UserAutorizationTree>()
            {
                #region Contratos

                #region Filhos Contratos

                // Filho contratos
                new()
                {
                    // The Contract node "P_C_CT". Its twelve children come from
                    // GetChieldremOfContract, which also nests the approval and down payment
                    // subtrees.
                    AbsId = Contract,
                    Name = "Permitir visualizar lista de contratos",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfContract()
                },

                // Filho Administração Contratos
                new()
                {
                    AbsId = ContractsAdministration,
                    Name = "Administração de Contratos",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfContractsAdministration()
                },

                // Filho distribuição investior
                new()
                {
                    AbsId = DistributionInvestor,
                    Name = "Distribuição a Investidores",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfDistributionInvestor()
                },

                //Medição
                new()
                {
                    AbsId = Measurement,
                    Name = "Permitir visualizar lista de medições",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfMeasurement()
                },
                
                // Filho distrato
                new()
                {
                     AbsId = Disagreement,
                     Name = "Permitir visualizar distratos",
                     Options = OptionsType.Enabled,
                     Children = GetChildrenOfDisagreement()
                },

                // Filho contrato de garantiaa
                new()
                {
                    AbsId = ContractGuarantee,
                    Name = "Permitir visualizar lista de retenções do contrato",
                    Options = OptionsType.Enabled,
                    Children = GetchildrenOfGuarantee()
                },

                // Filho Classification
                new()
                {
                    AbsId = Classification,
                    Name = "Classificação de Contratos",
                    Options = OptionsType.Enabled,
                    Children = new()
                    {
                        // Filho tipo de documento
                        new()
                        {
                            // "P_CF_TPD". It shares the Name "Tipo de Documento" with the
                            // SettingTypeDocument node ("P_Sett_TPD") but has a different id, so
                            // the two are separate permissions in different places in the tree.
                            AbsId = ClassificationTypeDocument,
                            Name = "Tipo de Documento",
                            Options = OptionsType.Enabled
                        }
                    }
                },

                // filho classificação por usuario
                new()
                {
                    AbsId = ClassificationUser,
                    Name = "Classificação por Usuário",
                    Options = OptionsType.Enabled,
                },

                // Filho Setting Type Document 
                new()
                {
                    AbsId = SettingTypeDocument,
                    Name = "Tipo de Documento",
                    Options = OptionsType.Enabled
                },

                // Filho Approvals
                new()
                {
                    AbsId = Approvals,
                    Name = "Cadastro de Níveis de Aprovação",
                    Options = OptionsType.EnabledSameHierarchy,
                },

                // Filho parâmetros gerais de configuração
                new()
                {
                    AbsId = SettingGeneral,
                    Name = "Paramêtros Gerais de Configuração",
                    Options = OptionsType.EnabledSameHierarchy,
                },

                // Filho SettingTaxPartner'
                new()
                {
                    AbsId = SettingTaxPartner,
                    Name = "Configurações de Parceiro de Negócios e Imposto",
                    Options = OptionsType.EnabledSameHierarchy,
                },

                // Filho setting empreendimento usuario
                new()
                {
                    AbsId = SettingUndertakingUser,
                    Name = "Configuração de Usuário por Empreendimento",
                    Options = OptionsType.EnabledSameHierarchy,
                },

                // Filho setting empreendimento depósito
                new()
                {
                    AbsId = SettingUndertakingWarehouse,
                    Name = "Configuração de Depósitos por Empreendimento",
                    Options = OptionsType.EnabledSameHierarchy,
                },

                // Filho setting número alternativo usuario
                new()
                {
                    AbsId = SettingAlternativeNumber, 
                    Name = "Configuração de Número Alternativo",
                    Options = OptionsType.EnabledSameHierarchy, 
                },
                
                // Filho Desconto Nivelado
                new()
                {
                    AbsId = DiscountGroup,
                    Name = "Configuração de Grupos de Descontos",
                    Options = OptionsType.EnabledSameHierarchy,
                },

                // Filho unidade de medida
                new()
                {
                    AbsId = UnitMeasure,
                    Name = "Configuração de Unidade de Medida",
                    Options = OptionsType.EnabledSameHierarchy
                },

                // filho 'Parâmetros Gerais'
                new()
                {
                    AbsId = SettingGeneralFolder,
                    Name = "Parâmetros Gerais",
                    Options = OptionsType.Enabled,
                    Children = new()
                    {
                        // Filho Botão exportar e importar
                        new()
                        {
                            // "P_Sett_SBEI", the only child of SettingGeneralFolder. It sets no
                            // Options.
                            AbsId = SettingBtnExportImport,
                            Name = "Permitir visualizar Botão de Exportar e Importar",
                        }
                    }
                },

                // filho 'numeração doc. marketing'
                new()
                {
                    AbsId = MarketingDocumentNumeration,
                    Name = "Numeração Doc. Marketing",
                    Options = OptionsType.Enabled,
                    Children = new()
                    {
                        new()
                        {
                             // Evaluates to "P_Sett_MDN_OUT". This and its two siblings set no
                             // Options, unlike their Enabled parent.
                             AbsId = ModelUserOutput,
                             Name = "Modelo Por Utilização Saída",
                        },
                        new()
                        {
                            AbsId = ModelUserInput,
                            Name = "Modelo Por Utilização Entrada",
                        },
                        new()
                        {
                            AbsId = OrderDocNumberSerie,
                            Name = "Número de Série Para Pedido de Venda",
                        }
                    }
                },

                // Financial Index
                new()
                {
                    AbsId = FinancialIndex,
                    Name = "Indices Financeiros",
                    Options = OptionsType.EnabledSameHierarchy,
                    Children = GetChieldremOfFinancialIndex()
                },
                
                // Holidays
                new()
                {
                    AbsId = Holiday,
                    Name = "Feriados",
                    Options = OptionsType.EnabledSameHierarchy,
                    Children = GetChieldremOfHoliday()
                },

                // Billing e NFS
                new()
                {
                    AbsId = Billing,
                    Name = "Configuração de Faturamento de Contrato de Cliente",
                    Options = OptionsType.EnabledSameHierarchy,
                    Children = GetChieldremOfBilling()
                },

                //Installment
                new()
                {
                    AbsId  = Installment, 
                    Name = "Parcelas",
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfInstallment()
                }, 

                //Installment and Billing
                new()
                {
                    AbsId = AllowChangeDateForInstallmentAndBilling,
                    Name = " Parcelas/Tela de Contrato",
                    Options = OptionsType.EnabledSameHierarchy,
                    Children = GetChieldremOfInstallmentAndBilling()
                },

                // filho produtos
                new()
                {
                    AbsId = ProductUnit,
                    Name = "Produtos",
                    Options = OptionsType.EnabledSameHierarchy,
                    Children = GetChieldremOfProductUnit()
                },

                // filho empreendimento
                new()
                {
                    AbsId= Undertaking, 
                    Name = "Empreendimentos",
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfUndertaking()
                },

                // filho encargos
                new()
                {
                    AbsId= ProductCharge, 
                    Name = "Encargos",
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfProductCharge()
                },

                // filho despesas
                new()
                {
                    AbsId= ProductExpense, 
                    Name = "Despesas",
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfProductExpense()
                },

                // Expression Expense
                new()
                {
                    AbsId= ProductExpression, 
                    Name = "Expressões",
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfProductExpression()
                }, 

                // Sales Report
                new()
                {
                    AbsId= ProductSaleReport, 
                    Name = "Informativo de Venda",
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfProductSaleReport()
                }, 

                // Filhos PriceReplacement
                new()
                {
                    AbsId = PriceReplacement, 
                    Name = "Atualização de Preço",
                    Options= OptionsType.EnabledSameHierarchy, 
                    Children= GetChieldremOfPriceReplacement(),
                }, 

                // Account Defenition
                new()
                {
                    AbsId= AccountDefinition, 
                    Name = "Definição de Conta Contábil",
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfAccountDefinition()
                }, 

                // Expense Apportionment
                new()
                {
                    AbsId = ExpenseApportionment, 
                    Name = "Rateio de Despesas",
                    Options= OptionsType.EnabledSameHierarchy, 
                    Children= GetChieldremOfExpenseApportionment()
                }, 

                // Email Manager Template
                new() 
                { 
                    AbsId = EmailManager, 
                    Name ="Gestor de E-mail", 
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfEmailManager() 
                },

                // Approval Substitute
                new() 
                {
                    AbsId = ApprovalSubstitute,
                    Name = "Aprovador Substituto", 
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfApprovalSubstitute()
                }, 

                //Product Extra Cost
                new() 
                {
                    AbsId = ProductExtraCost, 
                    Name = "Cobrança Extra", 
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfProductExtraCost()
                }, 

                new()
                {
                    AbsId = SignProvider, 
                    Name = "Provedor de Assinatura Digital", 
                    Options = OptionsType.EnabledSameHierarchy, 
                    Children = GetChieldremOfSignProvider()
                }, 

                #region Novas permissões em 8.0

                new()
                {
                    AbsId = ContractsManager,
                    Name = "Gestão de Contratos (Web)",
                    Options = OptionsType.EnabledSameHierarchy
                },

                new()
                {
                    AbsId = PurchaseDocument,
                    Name = "Documentos de Compras (Web)",
                    Options = OptionsType.EnabledSameHierarchy
                },

                new()
                {
                    AbsId = DocumentApproval,
                    Name = "Aprovação de Documentos (Web)",
                    Options = OptionsType.EnabledSameHierarchy
                },

                //Contract Reports
                new()
                {
                    AbsId = ContractReports,
                    Name = "Relatórios/Consultas",
                    Options = OptionsType.EnabledSameHierarchy,
                    Children = GetChieldremOfContractReports()
                },

                //Contract Analytics
                new()
                {
                    AbsId = ContractAnalytics,
                    Name = "Analytics",
                    Options = OptionsType.EnabledSameHierarchy,
                    Children = GetChieldremOfContractAnalytics()
                }
                #endregion
                #endregion Filhos Contratos
                #endregion Contratos
            };
        }

        /// <summary>
        /// Monta a estrutura de permissões para o módulo de Investimentos e Rendimentos (Distribuição a Investidores).
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfDistributionInvestor()
        {
            // Returns six area nodes under "P_C_DI". None of the nodes in this method set Options.
            // The children use the form "Children = { ... }" without "new()", which adds to the
            // list the property already holds instead of assigning a new one. This form therefore
            // depends on UserAutorizationTree creating that list itself.
            return new()
            {
                new()
                {
                    // "P_C_DI_RT". Its three leaves are added to its existing Children list.
                    AbsId = DistributionInvestorReleaseType, 
                    Name = "Tipos de Lançamentos",
                    Children =
                    {
                        new()
                        {
                            // "P_C_DI_RT_A", with the short Name "Novo". The parent node gives it
                            // context.
                            AbsId = DistributionInvestorReleaseTypeAdd, 
                            Name = "Novo"
                        }, 
                        new()
                        {
                            AbsId = DistributionInvestorReleaseTypeEdit,
                            Name = "Editar"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorReleaseTypeDelete,
                            Name = "Remover"
                        }
                    }
                },

                new()
                {
                    AbsId = DistributionInvestorEvent,
                    Name = "Eventos para Distribuição",
                    Children =
                    {
                        new()
                        {
                            // The event leaves are "P_C_DI_DE_A", "P_C_DI_DE_U" (named Cancelar),
                            // "P_C_DI_DE_D" and "P_C_DI_DE_R".
                            AbsId = DistributionInvestorEventAdd,
                            Name = "Novo"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorEventCancel,
                            Name = "Cancelar"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorEventDelete,
                            Name = "Remover"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorEventRelease,
                            Name = "Liberar"
                        }
                    }
                },

                new()
                {
                    AbsId = DistributionInvestorCalculation,
                    Name = "Apuração da Distribuição",
                    Children =
                    {
                        new()
                        {
                            // The first of fourteen leaves under "P_C_DI_DC": add "P_C_DI_DC_A".
                            // The list runs through release, distribute and accounting, each with
                            // an undo, and ends with "P_C_DI_DC_DC".
                            AbsId = DistributionInvestorCalculationAdd,
                            Name = "Novo"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationEdit,
                            Name = "Editar"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationCancel,
                            Name = "Cancelar"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationDelete,
                            Name = "Remover"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationCalculate,
                            Name = "Cancular"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationCalculateIrrf,
                            Name = "Cancular IRRF"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationRelease,
                            Name = "Liberar"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationReleaseUndo,
                            Name = "Desfazer Liberação"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationReleaseReport,
                            Name = "Pagto Previsto Aluguel"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationDistribute,
                            Name = "Distribuir"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationDistributeUndo,
                            Name = "Desfazer Distribuição"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationDistributeReport,
                            Name = "Pagto Provisionado Aluguel"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationAccounting,
                            Name = "Contabilizar"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorCalculationAccountingUndo,
                            Name = "Desfazer Contabilização"
                        }
                    }
                },

                new()
                {
                    AbsId = DistributionInvestorDistributionValue,
                    Name = "Valores para Distribuição",
                    Children =
                    {
                        new()
                        {
                            // "P_C_DI_DV_A", named Atualizar. Its sibling is replicate,
                            // "P_C_DI_DV_R".
                            AbsId = DistributionInvestorDistributionValueEdit,
                            Name = "Atualizar"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorDistributionValueReplicate,
                            Name = "Replicar para outros contratos"
                        }
                    }
                },

                new()
                {
                    AbsId = DistributionInvestorAccountingScenario,
                    Name = "Cenários de Contabilização",
                    Children =
                    {
                        new()
                        {
                            // Scenario leaves: "P_C_DI_AC_A", "_U", "_D" and duplicate "_DP".
                            AbsId = DistributionInvestorAccountingScenarioAdd,
                            Name = "Novo"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorAccountingScenarioEdit,
                            Name = "Editar"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorAccountingScenarioDelete,
                            Name = "Remover"
                        },
                        new()
                        {
                            AbsId = DistributionInvestorAccountingScenarioDuplicate,
                            Name = "Duplicar"
                        }
                    }
                },

                new()
                {
                    AbsId = DistributionInvestorReports,
                    Name = "Relatórios",
                    Children =
                    {
                        new()
                        {
                            // "P_C_DI_DIRP_DIRPM", the only report under the "P_C_DI_DIRP" node.
                            AbsId = DistributionInvestorMonthlyRentsReport,
                            Name = "Relatório de arrendamento",
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Monta as permissões de retenção (garantia): adicionar, editar, cancelar e suas aprovações.
        /// </summary>
        private List<UserAutorizationTree> GetchildrenOfGuarantee()
        {
            // Fills the ContractGuarantee node "P_C_CT_G" with ContractGuaranteePayment ids
            // ("P_C_CT_GP_..."): three action leaves and an Enabled approval node.
            return new()
            {
                // Retenção
                new()
                {
                    // "P_C_CT_GP_Ad". The add suffix for this family is "_Ad".
                    AbsId = ContractGuaranteePaymentAdd,
                    Name = "Permitir adicionar uma nova retenção"
                },

                // Atualização de retenção
                new()
                {
                    AbsId = ContractGuaranteePaymentEdit,
                    Name = "Permitir editar uma retenção"
                },

                // Cancela retenção
                new()
                {
                    AbsId = ContractGuaranteePaymentCancel,
                    Name = "Permitir cancelar uma retenção"
                },

                // Aprovação de uma retenção
                new()
                {
                    AbsId = ContractGuaranteePaymentApproval,
                    Name = "Permitir visualizar as aprovações das retenções",
                    Options = OptionsType.Enabled,
                    Children = getchieldrenOfGuaranteeApprovation()
                }
            };
        }

        /// <summary>
        /// Monta as opções de aprovação de retenção: aprovar, reprovar e provisionar.
        /// </summary>
        private List<UserAutorizationTree> getchieldrenOfGuaranteeApprovation()
        {
            // Returns three leaves under "P_C_CT_GP_GApp": approve, disapprove and provisioning,
            // in that order.
            return new()
            {
                // Aprovar retenção
                new()
                {
                    // "P_C_CT_GP_GApp_A". The provisioning leaf, "P_C_CT_GP_GApp_P", comes last.
                    AbsId = ContractGuaranteePaymentApprove,
                    Name = "Permitir aprovar uma retenção"
                },

                // Reprovar retenção
                new()
                {
                    AbsId = ContractGuaranteePaymentDisapprove,
                    Name = "Permitir reprovar uma retenção"
                },

                // Provisionar retenção
                new()
                {
                    AbsId = ContractGuaranteePaymentProvisioning,
                    Name = "Permitir provisionar o pagamento de uma retenção"
                }
            };
        }

        /// <summary>
        /// Monta as permissões do módulo de Medição, incluindo ajustes e aprovações.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfMeasurement()
        {
            // Returns eight nodes in a fixed order. Only the approval node sets Options (Enabled)
            // and has children. MeasurementLockDocDate, MeasurementAdjustment and
            // MeasurementPreliminary are plain leaves directly under "P_C_Ms".
            return new()
            {
                //Nova medição
                new()
                {
                    // "P_C_Ms_A". The edit, cancel and due-date leaves follow.
                    AbsId = MeasurementAdd,
                    Name = "Permitir adicionar uma nova medição"
                },

                // Editar medição
                new()
                {
                    AbsId = MeasurementEdit,
                    Name = "Permitir editar uma nova medição"
                },

                // Cancelar medição
                new()
                {
                    AbsId = MeasurementCancel,
                    Name = "Permitir cancelar uma nova medição"
                },

                // Data de vencimento da medição
                new()
                {
                    AbsId = MeasurementUpdateDueDate,
                    Name = "Permitir editar data de vencimento"
                },

                // Aprovação da Medição
                new()
                {
                    AbsId = MeasurementApproval,
                    Name = "Permitir visualizar as aprovações da medição.",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfMeasurementAprovation()
                },

                // Libera campos de data na medição
                new()
                {
                    AbsId = MeasurementLockDocDate,
                    Name = "Permitir alterar a data da medição"
                },

                // Ajuste de medição
                new()
                {
                    AbsId = MeasurementAdjustment,
                    Name = "Permitir utilizar processo de ajuste de medições"
                },

                // Utilizar pré-medição
                new()
                {
                    AbsId = MeasurementPreliminary,
                    Name = "Permitir modificar uma Pré-medição"
                }
            };
        }

        /// <summary>
        /// Monta as opções de aprovação de medição: aprovar, reprovar e aprovar pendente de documentos.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfMeasurementAprovation()
        {
            // Approval children in this order: pending-document approval "P_C_Ms_App_Apd", then
            // approve "P_C_Ms_App_A", then disapprove "P_C_Ms_App_D".
            return new()
            {
                // Aprovar medição pendente de documentos
                new()
                {
                    // "P_C_Ms_App_Apd", which is listed before the plain approve entry.
                    AbsId = MeasurementApprovePendingDoc,
                    Name = "Permitir aprovar uma medição pendente de documentos."
                },

                // Aprovar medição
                new()
                {
                    AbsId = MeasurementApprove,
                    Name = "Permitir aprovar uma medição pendente"
                },

                // Reprovar medição
                new()
                {
                    AbsId = MeasurementDisapprove,
                    Name = "Permitir reprovar uma medição pendente"
                }
            };
        }

        /// <summary>
        /// Monta as permissões do módulo de Contrato, incluindo adiantamento e aprovações.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfContract()
        {
            // Returns twelve nodes under "P_C_CT". Nine are plain leaves. The
            // AllowAddReactivationAdditive leaf ("P_C_AACD") sets EnabledSameHierarchy. The last
            // two, approval and down payment, are Enabled nodes with their own children.
            return new()
            {
                // Novo contrato
                new()
                {
                    // "P_C_CT_A". The view, edit and cancel leaves follow.
                    AbsId = ContractAdd,
                    Name = "Permitir adicionar um novo contrato"
                },

                // Visualizar contrato
                new()
                {
                    AbsId = ContractView,
                    Name = "Permitir visualizar um contrato"
                },

                // Editar contrato
                new()
                {
                    AbsId = ContractEdit,
                    Name = "Permitir editar um contrato"
                },

                // Remover contrato
                new()
                {
                    AbsId = ContractCancel,
                    Name = "Permitir cancelar um contrato"
                },

                // Ativar contrato
                new()
                {
                    AbsId = ContractActive,
                    Name = "Permitir ativar um contrato"
                },

                // Liberar linhas contrato ativo
                new()
                {
                    AbsId = ContractReleaseLine,
                    Name = "Permitir liberar linhas do contrato"
                },

                // Adicionar Aditivo em contrato ativo
                new()
                {
                    AbsId =ContractAdditive,
                    Name = "Permitir adicionar aditivo do contrato"
                },

                // Encerrar um contrato ativo
                new()
                {
                    AbsId = ContractClose,
                    Name = "Permitir encerrar um contrato"
                },

                // Edição de cabeçalho do contrato
                new()
                {
                    AbsId = ContractHeaderEdit,
                    Name = "Permitir editar campos do cabeçalho do contrato ativo"
                },

                new()
                {
                    AbsId = AllowAddReactivationAdditive,
                    Name = "Permitir Adicionar Aditivo De Reativação",
                    Options = OptionsType.EnabledSameHierarchy
                },

                // Aprovaçao de contrato
                new()
                {
                    AbsId = ContractApproval,
                    Name = "Permitir visualizar aprovações do contrato.",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfContractAprovation()
                },

                // Adiantamento do contrato 
                new()
                {
                    AbsId = ContractDownPayment,
                    Name = "Permitir visualizar adiantamentos do contrato",
                    Options = OptionsType.Enabled,
                    Children = GetChieldremOfOdContractDownPayment()
                }
            };
        }

        /// <summary>
        /// Monta as permissões de adiantamento de contrato, incluindo aprovações.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfOdContractDownPayment()
        {
            // Returns three leaves (add "_A", edit "_U", cancel "_C" under "P_C_CT_Dow") and the
            // Enabled approval node "P_C_CT_Dow_App". That node's two children are built inline
            // instead of in a separate method.
            return new()
            {
                // Novo adiantamento
                new()
                {
                   // "P_C_CT_Dow_A". This entry and the next two set no Options.
                   AbsId = ContractDownPaymentAdd,
                   Name = "Permitir adicionar um adiantamento"
                },

                // Editar adiantamento
                new()
                {
                    AbsId = ContractDownPaymentEdit,
                    Name = "Permitir editar um adiantamento"
                },

                new()
                {
                    AbsId = ContractDownPaymentCancel,
                    Name = "Permitir cancelar um adiantamento"
                },

                // Aprovações do adiantamento
                new()
                {
                    AbsId = ContractDownPaymentApproval,
                    Name = "Permitir visualizar aprovações dos adiantamentos do contrato",
                    Options = OptionsType.Enabled,
                    Children = new()
                    {
                        // Aprovar adiantamento
                        new()
                        {
                            // "P_C_CT_Dow_App_A". The disapprove leaf, "P_C_CT_Dow_App_D",
                            // follows.
                            AbsId = ContractDownPaymentApprove,
                            Name = "Permitir aprovar um adiantamento pendente"
                        },

                        // Reprovar adiantamento
                        new()
                        {
                            AbsId = ContractDownPaymentDisapprove,
                            Name = "Permitir reprovar um adiantamento pendente"
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Monta as opções de aprovação de contrato: aprovar e reprovar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfContractAprovation()
        {
            // Returns approve "P_C_CT_App_A" and disapprove "P_C_CT_App_D" for the contract
            // approval node.
            return new()
            {
                // Aprovar contrato
                new()
                {
                    // A leaf with no Options.
                    AbsId = ContractApprove,
                    Name = "Permitir aprovar um contrato pendente"
                },

                // Reprovar contrato
                new()
                {
                    AbsId = ContractDisapprove,
                    Name = "Permitir reprovar um contrato pendente"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de índices financeiros: adicionar, editar e excluir.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfFinancialIndex()
        {
            // Returns add, edit and delete under "P_C_FI". Its parent node in
            // GetChieldremOfContractOne uses EnabledSameHierarchy.
            return new()
            {
                // Adicionar indice financeiro
                new()
                {
                    // "P_C_FI_A".
                    AbsId = FinancialIndexAdd,
                    Name = "Permitir Adicionar Indice Financeiro",
                },

                // Editar indice financeiro
                new()
                {
                    AbsId = FinancialIndexEdit,
                    Name = "Permitir Editar Indice Financeiro",
                },

                // Excluir indice financeiro
                new()
                {
                    AbsId = FinancialIndexDelete,
                    Name = "Permitir Excluir Indice Financeiro"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de feriados: adicionar, editar e excluir.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfHoliday()
        {
            // Returns "P_C_HL_A", "P_C_HL_U" and "P_C_HL_D", in that order.
            return new()
            {
                // Adicionar feriado
                new()
                {
                    // "P_C_HL_A".
                    AbsId = HolidayAdd,
                    Name = "Permitir Adicionar Feriado",
                },

                // Editar feriado
                new()
                {
                    AbsId = HolidayEdit,
                    Name = "Permitir Editar Feriado",
                },

                // Excluir feriado
                new()
                {
                    AbsId = HolidayDelete,
                    Name = "Permitir Excluir Feriado"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de parcelas: editar datas de vencimento e faturamento.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfInstallment()
        {
            // Returns the two date leaves under the Installment node "P_C_INS".
            return new()
            {
                new()
                {
                    // "P_C_INS_UDT". The billing-date leaf "P_C_INS_UBL" follows.
                    AbsId = InstallmentUpdateDueDate,
                    Name = "Permitir Editar Data de Vencimento"
                },

                new()
                {
                    AbsId = InstallmentUpdateBillingDate,
                    Name = "Permitir Editar Data de Faturamento"
                }
            };
        }
        /// <summary>
        /// Monta as permissões de parcelas em tela de contrato: editar datas de vencimento e faturamento.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfInstallmentAndBilling()
        {
            // Returns the children of the "P_C_AIB" node. Their Names are close to the Installment
            // ones, but the ids, "P_C_AIB_ACDI" and "P_C_AIB_ACDB", are different.
            return new()
            {
                new()
                {
                    // "P_C_AIB_ACDI".
                    AbsId = AllowChangeDueDateOfInstallment,
                    Name = "Permitir Alterar Data De Vencimento"
                },

                new()
                {
                    AbsId = AllowChangeBillingDate,
                    Name = "Permitir Alterar Data De Faturamento"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de faturamento: faturar, editar, cancelar e liberar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfBilling()
        {
            // Returns four leaves under "P_C_BL": add, edit, cancel and release.
            return new()
            {
                // Adicionar faturamento
                new()
                {
                    // "P_C_BL_A".
                    AbsId = BillingAdd,
                    Name = "Permitir Faturar",
                },

                // Editar faturamento
                new()
                {
                    AbsId = BillingEdit,
                    Name = "Permitir Editar Parcelas e Medições",
                },

                // Cancelar faturamento
                new()
                {
                    AbsId = BillingCancel,
                    Name = "Permitir Cancelar Documentos à Faturar e Faturados",
                },

                // Liberar faturamento
                new()
                {
                    AbsId = BillingRelease,
                    Name = "Permitir Liberar Pacelas e Medições"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de produtos: adicionar, editar e excluir.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfProductUnit()
        {
            // Returns add, edit and delete under "P_C_PU".
            return new()
            {
                // Adicionar unidade produto UN
                new()
                {
                    // "P_C_PU_A".
                    AbsId = ProductUnitAdd,
                    Name = "Permitir Adicionar Produto",
                },

                // Editar unidade produto UN
                new()
                {
                    AbsId = ProductUnitEdit,
                    Name = "Permitir Editar Produto",
                },

                // Excluir unidade produto UN
                new()
                {
                    AbsId = ProductUnitDelete,
                    Name = "Permitir Excluir Produto"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de empreendimentos: adicionar, editar, excluir e importar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfUndertaking()
        {
            // Returns four leaves under "P_C_UD". Import, "P_C_UD_I", comes last.
            return new()
            {
                // Adicionar empreendimento
                new()
                {
                    // "P_C_UD_A".
                    AbsId = UndertakingAdd,
                    Name = "Permitir Adicionar Empreendimento",
                },

                // Editar empreendimento
                new()
                {
                    AbsId = UndertakingEdit,
                    Name = "Permitir Editar Empreendimento",
                },

                // Excluir empreendimento
                new()
                {
                    AbsId = UndertakingDelete,
                    Name = "Permitir Excluir Empreendimento",
                },

                // Importar empreendimento
                new()
                {
                    AbsId = UndertakingImport,
                    Name = "Permitir Importar Empreendimento"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de encargos: adicionar, editar e excluir.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfProductCharge()
        {
            // Returns add, edit and delete under "P_C_PCH".
            return new()
            {
                // Adicionar encargo
                new()
                {
                    // "P_C_PCH_A".
                    AbsId = ProductChargeAdd,
                    Name = "Permitir Adicionar Encargo",
                },

                // Editar encargo
                new()
                {
                    AbsId = ProductChargeEdit,
                    Name = "Permitir Editar Encargo",
                },

                // Excluir encargo
                new()
                {
                    AbsId= ProductChargeDelete,
                    Name = "Permitir Excluir Encargo"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de despesas: adicionar, editar, excluir e importar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfProductExpense()
        {
            // Returns four leaves under "P_C_PEX": add, edit, delete and import.
            return new()
            {
                // Adicionar despesa
                new()
                {
                    // "P_C_PEX_A", not to be confused with ProductExpressionAdd "P_C_PEXP_A".
                    AbsId = ProductExpenseAdd,
                    Name = "Permitir Adicionar Despesa",
                },

                // Editar despesa
                new()
                {
                    AbsId = ProductExpenseEdit,
                    Name = "Permitir Editar Despesa",
                },

                // Excluir despesa
                new()
                {
                    AbsId = ProductExpenseDelete,
                    Name = "Permitir Excluir Despesa",
                },

                // Importar despesa
                new()
                {
                    AbsId = ProductExpenseImport,
                    Name = "Permitir Importar Despesa"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de expressões: adicionar, editar e excluir.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfProductExpression()
        {
            // Returns three leaves under "P_C_PEXP".
            return new()
            {
                // Adicionar expressão
                new()
                {
                    // "P_C_PEXP_A".
                    AbsId = ProductExpressionAdd,
                    Name = "Permitir Adicionar Expressão",
                },

                // Editar Expressão
                new()
                {
                    AbsId = ProductExpressionEdit,
                    Name = "Permitir Editar Expressão",
                },

                // Excluir Expressão
                new()
                {
                    AbsId = ProductExpressionDelete,
                    Name = "Permitir Excluir Expressão"
                },
            };
        }

        /// <summary>
        /// Monta as permissões de informativos de venda: adicionar, editar, encerrar, reativar e visualizar administração.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfProductSaleReport()
        {
            // Returns six leaves under "P_C_PSR", in declaration order from add through
            // "P_C_PSR_ICS".
            return new()
            {
                // Adicionar novo informativo de venda
                new()
                {
                    // "P_C_PSR_A".
                    AbsId = ProductSaleReportAdd,
                    Name = "Permitir Adicionar Informativo de Venda",
                },

                // Editar informativo de venda
                new()
                {
                    AbsId = ProductSaleReportEdit,
                    Name = "Permitir Editar Informativo de Venda",
                },

                // Encerrar informativo de venda
                new()
                {
                    AbsId = ProductSaleReportClose,
                    Name = "Permitir Encerrar Informativo de Venda",
                },

                // Reativar informativo de venda
                new()
                {
                    AbsId = ProductSaleReportReactive,
                    Name = "Permitir Reativar Informativo de Venda",
                },

                // Visualizar administração
                new()
                {
                    AbsId = ProductSaleReportViewAdm,
                    Name = "Permitir Visualizar Administração de Informativo de Venda",
                },

                // Adicionar via integração ControlShop
                new()
                {
                    AbsId = ProductSaleReportControlShop,
                    Name = "Permitir Adicionar Inf. de Venda via Integração ControlShop",
                }
            };
        }

        /// <summary>
        /// Monta as permissões de atualização de preço de itens do contrato.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfPriceReplacement()
        {
            // Returns a single leaf under "P_C_PR".
            return new()
            {
                // Adicionar atualização de preço unitário de um item do contrato
                new()
                {
                    // "P_C_PR_A".
                    AbsId = PriceReplacementAdd,
                    Name = "Permitir Realizar Atualização de Preço Uni. de Item do Contrato",
                }
            };
        }

        /// <summary>
        /// Monta as permissões de definição de conta contábil: adicionar, editar e excluir.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfAccountDefinition()
        {
            // Returns add, edit and delete under "P_C_ACD".
            return new()
            {
                // Adicionar definição
                new()
                {
                    // "P_C_ACD_A".
                    AbsId = AccountDefinitionAdd,
                    Name = "Permitir Adicionar Definição de Conta Contábil",
                },

                new()
                {
                    AbsId = AccountDefinitionEdit,
                    Name = "Permitir Editar Definição de Conta Contábil",
                },

                new()
                {
                    AbsId = AccountDefinitionDelete,
                    Name = "Permitir Excluir Definição de Conta Contábil"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de rateio de despesas: adicionar, editar, encerrar, reativar e cancelar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfExpenseApportionment()
        {
            // Returns five leaves under "P_C_EXA". Close "_CL" and cancel "_C" are separate
            // entries.
            return new()
            {
                // Adicionar Rateio de Despesas
                new()
                {
                    // "P_C_EXA_A".
                    AbsId = ExpenseApportionmentAdd,
                    Name = "Permitir Adicionar Rateio de Despesas",
                },

                // Editar Rateio de Despesas
                new()
                {
                    AbsId = ExpenseApportionmentEdit,
                    Name = "Permitir Editar Rateio de Despesas",
                },

                // Encerrar Rateio de Despesas
                new()
                {
                    AbsId = ExpenseApportionmentClose,
                    Name = "Permitir Encerrar Rateio de Despesas",
                },

                // Reativar Rateio de Despesas
                new()
                {
                    AbsId = ExpenseApportionmentReactive,
                    Name = "Permitir Reativar Rateio de Despesas",
                },

                // Cancelar Rateio de Despesas
                new()
                {
                    AbsId = ExpenseApportionmentCancel,
                    Name = "Permitir Cancelar Rateio de Despesas"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de gestão de e-mail: adicionar, editar e excluir.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfEmailManager()
        {
            // Returns add, edit and delete under "P_C_EM".
            return new()
            {
                // Adicionar template de gestão de email
                new()
                {
                    // "P_C_EM_A".
                    AbsId = EmailManagerAdd, 
                    Name = "Permitir Adicionar Template para Gestão de E-mail"
                },

                // Editar template de gestão de email
                new()
                {
                    AbsId = EmailManagerEdit, 
                    Name = "Permitir Editar Template para Gestão de E-mail"
                },

                // Excluir template de gestão de email
                new()
                {
                    AbsId = EmailManagerDelete, 
                    Name = "Permitir Excluir Template para Gestão de E-mail"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de aprovador substituto: adicionar e ativar/desativar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfApprovalSubstitute()
        {
            // Returns two leaves under "P_C_AS". A single id, "P_C_AS_AC", covers both activating
            // and deactivating.
            return new()
            {
                // Adicionar aprovador substituto
                new()
                {
                    // "P_C_AS_A".
                    AbsId = ApprovalSubstituteAdd,
                    Name = "Permitir Adicionar Aprovador Substituto"
                },

                // Ativar aprovador substituto
                new()
                {
                    AbsId = ApprovalSubstituteActive,
                    Name = "Permitir Ativar e Desativar Aprovador Substituto"
                }
            };
        }

        /// <summary>
        /// Monta as permissões de cobrança extra: adicionar, editar, excluir, importar, encerrar e reativar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfProductExtraCost()
        {
            // Returns six leaves under "P_C_PEC": add, edit, delete, import, close and reactivate.
            return new()
            {
                // Adicionar Cobrança Extra
                new()
                {
                    // "P_C_PEC_A".
                    AbsId = ProductExtraCostAdd,
                    Name = "Permitir Adicionar Cobrança Extra"
                },

                // Editar Cobrança Extra
                new()
                {
                    AbsId = ProductExtraCostEdit,
                    Name = "Permitir Editar Cobrança Extra"
                },

                // Excluir Cobrança Extra
                new()
                {
                    AbsId = ProductExtraCostDelete,
                    Name = "Permitir Excluir Cobrança Extra"
                },

                // Importar Cobrança Extra
                new()
                {
                    AbsId = ProductExtraCostImport,
                    Name = "Permitir Importar Cobrança Extra"
                },

                // Encerrar Cobrança Extra
                new()
                {
                    AbsId = ProductExtraCostClose,
                    Name = "Permitir Encerrar Cobrança Extra"
                },

                // Reativar Cobrança Extra
                new()
                {
                    AbsId = ProductExtraCostReactive,
                    Name = "Permitir Reativar Cobrança Extra"
                },
            };
        }

        /// <summary>
        /// Monta as permissões de provedor de assinatura digital: adicionar, editar e visualizar.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfSignProvider()
        {
            // Returns add, edit and view under "P_C_SP".
            return new()
            {
                // Adicionar Provedor de Assinatura Digital
                new()
                {
                    // "P_C_SP_A".
                    AbsId = SignProviderAdd,
                    Name = "Permitir Adicionar Provedor de Assinatura Digital"
                },

                // Editar Provedor de Assinatura Digital
                new()
                {
                    AbsId = SignProviderEdit,
                    Name = "Permitir Editar Provedor de Assinatura Digital"
                },

                // Visualizar Provedor de Assinatura Digital
                new()
                {
                    AbsId = SignProviderView,
                    Name = "Permitir Visualizar Provedor de Assinatura Digital"
                }
            };
        }

        /// <summary>
        /// Builds the children of the Enabled ContractsAdministration node "P_C_CADM", which
        /// GetChieldremOfContractOne lists second.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfContractsAdministration()
        {
            // Three leaves with no Options: readjust, measured-installment lines and line
            // replacement.
            return new()
            {
                new()
                {
                    // "P_C_CADM_CRJ".
                    AbsId = ContractReadjustment,
                    Name = "Permitir Reajustar Itens do Contrato"
                },

                new()
                {
                    AbsId = MeasuredInstallmentContractLine,
                    Name = "Permitir Adm. Itens Com Fat. Parcelado Medido"
                },

                new()
                {
                    AbsId = ContractLineReplacement,
                    Name = "Permitir Substituir Itens do Contrato"
                }
            };
        }

        /// <summary>
        /// Builds the children of ContractReports "P_C_CR".
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfContractReports()
        {
            // A single leaf.
            return new()
            {
                new()
                {
                    // "P_C_CR_CA".
                    AbsId = ContractAnalysis,
                    Name = "Permitir Acessar Análise de Contratos"
                }
            };
        }

        /// <summary>
        /// Builds the children of the ContractAnalytics node in GetChieldremOfContractOne.
        /// </summary>
        private List<UserAutorizationTree> GetChieldremOfContractAnalytics()
        {
            // A single leaf with no Options.
            return new()
            {
                new()
                {
                    AbsId = ContractAnalytics,
                    Name = "Permitir Acessar Analytics"
                }
            };
        }
        #endregion

    }
}
