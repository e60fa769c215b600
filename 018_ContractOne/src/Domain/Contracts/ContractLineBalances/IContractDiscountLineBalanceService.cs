/*
 * Service contract for discount line balances. Besides get, add and update, it declares the
 * methods named for checking a measurement discount against a contract discount's balance and
 * deducting it. Deduct takes the server date from the caller rather than reading a clock.
 */
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Measurements.MeasurementDiscounts;
using System;

namespace ContractOne.Domain.Contracts.ContractLineBalances;

public interface IContractDiscountLineBalanceService
{
    ContractDiscountLineBalance Get(int id);
    void Add(ContractDiscountLineBalance contractDiscountLineBalance);
    void Update(ContractDiscountLineBalance contractDiscountLineBalance);
    /// <summary>
    /// Two overloads link a balance to either a measurement discount or a contract discount. The
    /// compile-time type of the first argument picks one, and a bare null literal there is
    /// ambiguous.
    /// </summary>
    void SetDiscountBalanceReferences(MeasurementDiscount pMeasurementDiscount, ContractDiscountLineBalance pDiscountLineBalance);
    void SetDiscountBalanceReferences(ContractDiscount pContractDiscount, ContractDiscountLineBalance pDiscountLineBalance);
    void SetAmount(ContractDiscountLineBalance pDiscountBalance);
    void UpdateContractDiscount(ContractDiscount pContractDiscount, ContractDiscountLineBalance pDiscountBalance);
    void UpdateBalance(ContractDiscount pContractDiscount, ContractDiscountLineBalance pDiscountBalance);
    /// <summary>
    /// Takes the amount explicitly, unlike UpdateBalance, which has no amount argument.
    /// </summary>
    void DeductedBalance(ContractDiscount pContractDiscount, ContractDiscountLineBalance pBalance, decimal pAmount);
    void CheckifExistsEnoughBalance(MeasurementDiscount pMeasurementDiscount);
    void Deduct(MeasurementDiscount pMeasurementDiscount, DateTime serverDate);
}
