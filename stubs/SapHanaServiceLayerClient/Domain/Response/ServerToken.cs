// Stand-in for the SapHanaServiceLayerClient library's Domain.Response login answer, written from its callers: the session and its timeout in minutes.
namespace SapHanaServiceLayerClient.Domain.Response
{
    public class ServerToken
    {
        public string SessionId { get; set; }
        public int SessionTimeout { get; set; }
    }
}
