/*
 * Reads the balance ledger together with contract lines for one contract. GetTableQuery builds the
 * shared query: contract lines (alias T0) joined to balance rows (T1), filtered by ContractId and
 * ordered by DateAdd. GetAll runs it into a DataTable, and GetAllColumns returns only its field
 * list. GetContracLineBalances builds the join the other way round to return typed balance rows.
 */
using ContractOne.DI.Contracts.Additivies;
using Obberel.DI;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ContractOne.DI.Contracts
{
    public class ContractLineBalanceQuery
    {
        /// <summary>
        /// The four line fields (Id, LineNum, ItemCode, ItemName) come first and the balance fields
        /// are appended after them, so the result keeps that column order.
        /// </summary>
        private static TableQuery GetTableQuery(int contractId)
        {
            ContractLine contractLine = Factory.DBContractOne.CreateObject<ContractLine>();
            TableQuery contractLineQuery = new TableQuery(contractLine, false, "T0");

            ContractLineBalance contractLineBalance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            TableQuery contractLineBalanceQuery = new TableQuery(contractLineBalance, true, "T1");

            contractLineQuery.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.Id]);
            contractLineQuery.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.LineNum]);
            contractLineQuery.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.ItemCode]);
            contractLineQuery.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.ItemName]);
            contractLineQuery.Fields.AddRange(contractLineBalanceQuery.Fields);

            // Joins on contract line Id equal to the balance row's ContractLineId.
            Join join = new Join(contractLineBalanceQuery, new WhereCollection(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.Id]) { Value1Column = new QueryParam(contractLineBalance.Collumns[ContractLineBalance.FieldsName.ContractLineId]) }));

            contractLineQuery.Joins.Add(join);
            contractLineQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId], contractId));
            // Rows from all lines of the contract are ordered together by DateAdd ascending, not
            // grouped by line.
            contractLineQuery.OrderBy.Add(new OrderBy(new QueryParam(contractLineBalance.Collumns[ContractLineBalance.FieldsName.DateAdd]), eOrder.Ascending));

            return contractLineQuery;
        }

        /// <summary>
        /// Starts from the balance table (T0) and joins contract lines (T1) only to filter by
        /// ContractId. No ordering is applied.
        /// </summary>
        public static List<ContractLineBalance> GetContracLineBalances(int contractId)
        {
            ContractLineBalance contractLineBalance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            TableQuery contractLineBalanceQuery = new TableQuery(contractLineBalance, true, "T0");
            ContractLine contractLine = Factory.DBContractOne.CreateObject<ContractLine>();
            TableQuery contractLineQuery = new TableQuery(contractLine, false, "T1");
            Join join = new Join(contractLineQuery, new WhereCollection(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.Id]) { Value1Column = new QueryParam(contractLineBalance.Collumns[ContractLineBalance.FieldsName.ContractLineId]) }));
            contractLineBalanceQuery.Joins.Add(join);
            contractLineBalanceQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId], contractId));
            return contractLine.FillCollection<ContractLineBalance>(contractLineBalanceQuery);           
        }

        public TableAdapterFieldCollection GetAllColumns()
        {
            // The contract id only fills the filter and the query is not run here, so -1 is enough
            // to read the field list.
            return GetTableQuery(-1).Fields;
        }

        public DataTable GetAll(int contractID)
        {
            ContractLineBalance contractLineBalance = Factory.DBContractOne.CreateObject<ContractLineBalance>();

            return contractLineBalance.GetData(GetTableQuery(contractID));
        }
    }
}
