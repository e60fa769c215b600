namespace ContractOne.DI.Settings.Emails.OAuth
{
    /// <summary>
    /// Autenticação do Gmail e do Google Workspace, com Client Secret e redirecionamento por loopback.
    /// </summary>
    public class GoogleOAuthProvider : IOAuthProvider
    {
        public EmailOAuthProvider Provider
        {
            get { return EmailOAuthProvider.Google; }
        }

        public string Scope
        {
            get { return "https://mail.google.com/"; }
        }

        public string DefaultHost
        {
            get { return "smtp.gmail.com"; }
        }

        public int DefaultPort
        {
            get { return 587; }
        }

        public string LoopbackHost
        {
            get { return "127.0.0.1"; }
        }

        public bool UsesClientSecret
        {
            // True makes OAuthTokenService add client_secret to the refresh request.
            get { return true; }
        }

        public string GetAuthorizationEndpoint(EmailAccount account)
        {
            return "https://accounts.google.com/o/oauth2/v2/auth";
        }

        public string GetTokenEndpoint(EmailAccount account)
        {
            return "https://oauth2.googleapis.com/token";
        }
    }
}
