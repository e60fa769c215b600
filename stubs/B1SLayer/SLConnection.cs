// Stand-in for the B1SLayer client's SLConnection (a session on the ERP's Service Layer), written from its callers: requests run in-process on the company database through the DI API stand-in.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using ServiceLayerStandIn;

namespace B1SLayer
{
    /// <summary>
    /// One Service Layer session for a company database and user; it logs in on the first request.
    /// </summary>
    public class SLConnection
    {
        internal ServiceLayerStore Store { get; }

        public SLConnection(string serviceLayerRoot, string companyDB, string userName, string userPassword, int? language = null)
        {
            Store = new ServiceLayerStore(serviceLayerRoot, companyDB, userName, userPassword);
        }

        public SLRequest Request(string resource) => new SLRequest(this, resource);

        /// <summary>
        /// A keyed entity: numbers give Orders(12), text gives Items('A1').
        /// </summary>
        public SLRequest Request(string resource, object id)
            => new SLRequest(this, $"{resource}({(id is string text ? "'" + text.Replace("'", "''") + "'" : Convert.ToString(id, System.Globalization.CultureInfo.InvariantCulture))})");

        /// <summary>
        /// Runs each request in turn and answers each with its own response; a failed request gives
        /// its error response and does not stop the others.
        /// </summary>
        public Task<HttpResponseMessage[]> PostBatchAsync(params SLBatchRequest[] requests)
        {
            var responses = requests.Select(request =>
            {
                try
                {
                    var result = SLRequest.Run(this, request.HttpMethod, request.Resource, null, request.Data, false);
                    return SLRequest.Response(result == null ? HttpStatusCode.NoContent : HttpStatusCode.Created, result);
                }
                catch (SLException ex)
                {
                    return SLRequest.Response(HttpStatusCode.BadRequest, new JObject { ["error"] = new JObject { ["code"] = ex.ErrorDetails.Code, ["message"] = new JObject { ["value"] = ex.Message } } });
                }
            }).ToArray();
            return Task.FromResult(responses);
        }
    }
}
