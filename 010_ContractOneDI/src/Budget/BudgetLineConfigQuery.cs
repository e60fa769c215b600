/*
 * Reads and updates budget line configuration rows in two ways. GetByBudgetLine builds a
 * TableQuery on BudgetLineConfig filtered by item code and budget id, turns it into SQL with the
 * dialect generator, and runs it on the shared Connection.Instance. UpdatePrice skips the query
 * builder and calls a stored procedure with three named parameters, returning its scalar int.
 */
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Budget
{
    public class BudgetLineConfigQuery
    {
        public static DataTable GetByBudgetLine(int budgetId, string itemCode)
        {
            TableQuery query = GetRequestQueryByBudgetLine(budgetId, itemCode);
            // Item1 is the statement text and Item2 its parameter values; both go to
            // SqlServerQuery together.
            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(query);
            return Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);
        }

        private static TableQuery GetRequestQueryByBudgetLine(int budgetId, string itemCode)
        {
            var table = Factory.DBContractOne.CreateObject<BudgetLineConfig>();

            TableQuery query = new TableQuery(table);

            // Columns are looked up by the FieldsName constants, so a renamed field must be
            // changed in BudgetLineConfig as well.
            query.Where.Add(new QueryParam(table.Collumns[BudgetLineConfig.FieldsName.ItemCode], eCondition.Equal, itemCode));
            query.Where.Add(new QueryParam(table.Collumns[BudgetLineConfig.FieldsName.BudgetId], eCondition.Equal, budgetId));

            return query;
        }

        public static int UpdatePrice(int budgetId, string ItemCode, decimal unitPrice)
        {
            List<TableAdapterField> values = new List<TableAdapterField>();

            values.Add(new TableAdapterField { Name = "BudgetId", Value = budgetId, DbType = DbType.Int32 });
            values.Add(new TableAdapterField { Name = "ItemCode", Value = ItemCode, DbType = DbType.String });
            values.Add(new TableAdapterField { Name = "Price", Value = unitPrice, DbType = DbType.Decimal });

            // The procedure binds its parameters by these names, so BudgetId, ItemCode and Price
            // must keep the procedure's spelling, even though the argument is called unitPrice.
            return Connection.Instance.SqlExecuteScalar<int>("spUpdatePriceBudgetLine", values);
        }
    }
}
