/*
 * Lists the contracts that have rows in the multiple-adjustment historic table, by joining
 * Contract (T0) to the historic (T1) on the contract id and filling Contract objects from the
 * result.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.Infra.ContractAdditives
{
    public class ContractAdditiveMultipleAdjustmentHistoricDIRepository : IContractAdditiveMultipleAdjustmentHistoricDIRepository
    {
        public List<Contract> GetAllContractsError()
        {
            ContractAdditiveMultipleAdjustmentHistoric dataHistoric = DBContractOne.CreateObject<ContractAdditiveMultipleAdjustmentHistoric>();
            Contract contract = DBContractOne.CreateObject<Contract>();

            TableQuery tableQueryContract = new TableQuery(contract, true, "T0");
            TableQuery tableQueryHistoric = new TableQuery(dataHistoric, true, "T1");

            // Contract.Id = historic.ContractId is the only condition; this query adds no filter
            // on the historic row's content.
            tableQueryContract.Joins.Add(new Join(tableQueryHistoric, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(dataHistoric.Collumns[ContractAdditiveMultipleAdjustmentHistoric.FieldsName.ContractId]) })));

            return contract.FillCollection<Contract>(tableQueryContract);
        }
    }
}
