using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Settings.Emails.OAuth
{
    /// <summary>
    /// Indica que o provedor recusou a renovação do token, como na revogação ou na expiração do refresh token.
    /// A conta precisa ser autorizada novamente, o que o usuário resolve com o botão de conexão da conta.
    /// </summary>
    public class OAuthReauthenticationRequiredException : Exception
    {
        /// <summary>
        /// Receives the user name that is shown in the message and exposed for callers to report.
        /// </summary>
        public OAuthReauthenticationRequiredException(string account)
            : base("A autorização da conta {0} expirou ou foi revogada. Utilize o botão Conectar conta para autorizar novamente.".i18n(account))
        {
            Account = account;
        }

        public string Account { get; private set; }
    }
}
