/*
 * Service counterpart with the same signature as ICurrenciesRepository.
 */
namespace ContractOne.DI.Sbo.Currencies
{
    public interface ICurrenciesService
    {
        bool ExistCurrencie(string currencie);
    }
}
