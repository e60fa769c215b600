/*
 * Service contract for contract line balances. Besides the plain reads and writes, it declares the
 * members named for checking a measurement line against its contract line's balance and deducting
 * it. Quantities and amounts are decimal. Deducted takes the contract and the server date from the
 * caller.
 */
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using System;

namespace ContractOne.Domain.Contracts.ContractLineBalances;

public interface IContractLineBalanceService
{
    ContractLineBalance Get(int id);
    ContractLineBalance GetLastByContractLine(int contractLineId);

    List<ContractLineBalance> GetContracLineBalances(int contractId);
    void Add(ContractLineBalance contractLineBalance);
    void Update(ContractLineBalance contractLineBalance);
    void CheckifExistsEnoughBalance(MeasurementLine measurementLine, Setting setting);
    /// <summary>
    /// quantityMsr is passed apart from the measurement line, so the quantity corrected need not be
    /// the one the line holds.
    /// </summary>
    void CorrectQuantity(MeasurementLine pMeasurementLine, decimal quantityMsr, ContractLineBalance contractLineBalance, Setting setting);
    void Deducted(MeasurementLine pMeasurementLine, Contract contract, DateTime serverDate);
    void SetBalanceReference(MeasurementLine pMeasurement, ContractLineBalance pBalance, ContractLine contractLine);
    /// <summary>
    /// Unlike the discount-balance DeductedBalance, it takes both a quantity and an amount, plus
    /// the contract.
    /// </summary>
    void DeductedBalance(ContractLine pContractLine, ContractLineBalance pBalance, decimal pQuantity, decimal pAmount, Contract contract);
    void UpdateBalance(ContractLine pContractLine, ContractLineBalance pBalance, Contract contract);
    void SetQuantityAndAmount(ContractLineBalance pBalance);
    void UpdateContractLine(ContractLine pContractLine, ContractLineBalance pBalance);
}
