namespace Obberel.DI.Extentiosn
{
    public static class StringExtentions
    {
        /// <summary>
        /// The part of the text from the first occurrence of value to its end; the whole text when
        /// value is not in it.
        /// </summary>
        public static string SubStringAteFinal(this string text, string value)
        {
            var index = text.IndexOf(value, System.StringComparison.Ordinal);
            return index < 0 ? text : text.Substring(index);
        }

        /// <summary>
        /// The part of the text from its start up to and including the first occurrence of value;
        /// the whole text when value is not in it.
        /// </summary>
        public static string SubStringInicioAte(this string text, string value)
        {
            var index = text.IndexOf(value, System.StringComparison.Ordinal);
            return index < 0 ? text : text.Substring(0, index + value.Length);
        }
    }
}
