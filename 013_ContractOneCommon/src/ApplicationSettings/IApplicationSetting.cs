/*
 * Contract for shared settings: three read-write boolean flags and a CultureInfo, all settable by
 * any holder.
 */
using System.Globalization;

namespace ContractOne.Common.ApplicationSettings
{
    public interface IApplicationSetting
    {
        bool IsBrCompany { get; set; }
        bool IMultiBranch { get; set; }
        CultureInfo CultureInfo { get; set; }

        bool IsHana { get; set; }
    }
}
