/*
 * Configuration error for an account whose connected user may not send as its From address. The
 * message names the user name first and then the sender address.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Settings.Emails
{
    public class EmailSenderNotAllowedException : EmailConfigurationException
    {
        public EmailSenderNotAllowedException(EmailAccount account)
            : base("A conta conectada {0} não tem permissão para enviar como {1}. Use o endereço da conta conectada ou configure o alias no provedor.".i18n(account.UserName, account.FromAddress))
        {
        }
    }
}
