/*
 * Reads the current date and time from the database server rather than the local clock.
 * GetServerDate opens an Administration on the connected company database and builds a query
 * aliased T0 whose only field is a calculated date expression. It then fills TableAdapterDateTime
 * rows from that query and returns the first row's DateTimeColumn.
 */
using System;
using System.Data;
using System.Linq;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using Obberel.DI.B1.Administrations;

namespace ContractOne.DI.Helpers.QueryHelpers
{
    public static class ServerDate
    {
        public static DateTime GetServerDate()
        {
            var administration = new Administration(Connection.Instance.ConnectionParameter.CompanyDb);
            var table = new TableQuery(administration, false, "T0");

            table.Fields.Add(FieldDate());

            var dateResult = administration.FillCollection<TableAdapterDateTime>(table, null).FirstOrDefault();

            return dateResult.DateTimeColumn;
        }

        private static TableAdapterField FieldDate()
        {
            // HANA reads current_timestamp through a SELECT from DUMMY; otherwise the SQL Server
            // GetDate() function is used.
            var getDate = SqlFormat.IsHana() ? "(SELECT current_timestamp FROM DUMMY)" : "GetDate()";

            // The field name doubles as its description and must match TableAdapterDateTime's
            // column name, so the filled rows expose the result through DateTimeColumn.
            return new TableAdapterField(TableAdapterDateTime.FieldsName.DateTimeColumn, TableAdapterDateTime.FieldsName.DateTimeColumn, DbType.DateTime)
            {
                FieldType = eFieldType.CalculatedField,
                Value = getDate
            };
        }

    }
}
