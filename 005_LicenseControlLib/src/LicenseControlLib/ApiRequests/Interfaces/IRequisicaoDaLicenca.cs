/*
 * Contract for licence requests to return an object form of themselves.
 */
namespace LicenseControlLib.ApiRequests.Interfaces
{
    public interface IRequisicaoDaLicenca
    {
        public object InSnakeCase();
    }
}
