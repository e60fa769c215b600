using ContractOne.DependencyInjection.Modules;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings;
using ContractOne.DI.Contracts.Billings.AutomaticBillings;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Integration.Sbo;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Moq;
using SAPbobsCOM;

namespace ContractOne.Tests.DependencyInjection;

[TestFixture]
public class AutomaticBillingContainerTests
{
    /// <summary>
    /// Kept as a field so a test can change registrations after SetUp and build a separate provider
    /// from them.
    /// </summary>
    private ServiceCollection _services;
    private IServiceProvider _provider;

    [SetUp]
    public void SetUp()
    {
        _services = new ServiceCollection();

        // The hand registrations below come after the modules, so for single-service resolution
        // they win over any module registration of the same service type.
        _services.AddServiceModule();
        _services.AddRepositoryModule();
        _services.AddDomainModule();
        _services.AddLinq2DbModule();
        _services.AddServiceLayerModule();

        // Registrar dependências de infraestrutura para resolver o fluxo
        _services.AddSingleton<ISboCompany<ICompany>>(new Mock<ISboCompany<ICompany>>().Object);
        _services.AddSingleton<ILoggedCompany>(new LoggedCompany { CompanyDb = "SBO_TESTE" });
        // A factory registration, so each resolution gets a new instance.
        _services.AddTransient<IDatabaseConnectionTypes>(sp => new DatabaseConnectionTypes { EhHana = true });
        _services.AddSingleton<IConnectedSapCompany>(new ConnectedSapCompany(false, true) { CompanyDb = "SBO_TESTE" });
        _services.AddSingleton<IConnectedUser>(new ConnectedUser { UserId = 1, UserName = "manager", Password = string.Empty });
        _services.AddSingleton<IDbConnectionString>(new DbConnectionString { IsHana = true, Server = "servidor:30015", CompanyDb = "SBO_TESTE" });
        _services.AddSingleton<ContractOne.Common.ApplicationSettings.IApplicationSetting>(new ContractOne.Common.ApplicationSettings.ApplicationSetting { IsHana = true });
        _services.AddSingleton<IServiceLayerSetting>(new ServiceLayerSetting());

        // Each resolution gets a new loose mock, and its members return defaults.
        _services.AddTransient<ITransactionControl>(sp => new Mock<ITransactionControl>().Object);
        // Built once, after every registration; later changes to _services do not reach this
        // provider.
        _provider = _services.BuildServiceProvider();
    }

    [TearDown]
    public void TearDown()
    {
        (_provider as IDisposable)?.Dispose();
    }

    [Test]
    public void Resolve_DeveFalhar_QuandoOControleDeTransacaoNaoEstaRegistrado()
    {
        // RemoveAll drops every descriptor for the type, including any that a module added.
        _services.RemoveAll<ITransactionControl>();
        using var provider = _services.BuildServiceProvider();
        // Services are resolved from a scope, not from the root provider.
        using var scope = provider.CreateScope();

        // Wrapped in a lambda so the constraint itself runs the resolution and can catch the
        // exception.
        Assert.That(
            () => scope.ServiceProvider.GetRequiredService<IReleaseInstallmentService>(),
            Throws.InstanceOf<InvalidOperationException>());
    }

    [Test]
    public void Resolve_DeveCriarServicoDeLiberacao_ComOsRegistrosDeSessaoDoMonitor()
    {
        using var scope = _provider.CreateScope();

        Assert.That(
            () => scope.ServiceProvider.GetRequiredService<IReleaseInstallmentService>(),
            Throws.Nothing);
    }

    [Test]
    public void Resolve_DeveCriarConsultaDoFaturamentoAutomatico_ComOsRegistrosDeSessaoDoMonitor()
    {
        using var scope = _provider.CreateScope();

        // Resolved directly rather than in a lambda, because the assertion is on the concrete
        // type; a resolution error would fail the test with that exception.
        Assert.That(
            scope.ServiceProvider.GetRequiredService<IAutomaticInstallmentBillingQuery>(),
            Is.InstanceOf<AutomaticInstallmentBillingQuery>());
    }

    [Test]
    public void Resolve_DeveCriarServicoDeFaturamentoSimples_ComOsRegistrosDeSessaoDoMonitor()
    {
        using var scope = _provider.CreateScope();

        Assert.That(
            () => scope.ServiceProvider.GetRequiredService<IBillingInstallmentSimpleService>(),
            Throws.Nothing);
    }
}
