/*
 * Interface for a financial page: one method formats its grid, another fills it from a Contract.
 */
using ContractOne.DI.Contracts;

namespace ContractOne.UI.Contracts.FinancialPages;

public interface IFinancialPage
{
    void FormatGrid();
    void FillGrid(Contract contract);
}
