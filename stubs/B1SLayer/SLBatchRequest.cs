// Stand-in for the B1SLayer client's SLBatchRequest (one request of a Service Layer $batch), written from its callers.
using System.Net.Http;

namespace B1SLayer
{
    public class SLBatchRequest
    {
        public SLBatchRequest(HttpMethod httpMethod, string resource, object data = null)
        {
            HttpMethod = httpMethod;
            Resource = resource;
            Data = data;
        }

        public HttpMethod HttpMethod { get; }
        public string Resource { get; }
        public object Data { get; }
    }
}
