/*
 * Maps the provider enum, given directly or taken from an account, to a new Google or Microsoft
 * provider object on each call.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Settings.Emails.OAuth
{
    public static class OAuthProviderFactory
    {
        public static IOAuthProvider Create(EmailOAuthProvider provider)
        {
            switch (provider)
            {
                case EmailOAuthProvider.Google:
                    return new GoogleOAuthProvider();
                case EmailOAuthProvider.Microsoft:
                    return new MicrosoftOAuthProvider();
                // Any other value, such as an unset provider code, throws a plain Exception with a
                // localized message.
                default:
                    throw new Exception("Provedor OAuth não informado.".i18n());
            }
        }

        public static IOAuthProvider Create(EmailAccount account)
        {
            return Create(account.Provider);
        }
    }
}
