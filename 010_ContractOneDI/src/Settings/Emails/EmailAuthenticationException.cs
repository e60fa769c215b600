/*
 * Wraps a login failure from the mail provider in a localized message that tells the user what to
 * do. The message depends on whether the account uses OAuth2, which means reconnecting the
 * account, or a user name and password, which means moving to OAuth 2.0.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Settings.Emails
{
    public class EmailAuthenticationException : Exception
    {
        public EmailAuthenticationException(EmailAccount account, Exception innerException)
            : base(GetMessage(account), innerException)
        {
        }

        /// <summary>
        /// Lets subclasses supply their own message while still being caught as an authentication
        /// failure.
        /// </summary>
        protected EmailAuthenticationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        private static string GetMessage(EmailAccount account)
        {
            if (account.UseOAuth2)
                return "O provedor recusou o token de acesso da conta {0}. Utilize o botão Conectar conta para autorizar novamente.".i18n(account.UserName);

            return "O provedor de e-mail recusou a autenticação por usuário e senha da conta {0}. Google e Microsoft estão descontinuando esse modelo: configure a autenticação OAuth 2.0 para voltar a enviar.".i18n(account.UserName);
        }
    }
}
