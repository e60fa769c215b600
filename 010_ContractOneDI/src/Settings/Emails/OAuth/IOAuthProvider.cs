/*
 * Describes one OAuth mail provider: its scope, default host and port, loopback host, and whether
 * it uses a client secret. It also supplies authorization and token endpoints for each account.
 */
namespace ContractOne.DI.Settings.Emails.OAuth
{
    public interface IOAuthProvider
    {
        EmailOAuthProvider Provider { get; }
        string Scope { get; }
        string DefaultHost { get; }
        int DefaultPort { get; }
        string LoopbackHost { get; }
        bool UsesClientSecret { get; }
        string GetAuthorizationEndpoint(EmailAccount account);
        string GetTokenEndpoint(EmailAccount account);
    }
}
