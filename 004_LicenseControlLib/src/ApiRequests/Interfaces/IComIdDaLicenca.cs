/*
 * Internal contract for types that expose a read-write HashLicenseId string.
 */
namespace LicenseControlLib.ApiRequests.Interfaces
{
    internal interface IComIdDaLicenca
    {
        string HashLicenseId { get; set; }
    }
}
