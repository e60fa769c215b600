/*
 * Binds the add-on's domain types to database tables through LinqToDB's fluent mapping API, inside
 * a repository that passes its connection control to BaseRepository and keeps a version
 * repository. DefineMappingScheme runs as a single pass over the builder it receives. For each
 * entity it sets the table name, most built with AddonHelper.AddonPrefix and some given as literal
 * names, and may add a key, an identity column, properties to ignore, properties skipped on insert
 * and update, a column rename or a value conversion. Two pairs of types share a table. One mapping
 * depends on runtime data: the version repository is queried at the end, and SubistituteAuthorize
 * gets a table only when that version reports support.
 */
extern alias DomainAssembly;
using ContractOne.Domain;
using ContractOne.Domain.AlertMessage;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.ApprovalSubstitutes;
using ApprovalSubstitute = ContractOne.Domain.Approvals.ApprovalSubstitutes.ApprovalSubstitute;
using ApprovalSubstitutePlace = ContractOne.Domain.Approvals.ApprovalSubstitutes.ApprovalSubstitutePlace;
using ContractProduct = ContractOne.Domain.Contracts.ContractProducts.ContractProduct;
using ContractOne.Domain.BusinessOne.Files;
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using ContractOne.Domain.CenterCostUsers;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Billings.BillingTypes;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.ContractLineTrees;
using ContractOne.Domain.Contracts.ContractsStatus;
using ContractOne.Domain.Contracts.ContractTaxs;
using ContractOne.Domain.Contracts.ContractTypes;
using ContractOne.Domain.Contracts.Disagreements;
using ContractOne.Domain.Contracts.LineProcessTypes;
using ContractOne.Domain.Contracts.LineSources;
using ContractOne.Domain.Contracts.MeasurementType;
using ContractOne.Domain.Contracts.ObjectTypeDocuments;
using ContractOne.Domain.Contracts.Readjustments;
using ContractOne.Domain.Contracts.RecurrenceTypes;
using ContractOne.Domain.DistributionInvestors.TaxCodeDeterminations;
using ContractOne.Domain.Helper;
using ContractOne.Domain.History;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementDiscounts;
using ContractOne.Domain.Measurements.MeasurementDocuments;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Domain.Measurements.MeasurementTaxes;
using ContractOne.Domain.Quotations;
using ContractOne.Domain.Users;
using ContractOne.Domain.Security.Settings;
using Setting = ContractOne.Domain.Settings.Setting;
using ContractOne.Domain.Security.Settings.AlternativeNumberContracts;
using ContractOne.Domain.Security.Settings.BranchItemGroups;
using ContractOne.Domain.Security.Settings.CenterCostPeriods;
using ContractOne.Domain.Security.Settings.CenterCostUsers;
using ContractOne.Domain.Security.Settings.CompanyDataBases;
using ContractOne.Domain.Security.Settings.DocumentNumbers;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Security.Settings.Holidays;
using ContractOne.Domain.Security.Settings.SettingTaxPartners;
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Domain.Security.Settings.UndertakingWarehouses;
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.ScriptsApproval.DocumentsTemp;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.UndertakingUsers;
using ContractOne.Domain.WorkPlans;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain.PurchaseOrders;
using ContractOne.Domain.CompaniesDataBaseUsers;
using ContractOne.Business.Accountings;
using ContractOne.Business.DistributionInvestors.AccountingScenarios;
using ContractOne.Business.DistributionInvestors.DistributionsCalculation;
using ContractOne.Business.DistributionInvestors.DistributionEvents;
using ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.DistributionInvestors.StoredProcedures;
using ContractOne.Domain.DocumentsNumberings;
using LinqToDB;
using LinqToDB.Mapping;
using System.Linq.Expressions;

namespace ContractOne.Infra
{
    /// <summary>
    /// The generic argument is object, so the base class is not tied to any one of the entities
    /// mapped here. The mapping rules come from the DefineMappingScheme override below.
    /// </summary>
    public class LoadCustomTablesRepository : BaseRepository<object>
    {
        #region Injeção de dependência
        /// <summary>
        /// Read in only one place, at the end of DefineMappingScheme. There the object returned by
        /// Get decides whether one extra entity gets a table mapping.
        /// </summary>
        private ISboVersionRepository _sboVersionRepository;

        /// <summary>
        /// The base constructor receives the connection control first. The version repository is
        /// stored afterwards in the constructor body, and DefineMappingScheme reads it from that
        /// field rather than from a parameter.
        /// </summary>
        public LoadCustomTablesRepository(IConnectionControl connectionControl,
           ISboVersionRepository sboVersionRepository)
           : base(connectionControl)
        {
            // DefineMappingScheme dereferences this field and its Get result with no null checks.
            _sboVersionRepository = sboVersionRepository;
        }
        #endregion

        /// <summary>
        /// Each Entity&lt;T&gt;() call returns the configuration for T, and the chained calls add
        /// rules to it. Calling Entity&lt;T&gt;() again for the same T, as happens for
        /// ApprovalFlowStatus, extends that configuration instead of replacing it. HasPrimaryKey
        /// and Ignore take an order argument whose LinqToDB default is -1, so calls that pass -1
        /// and calls that omit it configure the key the same way.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            #region  Financeiro
            // The table name comes from AddonHelper.AddonPrefix applied to the bare name. Every
            // prefixed table in this method follows that one rule, while literal names such as the
            // one for PurchaseInvoiceLine are used exactly as written.
            var hReadAlertCodes = AddonHelper.AddonPrefix("ReadAlertCodes");

            // HasIdentity marks Id as generated by the database. LinqToDB leaves an identity
            // column out of INSERT statements, so any Id already on the object is not sent, and
            // the new value is only known if the caller asks for it back.
            fluentMappingBuilder
                .Entity<ReadAlertCodes>()
                .HasTableName(hReadAlertCodes)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // The local has the same name as the entity type. Inside Entity<...>() the name
            // resolves to the type, and in HasTableName it resolves to this string, so renaming
            // either one needs care.
            var ApprovalFlowStatus = AddonHelper.AddonPrefix("ApprovalFlowStatus");

            // PlaceEnum is excluded from the mapping, so no query selects it and no insert or
            // update writes it.
            fluentMappingBuilder
                .Entity<ApprovalFlowStatus>()
                .HasTableName(ApprovalFlowStatus)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.PlaceEnum, -1);
            // a domain table of the add-on's framework: its key column is ID
            fluentMappingBuilder.Entity<ApprovalFlowStatus>().Property(x => x.Id).HasColumnName("ID");

            // A literal name in square brackets that skips AddonPrefix, while most other literal
            // names here are bare. No key or identity is declared in this mapping.
            var UomDefinitionGroup = "[UGP1]";

            fluentMappingBuilder
                .Entity<UomDefinitionGroup>()
                .HasTableName(UomDefinitionGroup);

            // PurchaseInvoiceLine gets only a literal, unprefixed table name. Any key would have
            // to come from the type itself.
            var purchaseInvoiceItem = "PCH1";

            fluentMappingBuilder
                .Entity<PurchaseInvoiceLine>()
                .HasTableName(purchaseInvoiceItem);

            #endregion

            #region Distribuição & Investidores        

            // The key is UndertakingId and is not an identity. Inserts therefore write the value
            // the caller sets, and operations that find a row by its key use that value. The full
            // namespace spells out which UndertakingPeriodAndOwner type is meant.
            var distributionUndertakingPeriod = AddonHelper.AddonPrefix("UndertakingPeriodAndOwner");
            fluentMappingBuilder
                .Entity<ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner.UndertakingPeriodAndOwner>()
                .HasTableName(distributionUndertakingPeriod)
                .HasPrimaryKey(x => x.UndertakingId, -1);

            // AbsId is the key, but nothing marks it as generated, so its value comes from the
            // object being saved.
            var taxCodeD = AddonHelper.AddonPrefix("TaxCodeDetermination");
            fluentMappingBuilder
                .Entity<TaxCodeDetermination>()
                .HasTableName(taxCodeD)
                .HasPrimaryKey(x => x.AbsId, -1);

            //Sp's
            var distributionSpName = AddonHelper.AddonPrefix("GetDistributionAccountBalance");
            // Result types of stored procedures are named by the same prefix rule and given a key.
            // Account here and ReportId below are keys without identity.
            fluentMappingBuilder
                .Entity<ContractOne.DI.DistributionInvestors.StoredProcedures.GetDistributionAccountBalance>()
                .HasTableName(distributionSpName)
                .HasPrimaryKey(x => x.Account, -1);

            // ReportId is the key for the report balance rows. It is supplied by the data, not
            // generated on insert.
            var distributionReportSpName = AddonHelper.AddonPrefix("GetDistributionFinancialReportBalance");
            fluentMappingBuilder
                .Entity<ContractOne.DI.DistributionInvestors.StoredProcedures.GetDistributionFinancialReportBalance>()
                .HasTableName(distributionReportSpName)
                .HasPrimaryKey(x => x.ReportId, -1);

            // This and most later calls in this region call HasPrimaryKey(x => x.Id) without the
            // -1. Because the default order is -1, these keys are set up the same way as the keys
            // elsewhere.
            var distributionReleaseTypeName = AddonHelper.AddonPrefix("DistributionReleaseType");
            fluentMappingBuilder
                .Entity<ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType>()
                .HasTableName(distributionReleaseTypeName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            //Distribuition Event
            var distributionCalculationName = AddonHelper.AddonPrefix("DistributionCalculation");
            // Each calculation table gets an Id that is both key and identity. An object's Id is
            // not sent on insert, and it only holds the stored value once it has been read back or
            // reloaded.
            fluentMappingBuilder
                .Entity<DistributionCalculation>()
                .HasTableName(distributionCalculationName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            // Keyed by DistributionCalculationId with no identity. Each row is identified by the
            // calculation Id the caller sets, not by a value generated on insert.
            var distributionCalculationBaseValueOfIrrfName = AddonHelper.AddonPrefix("DistributionCalculationBaseValueOfIrrf");
            fluentMappingBuilder
                .Entity<DistributionCalculationBaseValueOfIrrf>()
                .HasTableName(distributionCalculationBaseValueOfIrrfName)
                .HasPrimaryKey(x => x.DistributionCalculationId, -1);

            // Beneficiaries, events, IRRF bases, releases, undertakings and units below all follow
            // the same key-plus-identity pattern as DistributionCalculation.
            var distributionCalculationBeneficiaryName = AddonHelper.AddonPrefix("DistributionCalculationBeneficiary");
            fluentMappingBuilder
                .Entity<DistributionCalculationBeneficiary>()
                .HasTableName(distributionCalculationBeneficiaryName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            var distributionCalculationEventName = AddonHelper.AddonPrefix("DistributionCalculationEvent");
            fluentMappingBuilder
                .Entity<DistributionCalculationEvent>()
                .HasTableName(distributionCalculationEventName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            var distributionCalculationIrrfBaseName = AddonHelper.AddonPrefix("DistributionCalculationIrrfBase");
            fluentMappingBuilder
                .Entity<DistributionCalculationIrrfBase>()
                .HasTableName(distributionCalculationIrrfBaseName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            var distributionCalculationReleaseName = AddonHelper.AddonPrefix("DistributionCalculationRelease");
            fluentMappingBuilder
                .Entity<DistributionCalculationRelease>()
                .HasTableName(distributionCalculationReleaseName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            // Only this string decides the table. It is not derived from the type name, so it must
            // match the table as it exists in the database.
            var distributionCalculationUndertaking = AddonHelper.AddonPrefix("DistributionCalculationUndertakinge");
            fluentMappingBuilder
                .Entity<DistributionCalculationUndertaking>()
                .HasTableName(distributionCalculationUndertaking)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            var distributionCalculationUnit = AddonHelper.AddonPrefix("DistributionCalculationUnit");
            fluentMappingBuilder
                .Entity<DistributionCalculationUnit>()
                .HasTableName(distributionCalculationUnit)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            // Events and event lines use generated Ids in the same way as the calculation tables
            // above.
            var distributionEventName = AddonHelper.AddonPrefix("DistributionEvent");
            fluentMappingBuilder
                .Entity<DistributionEvent>()
                .HasTableName(distributionEventName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            var distributionEventLineName = AddonHelper.AddonPrefix("DistributionEventLine");
            fluentMappingBuilder
                .Entity<DistributionEventLine>()
                .HasTableName(distributionEventLineName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            // AccountingScenarioLines has no column. The lines have their own mapping just below,
            // so inserting a scenario writes none of its lines.
            var accountingScenario = AddonHelper.AddonPrefix("AccountingScenario");
            fluentMappingBuilder
                .Entity<AccountingScenario>()
                .HasTableName(accountingScenario)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.AccountingScenarioLines);

            // Each scenario line is its own row with a generated Id, and it is saved separately
            // from its scenario.
            var accountingScenarioLine = AddonHelper.AddonPrefix("AccountingScenarioLine");
            fluentMappingBuilder
                .Entity<AccountingScenarioLine>()
                .HasTableName(accountingScenarioLine)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            // TransId is the key and is not an identity, so the caller supplies it.
            var accountingEntryMap = AddonHelper.AddonPrefix("AccountingEntryMap");
            fluentMappingBuilder
                .Entity<AccountingEntryMap>()
                .HasTableName(accountingEntryMap)
                .HasPrimaryKey(x => x.TransId, -1);

            #endregion

            #region Cronograma
            // The work-plan tables in this region use Id as key and identity, except the journal
            // balance detail at the end.
            var budgetWorkLine = AddonHelper.AddonPrefix("BudgetWorkLine");
            fluentMappingBuilder
                .Entity<BudgetWorkLine>()
                .HasTableName(budgetWorkLine)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // TotalRemaining and TotalBudgeted are kept only on the object. Queries never fill
            // them from the table, and saves never write them.
            var workPlan = AddonHelper.AddonPrefix("WorkPlan");
            fluentMappingBuilder
                .Entity<WorkPlan>()
                .HasTableName(workPlan)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.TotalRemaining, -1)
                .Ignore(x => x.TotalBudgeted, -1);

            // Work plan lines use a generated Id. They are a separate entity, so saving a WorkPlan
            // does not save them.
            var workPlanLine = AddonHelper.AddonPrefix("WorkPlanLine");
            fluentMappingBuilder
                .Entity<WorkPlanLine>()
                .HasTableName(workPlanLine)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Six properties of WorkPlanLineItem are excluded in the same way, from IsJustified
            // through WorkPlanLineBalance. Any value they hold has to be set outside this mapping.
            var workPlanLineItem = AddonHelper.AddonPrefix("WorkPlanLineItem");
            fluentMappingBuilder
                .Entity<WorkPlanLineItem>()
                .HasTableName(workPlanLineItem)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.IsJustified, -1)
                .Ignore(x => x.CostCenter, -1)
                .Ignore(x => x.BudgetId, -1)
                .Ignore(x => x.Committed, -1)
                .Ignore(x => x.Realized, -1)
                .Ignore(x => x.WorkPlanLineBalance, -1); ;


            // The prefixed name here is JOURNALBALANCE, not the entity's name. DocEntry is the key
            // and is not an identity.
            var workPlanLineItemDetail = AddonHelper.AddonPrefix("JOURNALBALANCE");
            fluentMappingBuilder
                .Entity<WorkPlanLineItemDetail>()
                .HasTableName(workPlanLineItemDetail)
                .HasPrimaryKey(x => x.DocEntry, -1);

            #endregion

            #region Configurações / Segurança

            // A literal table name with no key declared here. UserSettings, DefaultCompany and
            // Setting are excluded, so loading a User never fills them. UserSettings has its own
            // table just below.
            var User = "OUSR";
            fluentMappingBuilder
                .Entity<User>()
                .HasTableName(User)
                .Ignore(x => x.UserSettings, -1)
                .Ignore(x => x.DefaultCompany, -1)
                .Ignore(x => x.Setting, -1);


            // Per-user settings live in their own prefixed table and are linked to nothing by this
            // mapping.
            var UserSettings = AddonHelper.AddonPrefix("UserSettings");
            fluentMappingBuilder
                .Entity<UserSettings>()
                .HasTableName(UserSettings)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Locked is a string on the object but a short in the table. On write, "Y" becomes 1
            // and every other string becomes 0. On read, 1 becomes "Y" and any other number
            // becomes "N". For example, "y" is stored as 0 and reads back as "N", and a stored 2
            // also reads back as "N". PrjName is excluded from the columns.
            var undertakingUser = AddonHelper.AddonPrefix("UndertakingUser");
            fluentMappingBuilder
                .Entity<UndertakingUser>()
                .HasTableName(undertakingUser)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.PrjName, -1)
                .Property(x => x.Locked).HasConversion(v => v == "Y" ? (short)1 : (short)0, v => v == 1 ? "Y" : "N");

            // The table name is AllowedMarketingDocuments, which differs from the type name.
            // IsActive has no column, so it is never loaded or saved here.
            var allowMarketingDocument = AddonHelper.AddonPrefix("AllowedMarketingDocuments");
            fluentMappingBuilder
                .Entity<AllowMarketingDocument>()
                .HasTableName(allowMarketingDocument)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.IsActive, -1);


            // Only a table name is set, with no key or identity in this mapping.
            var purchaseSetting = AddonHelper.AddonPrefix("PurchaseSetting");
            fluentMappingBuilder
                .Entity<PurchaseSetting>()
                .HasTableName(purchaseSetting);

            // The using alias at the top makes Setting mean ContractOne.Domain.Settings.Setting
            // here. The four *Name properties and the SapMultiBranchEnabled and IsBrCompany flags
            // have no columns, so they stay at whatever the object gives them.
            var setting = AddonHelper.AddonPrefix("Setting");
            fluentMappingBuilder
                .Entity<Setting>()
                .HasTableName(setting)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.CustomerUsageName, -1)
                .Ignore(x => x.GuaranteeTaxDefaultName, -1)
                .Ignore(x => x.UsageOfFreightName, -1)
                .Ignore(x => x.FreightItemName, -1)
                .Ignore(x => x.SupplierUsageName, -1)
                .Ignore(x => x.SapMultiBranchEnabled, -1)
                .Ignore(x => x.IsBrCompany, -1);


            // User validations use a generated Id.
            var userValidation = AddonHelper.AddonPrefix("UserValidation");
            fluentMappingBuilder
                .Entity<UserValidation>()
                .HasTableName(userValidation)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Only a table name is set for UnitMeasure.
            var unitMeasure = AddonHelper.AddonPrefix("UnitMeasure");
            fluentMappingBuilder
                .Entity<UnitMeasure>()
                .HasTableName(unitMeasure);


            // The key property is spelled ID on this type, so both the key and identity lambdas
            // use that spelling.
            var unitType = AddonHelper.AddonPrefix("UnitType");
            fluentMappingBuilder
                .Entity<UnitType>()
                .HasTableName(unitType)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID);


            // WhsName is excluded, so a warehouse name is never read from or written to this
            // table.
            var undertakingWarehouse = AddonHelper.AddonPrefix("UndertakingWarehouse");
            fluentMappingBuilder
                .Entity<UndertakingWarehouse>()
                .HasTableName(undertakingWarehouse)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.WhsName, -1);


            // SapUsageDescription and SeqDecription stay mapped, so queries can read them.
            // HasSkipOnInsert and HasSkipOnUpdate drop them from INSERT and UPDATE statements, so
            // whatever the object holds for them is not saved. Each .Property(...) call moves the
            // chain on to another property of the same entity.
            var taxModelUser = AddonHelper.AddonPrefix("TaxModelUser");
            fluentMappingBuilder
                .Entity<TaxModelUser>()
                .HasTableName(taxModelUser)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Property(x => x.SapUsageDescription).HasSkipOnInsert().HasSkipOnUpdate()
                .Property(x => x.SeqDecription).HasSkipOnInsert().HasSkipOnUpdate();


            // ModelName and TaxName are ignored outright. Unlike the skip-on-write properties
            // above, they are not read by queries either.
            var settingTaxPartner = AddonHelper.AddonPrefix("SettingTaxPartner");
            fluentMappingBuilder
                .Entity<SettingTaxPartner>()
                .HasTableName(settingTaxPartner)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.ModelName, -1)
                .Ignore(x => x.TaxName, -1);


            // CountryName, StateName and CountyName can be read but are never written. A save
            // keeps only the holiday's own columns.
            var holiday = AddonHelper.AddonPrefix("Holiday");
            fluentMappingBuilder
                .Entity<Holiday>()
                .HasTableName(holiday)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID)
                .Property(x => x.CountryName).HasSkipOnInsert().HasSkipOnUpdate()
                .Property(x => x.StateName).HasSkipOnInsert().HasSkipOnUpdate()
                .Property(x => x.CountyName).HasSkipOnInsert().HasSkipOnUpdate();

            // Holiday lines use an ID that is both key and identity, so a line's ID is not sent on
            // insert.
            var holidayLine = AddonHelper.AddonPrefix("HolidayLine");
            fluentMappingBuilder
                .Entity<HolidayLine>()
                .HasTableName(holidayLine)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID);


            // Correction types use a generated ID.
            var correctionType = AddonHelper.AddonPrefix("CorrectionType");
            fluentMappingBuilder
                .Entity<CorrectionType>()
                .HasTableName(correctionType)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID);

            // Five name properties are read-only in the same way as on Holiday: SourceName,
            // StateName, CountyName, CategoryName and CorrectionName. A save writes none of them.
            var financialIndex = AddonHelper.AddonPrefix("FinancialIndex");
            fluentMappingBuilder
                .Entity<FinancialIndex>()
                .HasTableName(financialIndex)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID)
                .Property(x => x.SourceName).HasSkipOnInsert().HasSkipOnUpdate()
                .Property(x => x.StateName).HasSkipOnInsert().HasSkipOnUpdate()
                .Property(x => x.CountyName).HasSkipOnInsert().HasSkipOnUpdate()
                .Property(x => x.CategoryName).HasSkipOnInsert().HasSkipOnUpdate()
                .Property(x => x.CorrectionName).HasSkipOnInsert().HasSkipOnUpdate();


            // QuotationTypeName is ignored entirely, so it is neither read nor written.
            var financialIndexQuotation = AddonHelper.AddonPrefix("FinancialIndexQuotation");
            fluentMappingBuilder
                .Entity<FinancialIndexQuotation>()
                .HasTableName(financialIndexQuotation)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID)
                .Ignore(x => x.QuotationTypeName, -1);

            // Index categories, quotation types and source indexes below are simple tables with a
            // generated ID.
            var indexCategory = AddonHelper.AddonPrefix("IndexCategory");
            fluentMappingBuilder
                .Entity<IndexCategory>()
                .HasTableName(indexCategory)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID);


            var quotationType = AddonHelper.AddonPrefix("QuotationType");
            fluentMappingBuilder
                .Entity<QuotationType>()
                .HasTableName(quotationType)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID);

            var sourceIndex = AddonHelper.AddonPrefix("SourceIndex");
            fluentMappingBuilder
                .Entity<SourceIndex>()
                .HasTableName(sourceIndex)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID);

            // The prefixed name is DocNumber. ObjTypeEnum and Code are excluded, so neither is a
            // column in this mapping.
            var documentNumber = AddonHelper.AddonPrefix("DocNumber");
            fluentMappingBuilder
                .Entity<DocumentNumber>()
                .HasTableName(documentNumber)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.ObjTypeEnum, -1)
                .Ignore(x => x.Code, -1);


            // CompanyDataBase maps to the literal name SRGC. CompanyDataBaseUser further down maps
            // to the same name, so both types read the same table, and a change to one name must
            // be matched in the other.
            var SRGC = "SRGC";
            fluentMappingBuilder
                .Entity<CompanyDataBase>()
                .HasTableName(SRGC);

            // The full namespace is needed because ContractOne.Domain.CenterCostUsers also defines
            // a CenterCostUser and both namespaces are imported. Both types map to this same
            // prefixed table. This one ignores OcrName, Locked and the two inactivity dates, while
            // the other ignores only CenterCostName.
            var CenterCostUsers = AddonHelper.AddonPrefix("CenterCostUser");
            fluentMappingBuilder
                .Entity<ContractOne.Domain.Security.Settings.CenterCostUsers.CenterCostUser>()
                .HasTableName(CenterCostUsers)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.OcrName, -1)
                .Ignore(x => x.Locked, -1)
                .Ignore(x => x.DateInactivityInitial, -1)
                .Ignore(x => x.DateInactivityFinal, -1);


            // Uses the same exclusions as the center cost user above for OcrName and Locked.
            var CenterCostPeriod = AddonHelper.AddonPrefix("CenterCostPeriod");
            fluentMappingBuilder
                .Entity<CenterCostPeriod>()
                .HasTableName(CenterCostPeriod)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.OcrName, -1)
                .Ignore(x => x.Locked, -1);

            // Only a table name is set, with no key or identity.
            var BranchItemGroup = AddonHelper.AddonPrefix("BranchItemGroup");
            fluentMappingBuilder
                .Entity<BranchItemGroup>()
                .HasTableName(BranchItemGroup);

            // Alternative contract numbers use a generated Id.
            var AlternativeNumberContract = AddonHelper.AddonPrefix("AlternativeNumberContract");
            fluentMappingBuilder
                .Entity<AlternativeNumberContract>()
                .HasTableName(AlternativeNumberContract)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            #endregion

            #region Aprovações
            // Approval scripts use a generated Id.
            var scriptApproval = AddonHelper.AddonPrefix("ScriptApproval");
            fluentMappingBuilder
                .Entity<ScriptApproval>()
                .HasTableName(scriptApproval)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // ProcessId is the key and is not an identity, so the caller provides it for each
            // temporary document.
            var documentTemp = AddonHelper.AddonPrefix("DocumentTemp");
            fluentMappingBuilder
                .Entity<DocumentTemp>()
                .HasTableName(documentTemp)
                .HasPrimaryKey(x => x.ProcessId, -1);

            // No key is declared for LineTemp in this mapping. Any key would have to come from the
            // type itself.
            var lineTemp = AddonHelper.AddonPrefix("LineTemp");
            fluentMappingBuilder
                .Entity<LineTemp>()
                .HasTableName(lineTemp);


            #endregion

            #region Cotações
            // Status is excluded, so it is not a column of the quotation table.
            var quotation = AddonHelper.AddonPrefix("Quotation");
            fluentMappingBuilder
                .Entity<Quotation>()
                .HasTableName(quotation)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.Status, -1);

            // Items is excluded. The items are stored through the QuotationLineItens mapping
            // below, so saving a line does not save them.
            var quotationLine = AddonHelper.AddonPrefix("QuotationLine");
            fluentMappingBuilder
                .Entity<QuotationLine>()
                .HasTableName(quotationLine)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.Items, -1);

            // Line items use a generated Id.
            var quotationLineItens = AddonHelper.AddonPrefix("QuotationLineItens");
            fluentMappingBuilder
                .Entity<QuotationLineItens>()
                .HasTableName(quotationLineItens)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Lines, IncotermsEnum and Status are excluded. The supplier lines map to
            // QuotationSupplierLine below, which declares no key here.
            var quotationSupplier = AddonHelper.AddonPrefix("QuotationSupplier");
            fluentMappingBuilder
                .Entity<QuotationSupplier>()
                .HasTableName(quotationSupplier)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.Lines, -1)
                .Ignore(x => x.IncotermsEnum, -1)
                .Ignore(x => x.Status, -1);

            var quotationSupplierLine = AddonHelper.AddonPrefix("QuotationSupplierLine");

            fluentMappingBuilder
                .Entity<QuotationSupplierLine>()
                .HasTableName(quotationSupplierLine);

            #endregion

            #region Pedidos de Compras
            // Lines is excluded. The lines are the Item type mapped to the PurchaseOrderLine table
            // just below.
            var purchaseOrder = AddonHelper.AddonPrefix("PurchaseOrder");
            fluentMappingBuilder
                .Entity<PurchaseOrder>()
                .HasTableName(purchaseOrder)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.Lines, -1);

            // The entity type here is Item, and its table name comes from "PurchaseOrderLine", not
            // from the type's name.
            var purchaseOrderLine = AddonHelper.AddonPrefix("PurchaseOrderLine");
            fluentMappingBuilder
                .Entity<Item>()
                .HasTableName(purchaseOrderLine)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            #endregion            

            #region Medições

            // TypeEnum is excluded, so no column of that name is read or written.
            var measurementDiscount = AddonHelper.AddonPrefix("MeasurementDiscount");
            fluentMappingBuilder
                .Entity<MeasurementDiscount>()
                .HasTableName(measurementDiscount)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.TypeEnum, -1);

            // Measurement documents use a generated Id.
            var measurementDocument = AddonHelper.AddonPrefix("MeasurementDocument");
            fluentMappingBuilder
                .Entity<MeasurementDocument>()
                .HasTableName(measurementDocument)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Archive and ApprovalStatusEnum are excluded, so Archive never reaches the table
            // through this mapping.
            var measurementDocumentAttach = AddonHelper.AddonPrefix("MeasurementDocumentAttach");
            fluentMappingBuilder
                .Entity<MeasurementDocumentAttach>()
                .HasTableName(measurementDocumentAttach)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.Archive, -1)
                .Ignore(x => x.ApprovalStatusEnum, -1);

            // Measurement line items and line taxes below use a generated Id.
            var measurementLineItem = AddonHelper.AddonPrefix("MeasurementLineItem");
            fluentMappingBuilder
                .Entity<MeasurementLineItem>()
                .HasTableName(measurementLineItem)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var measurementLineTax = AddonHelper.AddonPrefix("MeasurementLineTax");
            fluentMappingBuilder
                .Entity<MeasurementLineTax>()
                .HasTableName(measurementLineTax)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Measurement statuses use the ID spelling for key and identity.
            var measurementStatus = AddonHelper.AddonPrefix("MeasurementStatus");
            fluentMappingBuilder
                .Entity<MeasurementStatus>()
                .HasTableName(measurementStatus)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID);

            // Measurement taxes use a generated Id.
            var measurementTax = AddonHelper.AddonPrefix("MeasurementTax");
            fluentMappingBuilder
                .Entity<MeasurementTax>()
                .HasTableName(measurementTax)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            #endregion

            #region Histórico de requisições
            // Request history gets only a table name, with no key declared here.
            var requestPurchaseHist = AddonHelper.AddonPrefix("RequestPurchaseHist");
            fluentMappingBuilder
                .Entity<RequestPurchaseHist>()
                .HasTableName(requestPurchaseHist);
            #endregion

            #region UDF - Campos de Usuário
            // User field definitions use a generated Id.
            var udf = AddonHelper.AddonPrefix("UserFieldD");
            fluentMappingBuilder
                .Entity<UserFieldD>()
                .HasTableName(udf)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // SourceEnum and HistTypeEnum are excluded, so only the underlying stored values are
            // columns.
            var udfHist = AddonHelper.AddonPrefix("UserFieldDHist");
            fluentMappingBuilder
                .Entity<UserFieldDHist>()
                .HasTableName(udfHist)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.SourceEnum, -1)
                .Ignore(x => x.HistTypeEnum, -1);
            #endregion

            #region DocumentsNumbering
            // A literal, unprefixed table name for document numbering. No key is declared.
            var documentsNumbering = "NNM1";

            fluentMappingBuilder
                .Entity<DocumentsNumbering>()
                .HasTableName(documentsNumbering);
            #endregion

            #region Contratos
            // Contract line weight definitions use a generated Id.
            var contractWeight = AddonHelper.AddonPrefix("ContractLineWeightDef");
            fluentMappingBuilder
                .Entity<ContractLineWeightDef>()
                .HasTableName(contractWeight)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // The using alias at the top makes ContractProduct mean
            // ContractOne.Domain.Contracts.ContractProducts.ContractProduct. Only a table name is
            // set.
            var contractProduct = AddonHelper.AddonPrefix("ContractProduct");
            fluentMappingBuilder
                .Entity<ContractProduct>()
                .HasTableName(contractProduct);

            // Contract representatives and the disagreement tables below use a generated Id.
            var contractRepresentative = AddonHelper.AddonPrefix("ContractRepresentative");
            fluentMappingBuilder
                .Entity<ContractRepresentative>()
                .HasTableName(contractRepresentative)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var disagreementContractDocument = AddonHelper.AddonPrefix("DisagreementContractDocument");
            fluentMappingBuilder
                .Entity<DisagreementContractDocument>()
                .HasTableName(disagreementContractDocument)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var disagreementContractLineInstallment = AddonHelper.AddonPrefix("DisagreementContractLineInstallment");
            fluentMappingBuilder
                .Entity<DisagreementContractLineInstallment>()
                .HasTableName(disagreementContractLineInstallment)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // StatusEnum is excluded, so only the stored status value is mapped.
            var undertakingProduct = AddonHelper.AddonPrefix("UndertakingProduct");
            fluentMappingBuilder
                .Entity<UndertakingProduct>()
                .HasTableName(undertakingProduct)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.StatusEnum, -1);

            // Only a table name is set here, as for the several types that follow through
            // ContractType: no key, no identity and no exclusions.
            var recurrenceType = AddonHelper.AddonPrefix("RecurrenceType");
            fluentMappingBuilder
                .Entity<RecurrenceType>()
                .HasTableName(recurrenceType);

            var readjustmentValueType = AddonHelper.AddonPrefix("ReadjustmentValueType");
            fluentMappingBuilder
                .Entity<ReadjustmentValueType>()
                .HasTableName(readjustmentValueType);

            var objectTypeDocument = AddonHelper.AddonPrefix("ObjectTypeDocument");
            fluentMappingBuilder
                .Entity<ObjectTypeDocument>()
                .HasTableName(objectTypeDocument)
                .HasPrimaryKey(x => x.ID, -1)
                .HasIdentity(x => x.ID);

            var measurementBy = AddonHelper.AddonPrefix("MeasurementBy");
            fluentMappingBuilder
                .Entity<MeasurementBy>()
                .HasTableName(measurementBy);


            var lineSource = AddonHelper.AddonPrefix("LineSource");
            fluentMappingBuilder
                .Entity<LineSource>()
                .HasTableName(lineSource);

            var lineProcessType = AddonHelper.AddonPrefix("LineProcessType");
            fluentMappingBuilder
                .Entity<LineProcessType>()
                .HasTableName(lineProcessType);

            var disagreementContractType = AddonHelper.AddonPrefix("DisagreementContractType");
            fluentMappingBuilder
                .Entity<DisagreementContractType>()
                .HasTableName(disagreementContractType);


            var contractType = AddonHelper.AddonPrefix("ContractType");
            fluentMappingBuilder
                .Entity<ContractType>()
                .HasTableName(contractType);

            // Contract taxes use a generated Id.
            var contractTax = AddonHelper.AddonPrefix("ContractTax");
            fluentMappingBuilder
                .Entity<ContractTax>()
                .HasTableName(contractTax)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Contract statuses get only a table name.
            var contractStatus = AddonHelper.AddonPrefix("ContractStatus");
            fluentMappingBuilder
                .Entity<ContractStatus>()
                .HasTableName(contractStatus);

            // Negotiations, sale rep ranges and line trees below use a generated Id.
            var contractLineNegotiation = AddonHelper.AddonPrefix("ContractLineNegotiation");
            fluentMappingBuilder
                .Entity<ContractLineNegotiation>()
                .HasTableName(contractLineNegotiation)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var contractLineSaleRepRange = AddonHelper.AddonPrefix("ContractLineSaleRepRange");
            fluentMappingBuilder
                .Entity<ContractLineSaleRepRange>()
                .HasTableName(contractLineSaleRepRange)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var contractLineTree = AddonHelper.AddonPrefix("ContractLineTree");
            fluentMappingBuilder
                .Entity<ContractLineTree>()
                .HasTableName(contractLineTree)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Apportionment gets only a table name, with no key in this mapping.
            var apportionment = AddonHelper.AddonPrefix("Apportionment");
            fluentMappingBuilder
                .Entity<Apportionment>()
                .HasTableName(apportionment);

            // Contract documents use a generated Id.
            var contractDocument = AddonHelper.AddonPrefix("ContractDocument");
            fluentMappingBuilder
                .Entity<ContractDocument>()
                .HasTableName(contractDocument)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // StatusEnum, SourceEnum and Archive are excluded. As with the measurement
            // attachments, Archive is not saved through this mapping.
            var contractDocumentAttach = AddonHelper.AddonPrefix("ContractDocumentAttach");
            fluentMappingBuilder
                .Entity<ContractDocumentAttach>()
                .HasTableName(contractDocumentAttach)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.StatusEnum, -1)
                .Ignore(x => x.SourceEnum, -1)
                .Ignore(x => x.Archive, -1);

            // The additive tables below all use Id as key and identity.
            var additiveBusinessPartner = AddonHelper.AddonPrefix("AdditiveBusinessPartner");
            fluentMappingBuilder
                .Entity<AdditiveBusinessPartner>()
                .HasTableName(additiveBusinessPartner)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var additiveLineSaleRepRange = AddonHelper.AddonPrefix("AdditiveLineSaleRepRange");
            fluentMappingBuilder
                .Entity<AdditiveLineSaleRepRange>()
                .HasTableName(additiveLineSaleRepRange)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var contractAdditiveDateConclusion = AddonHelper.AddonPrefix("ContractAdditiveDateConclusion");
            fluentMappingBuilder
                .Entity<ContractAdditiveDateConclusion>()
                .HasTableName(contractAdditiveDateConclusion)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var contractAdditiveDocument = AddonHelper.AddonPrefix("ContractAdditiveDocument");
            fluentMappingBuilder
                .Entity<ContractAdditiveDocument>()
                .HasTableName(contractAdditiveDocument)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var contractAdditiveDocumentAttach = AddonHelper.AddonPrefix("ContractAdditiveDocumentAttach");
            fluentMappingBuilder
                .Entity<ContractAdditiveDocumentAttach>()
                .HasTableName(contractAdditiveDocumentAttach)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var contractAdditiveMultipleAdjustment = AddonHelper.AddonPrefix("ContractAdditiveMultipleAdjustment");
            fluentMappingBuilder
                .Entity<ContractAdditiveMultipleAdjustment>()
                .HasTableName(contractAdditiveMultipleAdjustment)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Billing types get only a table name.
            var billingType = AddonHelper.AddonPrefix("BillingType");
            fluentMappingBuilder
                .Entity<BillingType>()
                .HasTableName(billingType);

            // This second mapping to the literal name SRGC lets CompanyDataBaseUser read the same
            // table as CompanyDataBase.
            var SRGCUser = "SRGC";
            fluentMappingBuilder
                .Entity<CompanyDataBaseUser>()
                .HasTableName(SRGCUser);

            // This CenterCostUser comes from ContractOne.Domain.CenterCostUsers and shares the
            // prefixed CenterCostUser table with the settings version above. CenterCostName is its
            // only excluded property.
            var CenterCostUserByUser = AddonHelper.AddonPrefix("CenterCostUser");
            fluentMappingBuilder
                .Entity<ContractOne.Domain.CenterCostUsers.CenterCostUser>()
                .HasTableName(CenterCostUserByUser)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.CenterCostName, -1);


            // Attachments2 maps to a literal, unprefixed name with no key declared.
            var sboAttachments = "ATC1";
            fluentMappingBuilder
                .Entity<Attachments2>()
                .HasTableName(sboAttachments);

            // A bracketed literal name, like the one for UomDefinitionGroup. UnitCode is the key
            // and is not an identity.
            var measureUnitType = "[OLGT]";

            fluentMappingBuilder.Entity<LengthMeasure>()
                .HasTableName(measureUnitType)
                .HasPrimaryKey(x => x.UnitCode, -1);
            #endregion

            #region Aprovações Substitutas

            // Approval substitutes and their places use a generated Id.
            var substitute = AddonHelper.AddonPrefix("ApprovalSubstitute");
            fluentMappingBuilder
                .Entity<ApprovalSubstitute>()
                .HasTableName(substitute)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            var substitutePlace = AddonHelper.AddonPrefix("ApprovalSubstitutePlace");
            fluentMappingBuilder
                .Entity<ApprovalSubstitutePlace>()
                .HasTableName(substitutePlace)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // Approval pattern sequence users use a generated Id.
            var approvalPatternSeqUser = AddonHelper.AddonPrefix("ApprovalPatternSeqUser");
            fluentMappingBuilder
                .Entity<ApprovalPatternSeqUser>()
                .HasTableName(approvalPatternSeqUser)
                .HasPrimaryKey(x => x.Id, -1)
                .HasIdentity(x => x.Id);

            // The next four types pass their literal table names directly, with no local variable
            // and no key.
            fluentMappingBuilder
                .Entity<ContractOne.Domain.MarketingDocuments.Draft>()
                .HasTableName("ODRF");

            fluentMappingBuilder
                .Entity<ContractOne.Domain.MarketingDocuments.DocumentsForconfirmation>()
                .HasTableName("OWDD");

            fluentMappingBuilder
                .Entity<ContractOne.Domain.MarketingDocuments.DocumentsForApprovalAuthorizers>()
                .HasTableName("WDD1");

            fluentMappingBuilder
                .Entity<ContractOne.Domain.MarketingDocuments.ConfirmationLevel>()
                .HasTableName("OWST");

            // Get() is called each time this method runs. SubistituteAuthorize gets the OAAR table
            // name only when IsVersionSupportAuthorizerSubstitute returns true. Otherwise this
            // method gives it no mapping, so it does not get the OAAR name.
            if (_sboVersionRepository.Get().IsVersionSupportAuthorizerSubstitute())
            {
                fluentMappingBuilder
                    .Entity<ContractOne.Domain.MarketingDocuments.SubistituteAuthorize>()
                    .HasTableName("OAAR");
            }

            #endregion 
        }
    }
}
