/*
 * Keeps one process-wide Service Layer client in static fields and reconnects lazily. GetInstance
 * reuses the cached client until the database server's date reaches the stored logout time, then
 * logs in again with the connection's company database, its user and the given password.
 * GetNewObjectKey reads through the cached client without checking it, so GetInstance has to have
 * run first.
 */
using System;
using System.Linq;
using ContractOne.DI.Sbo.ServiceLayer.Contexts;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain.B1;
using SapHanaServiceLayerClient.Domain.Response;
using SapHanaServiceLayerClient.Service;

namespace ContractOne.DI.Sbo.ServiceLayer
{
    public class SboServiceLayer
    {
        private static IBusinessOneServiceLayer _instance;
        private static DateTime _logoutDate;

        private SboServiceLayer()
        {
        }

        public static IBusinessOneServiceLayer GetInstance(string sapPassword)
        {
            if (_instance == null || SessionExpired())
                ConnectInServiceLayer(sapPassword);
            return _instance;
        }
        
        private static void ConnectInServiceLayer(string sapPassword)
        {
            ConnectionParameter connectionParameter = Connection.Instance.ConnectionParameter;
            var serviceLayerContext = new ServiceLayerContext();
            // The server date is read before Connect, so expiry counts from before login: server
            // time 10:00 and a SessionTimeout of 30 give a logout time of 10:30.
            DateTime actualDate = DataBaseAdapter.GetServerDate();
            _instance = serviceLayerContext.Connect(connectionParameter.CompanyDb, connectionParameter.UserName, sapPassword);
            _logoutDate = actualDate.AddMinutes(_instance.ServerToken.SessionTimeout);
        }

        private static bool SessionExpired()
        {
            DateTime actualDate = DataBaseAdapter.GetServerDate();
            return actualDate >= _logoutDate;
        }
        
        public static int GetNewObjectKey(ServiceLayerPathEntitiesEnum path, string field)
        {
            var odataQuery = $"?$select={field}&$orderby={field} desc&$top=1";
            var nextId = _instance.Get<dynamic>(path, odataQuery);
            dynamic queryOdataResult = nextId.FirstOrDefault();

            // Gives the highest existing value, not the next one: values 5 and 57 give 57, and no
            // rows give 0.
            return queryOdataResult == null ? 0 : Convert.ToInt32(queryOdataResult[field]);
        }
    }
}
