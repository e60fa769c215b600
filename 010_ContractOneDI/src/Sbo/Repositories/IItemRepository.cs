/*
 * Declares an items TableQuery chosen by company database, contract type and a valid flag, and an
 * item existence lookup.
 */
using ContractOne.DI.Contracts;
using Obberel.DI;
using Obberel.DI.B1.Itens;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IItemRepository
    {
        TableQuery GetItemsTableQuery(string companyDb, ContractTypeEnum contractType, bool validItem);
        Item ExistItemCode(string itemCode);
    }
}
