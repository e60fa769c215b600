// Stand-in for the B1SLayer client's SLRequest (a request being built on a Service Layer resource), written from its callers.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServiceLayerStandIn;

namespace B1SLayer
{
    public class SLRequest
    {
        private readonly SLConnection _connection;
        private readonly string _resource;
        private readonly Dictionary<string, string> _query = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal SLRequest(SLConnection connection, string resource)
        {
            _connection = connection;
            _resource = resource;
        }

        public SLRequest Select(string select) { _query["$select"] = select; return this; }

        public SLRequest Filter(string filter) { _query["$filter"] = filter; return this; }

        public SLRequest WithHeader(string name, string value) { _headers[name] = value; return this; }

        /// <summary>
        /// Reads the resource: an entity for a keyed one, the "value" list for a collection.
        /// </summary>
        public Task<T> GetAsync<T>()
        {
            // Runs at once in-process on the company database and hands back a finished task,
            // unlike B1SLayer, which sends an HTTP request to the Service Layer and awaits its
            // answer.
            var result = Run(_connection, HttpMethod.Get, _resource, _query, null, false);
            var value = result is JObject obj && obj["value"] is JArray list && !_resource.EndsWith(")") ? list : result;
            return Task.FromResult(value == null ? default(T) : value.ToObject<T>());
        }

        public Task<T> PostAsync<T>(object data)
        {
            var result = Run(_connection, HttpMethod.Post, _resource, null, data, false);
            return Task.FromResult(result == null ? default(T) : result.ToObject<T>());
        }

        public Task PostAsync()
        {
            Run(_connection, HttpMethod.Post, _resource, null, null, false);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Updates the given fields; collections are merged by line unless B1S-ReplaceCollectionsOnPatch is "true".
        /// </summary>
        public Task PatchAsync(object data)
        {
            var replace = _headers.TryGetValue("B1S-ReplaceCollectionsOnPatch", out var value) && string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
            Run(_connection, new HttpMethod("PATCH"), _resource, null, data, replace);
            return Task.CompletedTask;
        }

        internal static JToken Run(SLConnection connection, HttpMethod method, string resource, IDictionary<string, string> query, object data, bool replaceCollections)
        {
            try
            {
                var body = data == null ? null : data as JToken ?? JToken.FromObject(data, JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
                return connection.Store.Execute(method.Method, resource, query, body, replaceCollections);
            }
            catch (ServiceLayerStoreException ex)
            {
                throw new SLException(ex.Message, new SLErrorDetails { Code = ex.Code, Message = ex.Message }, ex);
            }
        }

        internal static HttpResponseMessage Response(HttpStatusCode status, JToken content)
            => new HttpResponseMessage(status)
            {
                Content = content == null ? null : new StringContent(content.ToString(Formatting.None), Encoding.UTF8, "application/json")
            };
    }
}
