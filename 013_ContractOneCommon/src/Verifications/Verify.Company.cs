using System.Globalization;

namespace ContractOne.Common.Verifications
{
    /// <summary>
    /// Session state of the connected company that Verify answers from: set once at start-up
    /// (DBContractOne) and read by the checks.
    /// </summary>
    public static partial class Verify
    {
        private static string _companyLocalizationCode = "";
        private static bool _isMultiBranch;

        /// <summary>
        /// Culture of the messages; null follows the thread's UI culture.
        /// </summary>
        public static CultureInfo CultureInfo { get; private set; }

        public static void SetCultureInfo(CultureInfo cultureInfo)
        {
            CultureInfo = cultureInfo;
        }

        public static void SetIsBrCompany(bool isBrCompany)
        {
            _companyLocalizationCode = isBrCompany ? "BR" : "";
        }

        public static bool IsMultiBranch()
        {
            return _isMultiBranch;
        }

        public static void SetIsMultiBranch(bool isMultiBranch)
        {
            _isMultiBranch = isMultiBranch;
        }
    }
}
