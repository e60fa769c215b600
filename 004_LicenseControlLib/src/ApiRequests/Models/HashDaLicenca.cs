/*
 * Plain pair of a license text and its hash license id, with no behavior.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class HashDaLicenca
    {
        public string Licenca { get; set; }
        public string HashLicenseId { get; set; }
    }
}
