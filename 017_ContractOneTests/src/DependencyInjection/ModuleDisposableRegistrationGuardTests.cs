/*
 * Builds the same five modules with nothing else registered, then checks each descriptor for a
 * service that is disposable. Every offender is listed in the failure message, so one run reports
 * all of them.
 */
using ContractOne.DependencyInjection.Modules;
using ContractOne.Integration.Sbo;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.Tests.DependencyInjection;

[TestFixture]
public class ModuleDisposableRegistrationGuardTests
{
    // Tipos cujo descarte é deliberado e que, por isso, ficam fora da verificação.
    private static readonly HashSet<Type> TiposComDescarteDeliberado =
        new HashSet<Type>
        {
        };

    [Test]
    public void ModulosBaseDeDi_NaoDevemRegistrarServicoIDisposable_SemProxyDeDescarteExplicito()
    {
        var services = new ServiceCollection();

        services.AddServiceModule();
        services.AddRepositoryModule();
        services.AddDomainModule();
        services.AddLinq2DbModule();
        services.AddServiceLayerModule();

        var violacoes = services
            .Where(ImplementaIDisposableSemAllowlist)
            .Select(DescreverRegistro)
            .ToList();

        Assert.That(
            violacoes,
            Is.Empty,
            "Servico(s) registrado(s) diretamente nos modulos de DI implementam IDisposable, " +
            "e AppContractOneKernel.Resolve<T>() deixa o escopo aberto: quando resolvidos como " +
            "dependencia aninhada de outro servico, ninguem os descarta: " +
            string.Join("; ", violacoes));
    }

    /// <summary>
    /// Skips allowlisted service types and supplied instances, which the container does not
    /// dispose. Type registrations are judged by their implementation type. Factory registrations
    /// fall back to the service type, because the type the factory returns is not known.
    /// </summary>
    private static bool ImplementaIDisposableSemAllowlist(ServiceDescriptor descriptor)
    {
        if (TiposComDescarteDeliberado.Contains(descriptor.ServiceType))
            return false;

        if (descriptor.ImplementationInstance is not null)
            return false;

        if (descriptor.ImplementationType is not null)
            return typeof(IDisposable).IsAssignableFrom(descriptor.ImplementationType);

        return typeof(IDisposable).IsAssignableFrom(descriptor.ServiceType);
    }

    /// <summary>
    /// Shows "factory" whenever no implementation type is set.
    /// </summary>
    private static string DescreverRegistro(ServiceDescriptor descriptor)
        => $"{descriptor.ServiceType.FullName} -> {descriptor.ImplementationType?.FullName ?? "factory"}";
}
