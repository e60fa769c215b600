/*
 * Contract for obtaining a B1SLayer connection, optionally from a given connection-string
 * provider.
 */
using B1SLayer;

namespace ContractOne.Domain.ApplicationContext
{
    public interface IServiceLayerApi
    {
        SLConnection GetServiceLayer(IDbConnectionStringApi dbConnectionStringApi = null);
    }
}
