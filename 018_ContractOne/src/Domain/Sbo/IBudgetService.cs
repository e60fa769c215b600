/*
 * Declares a lookup of a Budget by account code.
 */
using ContractOne.Domain.BusinessOne.Budget;

namespace ContractOne.Domain.Sbo;

public interface IBudgetService
{
    Budget GetBudgetByAccount(string accounCode);
}
