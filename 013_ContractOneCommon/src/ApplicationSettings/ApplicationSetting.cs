/*
 * Mutable settings holder for IApplicationSetting; the flags start false and CultureInfo starts
 * null until a caller assigns them.
 */
using System.Globalization;

namespace ContractOne.Common.ApplicationSettings
{
    public class ApplicationSetting : IApplicationSetting
    {
        public bool IsBrCompany { get; set; }
        public bool IMultiBranch { get; set; }
        public CultureInfo CultureInfo { get; set; }
        public bool IsHana { get; set; }
    }
}
