/*
 * Service contract for contracts: reads by id or id set, add and update, closing methods that take
 * the settings, delivery and linked-document checks keyed by contract id, and user-field handling
 * with an eYesNo flag. The Check methods return void, so a failing check cannot report through a
 * return value.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.UserFieldsDoc;
using ContractOne.Domain.Users;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.Contracts;

public interface IContractService
{
    Contract Get(int id);
    List<Contract> GetContracts(IEnumerable<int> contractIds);
    void Add(Contract contract);
    void Update(Contract contract);
    void CloseContractIfAmountFinalized(Contract contract, Setting setting);
    void CloseContractIfNotPending(Contract contract, Setting setting, bool notValidBalance = false);
    void SetProductsAvailable(int contractId);
    void CheckDeliveryWithoutDevolution(int contractId, string errorMessage = "");
    void CheckDeliveryWithOpenOrders(int contractId, string errorMessage = "");
    void CheckPendingLinkedDocument(int contractId);
    List<Contract> GetAllContracts();
    List<Contract> GetAllContractsError(List<int> contracErro);
    void FillUserFieldsTempInContract(Contract contract, eYesNo existOnSap);
    List<UserFieldD> GetUserFieldsWithValue(int contractId, eYesNo existOnSap);
}
