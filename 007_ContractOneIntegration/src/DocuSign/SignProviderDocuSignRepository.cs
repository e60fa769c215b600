/*
 * Every public call first builds a Session. GetAuthServer picks the host, CreateAssertion signs a
 * JWT with the key that ReadPrivateKey loads, the token endpoint exchanges it for an access token,
 * and userinfo yields the account whose API root the session keeps. Requests then go through Send,
 * or straight to the documents endpoint when GetDocument needs raw bytes. Nothing is cached, so
 * each call repeats the token and userinfo requests. Any non-success response throws with
 * ErrorMessage's text.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.DI.Settings.SignProviders.Repositories;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace ContractOne.Integration.DocuSign;

/// <summary>
/// Client for the DocuSign eSignature REST API: the provider's integration key (ClientId), the
/// impersonated user (UserId) and its RSA private key get an access token by JWT grant; envelopes
/// are then sent, read and downloaded in the user's default account.
/// </summary>
public class SignProviderDocuSignRepository : ISignProviderDocuSignRepository
{
    /// <summary>
    /// Used in the consent address and as the JWT's scope claim.
    /// </summary>
    const string Scopes = "signature impersonation";
    const string ConsentRedirectUri = "https://www.docusign.com";

    /// <summary>
    /// One client shared by all calls. Each request sets its own Authorization header rather than
    /// relying on the client's defaults, because every call carries a fresh token.
    /// </summary>
    static readonly HttpClient Http = new HttpClient();

    /// <summary>
    /// The authentication server of the provider's environment; the DOCUSIGN_AUTH_SERVER setting
    /// replaces it (a local stand-in, e.g. "http://127.0.0.1:5081").
    /// </summary>
    static string GetAuthServer(SignProvider signProvider, string authServer = "")
    {
        if (!string.IsNullOrWhiteSpace(authServer))
            return authServer.StartsWith("http") ? authServer.TrimEnd('/') : "https://" + authServer.TrimEnd('/');
        // The environment value is used as given apart from trailing slashes, so it must carry its
        // own scheme.
        var setting = Environment.GetEnvironmentVariable("DOCUSIGN_AUTH_SERVER");
        if (!string.IsNullOrWhiteSpace(setting))
            return setting.TrimEnd('/');
        // Otherwise IsEnviromentProduction chooses between the production and demo hosts.
        return signProvider.IsEnviromentProduction() ? "https://account.docusign.com" : "https://account-d.docusign.com";
    }

    /// <summary>
    /// The address the user opens to grant the integration its consent to act on their behalf.
    /// </summary>
    public string RequestConsent(SignProvider signProvider, string authServer)
    {
        // Scopes escape to "signature%20impersonation". A null ClientId yields an empty client_id
        // rather than an error.
        return $"{GetAuthServer(signProvider, authServer)}/oauth/auth?response_type=code&scope={Uri.EscapeDataString(Scopes)}" +
               $"&client_id={Uri.EscapeDataString(signProvider.ClientId ?? "")}&redirect_uri={Uri.EscapeDataString(ConsentRedirectUri)}";
    }

    public SignProviderMap SendDocument(SignProvider signProvider, List<SignProviderSigner> signers, Archive archive, int docId, ContractDocumentAttach contractDocumentAttachc = null)
    {
        var session = Authenticate(signProvider);
        // The attachment's extension wins over the archive name's. The leading dot is trimmed, so
        // ".pdf" and "pdf" both send "pdf".
        var extension = (contractDocumentAttachc?.ExtensionFile ?? Path.GetExtension(archive.FileName) ?? "").TrimStart('.');
        // Numbers the signers in list order: with three signers, recipientIds are "1", "2" and
        // "3".
        var recipientId = 1;
        // Status "sent" sends the envelope at once. All signers share routing order 1, and each
        // signer's name is the full name unless that is blank, in which case Name is used.
        // anchorIgnoreIfNotPresent lets a signer whose tag is absent from the document pass
        // without an anchor error.
        var envelope = new JObject
        {
            ["emailSubject"] = signProvider.EmailSubject,
            ["status"] = "sent",
            ["documents"] = new JArray
            {
                new JObject
                {
                    // The whole file travels inline as base64 inside the JSON body.
                    ["documentBase64"] = Convert.ToBase64String(archive.File.ToArray()),
                    ["name"] = contractDocumentAttachc?.FileName ?? archive.FileName,
                    ["fileExtension"] = extension,
                    ["documentId"] = docId.ToString()
                }
            },
            // Each signer signs where the document carries the signer's tag.
            ["recipients"] = new JObject
            {
                ["signers"] = new JArray(signers.Select(s => new JObject
                {
                    ["email"] = s.E_MailL,
                    ["name"] = string.IsNullOrWhiteSpace(s.GetFullName()) ? s.Name : s.GetFullName(),
                    ["recipientId"] = (recipientId++).ToString(),
                    ["routingOrder"] = "1",
                    ["tabs"] = new JObject
                    {
                        ["signHereTabs"] = new JArray(new JObject
                        {
                            ["anchorString"] = s.DigitalSignatureTag,
                            ["anchorUnits"] = "pixels",
                            ["anchorIgnoreIfNotPresent"] = "true"
                        })
                    }
                }))
            }
        };

        var response = Send(session, HttpMethod.Post, "envelopes", envelope);
        // Only the envelope id is filled in, and a response without one yields null.
        return new SignProviderMap { EnvelopeId = (string)JObject.Parse(response)["envelopeId"] };
    }

    public string GetEnvelopeStatus(SignProvider signProvider, string envelopeId)
    {
        var session = Authenticate(signProvider);
        var response = Send(session, HttpMethod.Get, $"envelopes/{envelopeId}");
        // Returns the status text as the API gives it, with no mapping to local statuses.
        return (string)JObject.Parse(response)["status"];
    }

    /// <summary>
    /// Downloads the document sent under docId in the envelope, with the signatures applied.
    /// </summary>
    public MemoryStream GetDocument(SignProvider signProvider, string envelopeId, int docId, string documentKey = "")
    {
        var session = Authenticate(signProvider);
        // Bypasses Send because the body is a file rather than JSON, so it is read as bytes.
        using (var request = new HttpRequestMessage(HttpMethod.Get, $"{session.BaseUri}/envelopes/{envelopeId}/documents/{docId}"))
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", session.AccessToken);
            var response = Http.SendAsync(request).GetAwaiter().GetResult();
            // The body is read before the status check so that a failure can still report the
            // API's error text.
            var bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
                throw new Exception(ErrorMessage(Encoding.UTF8.GetString(bytes), response));
            return new MemoryStream(bytes);
        }
    }

    /// <summary>
    /// Lists the account's envelopes changed since the date: proves the credentials and the API work.
    /// </summary>
    public void TestCall(SignProvider signProvider, DateTime fromDate)
    {
        var session = Authenticate(signProvider);
        // The response is discarded; the call succeeds by not throwing.
        Send(session, HttpMethod.Get, $"envelopes?from_date={Uri.EscapeDataString(fromDate.ToString("yyyy-MM-dd"))}");
    }

    /// <summary>
    /// Access token and account API root for a single public call; the session is not kept
    /// afterwards.
    /// </summary>
    class Session
    {
        public string AccessToken;
        public string BaseUri;
    }

    /// <summary>
    /// JWT grant for the impersonated user, then the user's default account and its API address.
    /// </summary>
    Session Authenticate(SignProvider signProvider)
    {
        var authServer = GetAuthServer(signProvider);
        // The JWT audience is the auth server's host without a scheme, for example
        // "account-d.docusign.com".
        var assertion = CreateAssertion(signProvider, new Uri(authServer).Host);
        var tokenResponse = Http.PostAsync(authServer + "/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["grant_type"] = "urn:ietf:params:oauth:grant-type:jwt-bearer",
            ["assertion"] = assertion
        })).GetAwaiter().GetResult();
        var tokenContent = tokenResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        if (!tokenResponse.IsSuccessStatusCode)
            throw new Exception(ErrorMessage(tokenContent, tokenResponse));
        var accessToken = (string)JObject.Parse(tokenContent)["access_token"];

        using (var request = new HttpRequestMessage(HttpMethod.Get, authServer + "/oauth/userinfo"))
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            var response = Http.SendAsync(request).GetAwaiter().GetResult();
            var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
                throw new Exception(ErrorMessage(content, response));
            var accounts = (JArray)JObject.Parse(content)["accounts"];
            // The default account is preferred, then the first one listed. With no accounts, or no
            // accounts array at all, it throws.
            var account = accounts?.FirstOrDefault(a => (bool?)a["is_default"] == true) ?? accounts?.FirstOrDefault()
                ?? throw new Exception("Usuário sem conta no provedor de assinatura.");
            return new Session
            {
                AccessToken = accessToken,
                BaseUri = $"{((string)account["base_uri"]).TrimEnd('/')}/restapi/v2.1/accounts/{(string)account["account_id"]}"
            };
        }
    }

    static string CreateAssertion(SignProvider signProvider, string audience)
    {
        // The token is issued now and is valid for 3600 seconds.
        var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        var header = new JObject { ["alg"] = "RS256", ["typ"] = "JWT" };
        var payload = new JObject
        {
            ["iss"] = signProvider.ClientId,
            ["sub"] = signProvider.UserId,
            ["aud"] = audience,
            ["iat"] = now,
            ["exp"] = now + 3600,
            ["scope"] = Scopes
        };
        // Header and payload are compact JSON, each base64url-encoded and joined by a dot; this
        // text is what gets signed.
        var unsigned = Base64Url(Encoding.UTF8.GetBytes(header.ToString(Formatting.None))) + "." + Base64Url(Encoding.UTF8.GetBytes(payload.ToString(Formatting.None)));
        using (var rsa = RSA.Create())
        {
            rsa.ImportParameters(ReadPrivateKey(signProvider.PrivateKeyRsa));
            // RS256 means an RSA PKCS#1 v1.5 signature over the SHA-256 hash, matching the
            // header's alg.
            var signature = rsa.SignData(Encoding.ASCII.GetBytes(unsigned), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return unsigned + "." + Base64Url(signature);
        }
    }

    /// <summary>
    /// Reads the PEM private key (PKCS#1 or PKCS#8) as saved in the provider's settings.
    /// </summary>
    static RSAParameters ReadPrivateKey(string pem)
    {
        if (string.IsNullOrWhiteSpace(pem))
            throw new Exception("Chave privada RSA não informada");
        using (var reader = new StringReader(pem.Trim()))
        {
            // PemReader yields a key pair for an "RSA PRIVATE KEY" block and a bare key parameter
            // for a PKCS#8 "PRIVATE KEY" block. Both cases reduce to privateKey.
            var key = new PemReader(reader).ReadObject();
            var privateKey = key is AsymmetricCipherKeyPair pair ? pair.Private : key as AsymmetricKeyParameter;
            // Anything else, such as a public key or a non-RSA key, throws.
            if (!(privateKey is RsaPrivateCrtKeyParameters rsaKey))
                throw new Exception("Chave privada RSA inválida");
            return DotNetUtilities.ToRSAParameters(rsaKey);
        }
    }

    static string Send(Session session, HttpMethod method, string path, JObject body = null)
    {
        using (var request = new HttpRequestMessage(method, $"{session.BaseUri}/{path}"))
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", session.AccessToken);
            // Asks for JSON so that ErrorMessage can read failures.
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // A null body, as in every GET here, sends no content.
            if (body != null)
                request.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json");
            var response = Http.SendAsync(request).GetAwaiter().GetResult();
            var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
                throw new Exception(ErrorMessage(content, response));
            return content;
        }
    }

    /// <summary>
    /// The API's error text ("message" or "error_description") or else the HTTP status.
    /// </summary>
    static string ErrorMessage(string content, HttpResponseMessage response)
    {
        // A body that isn't a JSON object, including an empty one, throws JsonException and falls
        // through to the status line.
        try
        {
            var json = JObject.Parse(content);
            // Tries "message" first, then "error_description", then "error".
            var message = (string)json["message"] ?? (string)json["error_description"] ?? (string)json["error"];
            if (!string.IsNullOrWhiteSpace(message))
                return message;
        }
        catch (JsonException)
        {
        }
        // For example, "404 Not Found".
        return $"{(int)response.StatusCode} {response.ReasonPhrase}";
    }

    /// <summary>
    /// Base64url as JWTs use it: padding is dropped, '+' becomes '-' and '/' becomes '_', so
    /// "a+b/cw==" becomes "a-b_cw".
    /// </summary>
    static string Base64Url(byte[] bytes)
        => Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
}
