/*
 * Reads and writes Budget rows that are linked into a tree through ParentId. A budget with
 * ParentId 0 sits at the top of that tree. Reads come in two styles. Private GetRequestQuery
 * methods build a TableQuery that SqlDialectFactory.Generator turns into SQL. Other methods call
 * stored procedures by name with a list of TableAdapterField parameters. All calls run on
 * Connection.Instance. Public methods either return the resulting DataTable unchanged or reduce it
 * to a bool that tells whether any row matched.
 */
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Budget;

namespace ContractOne.DI.Budget
{
    public class BudgetQuery
    {
        public static DataTable GetAll()
        {
            // Returns only rows whose ParentId is 0, because the parameterless GetRequestQueryAll
            // is used.
            TableQuery query = GetRequestQueryAll();
            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(query);
            return Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);
        }

        public static DataTable GetByDescription(string description)
        {
            // Like GetAll, limited to ParentId 0, but also filters on a Contains match on
            // Description.
            TableQuery query = GetRequestQueryByDescription(description);
            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(query);
            return Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);
        }

        /// <summary>
        /// Copies each Budget property into a named parameter for spInsertBudgetLine and returns
        /// the procedure's scalar int. The procedure binds by name, so spellings such as
        /// DoctTotalTax, DoctTotal and ValueBdi must match the procedure even where they differ
        /// from the property names.
        /// </summary>
        public static int InsertBudgetLine(Budget _itemBudget)
        {
            List<TableAdapterField> values = new List<TableAdapterField>();
            values.Add(new TableAdapterField() { Name = "Description", Value = _itemBudget.Description, DbType = DbType.String });
            values.Add(new TableAdapterField() { Name = "ParentId", Value = _itemBudget.ParentId, DbType = DbType.Int32 });
            values.Add(new TableAdapterField() { Name = "PatternId", Value = _itemBudget.PatternId, DbType = DbType.Int32 });
            values.Add(new TableAdapterField() { Name = "OriginTaskId", Value = _itemBudget.OriginTaskId, DbType = DbType.Int32 });
            values.Add(new TableAdapterField() { Name = "BudgetCode", Value = _itemBudget.BudgetCode, DbType = DbType.String });
            values.Add(new TableAdapterField() { Name = "BudgetTypeId", Value = _itemBudget.BudgetTypeId, DbType = DbType.Int32 });
            values.Add(new TableAdapterField() { Name = "Coefficient", Value = _itemBudget.Coefficient, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "UnitPrice", Value = _itemBudget.UnitPrice, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "BDI", Value = _itemBudget.BDI, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "SocialLaws", Value = _itemBudget.SocialLaws, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "Level", Value = _itemBudget.Level, DbType = DbType.Int32 });
            values.Add(new TableAdapterField() { Name = "Quantity", Value = _itemBudget.Quantity, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "TotalPrice", Value = _itemBudget.TotalPrice, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "DoctTotalTax", Value = _itemBudget.DocTotalTax, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "DoctTotal", Value = _itemBudget.DocTotal, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "ValueBdi", Value = _itemBudget.ValueBDI, DbType = DbType.Decimal });
            values.Add(new TableAdapterField() { Name = "ValueSocialLaws", Value = _itemBudget.ValueSocialLaws, DbType = DbType.Decimal});
            values.Add(new TableAdapterField() { Name = "@UnitMeasure", Value = _itemBudget.UnitMeasures, DbType = DbType.String});
            return Connection.Instance.SqlExecuteScalar<int>("spInsertBudgetLine", values);
        }


        /// <summary>
        /// Passes the budget id as parentId to spBudgetRecursive and returns the procedure's result
        /// table as it comes.
        /// </summary>
        public static DataTable GetAllByBudgetRecursive(int budgetId)
        {

            List<TableAdapterField> values = new List<TableAdapterField>();
            values.Add(new TableAdapterField() { Name = "parentId", Value = budgetId });

            return Connection.Instance.SqlServerQuery("spBudgetRecursive", values);
        }

        public static DataTable GetFindBudgetRecursive(int budgetId, string description)
        {
            List<TableAdapterField> values = new List<TableAdapterField>();
            values.Add(new TableAdapterField() { Name = "parentId", Value = budgetId });
            // The description is wrapped in % on both sides, so "wall" is sent as "%wall%". A null
            // description becomes "%%", because string concatenation treats null as empty.
            values.Add(new TableAdapterField() { Name = "description", Value = "%" + description + "%" });

            return Connection.Instance.SqlServerQuery("spFinBudgetRecursive", values);
        }

        /// <summary>
        /// Reads the first cell of the first row from spBudgetTotal and returns 0 when that cell
        /// holds no value. If the procedure returns no rows, indexing Rows[0] throws before any
        /// check is made.
        /// </summary>
        public static decimal GetBudgetTotal(int budgetId)
        {
            decimal vlr = 0;

            List<TableAdapterField> values = new List<TableAdapterField>();
            values.Add(new TableAdapterField() { Name = "parentId", Value = budgetId });

            var result = Connection.Instance.SqlServerQuery("spBudgetTotal", values);

            // DBNull.Value.ToString() is an empty string, and that empty string is how a null
            // total is detected.
            var valor = result.Rows[0][0].ToString();

            if (!string.IsNullOrEmpty(valor))
            {
                // This is an unboxing cast, so it succeeds only when the cell holds a decimal. An
                // int or double in the column throws InvalidCastException.
                vlr = (decimal)result.Rows[0][0];
            }

            return vlr;
        }

        // pega o total de imposto de todo o orçamento 
        public static DataTable GetBudgetTotalTax(int budgetId)
        {
            List<TableAdapterField> values = new List<TableAdapterField>();
            TableAdapterField parentIdField = new TableAdapterField() { Name = "parentId", DbType = DbType.Int32, Value = budgetId };
            values.Add(parentIdField);
            return Connection.Instance.SqlServerQuery("spBudgetTotalTax", values);
        }

        /// <summary>
        /// Returns the direct children of budgetId, meaning rows whose ParentId equals it. It uses
        /// the int overload of GetRequestQueryAll.
        /// </summary>
        public static DataTable GetAllByBudget(int budgetId)
        {
            TableQuery query = GetRequestQueryAll(budgetId);
            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(query);
            return Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);
        }

        /// <summary>
        /// Returns at most one row: the child of id with the largest Id.
        /// </summary>
        public static DataTable GetLastByBudget(int id)
        {
            TableQuery query = GetRequestQueryLastByBudget(id);
            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(query);
            return Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);
        }

        /// <summary>
        /// True when a row exists whose Id equals id and whose BudgetTypeId is Analitycal. Any
        /// other type, or a missing id, gives false.
        /// </summary>
        public static bool GetByBudgetAnalytical(int id)
        {
            TableQuery query = GetRequestQueryByBudgetAnalytical(id);
            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(query);
            var dt = Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);
            return dt.Rows.Count > 0 ? true : false;

        }

        /// <summary>
        /// True when at least one budget row has OriginTaskId equal to taskId.
        /// </summary>
        public static bool GetByOriginTask(int taskId)
        {
            TableQuery query = GetRequestQueryByOriginTask(taskId);
            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(query);
            var dt = Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);
            return dt.Rows.Count > 0 ? true : false;

        }

        private static TableQuery GetRequestQueryByOriginTask(int taskId)
        {
            var table = Factory.DBContractOne.CreateObject<Budget>();

            TableQuery query = new TableQuery(table);

            query.Where.Add(new QueryParam(table.Collumns[Budget.FieldsName.OriginTaskId], eCondition.Equal, taskId));

            return query;
        }

        private static TableQuery GetRequestQueryByBudgetAnalytical(int id)
        {
            var table = Factory.DBContractOne.CreateObject<Budget>();

            TableQuery query = new TableQuery(table);

            query.Where.Add(new QueryParam(table.Collumns[Budget.FieldsName.Id], eCondition.Equal, id));
            query.Where.Add(new QueryParam(table.Collumns[Budget.FieldsName.BudgetTypeId], eCondition.Equal, BudgetTypeEnum.Analitycal));
            return query;
        }

        private static TableQuery GetRequestQueryLastByBudget(int id)
        {
            var table = Factory.DBContractOne.CreateObject<Budget>();

            TableQuery query = new TableQuery(table);

            query.Where.Add(new QueryParam(table.Collumns[Budget.FieldsName.ParentId], eCondition.Equal, id));
            // Top 1 together with the descending Id order picks the largest Id. For children with
            // Ids 12, 15 and 14, the row with Id 15 is returned.
            query.Top = 1;
            query.OrderBy.Add(new OrderBy(new QueryParam(table.Collumns[Budget.FieldsName.Id]), eOrder.Desc));

            return query;
        }

        private static TableQuery GetRequestQueryAll()
        {
            var table = Factory.DBContractOne.CreateObject<Budget>();

            TableQuery query = new TableQuery(table);

            // ParentId 0 marks rows with no parent, so only top-level budgets are selected.
            query.Where.Add(new QueryParam(table.Collumns[Budget.FieldsName.ParentId], eCondition.Equal, 0));

            return query;
        }

        private static TableQuery GetRequestQueryByDescription(string description)
        {
            var table = Factory.DBContractOne.CreateObject<Budget>();

            TableQuery query = new TableQuery(table);

            query.Where.Add(new QueryParam(table.Collumns[Budget.FieldsName.ParentId], eCondition.Equal, 0));
            query.Where.Add(new QueryParam(table.Collumns[Budget.FieldsName.Description], eCondition.Contains, description));

            return query;
        }

        private static TableQuery GetRequestQueryAll(int budgetID)
        {
            var table = Factory.DBContractOne.CreateObject<Budget>();

            TableQuery query = new TableQuery(table);

            // Same filter as the parameterless overload, but with the given id as parent instead
            // of 0.
            query.Where.Add(new QueryParam(table.Collumns[Budget.FieldsName.ParentId], eCondition.Equal, budgetID));

            return query;
        }
    }
}
