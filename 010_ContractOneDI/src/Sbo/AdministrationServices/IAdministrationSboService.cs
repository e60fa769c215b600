/*
 * Service counterpart with the same two signatures as IAdministrationSboRepository.
 */
namespace ContractOne.DI.Sbo.AdministrationServices
{
    public interface IAdministrationSboService
    {
        AdministrationSbo GetAdministrationSbo(string companyDb);
        short GetPercentDesc(string companyDb);
    }
}
