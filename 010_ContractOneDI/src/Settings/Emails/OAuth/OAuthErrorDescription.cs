using ContractOne.Common.Localizations;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ContractOne.DI.Settings.Emails.OAuth
{
    /// <summary>
    /// Resume a descrição devolvida pelo provedor para reporte na tela e no log.
    /// </summary>
    /// <remarks>
    /// A Microsoft devolve a descrição no caminho de token com caracteres Unicode escapados
    /// (<c>%u00E9</c>), seguida do identificador de rastreamento. O identificador só interessa
    /// ao suporte e a descrição completa vai para o log do adaptador.
    /// </remarks>
    public static class OAuthErrorDescription
    {
        /// <summary>
        /// The first line is capped at 400 characters after decoding and after trace data is
        /// removed.
        /// </summary>
        private const int MaxDescriptionLength = 400;

        private static readonly Regex UnicodeEscape = new Regex(@"%u([0-9a-fA-F]{4})", RegexOptions.Compiled);

        private static readonly string[] TraceMarkers =
        {
            "Trace ID:",
            "Correlation ID:",
            "Timestamp:"
        };

        /// <summary>
        /// Example: ("invalid_client", "AADSTS7000218: ...\r\nTrace ID: x") gives "invalid_client -
        /// AADSTS7000218: ...". Only the error is returned when there is no description.
        /// </summary>
        public static string Describe(string error, string description)
        {
            string descriptionLine = GetFirstLine(description);
            return string.IsNullOrEmpty(descriptionLine) ? error : $"{error} - {descriptionLine}";
        }

        /// <summary>
        /// Indica a causa comum e a resolução quando ela pode ser reconhecida na descrição.
        /// </summary>
        public static string GetGuidance(string description)
        {
            if (string.IsNullOrEmpty(description))
                return string.Empty;

            if (description.IndexOf("AADSTS50194", StringComparison.OrdinalIgnoreCase) >= 0)
                return "Informe o Tenant ID: o aplicativo registrado no Entra ID atende apenas ao próprio locatário.".i18n();

            return string.Empty;
        }

        private static string GetFirstLine(string description)
        {
            if (string.IsNullOrWhiteSpace(description))
                return string.Empty;

            // Only the first non-empty line is kept; the lines after it are left for the log.
            string firstLine = description.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)[0];
            string line = RemoveTrace(Unescape(firstLine));

            if (line.Length <= MaxDescriptionLength)
                return line;

            return line.Substring(0, MaxDescriptionLength);
        }

        private static string RemoveTrace(string line)
        {
            // Cuts at every marker found, so the first marker in the line decides where the text
            // ends.
            foreach (string marker in TraceMarkers)
            {
                int index = line.IndexOf(marker, StringComparison.OrdinalIgnoreCase);

                if (index >= 0)
                    line = line.Substring(0, index);
            }

            return line.Trim();
        }

        private static string Unescape(string line)
        {
            // Turns %u00E9 into é; the four hex digits always fit into one char.
            return UnicodeEscape.Replace(line, match =>
            {
                int code = int.Parse(match.Groups[1].Value, NumberStyles.HexNumber);
                return ((char)code).ToString();
            });
        }
    }
}
