/*
 * Resolves a culture's short date pattern, or short date plus long time, for masks and grid
 * columns. Every overload goes through GetCulture. The CultureInfo overloads pass only the
 * culture's Name, so the culture is resolved again from that name.
 */
using System.Globalization;

namespace ContractOne.Common.Localizations
{
    /// <summary>
    /// The date formats of a culture (by its name, e.g. "pt-BR"), for the edit masks and the grid
    /// columns; a blank or unknown name takes the current culture.
    /// </summary>
    public static class LocalizedDateFormat
    {
        public static string ObterFormatoDeDataPara(string cultureName = null)
        {
            return GetCulture(cultureName).DateTimeFormat.ShortDatePattern;
        }

        public static string ObterFormatoDeDataEHoraPara(string cultureName = null)
        {
            var format = GetCulture(cultureName).DateTimeFormat;
            // The long time pattern is used, so the mask includes seconds.
            return format.ShortDatePattern + " " + format.LongTimePattern;
        }

        public static string ObterFormatoDeDataParaGrid(string cultureName = null)
        {
            // Gives the same pattern as ObterFormatoDeDataPara for the same name.
            return ObterFormatoDeDataPara(cultureName);
        }

        /// <summary>
        /// A null culture becomes a null name, which maps to the current culture. InvariantCulture
        /// has an empty Name, so it also maps to the current culture.
        /// </summary>
        public static string ObterFormatoDeDataPara(CultureInfo culture) => ObterFormatoDeDataPara(culture?.Name);

        public static string ObterFormatoDeDataEHoraPara(CultureInfo culture) => ObterFormatoDeDataEHoraPara(culture?.Name);

        public static string ObterFormatoDeDataParaGrid(CultureInfo culture) => ObterFormatoDeDataParaGrid(culture?.Name);

        private static CultureInfo GetCulture(string cultureName)
        {
            // Without this check, GetCultureInfo("") would return the invariant culture rather
            // than the current one.
            if (string.IsNullOrWhiteSpace(cultureName)) return CultureInfo.CurrentCulture;
            try
            {
                return CultureInfo.GetCultureInfo(cultureName);
            }
            catch (CultureNotFoundException)
            {
                // An unknown name falls back here, so callers never see CultureNotFoundException.
                return CultureInfo.CurrentCulture;
            }
        }
    }
}
