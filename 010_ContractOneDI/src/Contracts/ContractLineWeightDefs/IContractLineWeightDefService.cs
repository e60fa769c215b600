/*
 * Weight definitions for contract lines: one is looked up by the int contractLine and
 * accDefItemId, or a list is built from a ContractLine for a company id.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractLineWeightDefs
{
    public interface IContractLineWeightDefService
    {
        ContractLineWeightDef GetCntLineWeightBy(int contractLine, int accDefItemId);
        List<ContractLineWeightDef> CreateCntLineWeightDefsByAccDefItem(ContractLine contractLine, int companyId);
    }
}
