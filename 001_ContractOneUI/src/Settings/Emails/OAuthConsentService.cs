/*
 * Runs an OAuth authorization-code sign-in with PKCE for an email account and returns its refresh
 * token. AuthorizeAsync makes a random code verifier and state, starts a loopback listener, opens
 * the system browser at the provider's authorization URL, and waits for the redirect's query
 * parameters. ExchangeAsync checks those parameters against the state, then posts the code and
 * verifier to the token endpoint through one static HttpClient shared by all instances. The
 * provider object supplies the endpoints, scope, loopback host and whether a client secret is
 * sent.
 */
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Settings.Emails.OAuth;
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings.Emails {
    public class OAuthConsentService {
        private const string IdentityScope = "openid email";
        private static readonly HttpClient HttpClient = new HttpClient();
        private static readonly ILog Logger = LogManager.GetLogger(typeof(OAuthConsentService).Name);

        public async Task<OAuthConsentResult> AuthorizeAsync(EmailAccount account, TimeSpan timeout) {
            IOAuthProvider provider = OAuthProviderFactory.Create(account);
            string codeVerifier = CreateRandomToken();
            // The exchange runs inside the using block because the token request must repeat the
            // listener's exact redirect URI. The listener is disposed whether the exchange
            // succeeds or throws.
            using(LoopbackCallbackListener listener = new LoopbackCallbackListener(provider.LoopbackHost)) {
                string state = CreateRandomToken();
                string url = GetAuthorizationUrl(provider, account, listener.RedirectUri, codeVerifier, state);
                OpenBrowser(url);
                // ValidateCallback treats a null result as a timeout.
                Dictionary<string, string> callback = await listener.WaitForCallbackAsync(timeout).ConfigureAwait(false);
                return await ExchangeAsync(provider, account, listener.RedirectUri, codeVerifier, state, callback).ConfigureAwait(false);
            }
        }

        private async Task<OAuthConsentResult> ExchangeAsync(IOAuthProvider provider, EmailAccount account, string redirectUri, string codeVerifier, string state, Dictionary<string, string> callback) {
            ValidateCallback(callback, state);
            Dictionary<string, string> parameters = new Dictionary<string, string> {
                {"client_id",account.ClientId},
                {"code",callback["code"]},
                {"code_verifier",codeVerifier},
                {"redirect_uri",redirectUri},
                {"grant_type","authorization_code"}
            };
            // Only providers flagged UsesClientSecret receive the secret; the others rely on the
            // PKCE verifier alone.
            if(provider.UsesClientSecret)
                parameters.Add("client_secret",account.ClientSecret);
            string body;
            using(FormUrlEncodedContent content = new FormUrlEncodedContent(parameters))
            using(HttpResponseMessage response = await HttpClient.PostAsync(provider.GetTokenEndpoint(account),content).ConfigureAwait(false)) {
                // The body is read before the status check so that a failed response's error can
                // go into the message.
                body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if(!response.IsSuccessStatusCode)
                    throw new Exception(i18n("Falha ao concluir a autorização. Resposta do provedor: {0}",GetError(body)));
            }
            JObject payload = JObject.Parse(body);
            string refreshToken = payload.Value<string>("refresh_token");
            if(string.IsNullOrEmpty(refreshToken))
                throw new Exception(i18n("O provedor não devolveu o token de renovação. Revogue o acesso do aplicativo na conta e conecte novamente."));
            return new OAuthConsentResult {
                RefreshToken = refreshToken,
                Account = GetAccountFromIdToken(payload.Value<string>("id_token")),
                AuthorizedAt = DateTime.Now
            };
        }

        /// <summary>
        /// Checks run in order: a provider error is reported before the state is compared, and the
        /// code is checked last. That order lets ExchangeAsync index callback["code"] without
        /// risking a missing-key exception.
        /// </summary>
        private static void ValidateCallback(Dictionary<string, string> callback, string state) {
            if(callback==null)
                throw new Exception(i18n("Tempo esgotado aguardando a autorização no navegador."));
            if(callback.TryGetValue("error",out string error)) {
                callback.TryGetValue("error_description",out string description);
                string detail = OAuthErrorDescription.Describe(error,description);
                string guidance = OAuthErrorDescription.GetGuidance(detail);
                // When guidance exists, the raw detail is logged and the guidance becomes the
                // message; otherwise the detail itself is shown.
                if(!string.IsNullOrEmpty(guidance)) {
                    Logger.Error("Autorização recusada pelo provedor. " + detail);
                    throw new Exception(guidance);
                }
                throw new Exception(i18n("Autorização negada pelo provedor: {0}",detail));
            }
            // A missing state counts as a mismatch, so a redirect that does not carry this
            // request's own state is rejected.
            if(!callback.TryGetValue("state",out string returnedState)||!state.Equals(returnedState))
                throw new Exception(i18n("A resposta da autorização não corresponde à solicitação enviada."));
            if(!callback.ContainsKey("code"))
                throw new Exception(i18n("O provedor não devolveu o código de autorização."));
        }

        private static string GetAuthorizationUrl(IOAuthProvider provider,EmailAccount account,string redirectUri,string codeVerifier,string state) {
            Dictionary<string,string> query = new Dictionary<string,string> {
                {"client_id",account.ClientId},
                {"redirect_uri",redirectUri},
                {"response_type","code"},
                {"scope",provider.Scope+" "+IdentityScope},
                {"state",state},
                {"code_challenge",CreateChallenge(codeVerifier)},
                {"code_challenge_method","S256"}
            };
            // Google needs offline access and a forced consent screen to return a refresh token;
            // other providers only get an account picker.
            if(EmailOAuthProvider.Google.Equals(provider.Provider)) {
                query.Add("access_type","offline");
                query.Add("prompt","consent");
            } else
                query.Add("prompt","select_account");
            // Each key and value is percent-encoded, so the spaces joining the scopes become %20.
            List<string> parameters = new List<string>();
            foreach(KeyValuePair<string,string> item in query)
                parameters.Add(Uri.EscapeDataString(item.Key)+"="+Uri.EscapeDataString(item.Value));
            return provider.GetAuthorizationEndpoint(account)+"?"+string.Join("&",parameters);
        }

        private static string GetAccountFromIdToken(string idToken) {
            if(string.IsNullOrEmpty(idToken))
                return string.Empty;
            // An ID token is made of dot-separated base64url segments, and the second one holds
            // the claims.
            string[] parts = idToken.Split('.');
            if(parts.Length<2)
                return string.Empty;
            try {
                JObject payload = JObject.Parse(Encoding.UTF8.GetString(FromBase64Url(parts[1])));
                // Falls back from email to preferred_username to empty. Any decode or parse
                // failure also yields empty rather than failing the sign-in.
                return payload.Value<string>("email")??payload.Value<string>("preferred_username")??string.Empty;
            } catch(Exception) {
                return string.Empty;
            }
        }

        private static string GetError(string body) {
            try {
                JObject payload = JObject.Parse(body);
                string error = payload.Value<string>("error");
                // JSON with an error field becomes a description; JSON without one, or text that
                // is not JSON, is returned unchanged.
                return string.IsNullOrEmpty(error) ? body : OAuthErrorDescription.Describe(error,payload.Value<string>("error_description"));
            } catch(Exception) {
                return body;
            }
        }

        private static void OpenBrowser(string url) {
            // UseShellExecute makes the URL open in the default browser instead of being started
            // as a program.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        private static string CreateRandomToken() {
            // 32 random bytes encode to 44 base64 characters ending in one '=', so the token is 43
            // characters once the padding is trimmed.
            byte[] bytes = new byte[32];
            using(RandomNumberGenerator generator = RandomNumberGenerator.Create()) {
                generator.GetBytes(bytes);
            }
            return ToBase64Url(bytes);
        }

        private static string CreateChallenge(string codeVerifier) {
            using(SHA256 hash = SHA256.Create()) {
                // The S256 challenge is the SHA-256 of the verifier's ASCII bytes,
                // base64url-encoded; the 32-byte hash also gives 43 characters.
                return ToBase64Url(hash.ComputeHash(Encoding.ASCII.GetBytes(codeVerifier)));
            }
        }

        private static string ToBase64Url(byte[] bytes) {
            // For base64url, '+' and '/' become '-' and '_' and the padding is dropped, so the
            // value needs no escaping in a URL.
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+','-').Replace('/','_');
        }

        private static byte[] FromBase64Url(string value) {
            string base64 = value.Replace('-','+').Replace('_','/');
            // Restores the dropped padding: length 43 gives (4-3)%4 = 1 '=', and length 44 gives
            // (4-0)%4 = 0, so none is added.
            return Convert.FromBase64String(base64.PadRight(base64.Length+(4-base64.Length%4)%4,'='));
        }
    }
}
