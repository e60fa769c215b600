/*
 * Returns the Budget for an account code passed as a string.
 */
namespace ContractOne.Domain.BusinessOne.Budget
{
    public interface IBudgetRepository
    {
        Budget GetBudgetByAccount(string acctCode);
    }
}
