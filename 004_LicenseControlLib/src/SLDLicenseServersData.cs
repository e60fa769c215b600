/*
 * Carries one license server's name, port and access URL.
 */
namespace LicenseControlLib
{
    public class SLDLicenseServersData
    {
        public string Name { get; set; }
        public int Port { get; set; }
        public string AccessUrl { get; set; }
    }
}
