/*
 * Storage contract for discount line balances: fetch by id, fetch the last balance recorded for
 * one contract discount line, add and update.
 */
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Measurements.MeasurementDiscounts;

namespace ContractOne.Domain.Contracts.ContractLineBalances;

public interface IContractDiscountLineBalanceRepository
{
    ContractDiscountLineBalance Get(int id);
    ContractDiscountLineBalance GetLastDiscountBalanceByDiscountLineId(int contractDiscountLineId);
    void Add(ContractDiscountLineBalance contractDiscountLineBalance);
    void Update(ContractDiscountLineBalance contractDiscountLineBalance);
}
