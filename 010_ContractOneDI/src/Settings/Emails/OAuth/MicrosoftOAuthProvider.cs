/*
 * Microsoft settings for the OAuth flow and token service: SMTP send scope plus offline_access,
 * smtp.office365.com on port 587, loopback host localhost, and authorization and token endpoints
 * built from the account's tenant.
 */
namespace ContractOne.DI.Settings.Emails.OAuth
{
    /// <summary>
    /// Autenticação do Office 365 e do Exchange Online, contra o endpoint de tenant da conta.
    /// </summary>
    public class MicrosoftOAuthProvider : IOAuthProvider
    {
        private const string CommonTenant = "common";

        public EmailOAuthProvider Provider
        {
            get { return EmailOAuthProvider.Microsoft; }
        }

        public string Scope
        {
            get { return "https://outlook.office.com/SMTP.Send offline_access"; }
        }

        public string DefaultHost
        {
            get { return "smtp.office365.com"; }
        }

        public int DefaultPort
        {
            get { return 587; }
        }

        public string LoopbackHost
        {
            get { return "localhost"; }
        }

        public bool UsesClientSecret
        {
            // False keeps client_secret out of the refresh request sent by OAuthTokenService.
            get { return false; }
        }

        public string GetAuthorizationEndpoint(EmailAccount account)
        {
            return $"https://login.microsoftonline.com/{GetTenant(account)}/oauth2/v2.0/authorize";
        }

        public string GetTokenEndpoint(EmailAccount account)
        {
            return $"https://login.microsoftonline.com/{GetTenant(account)}/oauth2/v2.0/token";
        }

        private static string GetTenant(EmailAccount account)
        {
            // A null or empty TenantId falls back to common, so both endpoints use that path
            // segment; a set TenantId takes its place in the same position.
            return string.IsNullOrEmpty(account.TenantId) ? CommonTenant : account.TenantId;
        }
    }
}
