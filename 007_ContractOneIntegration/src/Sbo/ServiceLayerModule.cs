/*
 * Registers the service-layer document service for dependency injection. DocumentService is
 * transient, so every resolve gets a new instance, while connections stay shared through
 * SLConnectionWrapper's static cache.
 */
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Integration.Sbo.Documents;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.Integration.Sbo;

public static class ServiceLayerModule
{
    public static IServiceCollection AddServiceLayerModule(this IServiceCollection services)
    {
        BindsDocuments(services);
        return services;
    }

    private static void BindsDocuments(this IServiceCollection services)
    {
        services.AddTransient<IDocumentService, DocumentService>();
    }
}
