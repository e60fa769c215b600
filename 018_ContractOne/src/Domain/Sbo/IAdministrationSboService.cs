/*
 * Service-level access to the AdministrationSbo, which also takes no arguments.
 */
namespace ContractOne.Domain.Sbo
{
    public interface IAdministrationSboService
    {
        AdministrationSbo GetAdministrationSbo();
    }
}
