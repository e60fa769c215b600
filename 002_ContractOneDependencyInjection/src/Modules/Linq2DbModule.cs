/*
 * Wires the Linq2Db infrastructure into a Microsoft dependency-injection container by mapping each
 * domain repository interface to its implementation. The single public entry, AddLinq2DbModule,
 * calls a chain of private helpers, one per area, and each helper only appends registrations to
 * the same IServiceCollection and returns nothing. The three database-level services get singleton
 * lifetime, and every other registration is scoped, so each scope builds its own instances on
 * first request. Nothing is constructed here: the helpers only record descriptors, and instances
 * appear when the built provider resolves them.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.BaseLogEntities;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingHists;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.InstallmentHists;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Billings.ReturnBillings;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLineDeliveries;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Contracts.Patrimony;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using ContractOne.Domain.Measurements.MeasurementHists;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalRequests;
using ContractOne.Domain.Sbo.ApprovalTemplates;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Sbo.Users;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives;
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;
using ContractOne.Domain.UnitMeasures;
using ContractOne.Domain.UserFieldsDoc;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.Infra.Linq2Db.Additives;
using ContractOne.Infra.Linq2Db.Approvals;
using ContractOne.Infra.Linq2Db.BaseLogEntities;
using ContractOne.Infra.Linq2Db.Billings;
using ContractOne.Infra.Linq2Db.Provisions;
using ContractOne.Infra.Linq2Db.Settings;
using ContractOne.Infra.Linq2Db.Contracts;
using ContractOne.Infra.Linq2Db.Contracts.Patrimony;
using ContractOne.Infra.Linq2Db.DisagreementContracts;
using ContractOne.Infra.Linq2Db.LayoutDefinitions;
using ContractOne.Infra.Linq2Db.Measurements;
using ContractOne.Infra.Linq2Db.Sbo;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Infra.Linq2Db.TransactionNotifications;
using ContractOne.Infra.Linq2Db.Undertakings;
using ContractOne.Infra.Linq2Db.UnitMeasures;
using ContractOne.Infra.Linq2Db.UserFieldsDoc;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.DependencyInjection.Modules;

/// <summary>
/// The helpers below are private, so callers outside this class can only register the whole set
/// through AddLinq2DbModule, never one area alone.
/// </summary>
public static class Linq2DbModule
{
  /// <summary>
  /// Appends every binding in one pass and returns the same collection, so a host can chain further
  /// calls on it. Calling it twice appends each descriptor twice: single resolution then takes the
  /// last one, and asking for an IEnumerable of an interface yields two implementations.
  /// </summary>
  public static IServiceCollection AddLinq2DbModule(this IServiceCollection services)
  {
    // The call order does not change what gets resolved, because each interface is registered once
    // in this class. It would only matter if two helpers registered the same interface, where the
    // later registration wins for single resolution.
    BindsDatabase(services);
    BindsCommon(services);
    BindsAdditive(services);
    BindsBilling(services);
    BindsContract(services);
    BindsMeasurement(services);
    BindsSetting(services);
    BindsSbo(services);
    BindsUndertaking(services);
    BindsUserField(services);
    BindUnitMeasure(services);
    BindDisagreementContract(services);
    BindStockPatrimony(services);
    BindsProvision(services);
    BindsDownPayment(services);
    BindsApproval(services);
    BindsLayoutDefinition(services);

    return services;
  }

  /// <summary>
  /// Singleton lifetime means the provider makes one instance of each of these on first request and
  /// hands that same object to every scope and thread for the life of the root provider.
  /// </summary>
  private static void BindsDatabase(this IServiceCollection services)
  {
    // A singleton must not take a scoped service through its constructor. With scope validation
    // on, the provider throws when building it; without validation, the scoped object would be
    // held for the whole application.
    services.AddSingleton<ISboCompanyFactory, SboCompanyFactory>();
    services.AddSingleton<IDataConnectionFactory, DataConnectionFactory>();
    services.AddSingleton<IMappingCache, MappingCache>();
  }

  /// <summary>
  /// The server date service is scoped like the repositories, so two scopes never share an
  /// instance.
  /// </summary>
  private static void BindsCommon(this IServiceCollection services)
  {
    services.AddScoped<IServerDate, ServerDate>();
  }

  /// <summary>
  /// Each AddScoped call gives one instance per scope: within a single scope, every consumer of,
  /// say, IContractAdditiveRepository receives the same object, and a new scope builds a new one.
  /// Resolving any of these from the root provider instead of a scope throws when scope validation
  /// is on.
  /// </summary>
  private static void BindsAdditive(this IServiceCollection services)
  {
    services.AddScoped<IContractAdditiveRepository, ContractAdditiveRepository>();
    services.AddScoped<IContractAdditiveMultipleAdjustmentRepository, ContractAdditiveMultipleAdjustmentRepository>();
    services.AddScoped<IContractAdditiveMultipleAdjustmentHistoricRepository, ContractAdditiveMultipleAdjustmentHistoricRepository>();
    services.AddScoped<IContractAdditiveDateConclusionRepository, ContractAdditiveDateConclusionRepository>();
  }

  private static void BindsBilling(this IServiceCollection services)
  {
    services.AddScoped<IBillingRepository, BillingRepository>();
    services.AddScoped<IBillingHistRepository, BillingHistRepository>();
    services.AddScoped<IBillingLineRepository, BillingLineRepository>();
    services.AddScoped<IMeasurementApportionmentRepository, MeasurementApportionmentRepository>();
    services.AddScoped<IMeasurementApportionmentLineRepository, MeasurementApportionmentLineRepository>();
    // Both types are written with full namespaces. The domain namespace ending in
    // MeasurementApportionmentHists has no using directive above, so the short interface name
    // would not resolve here.
    services.AddScoped<ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists.IMeasurementApportionmentHistRepository, ContractOne.Infra.Linq2Db.Billings.MeasurementApportionmentHistRepository>();
    services.AddScoped<IInstallmentHistRepository, InstallmentHistRepository>();
    services.AddScoped<IReturnBillingRepository, ReturnBillingRepository>();
  }

  private static void BindsContract(this IServiceCollection services)
  {
    services.AddScoped<IContractRepository, ContractRepository>();
    // The status change interface sits in a namespace that is not imported above, so it is fully
    // qualified; the same holds for the installment, classification, representative and
    // apportionment interfaces that follow.
    services.AddScoped<ContractOne.Domain.Contracts.ContractStatusChanges.IContractStatusChangeRepository, ContractOne.Infra.Linq2Db.Contracts.ContractStatusChangeRepository>();
    services.AddScoped<IContractLineRepository, ContractLineRepository>();
    services.AddScoped<ContractOne.Domain.Contracts.ContractLines.Installments.IInstallmentRepository, ContractOne.Infra.Linq2Db.Contracts.InstallmentRepository>();
    services.AddScoped<ContractOne.Domain.Contracts.Classifications.IClassificationRepository, ContractOne.Infra.Linq2Db.Contracts.ClassificationRepository>();
    services.AddScoped<ContractOne.Domain.Contracts.Classifications.ClassificationUsers.IClassificationUserRepository, ContractOne.Infra.Linq2Db.Contracts.ClassificationUserRepository>();
    services.AddScoped<ContractOne.Domain.Contracts.ContractRepresentatives.IContractRepresentativeRepository, ContractOne.Infra.Linq2Db.Contracts.ContractRepresentativeRepository>();
    services.AddScoped<ICalculationTypeRepository, CalculationTypeRepository>();
    services.AddScoped<ContractOne.Domain.Contracts.ContractLines.Apportionments.IApportionmentRepository, ContractOne.Infra.Linq2Db.Contracts.ApportionmentRepository>();
    services.AddScoped<ContractOne.Domain.Contracts.ContractLineBalances.IContractLineBalanceRepository, ContractOne.Infra.Linq2Db.Contracts.ContractLineBalanceRepository>();
    // The balance interface is fully qualified but the implementation is not:
    // ContractDiscountLineBalanceRepository is found through one of the using directives at the
    // top.
    services.AddScoped<ContractOne.Domain.Contracts.ContractLineBalances.IContractDiscountLineBalanceRepository, ContractDiscountLineBalanceRepository>();
    services.AddScoped<IContractUndertakingRepository, ContractUndertakingRepository>();
    services.AddScoped<IContractProductRepository, ContractProductRepository>();
    services.AddScoped<IContractLineDeliveryRepository, ContractLineDeliveryRepository>();
    services.AddScoped<IContractDiscountRepository, ContractDiscountRepository>();
    // The base log entity repository and its mapping helper are registered with the contract
    // bindings. Being scoped, they can be injected into any other scoped service of the same
    // scope.
    services.AddScoped<IBaseLogEntityRepository, BaseLogEntityRepository>();
    services.AddScoped<IBaseLogEntityMappingHelper, BaseLogEntityMappingHelper>();
  }

  private static void BindsMeasurement(this IServiceCollection services)
  {
    services.AddScoped<IMeasurementRepository, MeasurementRepository>();
    // The interface here is fully qualified although its namespace is also imported, so either
    // form names the same type.
    services.AddScoped<ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineRepository, MeasurementLineRepository>();
    services.AddScoped<ContractOne.Domain.Measurements.MeasurementDownPayments.IMeasurementDownPaymentRepository, MeasurementDownPaymentRepository>();
    // Each of the two registrations of MeasurementLineTaxRepository is its own descriptor. One
    // scope that resolves both interfaces therefore gets two separate instances, not one shared
    // object.
    services.AddScoped<ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes.IMeasurementLineTaxRepository, MeasurementLineTaxRepository>();
    // The same class serves the domain's older copy of the interface (the standard billing's invoice by document takes it).
    services.AddScoped<ContractOne.Domain.Measurements.IMeasurementLineTaxRepository, MeasurementLineTaxRepository>();
    services.AddScoped<ContractOne.Domain.Measurements.MeasurementHists.IMeasurementHistRepository, MeasurementHistRepository>();
  }

  private static void BindsSetting(this IServiceCollection services)
  {
    services.AddScoped<ISettingRepository, SettingRepository>();
    services.AddScoped<ITaxModelUserRepository, TaxModelUserRepository>();
    // Company sources and order document number series come from namespaces not imported above,
    // hence the full names on both sides.
    services.AddScoped<ContractOne.Domain.Settings.CompanySources.ICompanySourceRepository, ContractOne.Infra.Linq2Db.Settings.CompanySourceRepository>();
    services.AddScoped<ContractOne.Domain.Settings.DocumentNumberSeries.IOrderDocumentNumberSerieRepository, ContractOne.Infra.Linq2Db.Settings.OrderDocumentNumberSerieRepository>();
  }

  private static void BindsSbo(this IServiceCollection services)
  {
    services.AddScoped<IBusinessPartnerRepository, BusinessPartnerRepository>();
    services.AddScoped<IItemRepository, ItemRepository>();
    services.AddScoped<ContractOne.Domain.Sbo.MeasuresUnits.IUoMMasterDataRepository, ContractOne.Infra.Linq2Db.Sbo.UoMMasterDataRepository>();
    services.AddScoped<ContractOne.Domain.Sbo.PurchaseCreditNotes.IPurchaseCreditNoteLineRepository, PurchaseCreditNoteLineRepository>();
    // Scoped services such as this one may take the singleton factories from BindsDatabase in
    // their constructors. Only the reverse direction, singleton depending on scoped, is
    // disallowed.
    services.AddScoped<ISboDiRepository, SboDiRepository>();
    services.AddScoped<IDocumentRepository, DocumentRepository>();
    services.AddScoped<ILineRepository, LineRepository>();
    services.AddScoped<IDocumentAdditionalExpensesRepository, DocumentAdditionalExpensesRepository>();
    services.AddScoped<IDocumentDownPaymentsToDrawRepository, DocumentDownPaymentsToDrawRepository>();
    services.AddScoped<IDocumentInstallmentRepository, DocumentInstallmentRepository>();
    services.AddScoped<IDocumentReferenceInformationRepository, DocumentReferenceInformationRepository>();
    services.AddScoped<IDocumentTaxExtensionRepository, DocumentTaxExtensionRepository>();
    services.AddScoped<IProcessAuthorizationAlternativeRepository, ProcessAuthorizationAlternativeRepository>();
    services.AddScoped<IApprovalTemplateSboRepository, ApprovalTemplateSboRepository>();
    services.AddScoped<IApprovalRequestSboRepository, ApprovalRequestSboRepository>();
    // These four document-related interfaces and their implementations are written in full, so
    // they resolve regardless of the imported Sbo namespaces.
    services.AddScoped<ContractOne.Domain.Sbo.Documents.IDocumentLinesAdditionalExpensesRepository, ContractOne.Infra.Linq2Db.Sbo.DocumentLinesAdditionalExpensesRepository>();
    services.AddScoped<ContractOne.Domain.Sbo.Documents.IBatchNumberRepository, ContractOne.Infra.Linq2Db.Sbo.BatchNumberRepository>();
    services.AddScoped<ContractOne.Domain.Sbo.Documents.IDocumentTaxAmountRepository, ContractOne.Infra.Linq2Db.Sbo.DocumentTaxAmountRepository>();
    services.AddScoped<ContractOne.Domain.Sbo.Documents.IDocumentWithholdingTaxRepository, ContractOne.Infra.Linq2Db.Sbo.DocumentWithholdingTaxRepository>();
    services.AddScoped<IAdministrationSboRepository, AdministrationSboRepository>();
    services.AddScoped<ICurrencyRateRepository, CurrencyRateRepository>();
    services.AddScoped<IUserSboRepository, UserSboRepository>();
    services.AddScoped<ContractOne.Domain.Sbo.BusinessPlaces.IBusinessPlaceRepository, ContractOne.Infra.Linq2Db.Sbo.BusinessPlaceRepository>();
    // The analytics types come from ContractOne.Domain.Analytics and
    // ContractOne.Infra.Linq2Db.Analytics, neither of which is imported above, so both names are
    // spelled out.
    services.AddScoped<ContractOne.Domain.Analytics.IAnalyticRepository, ContractOne.Infra.Linq2Db.Analytics.AnalyticRepository>();
  }

  private static void BindsUndertaking(this IServiceCollection services)
  {
    // The interface is fully qualified although
    // ContractOne.Domain.Undertakings.Products.UndertakingProducts is also imported, so both
    // spellings refer to the same type.
    services.AddScoped<ContractOne.Domain.Undertakings.Products.UndertakingProducts.IUndertakingProductRepository, UndertakingProductRepository>();
  }

  private static void BindsUserField(this IServiceCollection services)
  {
    services.AddScoped<IUserFieldDRepository, UserFieldDRepository>();
  }

  private static void BindUnitMeasure(this IServiceCollection services)
  {
    // Like the other single-binding helpers, this adds one scoped descriptor and does nothing
    // else.
    services.AddScoped<IUnitMeasureRepository, UnitMeasureRepository>();
  }

  private static void BindDisagreementContract(this IServiceCollection services)
  {
    // The disagreement namespace is imported as well, so the full name here is equivalent to the
    // short one.
    services.AddScoped<ContractOne.Domain.Contracts.Disagreement.IDisagreementContractRepository, DisagreementContractRepository>();
  }

  private static void BindStockPatrimony(this IServiceCollection services)
  {
    services.AddScoped<IStockPatrimonyRepository, StockPatrimonyRepository>();
  }

  /// <summary>
  /// Declared before BindsProvision but called after it in AddLinq2DbModule. Since no interface is
  /// registered twice, the order of declaration or call has no effect.
  /// </summary>
  private static void BindsDownPayment(this IServiceCollection services)
  {
    services.AddScoped<IContractDownPaymentRepository, ContractDownPaymentRepository>();
  }

  /// <summary>
  /// The four approval pattern repositories are independent registrations. A scope that asks for
  /// all four builds four separate objects and reuses each one within that scope.
  /// </summary>
  private static void BindsApproval(this IServiceCollection services)
  {
    services.AddScoped<IApprovalPatternSeqUserRepositoy, ApprovalPatternSeqUserRepositoy>();
    services.AddScoped<IApprovalPatternRangeRepository, ApprovalPatternRangeRepository>();
    services.AddScoped<IApprovalPatternSeqRepository, ApprovalPatternSeqRepository>();
    services.AddScoped<IApprovalPatternRepository, ApprovalPatternRepository>();
  }

  private static void BindsLayoutDefinition(this IServiceCollection services)
  {
    // The layout definition and its archive use two distinct interfaces and classes, so each scope
    // holds one instance of each.
    services.AddScoped<ILayoutDefinitionRepository, LayoutDefinitionRepository>();
    services.AddScoped<ILayoutDefinitionArchiveRepository, LayoutDefinitionArchiveRepository>();
  }

  private static void BindsProvision(this IServiceCollection services)
  {
    // The provision repository is scoped like every other repository in this class. Resolving it
    // from a scope that has already ended fails, because the provider of that scope is disposed.
    services.AddScoped<IInstallmentProvisionRepository, InstallmentProvisionRepository>();
  }
}
