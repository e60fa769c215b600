/*
 * Declares a bool existence check for a currency code string.
 */
namespace ContractOne.DI.Sbo.Currencies
{
    public interface ICurrenciesRepository
    {
        bool ExistCurrencie(string currencie);
    }
}
