/*
 * Builds a tree of permission keys as static strings. Each key is a parent key and a short suffix
 * joined by an underscore through the shared Template. The root ProjectControl "P" has children
 * such as ContOne ("P_C"), SupplyOne ("P_S"), Classification and SettingGeneral, and deeper keys
 * extend one of these, so every value spells out its full path. Each field reads fields declared
 * above it, so the order of the declarations decides the values. Changing any suffix changes every
 * key built beneath it.
 */
namespace ContractOne.Domain.Authorizations
{
    public class Security
    {
        /// <summary>
        /// Every key is static, so an instance carries nothing; keys are read through the type, as
        /// in Security.ContractAdd.
        /// </summary>
        public Security()
        {

        }

        /// <summary>
        /// Every key goes through this two-slot format, so ("P", "C") gives "P_C". It must stay
        /// declared before every other field: static initializers run in textual order, and
        /// string.Format throws ArgumentNullException when the format is still null.
        /// </summary>
        public static readonly string Template = "{0}_{1}";
        /// <summary>
        /// This is the root of the tree. The fields are static readonly rather than const because
        /// their values come from string.Format calls, which C# does not allow in a constant.
        /// ContOne just below is therefore "P_C", and Contract is "P_C_CT".
        /// </summary>
        public static readonly string ProjectControl = "P";
        //CONTROL CONTROLE FINANCEIRO
        public static readonly string ContOne = string.Format(Template, ProjectControl, "C");
        //INSTRUMENTO DE VENDA
        public static readonly string Contract = string.Format(Template , ContOne, "CT" );
        /// <summary>
        /// Contract actions extend "P_C_CT" with an action suffix, so this key is "P_C_CT_A" and
        /// ContractView is "P_C_CT_V". If a parent such as Contract were moved below its users, it
        /// would still be null when read. string.Format renders a null argument as an empty string,
        /// so this key would silently become "_A".
        /// </summary>
        public static readonly string ContractAdd = string.Format(Template, Contract, "A");
        public static readonly string ContractView = string.Format(Template, Contract, "V");
        public static readonly string ContractEdit = string.Format(Template, Contract, "U");
        public static readonly string ContractCancel = string.Format(Template, Contract, "D");
        /// <summary>
        /// Suffixes can be longer than one letter and mix cases, so they must be copied exactly:
        /// this key is "P_C_CT_Ac", and ContractAdditive below is "P_C_CT_Ad".
        /// </summary>
        public static readonly string ContractActive = string.Format(Template, Contract, "Ac");
        public static readonly string ContractReleaseLine = string.Format(Template, Contract, "RL");
        public static readonly string ContractAdditive = string.Format(Template, Contract, "Ad");
        /// <summary>
        /// ContractClose is "P_C_CT_CL". The header edit key declared after it follows the same
        /// rule and gives "P_C_CT_CHE".
        /// </summary>
        public static readonly string ContractClose = string.Format(Template, Contract, "CL");
        //ALTERAR CABEÇALHO
        public static readonly string ContractHeaderEdit = string.Format(Template, Contract, "CHE");
        //APROVAÇÃO CONTRATO
        public static readonly string ContractApproval = string.Format(Template, Contract, "App");
        /// <summary>
        /// Approval keys add a second level: ContractApproval is "P_C_CT_App", so approving becomes
        /// "P_C_CT_App_A" and disapproving "P_C_CT_App_D". Changing the "App" suffix above changes
        /// both at once.
        /// </summary>
        public static readonly string ContractApprove = string.Format(Template, ContractApproval, "A");
        public static readonly string ContractDisapprove = string.Format(Template, ContractApproval, "D");
        //DOWN PAYMENT
        public static readonly string ContractDownPayment = string.Format(Template, Contract, "Dow");
        /// <summary>
        /// Down payment keys hang off ContractDownPayment, "P_C_CT_Dow", giving "P_C_CT_Dow_A"
        /// here. Its approval branch sits one level deeper, so ContractDownPaymentApprove is
        /// "P_C_CT_Dow_App_A".
        /// </summary>
        public static readonly string ContractDownPaymentAdd = string.Format(Template, ContractDownPayment, "A");
        public static readonly string ContractDownPaymentEdit = string.Format(Template, ContractDownPayment, "U");
        public static readonly string ContractDownPaymentCancel = string.Format(Template, ContractDownPayment, "C");
        //DOWN PAYMENT APROVAÇÃO
        public static readonly string ContractDownPaymentApproval = string.Format(Template, ContractDownPayment, "App");
        public static readonly string ContractDownPaymentApprove = string.Format(Template, ContractDownPaymentApproval, "A");
        public static readonly string ContractDownPaymentDisapprove = string.Format(Template, ContractDownPaymentApproval, "D");

        //GARANTIA
        public static readonly string ContractGuarantee = string.Format(Template, Contract, "G");
        //PARCELAS OBRIGATÓRIA
        public static readonly string ContractGuaranteePayment = string.Format(Template, Contract, "GP");
        /// <summary>
        /// ContractGuarantee and ContractGuaranteePayment are siblings under Contract ("P_C_CT_G"
        /// and "P_C_CT_GP"), not parent and child. The payment actions extend "P_C_CT_GP", so this
        /// key is "P_C_CT_GP_Ad".
        /// </summary>
        public static readonly string ContractGuaranteePaymentAdd = string.Format(Template, ContractGuaranteePayment, "Ad");
        public static readonly string ContractGuaranteePaymentEdit = string.Format(Template, ContractGuaranteePayment, "U");
        public static readonly string ContractGuaranteePaymentCancel = string.Format(Template, ContractGuaranteePayment, "C");
        //PARCELAS OBRIGATÓRIA APROVAÇÃO
        public static readonly string ContractGuaranteePaymentApproval = string.Format(Template, ContractGuaranteePayment, "GApp");
        /// <summary>
        /// The guarantee payment approval branch uses "GApp" rather than "App", so approving yields
        /// "P_C_CT_GP_GApp_A".
        /// </summary>
        public static readonly string ContractGuaranteePaymentApprove = string.Format(Template, ContractGuaranteePaymentApproval, "A");
        public static readonly string ContractGuaranteePaymentDisapprove = string.Format(Template, ContractGuaranteePaymentApproval, "D");
        /// <summary>
        /// Provisioning sits under the approval branch, not under ContractGuaranteePayment itself,
        /// giving "P_C_CT_GP_GApp_P".
        /// </summary>
        public static readonly string ContractGuaranteePaymentProvisioning = string.Format(Template, ContractGuaranteePaymentApproval, "P");

        //RATEIO CONDOMINIO
        public static readonly string CondominiumStatement = string.Format(Template, ContOne, "CS");
        /// <summary>
        /// Condominium statement keys attach directly to ContOne as "P_C_CS", so adding is
        /// "P_C_CS_A" and reactivating, further down, is "P_C_CS_RA".
        /// </summary>
        public static readonly string CondominiumStatementAdd = string.Format(Template, CondominiumStatement, "A");
        public static readonly string CondominiumStatementEdit = string.Format(Template, CondominiumStatement, "U");
        public static readonly string CondominiumStatementDelete = string.Format(Template, CondominiumStatement, "D");
        public static readonly string CondominiumStatementImport = string.Format(Template, CondominiumStatement, "I");
        public static readonly string CondominiumStatementClose = string.Format(Template, CondominiumStatement, "C");
        public static readonly string CondominiumStatementReactive = string.Format(Template, CondominiumStatement, "RA");

        //DIVERGENCIA CONTRATUAL
        public static readonly string Disagreement = string.Format(Template, ContOne, "DC");
        /// <summary>
        /// Disagreement is "P_C_DC", and this key is "P_C_DC_A". DistributionInvestorCalculation
        /// reuses the "DC" suffix under a different parent, making "P_C_DI_DC", so the two strings
        /// differ.
        /// </summary>
        public static readonly string DisagreementAdd = string.Format(Template, Disagreement, "A");
        public static readonly string DisagreementEdit = string.Format(Template, Disagreement, "U");
        public static readonly string DisagreementCancel = string.Format(Template, Disagreement, "C");
        //DIVERGENCIA CONTRATUAL APROVAÇÃO
        public static readonly string DisagreementApproval = string.Format(Template, Disagreement, "Dapp");
        /// <summary>
        /// The approval branch here uses "Dapp", so this key is "P_C_DC_Dapp_A" and disapproving is
        /// "P_C_DC_Dapp_D".
        /// </summary>
        public static readonly string DisagrementApprove = string.Format(Template, DisagreementApproval, "A");
        public static readonly string DisagreementDisapprove = string.Format(Template, DisagreementApproval, "D");

        //MEDIÇÃO
        public static readonly string Measurement = string.Format(Template, ContOne, "Ms");
        /// <summary>
        /// Measurement is "P_C_Ms", giving "P_C_Ms_A" for adding and "P_C_Ms_UDT" for the due date
        /// update below.
        /// </summary>
        public static readonly string MeasurementAdd = string.Format(Template, Measurement, "A");
        public static readonly string MeasurementEdit = string.Format(Template, Measurement, "U");
        public static readonly string MeasurementCancel = string.Format(Template, Measurement, "D");
        public static readonly string MeasurementAdditive = string.Format(Template, Measurement, "Ad");
        public static readonly string MeasurementUpdateDueDate = string.Format(Template, Measurement, "UDT");
        public static readonly string MeasurementAdjustment = string.Format(Template, Measurement, "ADJ");
        //MEDIÇÃO APROVAÇÃO
        public static readonly string MeasurementApproval = string.Format(Template, Measurement, "App");
        /// <summary>
        /// Measurement approvals live under "P_C_Ms_App": approve is "P_C_Ms_App_A", approve
        /// pending document is "P_C_Ms_App_Apd", and disapprove is "P_C_Ms_App_D".
        /// </summary>
        public static readonly string MeasurementApprove = string.Format(Template, MeasurementApproval, "A");
        public static readonly string MeasurementApprovePendingDoc = string.Format(Template, MeasurementApproval, "Apd");
        public static readonly string MeasurementDisapprove = string.Format(Template, MeasurementApproval, "D");
        /// <summary>
        /// Unlike its neighbours, this key extends Measurement rather than MeasurementApproval, so
        /// it is "P_C_Ms_LD".
        /// </summary>
        public static readonly string MeasurementLockDocDate = string.Format(Template, Measurement, "LD");

        //CONFIGURAÇÃO FISCAL PARCEIRO DE NEGÓCIO
        public static readonly string SettingTaxPartner = string.Format(Template, ContOne, "TP");

        //PARCEIRO DE NEGÓCIO
        //CLASSIFICAÇÃO
        public static readonly string Classification = string.Format(Template, ProjectControl, "CF");
        /// <summary>
        /// Classification hangs from the root instead of ContOne, so it is "P_CF" and this key is
        /// "P_CF_TPD". The same "TPD" suffix under SettingGeneral gives a different key,
        /// "P_Sett_TPD". ClassificationUser below is its own root child, "P_CFU".
        /// </summary>
        public static readonly string ClassificationTypeDocument = string.Format(Template , Classification , "TPD");

        //CLASSIFICAÇÃO USUÁRIO
        public static readonly string ClassificationUser = string.Format(Template, ProjectControl, "CFU");

        //GRUPO DESCONTO
        public static readonly string DiscountGroup = string.Format(Template, ProjectControl , "DiscG");

        //UNIDADE MEDIDA
        public static readonly string UnitMeasure = string.Format(Template, ContOne, "UnitMea");

        //FLUXO APROVAÇÃO
        public static readonly string Approvals = string.Format(Template, ContOne, "App");

        //CONFIGURAÇÃO
        //GERAL
        public static readonly string SettingGeneral = string.Format(Template, ProjectControl, "Sett");
        //COMPROMISSOS USUÁRIO
        public static readonly string SettingUndertakingUser = string.Format(Template, ProjectControl, "UU");
        //COMPROMISSOS DEPÓSITO
        public static readonly string SettingUndertakingWarehouse = string.Format(Template, ProjectControl, "UW");
        //NUMERAÇÃO ALTERNATIVA
        public static readonly string SettingAlternativeNumber = string.Format(Template, ProjectControl, "SAN");
        //TIPO DOCUMENTO
        public static readonly string SettingTypeDocument = string.Format(Template, SettingGeneral, "TPD");

        //SUPREMENTOS
        public static readonly string SupplyOne = string.Format(Template, ProjectControl, "S");
        //SOLICITAÇÃO DE COMPRA
        public static readonly string RequestForPurchase = string.Format(Template, SupplyOne, "RP");
        /// <summary>
        /// Supply keys branch from SupplyOne, "P_S", not from ContOne, so purchase requests are
        /// "P_S_RP" and this key is "P_S_RP_A". The settings just above also sit directly under the
        /// root, such as "P_Sett", "P_UU" and "P_SAN".
        /// </summary>
        public static readonly string RequestForPurchaseAdd = string.Format(Template, RequestForPurchase, "A");
        public static readonly string RequestForPurchaseEdit = string.Format(Template, RequestForPurchase, "U");
        public static readonly string RequestForPurchaseCancel = string.Format(Template, RequestForPurchase, "D");
        public static readonly string RequestForPurchaseRelease = string.Format(Template, RequestForPurchase, "RL");
        //SOLICITAÇÃO DE COMPRA APROVAÇÃO
        public static readonly string RequestForPurchaseApproval = string.Format(Template, RequestForPurchase, "App");
        /// <summary>
        /// Approve is "P_S_RP_App_A". It shares the "App_A" ending with contract approval but not
        /// the prefix, so the two strings differ.
        /// </summary>
        public static readonly string RequestForPurchaseApprove = string.Format(Template, RequestForPurchaseApproval, "A");
        public static readonly string RequestForPurchaseDisapprove = string.Format(Template, RequestForPurchaseApproval, "D");

        //COTAÇÃO DE COMPRA
        public static readonly string Quotation = string.Format(Template, SupplyOne, "QU");
        /// <summary>
        /// Quotation is "P_S_QU", so add, edit and cancel give "P_S_QU_A", "P_S_QU_U" and
        /// "P_S_QU_D".
        /// </summary>
        public static readonly string QuotationAdd = string.Format(Template, Quotation, "A");
        public static readonly string QuotationEdit = string.Format(Template, Quotation, "U");
        public static readonly string QuotationCancel = string.Format(Template, Quotation, "D");
        public static readonly string QuotationRelease = string.Format(Template, Quotation, "RL");
        /// <summary>
        /// Generating a purchase order from a quotation is "P_S_QU_PO".
        /// </summary>
        public static readonly string QuotationPurchaseOrder = string.Format(Template, Quotation, "PO");
        //COTAÇÃO DE COMPRA APROVAÇÃO
        public static readonly string QuotationApproval = string.Format(Template, Quotation, "App");
        /// <summary>
        /// Quotation approval nests one level deeper: "P_S_QU_App_A" and "P_S_QU_App_D".
        /// </summary>
        public static readonly string QuotationApprove = string.Format(Template, QuotationApproval, "A");
        public static readonly string QuotationDisapprove = string.Format(Template, QuotationApproval, "D");

        //INDICE FINANCEIRO
        public static readonly string FinancialIndex = string.Format(Template, ContOne, "FI");
        /// <summary>
        /// Financial index is "P_C_FI", so add, edit and delete give "P_C_FI_A", "P_C_FI_U" and
        /// "P_C_FI_D".
        /// </summary>
        public static readonly string FinancialIndexAdd = string.Format(Template, FinancialIndex, "A");
        public static readonly string FinancialIndexEdit = string.Format(Template, FinancialIndex, "U");
        public static readonly string FinancialIndexDelete = string.Format(Template, FinancialIndex, "D");

        //FERIADO
        public static readonly string Holiday = string.Format(Template, ContOne, "HL");
        /// <summary>
        /// Holiday keys follow the same pattern under "P_C_HL", giving for example "P_C_HL_A".
        /// </summary>
        public static readonly string HolidayAdd = string.Format(Template, Holiday, "A");
        public static readonly string HolidayEdit = string.Format(Template, Holiday, "U");
        public static readonly string HolidayDelete = string.Format(Template, Holiday, "D");

        //FATURAMENTO
        public static readonly string Billing = string.Format(Template, ContOne, "BL");
        /// <summary>
        /// Billing is "P_C_BL". Cancel here uses "C" instead of "D", giving "P_C_BL_C", and release
        /// gives "P_C_BL_RL".
        /// </summary>
        public static readonly string BillingAdd = string.Format(Template, Billing, "A");
        public static readonly string BillingEdit = string.Format(Template, Billing, "U");
        public static readonly string BillingCancel = string.Format(Template, Billing, "C");
        public static readonly string BillingRelease = string.Format(Template, Billing, "RL");

        //PREVISÃO DE CONTAS A RECEBER
        public static readonly string Installment = string.Format(Template, ContOne, "INS");
        //ALTERAR VENCIMENTO
        public static readonly string InstallmentUpdateDueDate = string.Format(Template, Installment, "UDT");
        //ALTERAR DATA FATURAMENTO
        public static readonly string InstallmentUpdateBillingDate = string.Format(Template, Installment, "UBL");

        //PERMITIR ALTERAÇÃO DATA PREVISÃO CONTAS A RECEBER E FATURAMENTO
        public static readonly string AllowChangeDateForInstallmentAndBilling = string.Format(Template, ContOne, "AIB");
        //ALTERAR VENCIMENTO PREVISÃO CONTAS A RECEBER
        public static readonly string AllowChangeDueDateOfInstallment = string.Format(Template, AllowChangeDateForInstallmentAndBilling, "ACDI");
        //ALTERAR DATA FATURAMENTO
        public static readonly string AllowChangeBillingDate = string.Format(Template, AllowChangeDateForInstallmentAndBilling, "ACDB");
     
        /// <summary>
        /// Attaches straight to ContOne as "P_C_AACD". The two date keys above come from the
        /// "P_C_AIB" branch ("P_C_AIB_ACDI" and "P_C_AIB_ACDB"), while the Installment branch gives
        /// "P_C_INS_UDT" and "P_C_INS_UBL"; these are four separate keys.
        /// </summary>
        public static readonly string AllowAddReactivationAdditive = string.Format(Template, ContOne, "AACD");

        //UNIDADE PRODUTO
        public static readonly string ProductUnit = string.Format(Template, ContOne, "PU");
        /// <summary>
        /// Product unit keys extend "P_C_PU", so this one is "P_C_PU_A".
        /// </summary>
        public static readonly string ProductUnitAdd = string.Format(Template, ProductUnit, "A");
        public static readonly string ProductUnitEdit = string.Format(Template, ProductUnit, "U");
        public static readonly string ProductUnitDelete = string.Format(Template, ProductUnit, "D");

        //COMPROMISSOS
        public static readonly string Undertaking = string.Format(Template, ContOne, "UD");
        /// <summary>
        /// Undertaking is "P_C_UD", and import is "P_C_UD_I". The user and warehouse undertaking
        /// settings are separate root keys, "P_UU" and "P_UW".
        /// </summary>
        public static readonly string UndertakingAdd = string.Format(Template, Undertaking, "A");
        public static readonly string UndertakingEdit = string.Format(Template, Undertaking, "U");
        public static readonly string UndertakingDelete = string.Format(Template, Undertaking, "D");
        public static readonly string UndertakingImport = string.Format(Template, Undertaking, "I");

        //ENCARGOS LOCATIVOS
        public static readonly string ProductCharge = string.Format(Template, ContOne, "PCH");
        /// <summary>
        /// Product charge keys extend "P_C_PCH", giving "P_C_PCH_A" here.
        /// </summary>
        public static readonly string ProductChargeAdd = string.Format(Template, ProductCharge, "A");
        public static readonly string ProductChargeEdit = string.Format(Template, ProductCharge, "U");
        public static readonly string ProductChargeDelete = string.Format(Template, ProductCharge, "D");

        //DESPESA DO PRODUTO
        public static readonly string ProductExpense = string.Format(Template, ContOne, "PEX");
        /// <summary>
        /// Product expense is "P_C_PEX" and product expression is "P_C_PEXP", so the first string
        /// is a leading part of the second. Their action keys, "P_C_PEX_A" and "P_C_PEXP_A", still
        /// differ.
        /// </summary>
        public static readonly string ProductExpenseAdd = string.Format(Template, ProductExpense, "A");
        public static readonly string ProductExpenseEdit = string.Format(Template, ProductExpense, "U");
        public static readonly string ProductExpenseDelete = string.Format(Template, ProductExpense, "D");
        public static readonly string ProductExpenseImport = string.Format(Template, ProductExpense, "I");

        //EXPRESSÃO DO PRODUTO
        public static readonly string ProductExpression = string.Format(Template, ContOne, "PEXP");
        /// <summary>
        /// Product expression add is "P_C_PEXP_A".
        /// </summary>
        public static readonly string ProductExpressionAdd = string.Format(Template, ProductExpression, "A");
        public static readonly string ProductExpressionEdit = string.Format(Template, ProductExpression, "U");
        public static readonly string ProductExpressionDelete = string.Format(Template, ProductExpression, "D");

        //RELATÓRIO VENDA PRODUTO
        public static readonly string ProductSaleReport = string.Format(Template, ContOne, "PSR");
        /// <summary>
        /// Sale report keys extend "P_C_PSR": "P_C_PSR_A" here, with "P_C_PSR_VADM" for the admin
        /// view and "P_C_PSR_ICS" for the control shop key.
        /// </summary>
        public static readonly string ProductSaleReportAdd = string.Format(Template, ProductSaleReport, "A");
        public static readonly string ProductSaleReportEdit = string.Format(Template, ProductSaleReport, "U");
        public static readonly string ProductSaleReportClose = string.Format(Template, ProductSaleReport, "C");
        public static readonly string ProductSaleReportReactive = string.Format(Template, ProductSaleReport, "RA");
        public static readonly string ProductSaleReportViewAdm = string.Format(Template, ProductSaleReport, "VADM");
        public static readonly string ProductSaleReportControlShop = string.Format(Template, ProductSaleReport, "ICS");

        //REAJUSTE
        public static readonly string PriceReplacement = string.Format(Template, ContOne, "PR");
        /// <summary>
        /// Price replacement has only an add action: "P_C_PR_A".
        /// </summary>
        public static readonly string PriceReplacementAdd = string.Format(Template, PriceReplacement, "A");

        //DEFINIÇÃO DE CONTAS
        public static readonly string AccountDefinition = string.Format(Template, ContOne, "ACD");
        /// <summary>
        /// Account definition is "P_C_ACD", so this key is "P_C_ACD_A". It is a different string
        /// from AllowAddReactivationAdditive's "P_C_AACD".
        /// </summary>
        public static readonly string AccountDefinitionAdd = string.Format(Template, AccountDefinition, "A");
        public static readonly string AccountDefinitionEdit = string.Format(Template, AccountDefinition, "U");
        public static readonly string AccountDefinitionDelete = string.Format(Template, AccountDefinition, "D");

        //RATEIO DE DESPESAS
        public static readonly string ExpenseApportionment = string.Format(Template, ContOne, "EXA");
        /// <summary>
        /// Expense apportionment is "P_C_EXA". Close uses "CL" and cancel uses "C" here, giving
        /// "P_C_EXA_CL" and "P_C_EXA_C".
        /// </summary>
        public static readonly string ExpenseApportionmentAdd = string.Format(Template, ExpenseApportionment, "A");
        public static readonly string ExpenseApportionmentEdit = string.Format(Template, ExpenseApportionment, "U");
        public static readonly string ExpenseApportionmentClose = string.Format(Template, ExpenseApportionment, "CL");
        public static readonly string ExpenseApportionmentReactive = string.Format(Template, ExpenseApportionment, "RA");
        public static readonly string ExpenseApportionmentCancel = string.Format(Template, ExpenseApportionment, "C");

        //GERENCIAMENTO DE E-MAIL
        public static readonly string EmailManager = string.Format(Template, ContOne, "EM");
        /// <summary>
        /// Email manager keys extend "P_C_EM", giving "P_C_EM_A".
        /// </summary>
        public static readonly string EmailManagerAdd = string.Format(Template, EmailManager, "A");
        public static readonly string EmailManagerEdit = string.Format(Template, EmailManager, "U");
        public static readonly string EmailManagerDelete = string.Format(Template, EmailManager, "D");

        //SUBSTITUIÇÃO DE APROVADORES
        public static readonly string ApprovalSubstitute = string.Format(Template, ContOne, "AS");
        /// <summary>
        /// Approval substitute is "P_C_AS", so adding is "P_C_AS_A" and activation is "P_C_AS_AC".
        /// </summary>
        public static readonly string ApprovalSubstituteAdd = string.Format(Template, ApprovalSubstitute, "A");
        public static readonly string ApprovalSubstituteActive = string.Format(Template, ApprovalSubstitute, "AC");

        //CUSTO EXTRA PRODUTO
        public static readonly string ProductExtraCost = string.Format(Template, ContOne, "PEC");
        /// <summary>
        /// Product extra cost, "P_C_PEC", has six actions from add to reactivate; import, for
        /// example, is "P_C_PEC_I".
        /// </summary>
        public static readonly string ProductExtraCostAdd = string.Format(Template, ProductExtraCost, "A");
        public static readonly string ProductExtraCostEdit = string.Format(Template, ProductExtraCost, "U");
        public static readonly string ProductExtraCostDelete = string.Format(Template, ProductExtraCost, "D");
        public static readonly string ProductExtraCostImport = string.Format(Template, ProductExtraCost, "I");
        public static readonly string ProductExtraCostClose = string.Format(Template, ProductExtraCost, "C");
        public static readonly string ProductExtraCostReactive = string.Format(Template, ProductExtraCost, "RA");
        
        //DISTRIBUIÇÃO INVESTIDOR
        public static readonly string DistributionInvestor = string.Format(Template, ContOne, "DI");
        //DISTRIBUIÇÃO INVESTIDOR - TIPO DE LIBERAÇÃO
        public static readonly string DistributionInvestorReleaseType = string.Format(Template, DistributionInvestor, "RT");
        /// <summary>
        /// Distribution investor is "P_C_DI", and each sub-area adds its own level, so release type
        /// add is "P_C_DI_RT_A".
        /// </summary>
        public static readonly string DistributionInvestorReleaseTypeAdd = string.Format(Template, DistributionInvestorReleaseType, "A");
        public static readonly string DistributionInvestorReleaseTypeEdit = string.Format(Template, DistributionInvestorReleaseType, "U");
        public static readonly string DistributionInvestorReleaseTypeDelete = string.Format(Template, DistributionInvestorReleaseType, "D");
        //DISTRIBUIÇÃO INVESTIDOR - EVENTO CONTÁBIL
        public static readonly string DistributionInvestorEvent = string.Format(Template, DistributionInvestor, "DE");
        /// <summary>
        /// Accounting event keys extend "P_C_DI_DE", so add is "P_C_DI_DE_A".
        /// </summary>
        public static readonly string DistributionInvestorEventAdd = string.Format(Template, DistributionInvestorEvent, "A");
        /// <summary>
        /// Cancel here uses the "U" suffix, so the key is "P_C_DI_DE_U"; release below is
        /// "P_C_DI_DE_R".
        /// </summary>
        public static readonly string DistributionInvestorEventCancel = string.Format(Template, DistributionInvestorEvent, "U");
        public static readonly string DistributionInvestorEventDelete = string.Format(Template, DistributionInvestorEvent, "D");
        public static readonly string DistributionInvestorEventRelease = string.Format(Template, DistributionInvestorEvent, "R");
        //DISTRIBUIÇÃO INVESTIDOR - CÁLCULO
        public static readonly string DistributionInvestorCalculation = string.Format(Template, DistributionInvestor, "DC");
        /// <summary>
        /// Calculation keys extend "P_C_DI_DC", so add is "P_C_DI_DC_A".
        /// </summary>
        public static readonly string DistributionInvestorCalculationAdd = string.Format(Template, DistributionInvestorCalculation, "A");
        public static readonly string DistributionInvestorCalculationEdit = string.Format(Template, DistributionInvestorCalculation, "U");
        public static readonly string DistributionInvestorCalculationCancel = string.Format(Template, DistributionInvestorCalculation, "C");
        public static readonly string DistributionInvestorCalculationDelete = string.Format(Template, DistributionInvestorCalculation, "D");
        /// <summary>
        /// Calculate is "P_C_DI_DC_CL", and CalculateIrrf is "P_C_DI_DC_CI".
        /// </summary>
        public static readonly string DistributionInvestorCalculationCalculate = string.Format(Template, DistributionInvestorCalculation, "CL");
        public static readonly string DistributionInvestorCalculationCalculateIrrf = string.Format(Template, DistributionInvestorCalculation, "CI");
        /// <summary>
        /// Release, undo and report give "P_C_DI_DC_R", "P_C_DI_DC_RU" and "P_C_DI_DC_RR". The
        /// distribute trio below follows the same pattern with "DT", "DU" and "DR".
        /// </summary>
        public static readonly string DistributionInvestorCalculationRelease = string.Format(Template, DistributionInvestorCalculation, "R");
        public static readonly string DistributionInvestorCalculationReleaseUndo = string.Format(Template, DistributionInvestorCalculation, "RU");
        public static readonly string DistributionInvestorCalculationReleaseReport = string.Format(Template, DistributionInvestorCalculation, "RR");
        public static readonly string DistributionInvestorCalculationDistribute = string.Format(Template, DistributionInvestorCalculation, "DT");
        public static readonly string DistributionInvestorCalculationDistributeUndo = string.Format(Template, DistributionInvestorCalculation, "DU");
        public static readonly string DistributionInvestorCalculationDistributeReport = string.Format(Template, DistributionInvestorCalculation, "DR");
        public static readonly string DistributionInvestorCalculationAccounting = string.Format(Template, DistributionInvestorCalculation, "CT");
        /// <summary>
        /// Accounting undo reuses the parent's "DC" suffix, so the key is "P_C_DI_DC_DC";
        /// accounting itself is "P_C_DI_DC_CT".
        /// </summary>
        public static readonly string DistributionInvestorCalculationAccountingUndo = string.Format(Template, DistributionInvestorCalculation, "DC");
        //DISTRIBUIÇÃO INVESTIDOR - VALOR DISTRIBUÍDO POR PERÍODO
        public static readonly string DistributionInvestorDistributionValue = string.Format(Template, DistributionInvestor, "DV");
        /// <summary>
        /// Distributed value keys extend "P_C_DI_DV". Edit uses "A", giving "P_C_DI_DV_A", and
        /// replicate gives "P_C_DI_DV_R".
        /// </summary>
        public static readonly string DistributionInvestorDistributionValueEdit = string.Format(Template, DistributionInvestorDistributionValue, "A");
        public static readonly string DistributionInvestorDistributionValueReplicate = string.Format(Template, DistributionInvestorDistributionValue, "R");
        //DISTRIBUIÇÃO INVESTIDOR - CENAŔIO CONTÁBIL
        public static readonly string DistributionInvestorAccountingScenario = string.Format(Template, DistributionInvestor, "AC");
        /// <summary>
        /// Accounting scenario is "P_C_DI_AC", so add is "P_C_DI_AC_A" and duplicate is
        /// "P_C_DI_AC_DP".
        /// </summary>
        public static readonly string DistributionInvestorAccountingScenarioAdd = string.Format(Template, DistributionInvestorAccountingScenario, "A");
        public static readonly string DistributionInvestorAccountingScenarioEdit = string.Format(Template, DistributionInvestorAccountingScenario, "U");
        public static readonly string DistributionInvestorAccountingScenarioDelete = string.Format(Template, DistributionInvestorAccountingScenario, "D");
        public static readonly string DistributionInvestorAccountingScenarioDuplicate = string.Format(Template, DistributionInvestorAccountingScenario, "DP");
        //DISTRIBUIÇÃO INVESTIDOR - RELATÓRIOS
        public static readonly string DistributionInvestorReports = string.Format(Template, DistributionInvestor, "DIRP");
        /// <summary>
        /// Reports nest twice: "P_C_DI_DIRP", then "P_C_DI_DIRP_DIRPM" for this report.
        /// </summary>
        public static readonly string DistributionInvestorMonthlyRentsReport = string.Format(Template, DistributionInvestorReports, "DIRPM");

        // MARCA
        public static readonly string SignProvider = string.Format(Template, ContOne, "SP");
        /// <summary>
        /// Sign provider keys extend "P_C_SP", giving "P_C_SP_A", "P_C_SP_U" and "P_C_SP_V".
        /// </summary>
        public static readonly string SignProviderAdd = string.Format(Template, SignProvider, "A");
        public static readonly string SignProviderEdit = string.Format(Template, SignProvider, "U");
        public static readonly string SignProviderView = string.Format(Template, SignProvider, "V");

        //ADMINISTRAÇÃO DE CONTRATOS
        public static readonly string ContractsAdministration = string.Format(Template, ContOne, "CADM");
        /// <summary>
        /// Contract administration keys extend "P_C_CADM", so readjustment is "P_C_CADM_CRJ". The
        /// manager, purchase document and document approval keys below attach directly to ContOne
        /// as "P_C_CM", "P_C_PD" and "P_C_DA".
        /// </summary>
        public static readonly string ContractReadjustment = string.Format(Template, ContractsAdministration, "CRJ");
        public static readonly string MeasuredInstallmentContractLine = string.Format(Template, ContractsAdministration, "MICL");
        public static readonly string ContractLineReplacement = string.Format(Template, ContractsAdministration, "CLR");

        //GERENCIAMENTO DE CONTRATOS
        public static readonly string ContractsManager = string.Format(Template, ContOne, "CM");

        //DOCUMENTO PARA PAGAMENTO
        public static readonly string PurchaseDocument = string.Format(Template, ContOne, "PD");

        //APROVAÇÃO DA CONTAS PAGAR
        public static readonly string DocumentApproval = string.Format(Template, ContOne, "DA");
    }
}
