/*
 * Keeps the running quantity and amount balance of contract lines. Deducted turns a measured
 * measurement line into a new out entry. It subtracts the outs from the previous entry's totals,
 * stores the entry and writes the result onto the ContractLine. CheckifExistsEnoughBalance is a
 * guard: a shortfall within the setting's tolerance is absorbed by setting the last balance
 * quantity to the measured one, and a larger one throws. No entry here is validated before it is
 * stored.
 */
using ContractOne.Common.Localizations;
namespace ContractOne.Domain.Contracts.ContractLineBalances
{
    using System;
    using System.Collections.Generic;
    using ContractLines;
    using Measurements.MeasurementLines;
    using Settings;

    public class ContractLineBalanceService : IContractLineBalanceService
    {
        #region Fields

        private readonly IContractLineBalanceRepository _contractLineBalanceRepository;
        private readonly IContractLineService _contractLineService;

        #endregion

        #region Constructors

        public ContractLineBalanceService(IContractLineBalanceRepository contractLineBalanceRepository, IContractLineService contractLineService)
        {
            _contractLineBalanceRepository = contractLineBalanceRepository;
            _contractLineService = contractLineService;
        }

        #endregion

        #region Methods

        public ContractLineBalance Get(int id) => _contractLineBalanceRepository.Get(id);

        public ContractLineBalance GetLastByContractLine(int contractLineId)
        {
            var balance = _contractLineBalanceRepository.GetLastByContractLine(contractLineId);
            // With no prior entry, a zero placeholder with Id 0 is returned. CorrectQuantity may
            // then add it as a new entry.
            return balance ?? new ContractLineBalance { Amount = decimal.Zero, Quantity = decimal.Zero };
        }

        public List<ContractLineBalance> GetContracLineBalances(int contractId) => _contractLineBalanceRepository.GetContracLineBalances(contractId);

        public void Add(ContractLineBalance contractLineBalance) => _contractLineBalanceRepository.Add(contractLineBalance);

        public void Update(ContractLineBalance contractLineBalance) => _contractLineBalanceRepository.Update(contractLineBalance);

        public void CheckifExistsEnoughBalance(MeasurementLine measurementLine, Setting setting)
        {
            var balance = GetLastByContractLine(measurementLine.ContractLineId);
            var quantityMsr = measurementLine.GeMeasuredQuantity();
            // Only a measured quantity above the last balance, compared at six decimal places,
            // goes on to CorrectQuantity; otherwise nothing changes.
            if (balance.Quantity < decimal.Round(quantityMsr, 6))
            {
                CorrectQuantity(measurementLine, quantityMsr, balance, setting);
            }
        }

        public void CorrectQuantity(
            MeasurementLine pMeasurementLine,
            decimal quantityMsr,
            ContractLineBalance contractLineBalance,
            Setting setting)
        {
            var limitToConsiderCorrectionInQuantity = setting.ValueToConsiderLowOfDecimalQuantity;

            // Worked example: balance 9.9999, tolerance 0.001 and measured 10 give 10.0009 >= 10,
            // so Quantity becomes 10 and QtdBeforeCorrection 9.9999; measured 10.5 throws. Only
            // Quantity changes, Amount stays, and the unrounded measured value is stored.
            if (contractLineBalance.Quantity + limitToConsiderCorrectionInQuantity >= decimal.Round(quantityMsr, 6))
            {
                contractLineBalance.QtdBeforeCorrection = contractLineBalance.Quantity;
                contractLineBalance.Quantity = quantityMsr;
                // The placeholder is given the measurement line's contract line before it is
                // added; a real last entry is overwritten in place by Update.
                if (contractLineBalance.ContractLineId == 0)
                {
                    contractLineBalance.ContractLineId = pMeasurementLine.ContractLineId;
                    Add(contractLineBalance);
                }
                else
                {
                    Update(contractLineBalance);
                }
            }
            else
            {
                throw new Exception(
                    "Não há saldo (quantidade) suficiente para o item [{0}-{1}]".i18n(pMeasurementLine.ItemCode, pMeasurementLine.ItemName)
                );
            }
        }

        public void Deducted(MeasurementLine pMeasurementLine, Contract contract, DateTime serverDate)
        {
            // Lines that IsMeasured rejects add no balance entry and leave the contract line
            // untouched.
            if (!pMeasurementLine.IsMeasured())
            {
                return;
            }

            var contractLineBalance = new ContractLineBalance { DateAdd = serverDate };
            var contractLine = _contractLineService.Get(pMeasurementLine.ContractLineId);
            SetBalanceReference(pMeasurementLine, contractLineBalance, contractLine);
            DeductedBalance(contractLine, contractLineBalance, pMeasurementLine.GeMeasuredQuantity(), pMeasurementLine.MeasurementTotal, contract);
        }

        public void SetBalanceReference(MeasurementLine pMeasurement, ContractLineBalance pBalance, ContractLine contractLine)
        {
            pBalance.ContractLineId = pMeasurement.ContractLineId;

            // Billing lines are tagged Billing and all others Measurement; both kinds point at the
            // same measurement and measurement line.
            if (contractLine.IsToBilling())
            {
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Billing;
            }
            else
            {
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Measurement;
            }

            pBalance.BaseId = pMeasurement.MeasurementId;
            pBalance.BaseLineId = pMeasurement.Id;
        }

        public void DeductedBalance(ContractLine pContractLine, ContractLineBalance pBalance, decimal pQuantity, decimal pAmount, Contract contract)
        {
            pBalance.QuantityIn = decimal.Zero;
            pBalance.QuantityOut = pQuantity;
            pBalance.AmountIn = decimal.Zero;
            pBalance.AmountOut = pAmount;
            UpdateBalance(pContractLine, pBalance, contract);
        }

        public void UpdateBalance(ContractLine pContractLine, ContractLineBalance pBalance, Contract contract)
        {
            // For a contract pending approval the totals are just the ins and the last entry is
            // not read. Coming from DeductedBalance, whose ins are zero, this writes 0 as Quantity
            // and Amount to the entry and to the contract line.
            if (contract.IsPendingApproval())
            {
                pBalance.Quantity = pBalance.QuantityIn;
                pBalance.Amount = pBalance.AmountIn;
            }
            else
            {
                SetQuantityAndAmount(pBalance);
            }

            // Add runs before UpdateContractLine, so the stored entry and the ContractLine totals
            // match only if both calls succeed.
            Add(pBalance);
            UpdateContractLine(pContractLine, pBalance);
        }

        public void SetQuantityAndAmount(ContractLineBalance pBalance)
        {
            var lastBalance = GetLastByContractLine(pBalance.ContractLineId);
            // Example: a last entry of quantity 100 and amount 5000, with QuantityOut 10 and
            // AmountOut 500, gives 90 and 4500. The last entry is read before this one is added.
            pBalance.Quantity = lastBalance.Quantity + pBalance.QuantityIn - pBalance.QuantityOut;
            pBalance.Amount = lastBalance.Amount + pBalance.AmountIn - pBalance.AmountOut;
        }

        public void UpdateContractLine(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            // Copies the entry's running totals onto the ContractLine and saves it.
            pContractLine.QuantityBalance = pBalance.Quantity;
            pContractLine.LineTotalBalance = pBalance.Amount;
            _contractLineService.Update(pContractLine);
        }
        #endregion
    }
}
