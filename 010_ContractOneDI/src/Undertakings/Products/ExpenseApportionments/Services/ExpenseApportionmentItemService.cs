/*
 * Creates, lists and changes the status of expense apportionment items, using the injected line
 * service to build one line per contract-line row. CreateExpAppItem copies the code, name and
 * definition link from an account definition item and returns an unsaved item with its lines.
 * CloseItem sets Closed without any check, while ProvisionItem loads the item's lines and sets
 * Provisioned only when all of them are already provisioned, so the lines need to be provisioned
 * first through the line service.
 */
using ContractOne.DI.Factory;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services
{
    public class ExpenseApportionmentItemService : IExpenseApportionmentItemService
    {
        IExpenseApportionmentItemLineService _itemLineServ;

        public ExpenseApportionmentItemService(IExpenseApportionmentItemLineService itemLineServ)
        {
            _itemLineServ = itemLineServ;
        }

        /// <summary>
        /// Returns the items whose ExpenseApportionmentId equals expAppId.
        /// </summary>
        public List<ExpenseApportionmentItem> GetExpAppItems(int expAppId)
        {
            var expAppItems = DBContractOne.CreateObject<ExpenseApportionmentItem>();
            var qry = new TableQuery(expAppItems, false);
            qry.Where.Add(new QueryParam(expAppItems.Collumns[ExpenseApportionmentItem.FieldsName.ExpenseApportionmentId], expAppId));
            var coll = expAppItems.FillCollection<ExpenseApportionmentItem>(qry);
            return coll;
        }

        public ExpenseApportionmentItem CreateExpAppItem(AccountDefinitionItem item, DataTable contractLinesDt)
        {
            var appItem = DBContractOne.CreateObject<ExpenseApportionmentItem>();
            appItem.ItemCode = item.ItemCode;
            appItem.ItemName = item.ItemName;
            appItem.AccDefinitionItem = item;
            appItem.AccDefinitionItemId = item.Id;
            // One line per row, in row order; an empty table gives an item with no lines.
            foreach (DataRow row in contractLinesDt.Rows)
                appItem.Lines.Add(_itemLineServ.CreateExpAppItemLine(row));
            return appItem;
        }

        public ExpenseApportionmentItem CloseItem(int appItemId)
        {
            var apItem = DBContractOne.GetByKey<ExpenseApportionmentItem>(appItemId);
            apItem.StatusEnum = ExpenseApportionmentStatusEnum.Closed;
            apItem.SetModifyState();
            apItem.Update();
            return apItem;
        }

        public ExpenseApportionmentItem ProvisionItem(int appItemId)
        {
            var apItem = DBContractOne.GetByKey<ExpenseApportionmentItem>(appItemId);
            // Auto logging is switched off before the lines are loaded and the status is changed.
            apItem.SetAutoLog(false);
            apItem.FillLines();
            // All is true for an empty list, so an item with no lines is still marked Provisioned;
            // with three lines of which two are provisioned, the item is returned unchanged and
            // not updated.
            if(apItem.Lines.All(c => c.IsProvisioned()))
            {
                apItem.StatusEnum = ExpenseApportionmentStatusEnum.Provisioned;
                apItem.SetModifyState();
                apItem.Update();
            }
            return apItem;
        }
    }
}
