/*
 * Reads budget tasks into DataTables through static methods that share one path. A private builder
 * assembles a TableQuery over Task, SqlDialectFactory.Generator turns it into SQL text plus
 * parameters, and Connection.Instance.SqlServerQuery runs it. GetAll, both GetAllBy overloads and
 * GetAllByParentRecursive then expand each returned row into its whole subtree, recursing between
 * GetAllByParentRecursive and FllChieldrenCompostions. During that expansion, child rows are
 * joined to Pattern and ItemPrice to gain a Price column. The other methods return one query's
 * rows unchanged, except GetAllByParentRecursiveByName, which calls a stored procedure instead.
 */
using ContractOne.Common;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.DI.SqlDialects;
using ContractOne.DI.Budget;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using ContractOne.DI.Factory;
using System.Dynamic;
using System.Threading.Tasks;





namespace ContractOne.DI.Budget
{
    public class TaskQuery
    {
        #region Particular

        #region Relation Table

        /// <summary>
        /// Retorna todos os registro de uma Table
        /// </summary> 
        /// <returns>DataTable</returns>
        public static DataTable GetAll(string companyDb)
        {

            // Selects only root tasks, those with ParentId 0; their descendants are added
            // afterwards by FllChieldrenCompostions.
            TableQuery query = GetRequestQueryAll();

            var sqlReturn = SqlDialectFactory.Generator.GetSelectStatment(query);

            var data = Connection.Instance.SqlServerQuery(sqlReturn.Item1, sqlReturn.Item2);

            return FllChieldrenCompostions(data, companyDb);

        }

        /// <summary>
        /// Retorna todos os registro de uma Table com parametro name
        /// </summary> 
        /// <param name="name"></param>
        /// <returns>DataTable</returns>
        public static DataTable GetAllBy(string name, string companyDb)
        {

            // Name is matched with a Like condition exactly as passed, so a caller wanting a
            // partial match supplies its own wildcards. No pattern filter is added because
            // patternId is null.
            TableQuery query = GetRequestQueryAllBy(name, null);

            var sqlReturn = SqlDialectFactory.Generator.GetSelectStatment(query);

            var data = Connection.Instance.SqlServerQuery(sqlReturn.Item1, sqlReturn.Item2);

            return FllChieldrenCompostions(data, companyDb);

        }

        /// <summary>
        /// Retorna todos os registro de uma Table com parametro name
        /// </summary> 
        /// <param name="name"></param>
        /// <returns>DataTable</returns>
        public static DataTable GetAllBy(string name, int pattern, string companyDb)
        {

            TableQuery query = GetRequestQueryAllBy(name, pattern);

            var sqlReturn = SqlDialectFactory.Generator.GetSelectStatment(query);

            var data = Connection.Instance.SqlServerQuery(sqlReturn.Item1, sqlReturn.Item2);

            return FllChieldrenCompostions(data, companyDb);

        }

        /// <summary>
        /// Retorna todos os registro de uma Table com parametro id
        /// </summary> 
        /// <param name="id"></param>
        /// <returns>DataTable</returns>
        public static DataTable GetAllByPattern(int id)
        {

            TableQuery query = GetRequestQueryAllByPattern(id);

            var sqlReturn = SqlDialectFactory.Generator.GetSelectStatment(query);

            var data = Connection.Instance.SqlServerQuery(sqlReturn.Item1, sqlReturn.Item2);

            return data;

        }

        /// <summary>
        /// Returns at most one row: the root task (ParentId 0) of the pattern with the highest Id.
        /// For example, roots 3, 9 and 14 give 14. An empty table means the pattern has no root
        /// task.
        /// </summary>
        public static DataTable GetLastByPattern(int id)
        {


            TableQuery query = GetRequestQueryLastByPattern(id);

            var sqlReturn = SqlDialectFactory.Generator.GetSelectStatment(query);

            var data = Connection.Instance.SqlServerQuery(sqlReturn.Item1, sqlReturn.Item2);

            return data;
        }

        public static DataTable GetAllByCode(string taskCode, int? taskId, int? pattern)
        {
            TableQuery query;

            // Without a pattern, the code is looked up among the children of taskId, which must
            // then have a value or taskId.Value throws InvalidOperationException. With a pattern,
            // taskId is ignored and the code is searched across the whole pattern.
            if (!pattern.HasValue)
            {
                query = GetRequestQueryCode(taskCode, taskId.Value);
            }
            else
            {
                query = GetRequestQueryCodeAndPattern(taskCode, pattern.Value);
            }

            var sqlReturn = SqlDialectFactory.Generator.GetSelectStatment(query);

            var data = Connection.Instance.SqlServerQuery(sqlReturn.Item1, sqlReturn.Item2);

            return data;

        }

        /// <summary>
        /// Loads the direct children of id with prices, then FllChieldrenCompostions calls back
        /// here for each child. The two methods recurse until a level returns no rows. The ParentId
        /// links must form a tree, since a cycle would keep the recursion going.
        /// </summary>
        public static DataTable GetAllByParentRecursive(int id, string companyDb)
        {

            var data = GetAllByCompositionData(id, companyDb);

            return FllChieldrenCompostions(data, companyDb);

        }

        public static DataTable GetAllByParentRecursiveByName(int id, string name)
        {
            // Passes the pattern id and the name wrapped in % wildcards to the spFindTaskRecursive
            // stored procedure; for example, "laje" becomes "%laje%". The filtering itself is done
            // by that procedure.
            var parameters = new List<TableAdapterField>();
            parameters.Add(new TableAdapterField()
            {
                Name = "patternId",
                Value = id,
            });

            parameters.Add(new TableAdapterField()
            {
                Name = "name",
                Value = $"%{name}%"
            });

            var data = Connection.Instance.SqlServerQuery("spFindTaskRecursive", parameters);
            return data;
        }

        /// <summary>
        /// Returns only the direct children of id with their Price column, without expanding deeper
        /// levels.
        /// </summary>
        public static DataTable GetAllByParent(int id, string companyDb)
        {

            var data = GetAllByCompositionData(id, companyDb);

            return data;

        }

        #endregion

        #region Métodos Auxiliares

        private static DataTable FllChieldrenCompostions(DataTable data, string companyDb)
        {

            // Starts with no columns. DataTable.Merge adds the merged table's missing columns by
            // default, so this table picks up, for example, Price from child queries even when the
            // root rows lack it.
            DataTable dtFilhos = new DataTable();
            foreach (DataRow dr in data.Rows)
            {

                // Each row's descendants are fetched and merged before the level's own rows, which
                // are merged last. A row with no children contributes columns but no rows.
                var dtNetos = GetAllByParentRecursive(dr.Field<int>(Task.FieldsName.Id), companyDb);

                dtFilhos.Merge(dtNetos);

            }

            dtFilhos.Merge(data);
            return dtFilhos;

        }

        private static DataTable GetAllByCompositionData(int id, string companyDb)
        {
            TableQuery query = GetRequestQueryAllByComposition(id, companyDb);

            var sqlReturn = SqlDialectFactory.Generator.GetSelectStatment(query);

            var data = Connection.Instance.SqlServerQuery(sqlReturn.Item1, sqlReturn.Item2);
            return data;
        }

        #endregion

        #region Montagem da query de consulta

        private static TableQuery GetRequestQueryAll()
        {
            var task = Factory.DBContractOne.CreateObject<Task>();
            TableQuery query = new TableQuery(task, false);
            // ParentId 0 marks a top-level task, here and in GetRequestQueryLastByPattern.
            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.ParentId], eCondition.Equals, 0));

            return query;
        }

        private static TableQuery GetRequestQueryAllBy(string name, int? patternId)
        {
            var task = Factory.DBContractOne.CreateObject<Task>();
            TableQuery query = new TableQuery(task, false);

            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.Name], eCondition.Like, name));

            if (patternId.HasValue)
                query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.PatternId], eCondition.Like, patternId));

            return query;
        }

        private static TableQuery GetRequestQueryAllByPattern(int id)
        {
            var task = Factory.DBContractOne.CreateObject<Task>();
            TableQuery query = new TableQuery(task, false);

            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.PatternId], eCondition.Equals, id));


            return query;
        }

        private static TableQuery GetRequestQueryLastByPattern(int id)
        {
            var task = Factory.DBContractOne.CreateObject<Task>();
            TableQuery query = new TableQuery(task, false);
            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.PatternId], eCondition.Equals, id));
            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.ParentId], eCondition.Equals, 0));
            query.Top = 1;
            query.OrderBy.Add(new OrderBy(new QueryParam(task.Collumns[Task.FieldsName.Id]), eOrder.Desc));
            return query;
        }

        private static TableQuery GetRequestQueryCode(string taskcode, int taskId)
        {
            var task = Factory.DBContractOne.CreateObject<Task>();
            TableQuery query = new TableQuery(task, false);
            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.TaskCode], eCondition.Equals, taskcode));
            // The code is matched only among the children of taskId, so the same TaskCode under
            // another parent is not found.
            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.ParentId], eCondition.Equals, taskId));

            return query;
        }

        private static TableQuery GetRequestQueryCodeAndPattern(string taskcode, int patternId)
        {
            var task = Factory.DBContractOne.CreateObject<Task>();
            TableQuery query = new TableQuery(task, false);
            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.TaskCode], eCondition.Equals, taskcode));
            query.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.PatternId], eCondition.Equals, patternId));

            return query;
        }

        private static TableQuery GetRequestQueryAllByComposition(int id, string companyDb)
        {
            var task = Factory.DBContractOne.CreateObject<Task>();
            // T0 is the task alias; Distinct collapses rows that the joins would repeat
            // identically.
            TableQuery queryTask = new TableQuery(task, true, "T0");
            queryTask.Distinct = true;

            ItemPrice itemPrice = new ItemPrice(companyDb);
            // ItemPrice is constructed with companyDb, unlike Task and Pattern, which come from
            // Factory.DBContractOne. Its Price column is added to the selected task fields.
            TableQuery queryItemPrice = new TableQuery(itemPrice, false, "T1");

            Pattern pattern = Factory.DBContractOne.CreateObject<Pattern>();
            TableQuery queryPattern = new TableQuery(pattern, false, "T2");

            //Field
            queryTask.Fields.Add(itemPrice.Collumns[ItemPrice.FieldsName.Price]);

            //Join
            QueryParam usadoPriceList = new QueryParam(task.Collumns[Task.FieldsName.PatternId]);
            // First join: tasks to Pattern (T2) on T0.PatternId = T2.Id, which makes the pattern's
            // ListNum available for choosing the price list.
            usadoPriceList.Value1Column = new QueryParam(pattern.Collumns[Pattern.FieldsName.Id]);

            QueryParam listNum = new QueryParam(pattern.Collumns[Pattern.FieldsName.ListNum]);
            // listNum is built here but goes into the ItemPrice join condition below, not into the
            // Pattern join.
            listNum.Value1Column = new QueryParam(itemPrice.Collumns[ItemPrice.FieldsName.PriceList]);

            WhereCollection whitrePattern = new WhereCollection();
            whitrePattern.Add(usadoPriceList);

            queryTask.Joins.Add(new Join(queryPattern, whitrePattern));


            //ON T1.ItemCode = T0.TaskCode 
            //AND T1.PriceList = T2.ListNum
            QueryParam usadoItemPrice = new QueryParam(task.Collumns[Task.FieldsName.TaskCode]);
            usadoItemPrice.Value1Column = new QueryParam(itemPrice.Collumns[ItemPrice.FieldsName.ItemCode]);

            WhereCollection whereItemPrice = new WhereCollection(usadoItemPrice);
            whereItemPrice.Add(listNum);

            queryTask.Joins.Add(new Join(queryItemPrice, whereItemPrice));

            // Only the ItemPrice join is made a left outer join, so a task with no price row for
            // its code and list is still returned, with a null Price. The Pattern join keeps its
            // default relationship.
            queryTask.Joins.Last().RelationShip = eJoinRelationShip.LeftOuterJoin;

            //Where
            queryTask.Where.Add(new QueryParam(task.Collumns[Task.FieldsName.ParentId], eCondition.Equals, id));


            // Filtering on ParentId = id yields only the direct children of id; deeper levels come
            // from the recursion in GetAllByParentRecursive.
            return queryTask;




        }

        #endregion

        #endregion
    }
}
