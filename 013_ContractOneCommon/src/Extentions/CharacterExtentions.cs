/*
 * String helpers for cleaning text: one swaps any listed character for a replacement string, the
 * other strips diacritics by Unicode decomposition.
 */
using System.Globalization;
using System.Linq;
using System.Text;

namespace ContractOne.Common.Extentions
{
    public static class CharacterExtentions
    {
        /// <summary>
        /// Replaces each character of characters, one by one, with replacement.
        /// </summary>
        public static string RemoveCharacter(this string value, string characters, string replacement)
        {
            // Null or empty input comes back as given, and an empty character set means there is
            // nothing to replace.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(characters)) return value;
            var builder = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                // For example, "12.345-6" with ".-" and "" gives "123456", because an empty
                // replacement deletes each match.
                if (characters.IndexOf(c) >= 0) builder.Append(replacement);
                else builder.Append(c);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Drops the accents: "Ação" becomes "Acao".
        /// </summary>
        public static string NoAccents(this string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            var decomposed = value.Normalize(NormalizationForm.FormD);
            // FormD turns "ç" into "c" plus a combining mark, which this filter drops; FormC then
            // recomposes whatever remains.
            return new string(decomposed.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray())
                .Normalize(NormalizationForm.FormC);
        }
    }
}
