/*
 * Connects to one company database with a user name and password, and returns an
 * IBusinessOneServiceLayer client.
 */
using SapHanaServiceLayerClient.Service;

namespace ContractOne.DI.Sbo.ServiceLayer.Contexts
{
    public interface IServiceLayerContext
    {
        IBusinessOneServiceLayer Connect(string companyDb, string userName, string password);
    }
}
