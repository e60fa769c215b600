/*
 * Empty reply type for system data creation; only the inherited message and error_code are read.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDaCriacaoDeDadosDoSistema : RetornoDaLicenca
    {
    }
}
