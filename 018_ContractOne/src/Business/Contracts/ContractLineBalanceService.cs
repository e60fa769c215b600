/*
 * Keeps a running balance ledger for each contract line. A contract line, an additive or a
 * disagreement each add a new ContractLineBalance entry, and its cumulative totals are copied back
 * onto the line. Every Append path first sets the reference fields and picks the in-values, then
 * calls AppendBalance. AppendBalance sets the in-values and zeroes the out-values, and
 * UpdateBalance works out the cumulative Quantity and Amount. UpdateBalance saves the entry before
 * UpdateContractLine writes the totals to the line. The cumulative values are the entry with the
 * highest Id plus in minus out. While the contract is pending approval, the entry's own in-values
 * are used instead.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Common.Verifications;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;

namespace ContractOne.Business.Contracts
{
    public class ContractLineBalanceService : IContractLineBalanceService
    {
        private readonly IContractLineRepository _contractLineRepository;
        private readonly IContractService _contractService;
        private readonly IContractLineBalanceRepository _contractLineBalanceRepository;
        public ContractLineBalanceService(IContractLineRepository contractLineRepository, IContractService contractService, IContractLineBalanceRepository contractLineBalanceRepository)
        {
            _contractLineRepository = contractLineRepository;
            _contractService = contractService;
            _contractLineBalanceRepository = contractLineBalanceRepository;
        }

        /// <summary>
        /// An additive with ContractId 0 does nothing: no entry is saved and the line is not
        /// updated.
        /// </summary>
        public void Append(ContractAdditiveLine contractAdditiveService, ContractLine contractLine)
        {
            var ContractLineBalance = new ContractLineBalance();
            ContractLineBalance.BaseTypeEnum = BalanceLineTypeEnum.Additive;

            if (contractAdditiveService.ContractId != 0)
            {
                SetBalanceReference(contractAdditiveService, ContractLineBalance);

                decimal quantity = default;
                decimal amount = default;

                // Service additives add their own quantity and line total. Participation or
                // price-guarantee additives use the new balances.
                if (contractAdditiveService.TypeEnum == ContractAdditiveTypeEnum.Service)
                {
                    quantity = contractAdditiveService.AdditiveQuantity;
                    amount = contractAdditiveService.AdditiveLineTotal;
                }
                else if (contractAdditiveService.IsAdditiveByParticipation() || contractAdditiveService.LineProcessTypeEnum == LineProcessTypeEnum.PriceGuarantee)
                {
                    quantity = contractAdditiveService.AdditiveNewQuantityBalance;
                    amount = contractAdditiveService.AdditiveNewTotalBalance;
                }
                else
                {
                    // Other additives record only the change in amount, with quantity 0. For
                    // example, a new total of 1500 against a current balance of 1200 gives
                    // AmountIn 300.
                    amount = contractAdditiveService.AdditiveNewTotalBalance - contractAdditiveService.LineTotalBalance;
                }

                AppendBalance(contractLine, ContractLineBalance, quantity, amount);
            }
        }

        /// <summary>
        /// BaseId points to the additive, BaseLineId to the additive line itself, and
        /// ContractLineId to the contract line whose balance changes.
        /// </summary>
        private void SetBalanceReference(ContractAdditiveLine contractAdditiveLine, ContractLineBalance balance)
        {
            balance.ContractLineId = contractAdditiveLine.ContractLineId;
            balance.BaseTypeEnum = BalanceLineTypeEnum.Additive;
            balance.BaseId = contractAdditiveLine.ContractAdditiveId;
            balance.BaseLineId = contractAdditiveLine.Id;
        }
        /// <summary>
        /// This is the shared path for every Append method, so each entry gets the same out-value
        /// reset, date and persistence steps.
        /// </summary>
        public void AppendBalance(ContractLine pContractLine, ContractLineBalance pBalance, decimal pQuantity, decimal pAmount)
        {
            SetQuantityInAndAmountIn(pBalance, pQuantity, pAmount);
            UpdateBalance(pContractLine, pBalance);
        }
        /// <summary>
        /// Out-values are always zero here, so entries made by this service only add. DateAdd uses
        /// the local clock.
        /// </summary>
        private void SetQuantityInAndAmountIn(ContractLineBalance pBalance, decimal pQuantity, decimal pAmount)
        {
            pBalance.QuantityIn = pQuantity;
            pBalance.QuantityOut = decimal.Zero;
            pBalance.AmountIn = pAmount;
            pBalance.AmountOut = decimal.Zero;
            pBalance.DateAdd = DateTime.Now;
        }

        /// <summary>
        /// The contract is loaded on every call. While it is pending approval, the entry does not
        /// build on earlier ones. For example, with a previous Amount of 100 and AmountIn 40,
        /// Amount is 40 while pending and 140 otherwise. The entry is added before the line is
        /// updated.
        /// </summary>
        public void UpdateBalance(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            if (_contractService.GetByKey(pContractLine.ContractId).ContractStatusEnum == ContractStatusEnum.PendingApproval)
            {
                pBalance.Quantity = pBalance.QuantityIn;
                pBalance.Amount = pBalance.AmountIn;
            }
            else
            {
                SetQuantityAndAmount(pBalance);
            }
            _contractLineBalanceRepository.Add(pBalance);
            UpdateContractLine(pContractLine, pBalance);
        }

        /// <summary>
        /// Example: a last entry with Quantity 10, plus QuantityIn 5 and QuantityOut 0, gives
        /// Quantity 15. This must run before the new entry is added, or the new entry would be read
        /// as the last one.
        /// </summary>
        public void SetQuantityAndAmount(ContractLineBalance pBalance)
        {
            var contractLastBalance = GetLastByContractLine(pBalance.ContractLineId);
            pBalance.Quantity = contractLastBalance.Quantity + pBalance.QuantityIn - pBalance.QuantityOut;
            pBalance.Amount = contractLastBalance.Amount + pBalance.AmountIn - pBalance.AmountOut;
        }
        /// <summary>
        /// "Last" means the highest Id, not the latest DateAdd. With no entries, a zero entry is
        /// returned, so the first real entry's balance equals its in-values. The ordered query is
        /// enumerated twice, once by Count and once by Last.
        /// </summary>
        public ContractLineBalance GetLastByContractLine(int pContractLineId)
        {
             var contractBalances = _contractLineBalanceRepository.GetContracLineBalancesByContractLineId(pContractLineId).OrderBy(pC => pC.Id);
            if (!Verify.IsNullOrZero(contractBalances.Count()))
            {
                return contractBalances.Last();    
            }
            return new ContractLineBalance() 
            {
                 Amount = decimal.Zero,
                 Quantity = decimal.Zero,
            };
        }

        /// <summary>
        /// The line's QuantityBalance and LineTotalBalance always mirror the newest entry's
        /// cumulative values.
        /// </summary>
        public void UpdateContractLine(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            pContractLine.QuantityBalance = pBalance.Quantity;
            pContractLine.LineTotalBalance = pBalance.Amount;
            _contractLineRepository.Update(pContractLine);
        }

        /// <summary>
        /// If the contract line is not found, nothing is recorded. The disagreement's balance
        /// quantity and amount become the in-values. BaseLineId is left unset.
        /// </summary>
        public void AppendDisagreementContract(DisagreementContractLine disagreementContractLine)
        {
            var ContractLineBalance = new ContractLineBalance();
            var contractLine = _contractLineRepository.GetByKey(disagreementContractLine.ContractLineId);

            if (contractLine != null)
            {
                SetBalanceReferenceContractLine(disagreementContractLine, ContractLineBalance);
                AppendBalance(contractLine, ContractLineBalance, disagreementContractLine.BalanceDisContQuantity, disagreementContractLine.BalanceDisCont);
            }
        }

        public void SetBalanceReferenceContractLine(DisagreementContractLine pDisagreementContractLine, ContractLineBalance pBalance)
        {
            pBalance.ContractLineId = pDisagreementContractLine.ContractLineId;
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.Dissolution;
            pBalance.BaseId = pDisagreementContractLine.DisagreementContractId;
        }

        /// <summary>
        /// This records the opening entry for a line. The reference starts as Contract and is
        /// switched to the additive when the line came from one. BaseLineId stays the line's own
        /// Id.
        /// </summary>
        public void Append(ContractLine contractLine)
        {
            var balance = new ContractLineBalance();
            SetBalanceReference(contractLine, balance);
          
            if (contractLine.SourceEnum == LineSourceNum.Additive)
            {
                balance.BaseTypeEnum = BalanceLineTypeEnum.Additive;
                balance.BaseId = contractLine.ContractAdditiveId;
            }

            // Billing by line value multiplies by the instalments: quantity 2, line total 500 and
            // 12 instalments give 24 and 6000. Billing by calculation opens at zero. Any other
            // billing uses the plain quantity and total.
            if (contractLine.IsBillingByLineValue())
            {
                AppendBalance(contractLine, balance, contractLine.Quantity * contractLine.InstallmentsTotal, contractLine.LineTotal * contractLine.InstallmentsTotal);
            }
            else if (contractLine.IsBillingByCalculation())
            {
                AppendBalance(contractLine, balance, 0, 0);
            }
            else
            {
                AppendBalance(contractLine, balance, contractLine.Quantity, contractLine.LineTotal);
            }
        }

        public static void SetBalanceReference(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            pBalance.ContractLineId = pContractLine.Id;
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.Contract;
            pBalance.BaseId = pContractLine.ContractId;
            pBalance.BaseLineId = pContractLine.Id;
        }
    }
}
