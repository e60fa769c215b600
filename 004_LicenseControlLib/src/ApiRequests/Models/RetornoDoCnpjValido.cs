/*
 * Subclass of RetornoDaLicenca that adds no members of its own.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDoCnpjValido : RetornoDaLicenca
    {
    }
}
