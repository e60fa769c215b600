/*
 * Keeps the running balance of contract discount lines. A deduction builds a new entry and points
 * it at its source. It then sets the out amount, adds it to the previous balance of the same line,
 * validates and stores it, and copies the result onto the ContractDiscount's DiscBalance.
 * CheckifExistsEnoughBalance is a separate guard that compares a measurement's discount value with
 * the last balance; Deduct does not call it.
 */
namespace ContractOne.Domain.Contracts.ContractLineBalances
{
    using System;
    using ContractDiscounts;
    using Exceptions;
    using Measurements.MeasurementDiscounts;

    public class ContractDiscountLineBalanceService : IContractDiscountLineBalanceService
    {
        #region Fields

        private readonly IContractDiscountLineBalanceRepository _contractDiscountLineBalanceRepository;
        private readonly IContractDiscountService _contractDiscountService;

        #endregion

        #region Constructors

        public ContractDiscountLineBalanceService(
            IContractDiscountLineBalanceRepository contractDiscountLineBalanceRepository,
            IContractDiscountService contractDiscountService)
        {
            _contractDiscountLineBalanceRepository = contractDiscountLineBalanceRepository;
            _contractDiscountService = contractDiscountService;
        }

        #endregion

        #region Methods

        public ContractDiscountLineBalance Get(int id)
        {
            return _contractDiscountLineBalanceRepository.Get(id);
        }

        public ContractDiscountLineBalance GetLastDiscountBalanceByDiscountLineId(int contractDiscountLineId)
        {
            var balance = _contractDiscountLineBalanceRepository.GetLastDiscountBalanceByDiscountLineId(contractDiscountLineId);
            // With no prior entry a zero-amount placeholder is returned, so callers can add to it
            // without a null check.
            return balance ?? new ContractDiscountLineBalance { Amount = decimal.Zero };
        }

        public void Add(ContractDiscountLineBalance contractDiscountLineBalance)
        {
            // Validation runs before the write, so a rejected entry is never stored; Update skips
            // validation.
            contractDiscountLineBalance.Validate();
            _contractDiscountLineBalanceRepository.Add(contractDiscountLineBalance);
        }

        public void Update(ContractDiscountLineBalance contractDiscountLineBalance)
        {
            _contractDiscountLineBalanceRepository.Update(contractDiscountLineBalance);
        }

        /// <summary>
        /// Points the entry at a measurement, with BaseId set to the measurement id. A
        /// ContractDiscountId of 0 is copied as is, and Validate accepts that for this base type.
        /// </summary>
        public void SetDiscountBalanceReferences(MeasurementDiscount pMeasurementDiscount, ContractDiscountLineBalance pDiscountLineBalance)
        {
            pDiscountLineBalance.ContractDiscountLineId = pMeasurementDiscount.ContractDiscountId;
            pDiscountLineBalance.BaseTypeEnum = BalanceLineTypeEnum.Measurement;
            pDiscountLineBalance.BaseId = pMeasurementDiscount.MeasurementId;
        }

        public void SetDiscountBalanceReferences(ContractDiscount pContractDiscount, ContractDiscountLineBalance pDiscountLineBalance)
        {
            pDiscountLineBalance.ContractDiscountLineId = pContractDiscount.Id;
            pDiscountLineBalance.BaseTypeEnum = BalanceLineTypeEnum.Contract;
            pDiscountLineBalance.BaseId = pContractDiscount.ContractId;
        }

        public void SetAmount(ContractDiscountLineBalance pDiscountBalance)
        {
            var lastBalance = GetLastDiscountBalanceByDiscountLineId(pDiscountBalance.ContractDiscountLineId);
            // Running balance: with a last Amount of 100, AmountIn 0 and AmountOut 30, the new
            // Amount is 70. The last entry is read before this one is added, so the order in
            // UpdateBalance matters.
            pDiscountBalance.Amount = lastBalance.Amount + pDiscountBalance.AmountIn - pDiscountBalance.AmountOut;
        }

        public void UpdateContractDiscount(ContractDiscount pContractDiscount, ContractDiscountLineBalance pDiscountBalance)
        {
            pContractDiscount.DiscBalance = pDiscountBalance.Amount;
            _contractDiscountService.Update(pContractDiscount);
        }

        public void UpdateBalance(ContractDiscount pContractDiscount, ContractDiscountLineBalance pDiscountBalance)
        {
            // If Add throws during validation, DiscBalance on the ContractDiscount is left
            // unchanged.
            SetAmount(pDiscountBalance);
            Add(pDiscountBalance);
            UpdateContractDiscount(pContractDiscount, pDiscountBalance);
        }

        public void DeductedBalance(ContractDiscount pContractDiscount, ContractDiscountLineBalance pBalance, decimal pAmount)
        {
            pBalance.AmountIn = decimal.Zero;
            pBalance.AmountOut = pAmount;
            UpdateBalance(pContractDiscount, pBalance);
        }

        public void CheckifExistsEnoughBalance(MeasurementDiscount pMeasurementDiscount)
        {
            // No linked contract discount means there is no balance to check.
            if (pMeasurementDiscount.ContractDiscountId == 0)
            {
                return;
            }

            var balance = GetLastDiscountBalanceByDiscountLineId(pMeasurementDiscount.ContractDiscountId);
            // Equal values pass: a balance of 50 allows a discount of 50, while 50.01 throws.
            if (balance.Amount < pMeasurementDiscount.GetDiscValue())
            {
                throw new DiscountExceedsBalanceException(pMeasurementDiscount.Description, pMeasurementDiscount.GetDiscValue(), balance.Amount);
            }
        }

        public void Deduct(MeasurementDiscount pMeasurementDiscount, DateTime serverDate)
        {
            // DateAdd comes from the caller's server date, not the local clock.
            var contractDiscountLineBalance = new ContractDiscountLineBalance { DateAdd = serverDate };
            var contractDIscount = _contractDiscountService.Get(pMeasurementDiscount.ContractDiscountId);
            SetDiscountBalanceReferences(pMeasurementDiscount, contractDiscountLineBalance);
            // The full discount value is taken out as AmountOut, with AmountIn zero.
            DeductedBalance(contractDIscount, contractDiscountLineBalance, pMeasurementDiscount.GetDiscValue());
        }
        #endregion
    }
}
