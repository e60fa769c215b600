/*
 * Internal contract for objects that expose a settable hashed licence id.
 */
using LicenseControlLib.ApiRequests.Models;

namespace LicenseControlLib.ApiRequests.Interfaces
{
    internal interface IComIdDaLicenca
    {
        string HashLicenseId { get; set; }
    }
}
