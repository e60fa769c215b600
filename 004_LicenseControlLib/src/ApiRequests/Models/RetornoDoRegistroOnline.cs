/*
 * Subclass of RetornoDaChaveDaLicenca that adds no members of its own.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDoRegistroOnline : RetornoDaChaveDaLicenca
    {
    }
}
