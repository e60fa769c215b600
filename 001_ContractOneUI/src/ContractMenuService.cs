/*
 * Builds the add-on's menu tree in the SAP client and connects each clickable entry to a form. The
 * constructor that takes a parent reads the contract-menu setting once. It then creates a root
 * popup under that parent and nests popups and string entries beneath it, with two private helpers
 * adding the provision and contract-administration popups and the license service adding its
 * entries under settings. Each entry's click is routed to ShowForm, which builds a new form of the
 * bound type and reports failures. GetMenuItemBy, AddMenu and RemoveMenu find, add or remove
 * single entries by their visible label once the tree exists.
 */
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using LicenseControlLib;
using Obberel.UI;
using System;
using System.Linq;
using ContractOne.Domain.Settings;
using ContractOne.UI.Billings;
using ContractOne.UI.Contracts;
using ContractOne.UI.DistributionInvestors.AccountingScenarios;
using ContractOne.UI.DistributionInvestors.DistributionEvents;
using ContractOne.UI.DistributionInvestors.DistributionsCalculation;
using ContractOne.UI.DistributionInvestors.ReleaseTypes;
using ContractOne.UI.Migration;
using ContractOne.UI.ProductExtraCosts;
using ContractOne.UI.Provisions;
using ContractOne.UI.Settings;
using ContractOne.UI.Settings.DefaultReasons;
using ContractOne.UI.Settings.Holiday;
using ContractOne.UI.Undertakings.Products;
using ContractOne.UI.Contracts.PriceReplacements;
using ContractOne.UI.Measurements;
using ContractOne.UI.Undertakings.Products.ProductExpenses;
using ContractOne.UI.DistributionInvestors.ContractLineDistributionValues;
using ContractOne.UI.Settings.Validations;
using ContractOne.UI.Undertakings.Products.ProductCharges;
using ContractOne.UI.Undertakings.Products.ProductExpressions;
using ContractOne.UI.Undertakings.Products.UndertakingProducts;
using ContractOne.UI.CondominiumStatements;
using ContractOne.UI.Contracts.Drafts;
using ContractOne.UI.Contracts.ItemReplacement;
using ContractOne.UI.Contracts.Patrimony;
using ContractOne.UI.Importation;
using ContractOne.UI.Importation.ImportationSBO;
using ContractOne.UI.Importation.ImpotationSpreadSheet;
using ContractOne.UI.Settings.Projects;
using ContractOne.UI.Settings.SignProviders;
using ContractOne.UI.Undertakings.Products.ExpenseApportionments;
using ContractOne.UI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using ContractOne.UI.Undertakings.Products.ProductSaleReports;
using ContractOne.UI.Contracts.FinancialIndex;
using ContractOne.UI.Analytics;
using ContractOne.UI.Settings.EmailManagers;
using ContractOne.UI.Settings.MarketingDocumentNumeration;
using ContractOne.UI.Settings.TypesOfDocuments;

namespace ContractOne.UI
{
    /// <summary>
    /// Holds no instance state: every menu object built here is local, and the only link kept to it
    /// is the click handler delegate, which refers back to this instance.
    /// </summary>
    public class ContractMenuService
    {
        /// <summary>
        /// This root label is a compile-time constant that does not go through i18n, so the top
        /// popup shows the same text in every language and lookups by this string match it
        /// directly.
        /// </summary>
        public const string MnuContractOneDesc = $"Contract Plus";
        /// <summary>
        /// A static initializer runs once, so the label is translated with the language in effect
        /// when the class is first used. It is not re-evaluated later. Keeping it in a shared field
        /// lets a lookup by the same text (GetMenuItemBy, AddMenu, RemoveMenu) match the entry the
        /// constructor creates.
        /// </summary>
        public static string MnuBillCalcDesc = "Faturamento Calculado".i18n();

        /// <summary>
        /// Builds no menus. This lets callers use GetMenuItemBy, AddMenu or RemoveMenu without
        /// creating the whole tree a second time under a parent.
        /// </summary>
        public ContractMenuService()
        {
            
        }

        /// <summary>
        /// Creates the complete tree under pParentMenu in one pass. Every label is passed through
        /// i18n at this moment, so the menu text is fixed in the current language. Later lookups by
        /// label must use that same translated text. The license service's entries are attached to
        /// the settings popup after all other settings entries have been created.
        /// </summary>
        public ContractMenuService(MenuItem pParentMenu)
        {
            // The repository comes from the add-on's kernel, with this instance passed to Resolve.
            // It is used only here, to read the menu setting.
            var settingRepository = AppContractOneKernel.Resolve<ISettingRepository>(this);
            // Read once at construction. Changing the setting afterwards has no effect on the menu
            // until the tree is built again.
            var settingContractMenu = settingRepository.GetSettingContractMenuDto();
            // Every other entry hangs below this popup, directly or through nested popups. It is
            // the only entry given an image.
            var mnuAddon = new MenuItem(pParentMenu, BoMenuType.mt_POPUP, MnuContractOneDesc, Properties.Resources.contratOne);
            var mnuContract = new MenuItem(mnuAddon, BoMenuType.mt_STRING, "Contratos".i18n());
            // Each assignment binds one closed generic ShowForm<T> as the handler, so a click on
            // this entry always opens a new ContractManagerForm.
            mnuContract.OnAfterClick += ShowForm<ContractManagerForm>;

            var mnuQuotation = new MenuItem(mnuAddon, BoMenuType.mt_STRING, "Cotações".i18n());
            mnuQuotation.OnAfterClick += ShowForm<Quotations.QuotationsForm>;

            // Only a container: popups get no click handler here. Their two children below go to
            // the contract approval form and the purchase approval form.
            var mnuContractApprovation = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Aprovações".i18n());

            var mnuContractApprovationContracts = new MenuItem(mnuContractApprovation, BoMenuType.mt_STRING, "Aprovações de Contratos".i18n());
            mnuContractApprovationContracts.OnAfterClick += ShowForm<Contracts.ContractApprovalForm>;

            var mnuContractApprovationCompras = new MenuItem(mnuContractApprovation, BoMenuType.mt_STRING, "Aprovações de Compras".i18n());
            mnuContractApprovationCompras.OnAfterClick += ShowForm<Approvations.ApprovalForm>;

            // Despite the variable name, this popup is the investor distribution group. It holds
            // four entries and a nested reports popup.
            var mnuReleaseType = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Distribuição a Investidores".i18n());
            
            var mnuReleaseTypeDesc = new MenuItem(mnuReleaseType, BoMenuType.mt_STRING, "Tipos de Lançamento".i18n());
            mnuReleaseTypeDesc.OnAfterClick += ShowForm<DistributionReleaseTypesForm>;

            var mnuScenarioDesc = new MenuItem(mnuReleaseType, BoMenuType.mt_STRING, "Cenários para Contabilização".i18n());
            mnuScenarioDesc.OnAfterClick += ShowForm<AccountingScenarioFormList>;

            var mnuDistribucaoEvento = new MenuItem(mnuReleaseType, BoMenuType.mt_STRING, "Eventos para Distribuição".i18n());
            mnuDistribucaoEvento.OnAfterClick += ShowForm<DistributionEventFormList>;

            var mnuDistribuicaoApuracao = new MenuItem(mnuReleaseType, BoMenuType.mt_STRING, "Apuração da Distribuição".i18n());
            mnuDistribuicaoApuracao.OnAfterClick += ShowForm<DistributionCalculationFormList>;

            // A popup nested inside the distribution popup, giving a third level: root,
            // distribution, reports.
            var mnuDistribuicaoReport = new MenuItem(mnuReleaseType, BoMenuType.mt_POPUP, "Relatórios".i18n());
            var mnuReportArrendamento = new MenuItem(mnuDistribuicaoReport, BoMenuType.mt_STRING, "Relatório de arrendamento".i18n());
            mnuReportArrendamento.OnAfterClick += ShowForm<Reports.Rents.MonthlyRentRatioReportForm>;
            
            var mnuBilling = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Faturamento".i18n());
            var mnuBillingStd = new MenuItem(mnuBilling, BoMenuType.mt_STRING, "Faturamento Padrão".i18n());
            mnuBillingStd.OnAfterClick += ShowForm<BillingForm>;

            // Comparing with == true treats both false and null as disabled, so a missing setting
            // (no settings row saved yet) hides the calculated-billing entry.
            if (settingContractMenu?.UseBillingCalculation == true)
            {
                // Uses the shared static label rather than an inline i18n call, so this entry's
                // text matches MnuBillCalcDesc exactly.
                var mnuBillingCalc = new MenuItem(mnuBilling, BoMenuType.mt_STRING, MnuBillCalcDesc);
                mnuBillingCalc.OnAfterClick += ShowForm<BillingCalculationForm>;
            }

            var mnuBillingCondominiun = new MenuItem(mnuBilling, BoMenuType.mt_STRING, "Cobrança de Condomínio".i18n());
            mnuBillingCondominiun.OnAfterClick += ShowForm<Billings.CondominiumDistributionForm>;

            // The helpers only append popups to mnuAddon. Calling them here places their creation
            // between the billing and import groups.
            CreateMenuProvision(mnuAddon);
            CreateMenuContractAdministration(mnuAddon);

            var mnuImport = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Importação".i18n());
            // Stays empty until the three entries further down are attached. The
            // measurement-import popup is created in between, but it hangs from mnuImport, not
            // from this popup.
            var mnuImportContract = new MenuItem(mnuImport, BoMenuType.mt_POPUP, "Importação de Contratos".i18n());

            var mnuImportMeasurement = new MenuItem(mnuImport, BoMenuType.mt_POPUP, "Importação de Medições");
            var mnuImportMeasurementSupplier = new MenuItem(mnuImportMeasurement, BoMenuType.mt_STRING, "Importação de medições (Fornecedor)");
            mnuImportMeasurementSupplier.OnAfterClick += ShowForm<ImportMeasurementForm>;
            

            // From here to the import log, the parent is mnuImportContract, not mnuImport, so
            // these entries sit one level deeper than the measurement generator.
            var mnuImportSheet = new MenuItem(mnuImportContract, BoMenuType.mt_STRING,"Assistente de Importação de Planilha".i18n());
            mnuImportSheet.OnAfterClick += ShowForm<DocumentSheetWizard>;

            var mnuImportManager = new MenuItem(mnuImportContract, BoMenuType.mt_STRING, "Gerente de importação".i18n());
            mnuImportManager.OnAfterClick += ShowForm<ImportManagerForm>;

            var mnuImportLog = new MenuItem(mnuImportContract, BoMenuType.mt_STRING, "Log de Importação".i18n());
            mnuImportLog.OnAfterClick += ShowForm<LogForm>;

            var mnuMeasurementGenerator = new MenuItem(mnuImport, BoMenuType.mt_STRING, "Gerador de Medições (Leitura de Placas)".i18n());
            mnuMeasurementGenerator.OnAfterClick += ShowForm<MeasurementImportForm>;

            // The reports and queries popup. It gets five entries: analysis, drafts, patrimony
            // search, condominium distribution and the delivery report.
            var mnuCrystal = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Relatórios/Consultas".i18n());
            var mnuContractAnalysis = new MenuItem(mnuCrystal, BoMenuType.mt_STRING, "Análise de Contratos".i18n());
            mnuContractAnalysis.OnAfterClick += ShowForm<ContractsAnalysisForm>;

            var mnuDraft = new MenuItem(mnuCrystal, BoMenuType.mt_STRING, "Cadastro de Minutas".i18n());
            mnuDraft.OnAfterClick += ShowForm<DraftDocumentForm>;

            var mnuPatrimony = new MenuItem(mnuCrystal, BoMenuType.mt_STRING, "Consulta de Patrimônios".i18n());
            mnuPatrimony.OnAfterClick += ShowForm<SearchPatrimonyForm>;


            var mnuCondominiumMeasurement = new MenuItem(mnuCrystal, BoMenuType.mt_STRING, "Distribuição de Condomínio".i18n());
            mnuCondominiumMeasurement.OnAfterClick += ShowForm<CondominiumMeasurementForm>;

            var mnuDeliveryReport = new MenuItem(mnuCrystal, BoMenuType.mt_STRING, "Relatório de Entrega".i18n());
            mnuDeliveryReport.OnAfterClick += ShowForm<ContractOne.UI.Reports.DeliveryReports.DeliveryReportParamForm>;

            var mnuAnalytics = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Analytics".i18n());
            var mnuManagedContratos = new MenuItem(mnuAnalytics, BoMenuType.mt_STRING, "Contratos Sob Gestão".i18n());
            mnuManagedContratos.OnAfterClick += ShowForm<ManagedContractsForm>;

            // The popup and one of its own children (mnuUndertaking2) share the label
            // "Empreendimento". A label lookup through GetMenuItemBy returns whichever of the two
            // comes first in the menu list.
            var mnuUndertaking = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Empreendimento".i18n());
            var mnuUndertakingProductGroupActivities = new MenuItem(mnuUndertaking, BoMenuType.mt_STRING, "Grupo de Atividade".i18n());
            mnuUndertakingProductGroupActivities.OnAfterClick += ShowForm<UI.Undertakings.Products.ProductActivityGroupForm>;

            var mnuUndertakingProductProperty = new MenuItem(mnuUndertaking, BoMenuType.mt_STRING, "Propriedade do Produto".i18n());
            mnuUndertakingProductProperty.OnAfterClick += ShowForm<UI.Undertakings.Products.ProductPropertyForm>;

            var mnuUndertakingProductArea = new MenuItem(mnuUndertaking, BoMenuType.mt_STRING, "Tipo de Área".i18n());
            mnuUndertakingProductArea.OnAfterClick += ShowForm<UI.Undertakings.Products.ProductAreaForm>;

            var mnuUndertakingProductType = new MenuItem(mnuUndertaking, BoMenuType.mt_STRING, "Tipo de Produto".i18n());
            mnuUndertakingProductType.OnAfterClick += ShowForm<UI.Undertakings.Products.ProductTypeForm>;

            var mnuUndertakingProductBillingType = new MenuItem(mnuUndertaking, BoMenuType.mt_STRING, "Tipo de Cálculo".i18n());
            mnuUndertakingProductBillingType.OnAfterClick += ShowForm<UI.Billings.CalculationTypeListForm>;

            var mnuUndertakingProductStatus = new MenuItem(mnuUndertaking, BoMenuType.mt_STRING, "Status do Produto".i18n());
            mnuUndertakingProductStatus.OnAfterClick += ShowForm<UndertakingProductStatusForm>;

            // Same text as its parent popup; see the lookup note on mnuUndertaking.
            var mnuUndertaking2 = new MenuItem(mnuUndertaking, BoMenuType.mt_STRING, "Empreendimento".i18n());
            mnuUndertaking2.OnAfterClick += ShowForm<Undertakings.UndertakingListForm>;

            var mnuProductExpense = new MenuItem(mnuUndertaking, BoMenuType.mt_STRING, "Despesas".i18n());
            mnuProductExpense.OnAfterClick += ShowForm<ProductExpenseListForm>;

            // A popup nested under the undertaking group, holding the account-definition and
            // apportionment-management entries.
            var mnuApportionment = new MenuItem(mnuUndertaking, BoMenuType.mt_POPUP, "Rateio de Despesas".i18n());
            var mnuApportionmentAccountDefinition = new MenuItem(mnuApportionment, 
                BoMenuType.mt_STRING, "Definição de Contas Contábeis".i18n());

            mnuApportionmentAccountDefinition.OnAfterClick += ShowForm<AccountDefinitionListForm>;

            var mnuApportionmentProductExpense = new MenuItem(mnuApportionment, 
                BoMenuType.mt_STRING, "Adm. de Rateio de Despesas".i18n());

            mnuApportionmentProductExpense.OnAfterClick += ShowForm<ExpenseApportionmentListForm>;

            // The charges popup holds two entries: charge management and expressions.
            var mnuUndertakingProductCharge = new MenuItem(mnuUndertaking, BoMenuType.mt_POPUP, "Encargos".i18n());
            var mnuProductChargeManagement = new MenuItem(mnuUndertakingProductCharge, BoMenuType.mt_STRING,
                "Adm. de Encargos".i18n());

            mnuProductChargeManagement.OnAfterClick += ShowForm<ProductChargeForm>;

            var mnuExpression = new MenuItem(mnuUndertakingProductCharge, BoMenuType.mt_STRING, "Expressões".i18n());
            mnuExpression.OnAfterClick += ShowForm<ProductExpressionForm>;

            var mnuSaleReport = new MenuItem(mnuUndertaking, BoMenuType.mt_POPUP, "Informativo de Venda".i18n());
            var mnuSaleReportAdm = new MenuItem(mnuSaleReport, BoMenuType.mt_STRING, "Adm. Informativo de Venda".i18n());
            mnuSaleReportAdm.OnAfterClick += ShowForm<ProductSaleReportListForm>;
            var mnuProductSaleReportRevenueType = new MenuItem(mnuSaleReport, BoMenuType.mt_STRING, "Tipo de Receita".i18n());
            mnuProductSaleReportRevenueType.OnAfterClick += ShowForm<ProductSaleReportRevenueTypeForm>;

            // The settings popup collects the most entries. The license service adds its own
            // entries here too, after every entry below has been created.
            var mnuSettings = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Configuração".i18n());

            var mnuSettingsAppRoval = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Configuração de Aprovações".i18n());
            mnuSettingsAppRoval.OnAfterClick += ShowForm<Approvations.ApprovalConfigurationForm>;

            var mnuSettingsClass = new MenuItem(mnuSettings, BoMenuType.mt_POPUP, "Classificação".i18n());
            var mnuSettingsClasses = new MenuItem(mnuSettingsClass, BoMenuType.mt_STRING, "Classificações".i18n());
            mnuSettingsClasses.OnAfterClick += ShowForm<ClassificationForm>;

            var mnuSettingsClassificationUser = new MenuItem(mnuSettingsClass, BoMenuType.mt_STRING, "Classificações por Usuários".i18n());
            mnuSettingsClassificationUser.OnAfterClick += ShowForm<ClassificationUserForm>;

            var mnuSettingsUserField = new MenuItem(mnuSettings, BoMenuType.mt_POPUP, "Customização do Usuário".i18n());
            var mnuSettingsUdf = new MenuItem(mnuSettingsUserField, BoMenuType.mt_STRING, "Criação de Campos de Usuário".i18n());
            mnuSettingsUdf.OnAfterClick += ShowForm<UserFieldForm>;

            var mnuSettingsUserFieldValidation = new MenuItem(mnuSettingsUserField, BoMenuType.mt_STRING, "Validações de Usuário".i18n());
            mnuSettingsUserFieldValidation.OnAfterClick += ShowForm<UserValidationsForm>;

            var mnuSettingsTax = new MenuItem(mnuSettings, BoMenuType.mt_POPUP, "Imposto".i18n());
            var mnuTaxPartner = new MenuItem(mnuSettingsTax, BoMenuType.mt_STRING, "Parametros do Imposto e Parceiro".i18n());
            mnuTaxPartner.OnAfterClick += ShowForm<SettingTaxPartnerForm>;

            var mnuGuaranteeTax = new MenuItem(mnuSettingsTax, BoMenuType.mt_STRING, "Imposto Caução".i18n());
            mnuGuaranteeTax.OnAfterClick += ShowForm<GuaranteeTaxForm>;

            var mnuSettingsFinancialIndexes = new MenuItem(mnuSettings, BoMenuType.mt_POPUP, "Índice Financeiro".i18n());
            var mnuSettingsHolidayRegister = new MenuItem(mnuSettingsFinancialIndexes, BoMenuType.mt_STRING, "Cadastro de Feriados".i18n());
            mnuSettingsHolidayRegister.OnAfterClick += ShowForm<HolidayListForm>;

            var mnuSettingsFinancialIndex = new MenuItem(mnuSettingsFinancialIndexes, BoMenuType.mt_STRING, "Índices Financeiros".i18n());
            mnuSettingsFinancialIndex.OnAfterClick += ShowForm<FinancialIndexListForm>;

            // The project popup receives two children: the configuration entry right below and,
            // after the signature-provider popup is built, the users-per-project entry.
            var mnuSettingsProject = new MenuItem(mnuSettings, BoMenuType.mt_POPUP, "Projeto".i18n());
            var mnuProject = new MenuItem(mnuSettingsProject, BoMenuType.mt_STRING, "Projetos - Conf.".i18n());
            mnuProject.OnAfterClick += ShowForm<ProjectsForm>;

            var mnuSettingsSignProvider = new MenuItem(mnuSettings, BoMenuType.mt_POPUP, "Assinatura Digital".i18n());
            var mnuSignProvider = new MenuItem(mnuSettingsSignProvider, BoMenuType.mt_STRING, "Provedores".i18n());
            mnuSignProvider.OnAfterClick += ShowForm<SignProvidersForm>;

            // Parented to mnuSettingsProject even though it is created after the signature popup,
            // so it appears in the project group, not under signature providers.
            var mnuUndertakingUser = new MenuItem(mnuSettingsProject, BoMenuType.mt_STRING, "Usuários por Projeto".i18n());
            mnuUndertakingUser.OnAfterClick += ShowForm<UndertakingUserForm>;

            var mnuMarketingDocumentNumeration = new MenuItem(mnuSettings, BoMenuType.mt_STRING, 
                "Numeração Doc. Marketing".i18n());

            mnuMarketingDocumentNumeration.OnAfterClick += ShowForm<MarketingDocumentNumerationForm>;

            var mnuSettingsColor = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Config. Cores".i18n());
            mnuSettingsColor.OnAfterClick += ShowForm<ColorConfForm>;

            var mnuDiscountGroup = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Grupo de Desconto".i18n());
            mnuDiscountGroup.OnAfterClick += ShowForm<DiscountGroupForm>;

            // The label reads general parameters, and the handler opens SettingForm.
            var mnuSettingsLicense = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Parâmetros Gerais".i18n());
            mnuSettingsLicense.OnAfterClick += ShowForm<SettingForm>;

            var mnuSettingsBilling = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Parceiro por Grupo de Itens".i18n());
            mnuSettingsBilling.OnAfterClick += ShowForm<SuppliersGroupItemsForm>;

            var mnuSettingsUnitMeasure = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Unidades de Medida".i18n());
            mnuSettingsUnitMeasure.OnAfterClick += ShowForm<UnitMeasureForm>;

            var mnuEmailManager = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Gestor de E-mail".i18n());
            mnuEmailManager.OnAfterClick += ShowForm<EmailManagerListForm>;

            var mnuTypesOfDocuments = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Tipos de Documento".i18n());
            mnuTypesOfDocuments.OnAfterClick += ShowForm<TypeDocumentForm>;

            var mnuDefaultReasons = new MenuItem(mnuSettings, BoMenuType.mt_STRING, "Motivos Padrões".i18n());
            mnuDefaultReasons.OnAfterClick += ShowForm<DefaultReasonsForm>;

            //Licença
            LicenseService.Instance.CreateMenu(mnuSettings);
        }


        /// <summary>
        /// Adds one popup under the given root with two entries, standard provision and beneficiary
        /// provision. It reads no settings and adds no entries based on a condition.
        /// </summary>
        private void CreateMenuProvision(MenuItem mnuAddon)
        {
            var mnuProvisionContractAdministration = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Provisão Contratos de Compra".i18n());

            var mnuProvision = new MenuItem(mnuProvisionContractAdministration, BoMenuType.mt_STRING, "Provisão Padrão".i18n());
            mnuProvision.OnAfterClick += ShowForm<ProvisionForm>;

            var mnuProvisionByBeneficiary = new MenuItem(mnuProvisionContractAdministration, BoMenuType.mt_STRING, "Provisão Para Beneficiários".i18n());
            mnuProvisionByBeneficiary.OnAfterClick += ShowForm<BeneficiaryProvisionDistributionForm>;

        }


        /// <summary>
        /// Adds the contract-administration popup under the given root with eight entries, each
        /// bound through ShowForm to its form. It has no condition and returns nothing.
        /// </summary>
        private void CreateMenuContractAdministration(MenuItem mnuAddon)
        {
            var mnuContractAdministration = new MenuItem(mnuAddon, BoMenuType.mt_POPUP, "Adm. Contratos".i18n());
            
            var mnuMeasuredInstallmentManagement = new MenuItem(mnuContractAdministration, BoMenuType.mt_STRING,
                "Adm. Faturamento Parcelado Medido".i18n());
            mnuMeasuredInstallmentManagement.OnAfterClick += ShowForm<MeasuredInstallmentManagementForm>;

            var mnuMeasurementAdjustment = new MenuItem(mnuContractAdministration, BoMenuType.mt_STRING,
                "Ajuste de Medições (Pedido X Nota Fiscal de Entrada)".i18n());
            mnuMeasurementAdjustment.OnAfterClick += ShowForm<MeasurementAdjustmentForm>;

            var mnuPriceReplacement = new MenuItem(mnuContractAdministration, BoMenuType.mt_STRING,
                "Assistente de Atualização de Preço".i18n());
            mnuPriceReplacement.OnAfterClick += ShowForm<PriceReplacementWizard>;

            var mnuProductCost = new MenuItem(mnuContractAdministration, BoMenuType.mt_STRING,
                "Cobranças Extras - Condomínio".i18n());
            mnuProductCost.OnAfterClick += ShowForm<ProductExtraCostListForm>;

            var mnuCondominiumStatements = new MenuItem(mnuContractAdministration, BoMenuType.mt_STRING,
                "Demonstrativo de Condomínio".i18n());
            mnuCondominiumStatements.OnAfterClick += ShowForm<CondominiumStatementListForm>;

            var mnuContractReadjustment = new MenuItem(mnuContractAdministration, BoMenuType.mt_STRING,
                "Reajuste de Contrato".i18n());
            mnuContractReadjustment.OnAfterClick += ShowForm<Contracts.ContractReadjustmentForm>;

            var mnuDistributionValueReadjustment = new MenuItem(mnuContractAdministration, BoMenuType.mt_STRING,
                "Reajuste de Valores para Distribuição".i18n());
            mnuDistributionValueReadjustment.OnAfterClick += ShowForm<DistributionValueReadjustmentForm>;

            var mnuItemReplacementWizard = new MenuItem(mnuContractAdministration, BoMenuType.mt_STRING,
                "Substituição de Item Entregue".i18n());
            mnuItemReplacementWizard.OnAfterClick += ShowForm<ItemReplacementWizard>;

        }

        /// <summary>
        /// Finds an entry by its exact visible label. With valid true, it throws when the entry is
        /// missing. With valid false, the caller gets null instead of an exception when no wrapper
        /// entry has that label.
        /// </summary>
        public MenuItem GetMenuItemBy(string description, bool valid = true)
        {
            var iApplication = Obberel.UI.ApplicationSAP.GetInstance();
            // Equals with a string argument is an ordinal, case-sensitive comparison. For example,
            // "contratos" does not match "Contratos", and a translated label only matches when the
            // same translated text is passed.
            var menu = iApplication.Menus.FirstOrDefault(x => x.String.Equals(description));

            // Two conditions mark the entry as not found: the wrapper's list has no entry with
            // this label, or the SAP menu collection no longer has its UID. The second case covers
            // an entry removed directly through SAP, for example by RemoveMenu. The ||
            // short-circuits, so menu.UID is never read when menu is null.
            bool menuIsNull = menu == null || !iApplication.SAPApp.Menus.Exists(menu.UID);

            // The single & evaluates both sides, which makes no difference for two plain bools. It
            // throws only when validation was asked for and the entry is not found.
            if (valid & menuIsNull)
                throw new Exception("Menu {0} não encontrado.".i18n(description));

            // When valid is false, the wrapper entry found by label is returned as is, or null
            // when the label matches nothing.
            return menu;
        }

        /// <summary>
        /// Adds a single entry whose click opens a new form of type T. It does nothing if an entry
        /// with this label is already in the wrapper's list, so repeated calls do not add
        /// duplicates. It also leaves the handler of an existing entry unchanged.
        /// </summary>
        public void AddMenu<T>(MenuItem parentMenu, BoMenuType boMenuType, string description) where T : Form, new()
        {
            // valid: false turns a missing entry into a null result instead of an exception. That
            // null is the signal to go ahead and create the entry.
            var menuItem = GetMenuItemBy(description, valid: false);

            if (menuItem != null)
                return;

            // The description serves as the visible label and as the key for later lookups, so
            // pass it already translated if the other entries are translated.
            var mnuNewItem = new MenuItem(parentMenu, boMenuType, description);
            mnuNewItem.OnAfterClick += ShowForm<T>;

        }

        /// <summary>
        /// Removes an entry by its label through the SAP menu collection. Since the lookup
        /// validates, removing a label that does not exist, or has already been removed, throws
        /// instead of doing nothing.
        /// </summary>
        public void RemoveMenu(string description)
        {
            var iApplication = Obberel.UI.ApplicationSAP.GetInstance();

            // Resolves the label to the wrapper entry, whose UID is what the SAP collection needs
            // for removal.
            var menu = GetMenuItemBy(description, valid: true);

            // After this call, the SAP collection no longer has the UID, so a later GetMenuItemBy
            // for the same label fails the Exists check. With valid true, that lookup throws.
            iApplication.SAPApp.Menus.RemoveEx(menu.UID);
        }

        /// <summary>
        /// Its signature matches the OnAfterClick event, so each closed generic form can be
        /// attached directly as a handler. The Form and new() constraints are the same ones AddMenu
        /// requires.
        /// </summary>
        void ShowForm<T>(object sender, MenuEventArgs e) where T : Form, new()
        {
            try
            {
                // A new form is created on every click, and no instance is reused or cached here.
                // Two clicks on the same entry therefore produce two separate forms.
                var formOne = new T();
                formOne.Show();
            }
            catch (Exception ex)
            {
                // The form is created through new T(), which wraps a constructor's exception: the
                // inner exception is the one shown, or the exception itself when there is none.
                Program.ShowMessageError(ex.InnerException ?? ex);
            }
        }
    }
}
