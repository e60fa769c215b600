/*
 * Base of the reply types, which meets the type constraint of ExecutarRequisicao without adding
 * fields.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDaLicenca : RetornoDeErroDoServidor
    {
    }
}
