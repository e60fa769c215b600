/*
 * Returns Pattern rows whose Name contains the given text. It builds a TableQuery on the Pattern
 * table, has the dialect generator produce SQL, and runs it on the shared connection.
 */
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Budget
{
    public class PatternQuery
    {
        public static DataTable GetAllBy(string name)
        {
            TableQuery query = GetRequestQueryAllBy(name);
            var sqlStatment = SqlDialectFactory.Generator.GetSelectStatment(query);
            return Connection.Instance.SqlServerQuery(sqlStatment.Item1, sqlStatment.Item2);
        }

        private static TableQuery GetRequestQueryAllBy(string name)
        {
            var table = Factory.DBContractOne.CreateObject<Pattern>();

            TableQuery query = new TableQuery(table);

            query.Where.Add(new QueryParam(table.Collumns[Pattern.FieldsName.Name], eCondition.Contains, name));

            return query;
        }
    }
}
