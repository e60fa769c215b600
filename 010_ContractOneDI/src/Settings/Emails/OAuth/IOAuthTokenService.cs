/*
 * Returns an access token string for a given EmailAccount.
 */
namespace ContractOne.DI.Settings.Emails.OAuth
{
    public interface IOAuthTokenService
    {
        string GetAccessToken(EmailAccount account);
    }
}
