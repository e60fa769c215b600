/*
 * Contract for types that expose InSnakeCase, whose result is typed only as object.
 */
namespace LicenseControlLib.ApiRequests.Interfaces
{
    public interface IRequisicaoDaLicenca
    {
        object InSnakeCase();
    }
}
