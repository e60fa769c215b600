/*
 * Supplies OAuth2 access tokens for SMTP login by exchanging an account's refresh token at its
 * provider's token endpoint. GetAccessToken checks a process-wide cache first and calls Refresh
 * only when no entry exists or the cached one is within a minute of expiring. Refresh posts a form
 * request and parses the JSON reply before checking the status, so that error replies can be read.
 * It turns invalid_grant into OAuthReauthenticationRequiredException and other failures into
 * logged, localized exceptions.
 */
using ContractOne.Common.Localizations;
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace ContractOne.DI.Settings.Emails.OAuth
{
    /// <summary>
    /// Renova o token de acesso pelo refresh token e o guarda em memória até perto do vencimento.
    /// </summary>
    public class OAuthTokenService : IOAuthTokenService
    {
        /// <summary>
        /// Tokens are treated as expired 60 seconds early, so a token about to lapse is replaced
        /// rather than handed out.
        /// </summary>
        private const int ExpirationMarginInSeconds = 60;
        private const string InvalidGrant = "invalid_grant";

        /// <summary>
        /// Static, so all instances in the process share the cache and the HttpClient.
        /// </summary>
        private static readonly ConcurrentDictionary<string, CachedToken> Cache = new ConcurrentDictionary<string, CachedToken>();
        private static readonly HttpClient HttpClient = new HttpClient();

        private readonly ILog Logger = LogManager.GetLogger(nameof(OAuthTokenService));

        public string GetAccessToken(EmailAccount account)
        {
            string cacheKey = GetCacheKey(account);

            // A miss, or an entry inside its margin, falls through to a refresh whose result
            // replaces any earlier entry for the key.
            if (Cache.TryGetValue(cacheKey, out CachedToken cached) && cached.IsValid())
                return cached.AccessToken;

            CachedToken refreshed = Refresh(account);
            Cache[cacheKey] = refreshed;

            return refreshed.AccessToken;
        }

        private CachedToken Refresh(EmailAccount account)
        {
            IOAuthProvider provider = OAuthProviderFactory.Create(account);
            HttpResult response = Post(provider.GetTokenEndpoint(account),
                GetRefreshParameters(provider, account));
            // Parsed before the status check because the error code and description in a failed
            // reply are read from the same JSON; a body that is not JSON fails here even on an
            // error status.
            JObject payload = Parse(response, account);

            if (!response.IsSuccess)
                throw GetRefreshException(account, payload, response.Body);

            string accessToken = payload.Value<string>("access_token");

            if (string.IsNullOrEmpty(accessToken))
                throw new Exception("O provedor não devolveu um token de acesso para a conta {0}.".i18n(account.UserName));

            Logger.Debug($"Token de acesso renovado para [{account.UserName}].");

            // A missing expires_in uses the 3600-second default in CachedToken.
            return new CachedToken(accessToken, payload.Value<int?>("expires_in"));
        }

        private JObject Parse(HttpResult response, EmailAccount account)
        {
            try
            {
                return JObject.Parse(response.Body);
            }
            catch (Exception)
            {
                Logger.Error($"Resposta inesperada do provedor ao renovar token de [{account.UserName}]: {response.Body}");
                throw new Exception("Resposta inesperada do provedor de autenticação ao renovar o token da conta {0}.".i18n(account.UserName));
            }
        }

        private Exception GetRefreshException(EmailAccount account, JObject payload, string body)
        {
            string error = payload.Value<string>("error");

            // invalid_grant, compared ignoring case, means the refresh token itself was refused;
            // it is not logged, and the resulting exception asks the user to reconnect the
            // account.
            if (InvalidGrant.Equals(error, StringComparison.OrdinalIgnoreCase))
                return new OAuthReauthenticationRequiredException(account.UserName);

            Logger.Error($"Falha ao renovar token de [{account.UserName}]: {body}");

            string description = OAuthErrorDescription.Describe(error, payload.Value<string>("error_description"));
            return new Exception("Falha ao renovar o token de acesso da conta {0}. Resposta do provedor: {1}".i18n(account.UserName, description));
        }

        private static Dictionary<string, string> GetRefreshParameters(IOAuthProvider provider, EmailAccount account)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                { "client_id", account.ClientId },
                { "refresh_token", account.RefreshToken },
                { "grant_type", "refresh_token" }
            };

            if (provider.UsesClientSecret)
                parameters.Add("client_secret", account.ClientSecret);

            return parameters;
        }

        /// <summary>
        /// Task.Run moves the awaits off the caller's synchronization context, so blocking on
        /// GetResult does not wait for a context the caller holds. A non-success status still
        /// returns the body for Parse.
        /// </summary>
        private static HttpResult Post(string endpoint, Dictionary<string, string> parameters)
        {
            return Task.Run(async () =>
            {
                using (FormUrlEncodedContent content = new FormUrlEncodedContent(parameters))
                using (HttpResponseMessage response = await HttpClient.PostAsync(endpoint, content).ConfigureAwait(false))
                {
                    string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return new HttpResult(response.IsSuccessStatusCode, body);
                }
            }).GetAwaiter().GetResult();
        }

        private static string GetCacheKey(EmailAccount account)
        {
            // Provider code, client ID and user name joined by bars; changing the client ID or
            // user therefore forces a fresh refresh.
            return $"{(int)account.Provider}|{account.ClientId}|{account.UserName}";
        }

        private class HttpResult
        {
            public HttpResult(bool isSuccess, string body)
            {
                IsSuccess = isSuccess;
                Body = body;
            }

            public bool IsSuccess { get; private set; }
            public string Body { get; private set; }
        }

        private class CachedToken
        {
            private const int DefaultLifetimeInSeconds = 3600;

            public CachedToken(string accessToken, int? expiresInSeconds)
            {
                AccessToken = accessToken;
                ExpiresAt = DateTime.UtcNow.AddSeconds(expiresInSeconds ?? DefaultLifetimeInSeconds);
            }

            public string AccessToken { get; private set; }
            public DateTime ExpiresAt { get; private set; }

            public bool IsValid()
            {
                // Example: expires_in 3600 received at 10:00:00 UTC gives ExpiresAt 11:00:00, and
                // the token counts as valid only while now plus 60 seconds is before that, that is
                // until 10:59:00.
                return DateTime.UtcNow.AddSeconds(ExpirationMarginInSeconds) < ExpiresAt;
            }
        }
    }
}
