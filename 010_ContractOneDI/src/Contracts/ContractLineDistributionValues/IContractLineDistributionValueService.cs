/*
 * Creates, saves and replicates distribution values and accounting for contract lines. CreateBy
 * returns a Tuple whose two lists match the two list parameters of SaveInContractLine. Replication
 * works across contracts or within one contract by undertaking.
 */
using ContractOne.DI.Undertakings;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues
{
    public interface IContractLineDistributionValueService
    {
        #region METHODS
        ContractLineDistributionValue GetContractLineDistributionValue(int id);
        List<ContractLineDistributionValue> GetBy(int contractId, int contractLineId);
        /// <summary>
        /// Item1 holds the values and Item2 the accounting, in the order SaveInContractLine takes
        /// them.
        /// </summary>
        Tuple<List<ContractLineDistributionValue>, List<ContractLineDistributionAccounting>> CreateBy(ContractLine contractLine);
        void SaveInContractLine(ContractLine contractLine,
                                List<ContractLineDistributionValue> contractLineDistributionValue,
                                List<ContractLineDistributionAccounting> contractLineDistributionAccounting,
                                bool saveOnline);
        void ReplicateDistributionValuesByContracts(List<Contract> contracts, ContractLine contractLine, List<ContractLineDistributionValue> listContractLineDistributionValues, List<ContractLineDistributionAccounting> contractLineDistributionAccounting, string userName);
        List<ContractLineDistributionAccounting> GetContractLineDistributionAccountingByLineIds(List<int> contractLineIds);
        List<Undertaking> GetUndertakingBy(int contractId);
        void ReplicateDistributionValuesOnContrac(ContractLine contractLine, int undertakingId, string userName);
        #endregion
    }
}
