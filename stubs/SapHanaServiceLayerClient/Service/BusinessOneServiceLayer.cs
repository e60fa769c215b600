// Stand-in for the SapHanaServiceLayerClient library's BusinessOneServiceLayer, written from its callers: the Service Layer session, served in-process on the company database.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SapHanaServiceLayerClient.Domain;
using SapHanaServiceLayerClient.Domain.B1;
using SapHanaServiceLayerClient.Domain.Response;
using SapHanaServiceLayerClient.Hana.Login;
using ServiceLayerStandIn;

namespace SapHanaServiceLayerClient.Service
{
    public class BusinessOneServiceLayer : IBusinessOneServiceLayer
    {
        private ServiceLayerStore _store;
        private string _prefer;

        public ServerToken ServerToken { get; private set; }

        /// <summary>
        /// Logs in on ServiceLayerSettings.BaseUrlSapServiceLayer; throws when the user or company is refused.
        /// </summary>
        public void Auth(UserCredential credential)
        {
            // No HTTP login happens here: store.Login runs in-process, and the session id handed
            // back is a fresh GUID rather than one issued by a Service Layer server.
            _store = new ServiceLayerStore(ServiceLayerSettings.BaseUrlSapServiceLayer, credential.CompanyDB, credential.UserName, credential.Password);
            ServerToken = Run(() => LoginService.Auth(_store));
        }

        private static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (ServiceLayerStoreException ex)
            {
                throw new Exception($"({ex.Code}) {ex.Message}", ex);
            }
        }

        private ServiceLayerStore Store => _store ?? throw new InvalidOperationException("Service Layer session not authenticated.");

        private static JToken Body(object entity)
            => entity as JToken ?? JToken.FromObject(entity, JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));

        public List<T> Get<T>(ServiceLayerPathEntitiesEnum path, string odataQuery)
            => Run(() => Store.Execute("GET", path.GetEnumDescription() + (odataQuery ?? string.Empty), null, null, false)["value"].ToObject<List<T>>());

        public T GetByIdentity<T>(ServiceLayerPathEntitiesEnum path, int id)
        {
            try
            {
                return Store.Execute("GET", $"{path.GetEnumDescription()}({id})", null, null, false).ToObject<T>();
            }
            catch (ServiceLayerStoreException ex) when (ex.Status == 404)
            {
                return default(T);
            }
            catch (ServiceLayerStoreException ex)
            {
                throw new Exception($"({ex.Code}) {ex.Message}", ex);
            }
        }

        /// <summary>
        /// The copy shares the store and token and holds the prefer text, but _prefer is never
        /// passed to Store.Execute, so no Prefer header takes effect in this stub, whereas the
        /// Service Layer answers a POST carrying return-no-content with 204 and no entity.
        /// </summary>
        public IBusinessOneServiceLayer AddPrefer(string prefer)
            => new BusinessOneServiceLayer { _store = _store, ServerToken = ServerToken, _prefer = prefer };

        /// <summary>
        /// Posts the entity; the created entity is not read back (the callers ask for the new key afterwards).
        /// </summary>
        public void Add<T>(ServiceLayerPathEntitiesEnum path, T entity)
            => Run(() => Store.Execute("POST", path.GetEnumDescription(), null, Body(entity), false));

        public void Update<T>(ServiceLayerPathEntitiesEnum path, int id, T entity)
            => Run(() => Store.Execute("PATCH", $"{path.GetEnumDescription()}({id})", null, Body(entity), false));

        public T ServiceLayerGet<T>(ServiceLayerPathEnum path, OData<T> odata = null)
        {
            var result = Run(() => Store.Execute("GET", path.GetEnumDescription() + (odata?.Query ?? string.Empty), null, null, false));
            if (result is JObject obj && obj["value"] is JArray list)
                return list.Count > 0 ? list[0].ToObject<T>() : new JObject().ToObject<T>();
            return result.ToObject<T>();
        }
    }
}
