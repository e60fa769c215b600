using System.Collections.Generic;

namespace SAPBusinessOneLicense.Interfaces
{
    /// <summary>
    /// Answers of the ERP's licence server (SLD) to ILicenseHelper: the hardware key, the
    /// installation numbers and the system number of one installation.
    /// </summary>
    public class GetHardwareKeyResult
    {
        public string HardwareKey { get; set; }
    }

    public class GetInstallationNumberListResult
    {
        public List<string> InstallationNumbers { get; set; } = new List<string>();
    }

    public class GetSystemNumberParam
    {
        public string InstallationNumber { get; set; }
    }

    public class GetSystemNumberResult
    {
        public string SystemNumber { get; set; }
    }
}
