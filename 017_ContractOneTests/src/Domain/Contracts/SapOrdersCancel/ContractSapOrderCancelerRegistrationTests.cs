/*
 * Checks that the domain module's registrations resolve IContractSapOrderCanceler to the Service
 * Layer or the DI API adapter, following the UseServiceLayer setting. Every dependency is a loose
 * Moq mock except ITransactionControl, which is strict, so any call on it while the canceler is
 * built throws and fails the case.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.SapOrdersCancel;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.DependencyInjection.Modules;
using Microsoft.Extensions.DependencyInjection;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel;

[TestFixture]
public class ContractSapOrderCancelerRegistrationTests
{
    /// <summary>
    /// With true the resolved type must be ServiceLayerContractSapOrderCanceler; with false it must
    /// be DiApiContractSapOrderCanceler.
    /// </summary>
    [TestCase(true, typeof(ServiceLayerContractSapOrderCanceler))]
    [TestCase(false, typeof(DiApiContractSapOrderCanceler))]
    public void DeveSelecionarAdaptadorSemInicializarSessaoDiApi(bool useServiceLayer, System.Type expectedType)
    {
        var settingServiceMock = new Mock<ISettingService>();
        settingServiceMock
            .Setup(s => s.Get())
            .Returns(new Setting
            {
                UseServiceLayer = useServiceLayer
            });

        var services = new ServiceCollection();
        services.AddDomainModule();
        // Added after AddDomainModule so that, since the last registration of a type wins in
        // GetRequiredService, this mock replaces any setting service the module registers.
        services.AddSingleton(settingServiceMock.Object);
        // Both document service interfaces are fully qualified because both namespaces are
        // imported.
        services.AddSingleton(Mock.Of<ContractOne.Domain.ServiceLayer.Interfaces.IDocumentService>());
        services.AddSingleton(Mock.Of<ISboDiService>());
        services.AddSingleton(Mock.Of<ITransactionControl>(MockBehavior.Strict));
        services.AddSingleton(Mock.Of<IConnectedSapCompany>());
        services.AddSingleton(Mock.Of<IConnectedUser>());
        services.AddSingleton(Mock.Of<ContractOne.Domain.Sbo.Documents.IDocumentService>());

        using var provider = services.BuildServiceProvider();
        using var scope = provider.CreateScope();

        var canceler = scope.ServiceProvider.GetRequiredService<IContractSapOrderCanceler>();

        // Is.TypeOf requires the exact type, so a subclass of the expected adapter would fail.
        Assert.That(canceler, Is.TypeOf(expectedType));
    }
}
