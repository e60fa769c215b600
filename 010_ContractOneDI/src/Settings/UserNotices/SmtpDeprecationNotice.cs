using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Settings.UserNotices
{
    /// <summary>
    /// Aviso exibido aos usuários sobre a descontinuação da autenticação SMTP
    /// por usuário/senha pelos principais provedores de correio.
    /// </summary>
    public static class SmtpDeprecationNotice
    {
        /// <summary>
        /// Chave utilizada para identificar o aviso na tabela UserNotice.
        /// Uma vez alterada, o aviso volta a ser exibido a todos os usuários.
        /// </summary>
        public const string EmailManagerKey = "SmtpDeprecationEmailManager";

        /// <summary>
        /// Chave utilizada para identificar o aviso na tabela UserNotice.
        /// Uma vez alterada, o aviso volta a ser exibido a todos os usuários.
        /// </summary>
        public const string GeneralSettingsKey = "SmtpDeprecationSettings";

        /// <summary>
        /// Data limite para exibição do aviso. Após esta data o aviso não é
        /// exibido mesmo para usuários que ainda não o tenham visualizado.
        /// </summary>
        public static readonly DateTime DisplayUntil = new DateTime(2026, 12, 31);

        /// <summary>
        /// Texto exibido ao usuário.
        /// </summary>
        public static string GetMessage()
        {
            // Paragraphs are separated by a blank line. Each paragraph is translated on its own,
            // so translations must keep the same three keys.
            return string.Join(Environment.NewLine + Environment.NewLine,
                i18n("Provedores como Google e Microsoft estão descontinuando a autenticação SMTP por usuário e senha. A previsão é que esse modelo deixe de funcionar até o final de 2026."),
                i18n("Para que os envios do ContractPlus continuem funcionando, configure a autenticação OAuth 2.0 nesta tela."),
                i18n("Este aviso não será exibido novamente."));
        }
    }
}
