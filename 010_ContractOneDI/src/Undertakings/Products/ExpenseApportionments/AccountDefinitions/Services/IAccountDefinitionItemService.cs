/*
 * Declares lookups of an AccountDefinitionItem by id or by an apportionment and its item, plus
 * ValidIfRemove, a void check run on an item.
 */
namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services
{
    public interface IAccountDefinitionItemService
    {
        AccountDefinitionItem GetAccDefItemById(int id);
        AccountDefinitionItem GetAccDefItemBy(ExpenseApportionment expApp, ExpenseApportionmentItem appItem);
        void ValidIfRemove(AccountDefinitionItem defItem);
    }
}
