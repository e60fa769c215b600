/*
 * Declares item-level operations: listing the items of an apportionment id, building one from an
 * AccountDefinitionItem and a DataTable of contract lines, and closing or provisioning an item by
 * id, with each returning the item.
 */
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services
{
    public interface IExpenseApportionmentItemService
    {
        List<ExpenseApportionmentItem> GetExpAppItems(int expAppId);
        ExpenseApportionmentItem CreateExpAppItem(AccountDefinitionItem item, DataTable contractLinesDt);
        ExpenseApportionmentItem CloseItem(int appItemId);
        ExpenseApportionmentItem ProvisionItem(int appItemId);
    }
}
