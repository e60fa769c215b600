/*
 * Declares contract line reads by id, by key or by contract, and a lighter list of TableAdapterInt
 * per contract. It also sets or updates a line's apportionment effective id and clones a line
 * under a given line number.
 */
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.StatusHelper;
using RestSharp;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Services
{
    public interface IContractLineService
    {
        ContractLine Get(int id);
        ContractLine GetByKey(int id);
        List<ContractLine> GetByContractId(int contractId);
        List<TableAdapterInt> GetContractLinesIdByContractId(int contractId);
        void SetApportionmentEffectiveId(ContractLine contractLine);
        void UpdateApportionmentEffectiveId(ContractLine contractLine);
        ContractLine CloneContractLine(ContractLine contractLine, int lineNum);
    }
}
