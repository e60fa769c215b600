/*
 * Reads contract lines in three shapes (a single line, every line of a contract, or only their
 * ids) and writes one column of a line with hand-built SQL. The reads go through DBContractOne or
 * a TableQuery on a fresh ContractLine. The write bypasses the entity and runs directly on the
 * connection.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.Domain;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ContractOne.Infra.Contracts
{
    public class ContractLineRepository : IContractLineRepository
    {
        /// <summary>
        /// Filters GetAll on Id and takes the first row, so a missing id gives null. GetByKey below
        /// uses the key lookup with a label string instead.
        /// </summary>
        public ContractLine Get(int id)
        {
            return DBContractOne.GetAll<ContractLine>(new KeyValuePair<string, object>(ContractLine.FieldsName.Id, id)).FirstOrDefault();
        }

        public ContractLine GetByKey(int id)
        {
            return DBContractOne.GetByKey<ContractLine>(id, "Linha do Contrato");
        }

        public List<ContractLine> GetByContractId(int contractId)
        {
            return DBContractOne.GetAll<ContractLine>(
                new KeyValuePair<string, object>(ContractLine.FieldsName.ContractId, contractId)
            );
        }

        public List<TableAdapterInt> GetContractLinesIdByContractId(int contractId)
        {
            var contractLine = DBContractOne.CreateObject<ContractLine>();

            var tableQuery = new TableQuery(contractLine, false, "T0");
            // Renaming the Id column to the adapter's IntColumn name lets FillCollection map each
            // row into a TableAdapterInt.
            contractLine.Collumns[ContractLine.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;
            tableQuery.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.Id]);
            tableQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId], contractId));

            return contractLine.FillCollection<TableAdapterInt>(tableQuery);
        }

        public void UpdateApportionmentEffectiveId(ContractLine contractLine)
        {
            var queryText = new StringBuilder();
            queryText.Append($"UPDATE [{Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb}]..[{ContractLine.Definition.TableName}] ");
            // Single quotes in the value are doubled so that the value stays inside one SQL string
            // literal.
            queryText.Append($"SET [{ContractLine.FieldsName.ApportionmentEffectiveId}] = '{Convert.ToString(contractLine.ApportionmentEffectiveId).Replace("'", "''")}' ");
            queryText.Append($"WHERE [{ContractLine.FieldsName.Id}] = {contractLine.Id} ");
            // Because the update matches on both Id and ContractId, a line whose ContractId
            // differs from the stored row is left unchanged.
            queryText.Append($"AND [{ContractLine.FieldsName.ContractId}] = {contractLine.ContractId}");
            queryText.Append(";");

            var qframework = SqlFormat.FormatQuery(queryText.ToString());

            Connection.Instance.SqlServerExecute(qframework, null);
        }
    }
}
