/*
 * Empty reply type for disabling a license; only the inherited message and error_code are read.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDaInutilizacaoDaLicenca : RetornoDaLicenca
    {
    }
}
