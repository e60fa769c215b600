using System;
using System.Text.RegularExpressions;

namespace ContractOne.DI.Settings.Emails
{
    /// <summary>
    /// Identifica a recusa do remetente e das credenciais na resposta do servidor.
    /// </summary>
    /// <remarks>
    /// Os códigos são comparados com limite de palavra, para que <c>553</c> não seja encontrado
    /// dentro de um código de erro mais longo, como <c>5.0.0.553</c>.
    /// </remarks>
    public static class SmtpFailureClassifier
    {
        /// <summary>
        /// Matches credential codes such as 530, 534, 535, 5.7.3 and 5.7.8. The lookarounds keep a
        /// code from matching inside a longer number.
        /// </summary>
        private static readonly Regex CredentialRefusalCodes = new Regex(@"(?<![\w.])(?:5[23][045]|5\.7\.[38])(?![\w.])",
            RegexOptions.Compiled);

        private static readonly string[] CredentialRefusalMarks =
        {
            "Username and Password not accepted",
            "authentication failed",
            "authentication unsuccessful",
            "invalid credentials",
            "bad credentials"
        };

        /// <summary>
        /// 553 also fits the credential pattern's 5[23][045], so the same message can be classified
        /// either way; each caller asks only one of the two questions.
        /// </summary>
        private static readonly Regex SenderRefusalCodes = new Regex(@"(?<![\w.])(?:553|5\.7\.60|5\.2\.252)(?![\w.])",
            RegexOptions.Compiled);

        private static readonly string[] SenderRefusalMarks =
        {
            "SendAsDenied",
            "not allowed to send as",
            "sender address rejected"
        };

        public static bool IsSenderNotAllowed(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return false;

            // A match on a code or on any text mark, ignoring case, counts as a refusal.
            return SenderRefusalCodes.IsMatch(message) ||
                   Array.Exists(SenderRefusalMarks, mark => message.IndexOf(mark, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Identifica a recusa das credenciais pelo código de resposta ou pelo texto de diagnóstico do servidor.
        /// </summary>
        public static bool IsCredentialRefusal(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return false;

            return CredentialRefusalCodes.IsMatch(message) ||
                   Array.Exists(CredentialRefusalMarks, mark => message.IndexOf(mark, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
