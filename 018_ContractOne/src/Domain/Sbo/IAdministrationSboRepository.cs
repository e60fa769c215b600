/*
 * Returns a non-nullable AdministrationSbo and takes no arguments.
 */
namespace ContractOne.Domain.Sbo
{
    public interface IAdministrationSboRepository
    {
        AdministrationSbo GetAdministrationSbo();
    }
}
