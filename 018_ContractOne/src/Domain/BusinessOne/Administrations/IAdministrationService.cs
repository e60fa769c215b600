/*
 * Declares a single parameterless accessor that returns the Administration.
 */
namespace ContractOne.Domain.BusinessOne.Administrations
{
    public interface IAdministrationService
    {
        Administration GetAdministration();

    }
}
