/*
 * Init takes a URL and an optional WebProxy; the other members return result objects for hardware
 * key, installation numbers and system number.
 */
using System.Net;

namespace SAPBusinessOneLicense.Interfaces
{
    public interface ILicenseHelper
    {
        GetHardwareKeyResult GetHardwareKey();
        void Init(string url, WebProxy _webProxy = null);
        GetInstallationNumberListResult GetInstallationNumberList();
        GetSystemNumberResult GetSystemNumber(GetSystemNumberParam param);
    }
}
