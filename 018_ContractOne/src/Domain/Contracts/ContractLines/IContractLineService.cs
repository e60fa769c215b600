/*
 * Service contract for contract lines: get, list a contract's lines, add and update, and decimal
 * sums and balances per contract or line. Both user-field methods take an eYesNo existOnSap flag.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Users;
using ContractOne.Domain.UserFieldsDoc;

namespace ContractOne.Domain.Contracts.ContractLines;

public interface IContractLineService
{
    ContractLine Get(int id);
    List<ContractLine> GetAllContractLinesLikendContract(int id);
    void Add(ContractLine contractLine);
    void Update(ContractLine contractLine);
    void FillUserFieldsTempInContractLine(ContractLine contractLine, eYesNo existOnSap);
    List<UserFieldD> GetUserFieldsWithValue(int contractLineId, eYesNo existOnSap);
    decimal GetContractLinesSum(int contractId);
    decimal GetInicialBalanceSumFromLines(int contractId);
    decimal GetContractLineQuantityBalance(int contractLineId);
}
