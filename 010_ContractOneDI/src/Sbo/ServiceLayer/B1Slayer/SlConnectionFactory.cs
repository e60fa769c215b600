/*
 * Builds a B1SLayer connection to the SAP Business One Service Layer from three sources: the
 * configured server, the current company database and a company source's credentials.
 * ValidatePrerequisites separately rejects a null setting and settings where Service Layer use is
 * switched off. CreateConnection does not call it itself.
 */
using ContractOne.Domain.Settings.Exceptions;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.DI.Security;
using ContractOne.DI.Settings;
using Obberel.DI;

namespace ContractOne.DI.Sbo.ServiceLayer.B1Slayer
{
    public class SlConnectionFactory : ISlConnectionFactory
    {
        public void ValidatePrerequisites(ContractOne.DI.Settings.Setting setting)
        {
            if (setting == null) throw new ArgumentNullException(nameof(setting));
            EnsureServiceLayerIsEnabled(setting);
        }

        public global::B1SLayer.SLConnection CreateConnection(ContractOne.DI.Settings.Setting setting, ContractOne.DI.Settings.CompanySource companySource)
        {
            if (companySource == null) throw new ArgumentNullException(nameof(companySource));
            var credentials = CreateUserCredentials(companySource);
            // The company database comes from the shared Connection instance, not from
            // companySource, so the connection targets whatever database that instance currently
            // holds.
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            return new global::B1SLayer.SLConnection(setting.ServiceLayerServer, companyDb, credentials.UserName, credentials.Password);
        }

        private static void EnsureServiceLayerIsEnabled(ContractOne.DI.Settings.Setting setting)
        {
            if (!setting.UseServiceLayer)
            {
                throw new ServiceLayerRequiredException();
            }
        }

        private static ServiceLayerUserCredentials CreateUserCredentials(CompanySource companySource)
        {
            // The stored password is decrypted here, and the credentials are checked with Validate
            // before the connection object is created.
            var password = CryptoHelper.DecryptString(companySource.Password);
            var credentials = new ServiceLayerUserCredentials(companySource.UserName, password);
            credentials.Validate();
            return credentials;
        }
    }
}
