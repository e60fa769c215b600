using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System.Data;

namespace ContractOne.DI.Budget
{
    /// <summary>
    /// Classe que representa as consultas Sql da tabela BudgetColor
    /// </summary>
    public class BudgetColorQuery
    {
        #region Query's

        /// <summary>
        /// Recupera as cores configuradas para os níveis das colunas do orçamento
        /// </summary>
        /// <param name="budgetId">Código do orçamento</param>
        public static DataTable GetByBudget(int budgetId)
        {
            //core da consulta.
            var QueryRet = BudgetColorQuery.GetRequestQueryByBudget(budgetId);

            // The generator returns the SQL text as Item1 and the values for its parameters as
            // Item2. Both go to the connection together.
            var statement = SqlDialectFactory.Generator.GetSelectStatment(QueryRet);

            return Connection.Instance.SqlServerQuery(statement.Item1, statement.Item2);
        }
        #endregion
        #region Private Methods

        private static TableQuery GetRequestQueryByBudget(int budgetId)
        {
            // The adapter is created through DBContractOne rather than with new, and its column
            // collection is used to build the query.
            var Request = DBContractOne.CreateObject<ContractOne.DI.Budget.BudgetColor>();

            var QueryRet = new TableQuery(Request);

            // The condition uses the field object and the column name from FieldsName, so renaming
            // that column keeps the query in step.
            QueryRet.Where.Add(
                new QueryParam(Request.Collumns[BudgetColor.FieldsName.BudgetId],
                eCondition.Equal, budgetId));

            return QueryRet;
        }

        #endregion
    }
}
