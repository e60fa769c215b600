/*
 * Translates message keys through LanguageService using Verify.CultureInfo, fills placeholders
 * from arguments, and maps a numeric language code to a CultureInfo. Blank text gives an empty
 * string in every text overload. A key missing from the resources makes LanguageService throw, so
 * the fallback to the key text itself applies only when the resource value is empty.
 */
using System;
using System.Globalization;
using System.Linq;
using ContractOne.Common.Verifications;
using Obberel.UI;

namespace ContractOne.Common.Localizations
{
    public static class LanguageExtension
    {
        public static CultureInfo CultureInfo { get; set; }

        public static string i18n(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return string.Empty;
            var result = LanguageService.i18n(text, Verify.CultureInfo);
            return string.IsNullOrEmpty(result) ? text : result;
        }

        public static string i18n(this string text, CultureInfo culture) => LanguageService.i18n(text, culture);

        /// <summary>
        /// For the callers that import this class with using static and call i18n(text, args...)
        /// as a plain method (a using static import leaves extension methods out of plain calls).
        /// </summary>
        public static string i18n(string text, object parameter, params object[] parameters)
        {
            // A lone object[] argument is taken as the whole argument list, so i18n(t, new
            // object[] { a, b }) and i18n(t, a, b) both format with a and b; the call resolves to
            // the params extension below.
            return text.i18n(parameters.Length == 0 && parameter is object[] array ? array : new[] { parameter }.Concat(parameters).ToArray());
        }

        public static string i18n(this string text, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(text)) return string.Empty;
            var result = LanguageService.i18n(text, Verify.CultureInfo);
            if (string.IsNullOrEmpty(result)) result = text;
            if (parameters == null || parameters.Length == 0) return result;
            // A placeholder index beyond the supplied arguments makes string.Format throw
            // FormatException.
            return string.Format(result, parameters);
        }

        public static CultureInfo GetCultureInfo(int language)
        {
            string languageResult;
            // Undefined values, and defined ones without a case here, both fall back to pt-BR; for
            // example, lt_French gives fr-FR.
            if (Enum.IsDefined(typeof(BoLanguages), language))
            {
                switch ((BoLanguages)language)
                {
                    case BoLanguages.lt_English:
                        languageResult = "en-US";
                        break;
                    case BoLanguages.lt_Spanish:
                        languageResult = "es-ES";
                        break;
                    case BoLanguages.lt_Spanish_Ar:
                        languageResult = "es-419";
                        break;
                    case BoLanguages.lt_French:
                        languageResult = "fr-FR";
                        break;
                    default:
                        languageResult = "pt-BR";
                        break;
                }
            }
            else
            {
                languageResult = "pt-BR";
            }

            return new CultureInfo(languageResult);
        }
    }
}
