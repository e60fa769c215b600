/*
 * Sends files to an external signing service and reads back request status and stored files over
 * HTTP. Each call builds its URL from BaseUrl and sends the provider's PrivateKeyRsa as the
 * Authorization header. SendDocument writes the archive to a temporary file. It posts that file
 * with the signers' e-mails through Post and maps the JSON reply to a SignProviderMap.
 * GetEnvelopeStatus then looks a request up by its signing key, and GetDocument downloads a file
 * by its document key.
 */
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.DI.Settings.SignProviders.Repositories;
using ContractOne.Infra.DataConnections;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace ContractOne.Integration.PlugSign;

public class SignProviderPlugSignRepository : ISignProviderPlugSignRepository, ISignProviderIntegrationRepository
{
    private readonly IServiceRestClient _serviceRestClient;

    /// <summary>
    /// The service's API address; the PLUGSIGN_BASEURL setting replaces it (a local stand-in,
    /// e.g. "http://127.0.0.1:5082/api/").
    /// </summary>
    static string BaseUrl => Environment.GetEnvironmentVariable("PLUGSIGN_BASEURL") ?? "https://inventsign.com.br/api/";

    public SignProviderPlugSignRepository(IServiceRestClient serviceRestClient)
    {
        _serviceRestClient = serviceRestClient;
    }

    /// <summary>
    /// Downloads the file stored under documentKey and returns the raw response bytes wrapped in a
    /// MemoryStream positioned at 0.
    /// </summary>
    public MemoryStream GetDocument(SignProvider signProvider, string signingKey, int docId, string documentKey = "")
    {
        var response = _serviceRestClient.Get<RestRequest>(BaseUrl + "files/download/" + documentKey, new Dictionary<ParameterType, List<KeyValuePair<string, object>>>
        {
            {
                ParameterType.HttpHeader,
                new List<KeyValuePair<string, object>>
                {
                    new ("Authorization", signProvider.PrivateKeyRsa!),
                    new ("Content-Type", "multipart/form-data"),
                    new ("Accept", "application/json")
                }
            }
        });

        var dataBytes = response.RawBytes;
        // The stream wraps the response byte array directly, so it cannot grow, and the caller is
        // responsible for disposing it.
        var stream = new MemoryStream(dataBytes!);
        return stream;
    }

    /// <summary>
    /// Fetches the request by signingKey and returns data.status from the JSON body as text,
    /// unchanged. If status is absent the cast yields null, while an absent data object makes the
    /// second index throw.
    /// </summary>
    public string GetEnvelopeStatus(SignProvider signProvider, string signingKey)
    {
        var response = _serviceRestClient.Get<RestRequest>(BaseUrl + "requests/" + signingKey, new Dictionary<ParameterType, List<KeyValuePair<string, object>>>
        {
            {
                ParameterType.HttpHeader,
                new List<KeyValuePair<string, object>>
                {
                    new ("Authorization", signProvider.PrivateKeyRsa!),
                    new ("Content-Type", "multipart/form-data"),
                    new ("Accept", "application/json")
                }
            }
        });

        JObject responseJson = JObject.Parse(response.Content!);
        var status = (string)responseJson["data"]!["status"]!;
        return status;
    }

    public SignProviderMap SendDocument(SignProvider signProvider, List<SignProviderSigner> signers, Archive archive, int docId, ContractDocumentAttach contractDocumentAttach = null)
    {
        // Montar nome
        var name = signProvider.Name;
        // Montar mensagem
        var message = signProvider.EmailSubject;
        // Montar e-mails
        var emails = signers.Select(x => x.E_MailL).ToList();
        // Criar arquivo temporário
        var tempPath = Path.GetTempFileName();

        // GetTempFileName creates an empty file, while ChangeExtension only derives a second path
        // that ends in the attachment's extension. For example, a name ending in .tmp becomes the
        // same name ending in .pdf, so the uploaded file carries the document's real extension.
        var fileExtenstion = Path.ChangeExtension(tempPath, contractDocumentAttach.ExtensionFile);
        File.WriteAllBytes(fileExtenstion, archive.File.ToArray());

        // Realizar requisição
        RestResponse response;
        // The finally block deletes both paths even when the upload throws, so no copy of the
        // archive stays in the temp folder.
        try
        {
            response = Post(name, emails, message, fileExtenstion, signProvider.PrivateKeyRsa);
        }
        finally
        {
            File.Delete(fileExtenstion);
            File.Delete(tempPath);
        }
        // Parsing runs after cleanup. data.signing_key becomes EnvelopeId, which is the key
        // GetEnvelopeStatus takes, and data.document is kept as the document reference.
        JObject responseJson = JObject.Parse(response.Content!);

        var signProviderMap = new SignProviderMap
        {
            EnvelopeId = (string)responseJson["data"]!["signing_key"]!,
            document = (string)responseJson["data"]!["document"]!
        };

        return signProviderMap;
    }

    /// <summary>
    /// Builds a multipart POST carrying the name, one indexed field per e-mail, the message, and
    /// the file at the archive path attached as "file". The RestClient is created and disposed on
    /// every call, and the response is returned as it is, so callers read its Content.
    /// </summary>
    RestResponse Post(string name, List<string> emails, string message, string archive, string authorization)
    {
        var url = BaseUrl + "files/upload/requests";
        using var client = new RestClient(url);
        var request = new RestRequest()
        {
            RequestFormat = DataFormat.Json,
            Method = Method.Post
        };

        request.AddHeader("Authorization", authorization);
        request.AddHeader("Content-Type", "multipart/form-data");
        request.AddHeader("Accept", "application/json");

        request.AddParameter("name", name);

        // Indexes start at 0 and follow list order, so two signers produce the fields email[0] and
        // email[1].
        var numEmail = 0;

        foreach (var email in emails)
        {
            request.AddParameter($"email[{numEmail}]", email);
            numEmail++;
        }

        request.AddParameter("message", message);

        request.AddFile("file", archive);

        var response = client.Execute(request);
        return response;
    }

    /// <summary>
    /// Always throws NotSupportedException, because this provider offers no test call.
    /// </summary>
    public void TestCall(SignProvider signProvider, DateTime fromDate)
    {
        throw new NotSupportedException();
    }
}
