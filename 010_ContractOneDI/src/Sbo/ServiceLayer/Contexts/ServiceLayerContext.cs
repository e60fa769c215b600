/*
 * Creates a Service Layer client and calls Auth on it with the given company database, user name
 * and password. It then returns that same client, so callers receive it only after the login call
 * has run.
 */
using ContractOne.DI.Sbo.ServiceLayer;
using SapHanaServiceLayerClient.Domain;
using SapHanaServiceLayerClient.Service;

namespace ContractOne.DI.Sbo.ServiceLayer.Contexts
{
    public class ServiceLayerContext : IServiceLayerContext
    {
        public IBusinessOneServiceLayer Connect(string companyDb, string userName, string password)
        {
            BusinessOneServiceLayer serviceLayer = new BusinessOneServiceLayer();

            UserCredential credentials = new UserCredential
            {
                CompanyDB = companyDb,
                UserName = userName,
                Password = password
            };

            serviceLayer.Auth(credentials);

            return serviceLayer;
        }
    }
}
