// Stand-in for the SapHanaServiceLayerClient library's Hana.Login, written from its callers: logs a user in on the Service Layer of a company database.
using SapHanaServiceLayerClient.Domain;
using SapHanaServiceLayerClient.Domain.Response;
using ServiceLayerStandIn;

namespace SapHanaServiceLayerClient.Hana.Login
{
    public static class LoginService
    {
        internal static ServerToken Auth(ServiceLayerStore store)
        {
            store.Login();
            return new ServerToken { SessionId = System.Guid.NewGuid().ToString(), SessionTimeout = ServiceLayerStore.SessionTimeoutMinutes };
        }
    }
}
