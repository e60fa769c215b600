/*
 * Subclass of the authentication exception, so handlers for that type also catch it. Its message
 * adds the inner exception's text and asks the user to wait before retrying.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Settings.Emails
{
    public class EmailServerUnavailableException : EmailAuthenticationException
    {
        public EmailServerUnavailableException(EmailAccount account, Exception innerException)
            : base(GetMessage(account, innerException), innerException)
        {
        }

        private static string GetMessage(EmailAccount account, Exception innerException)
        {
            // The inner exception is dereferenced for its Message, so it must not be null.
            return "O servidor de e-mail interrompeu a conexão ao autenticar a conta {0}: {1} O envio foi interrompido; aguarde antes de tentar novamente.".i18n(account.UserName, innerException.Message);
        }
    }
}
