/*
 * Coordinates installments with their contract line. It saves changed installments and checks an
 * installment total against the line balance, covering any excess with a contract additive. It
 * also spreads a unit price across the line's apportionments and adds new installments while
 * keeping the line's InstallmentsTotal counter in step. AllowBill is the main path: it runs the
 * additive, unit price and AllowBilling steps inside one transaction scope and one connection
 * transaction. Records come from DBContractOne, and additives go to the injected
 * IContractAdditiveService.
 */
using System;
using System.Data.Common;
using System.Linq;
using Obberel.DI;
using System.Collections.Generic;
using ContractOne.Common.Enums;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.Common;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Interfaces;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class InstallmentParticipationService : IInstallmentParticipationService
    {
        private readonly IContractAdditiveService _contractAdditiveService;

        public InstallmentParticipationService(IContractAdditiveService contractAdditiveService)
        {
            _contractAdditiveService = contractAdditiveService;
        }

        public void SaveInstallments(List<Installment> installmentList)
        {
            // Only installments whose StateRecord is Updated are written; any other state is
            // skipped, and an empty list does nothing.
            foreach (var installment in installmentList.Where(c => c.StateRecord == eState.Updated))
                installment.Update();
        }

        /// <summary>
        /// Strictly greater: a total equal to LineTotalBalance is false here and in
        /// InstallmentDocTotalLessThanBalance, so equality calls for no additive.
        /// </summary>
        public bool InstallmentDocTotalBiggerThenBalance(decimal docTotal, ContractLine contractLine)
        {
            return docTotal > contractLine.LineTotalBalance;
        }

        public bool InstallmentDocTotalLessThanBalance(decimal docTotal, ContractLine contractLine)
        {
            return docTotal < contractLine.LineTotalBalance;
        }

        public void CreateAdditive(decimal additiveValue, ContractLine contractLine, decimal baseValue = 0)
        {
            // A nonzero baseValue is accepted only when the line has no balance left; the default
            // 0 skips this check.
            if (baseValue != decimal.Zero
                && contractLine.LineTotalBalance != decimal.Zero)
                throw new Exception("Só é permitido criar nova parcela, para contratos sem saldo");

            var additive = DBContractOne.CreateObject<ContractAdditive>();

            // Percent and quantity are both derived from the line's current LineTotal and the
            // extra value, then copied into the additive by FillByContractAndLine.
            var percentToLine = additive.CalcPercentValue(contractLine.LineTotal + additiveValue, contractLine.LineTotal);

            var quantity = additive.CalcQuantity(contractLine, contractLine.LineTotal, contractLine.Quantity,
                additiveValue);

            additive.FillByContractAndLine(contractLine, percentToLine, quantity, additiveValue, baseValue);
            _contractAdditiveService.Add(additive);
        }

        /// <summary>
        /// The steps run in order inside both scopes: the additive first, then the unit price, then
        /// AllowBilling. An exception at any step skips both connTrans.Commit and
        /// transaction.Complete.
        /// </summary>
        public void AllowBill(Installment installment, ContractLine contractLine, bool cancelInstallmentsRemaining = false)
        {
            using (var transaction = TransManager.GetTrans("default", true))
            {
                using (var connTrans = new ConnTrans())
                {
                    if (InstallmentDocTotalBiggerThenBalance(installment.DocTotal, contractLine))
                    {
                        // Example: a DocTotal of 120 against a LineTotalBalance of 100 gives an
                        // additive of 20, so the line can absorb the whole installment.
                        var additiveValue = installment.DocTotal - contractLine.LineTotalBalance;
                        CreateAdditive(additiveValue, contractLine);
                    }

                    // A line with a zero unit price has its apportionments priced from the
                    // installment total divided over the line quantity.
                    if (contractLine.PriceUnit == 0)
                        SetPriceUnitApportionment(installment.DocTotal, contractLine);

                    installment.AllowBilling(cancelInstallmentsRemaining);

                    // The connection commit comes before the outer scope completes; Complete is
                    // reached only if Commit returns.
                    connTrans.Commit();
                }

                transaction.Complete();
            }
        }

        /// <summary>
        /// Validation runs before anything is written, so a rejected line gets no new installment
        /// and no counter change. The new installment starts with DocTotal and MinimumValue at 0,
        /// and its customer and currency are copied from the contract.
        /// </summary>
        public void SetFieldsInstallment(int contractLineId)
        {
            var installment = DBContractOne.CreateObject<Installment>();
            var contractLine = DBContractOne.GetByKey<ContractLine>(contractLineId, "Linha do contrato");

            ValidIfInsertNewInstallment(contractLine);

            var contract = DBContractOne.GetByKey<Contract>(contractLine.ContractId);

            installment.FillByContractLine(contractLine);
            installment.CardCode = contract.CardCode;
            installment.CardName = contract.CardName;
            installment.ContractId = contractLine.ContractId;
            installment.ContractLineId = contractLine.Id;
            installment.Currency = contract.Currency;
            installment.MinimumValue = installment.DocTotal = 0;
            installment.Add();

            // Each installment added here bumps the line's counter by one, as AddInstallment also
            // does.
            contractLine.InstallmentsTotal++;
            contractLine.Update();
        }

        public void ValidIfInsertNewInstallment(ContractLine contractLine)
        {
            var installmentOnDatabase = DBContractOne.CreateObject<Installment>().GetByContractLine(contractLine.Id);

            // Any open installment blocks a new one, whatever the balance.
            if (installmentOnDatabase.Exists(c => c.IsOpen))
                throw new Exception("Existe parcela com status em Aberto.");

            // Open installments were already rejected above, so in effect this refuses a new
            // installment when the balance is nonzero and any installment is canceled.
            if (contractLine.LineTotalBalance != decimal.Zero
                && installmentOnDatabase.Any(c => c.IsOpen || c.IsCanceled))
                throw new Exception("Só é possível adicionar nova parcela com saldo do contrato zerado.");
        }

        /// <summary>
        /// Unlike SetFieldsInstallment, this adds the caller's installment as it is, with no
        /// ValidIfInsertNewInstallment check.
        /// </summary>
        public void AddInstallment(Installment installment, int contractLineId)
        {
            var contractLine = DBContractOne.GetByKey<ContractLine>(contractLineId, "Linha do contrato");

            installment.Add();

            contractLine.InstallmentsTotal++;
            contractLine.Update();
        }

        public void SetPriceUnitApportionment(decimal installmentDoctotal, ContractLine line)
        {
            var quantity = line.Quantity;

            // Example: a DocTotal of 300 and a Quantity of 3 give a unit price of 100. With a
            // Quantity of 0, the whole 300 becomes the unit price instead of being divided by
            // zero.
            var priceUnit = quantity != decimal.Zero ? installmentDoctotal / line.Quantity : installmentDoctotal;

            var apportionments = DBContractOne.GetAll<Apportionment>(
                new KeyValuePair<string, object>(Apportionment.FieldsName.ContractLineId, line.Id)
                );

            // Every apportionment row of the line gets the same unit price and is updated one at a
            // time; a line with none changes nothing.
            foreach (var apportionment in apportionments)
            {
                apportionment.PriceUnit = priceUnit;
                apportionment.Update();
            }
        }

        public bool CheckIfExistInstallmentOpen(int contractLineId)
        {
            var installments = DBContractOne.GetAll<Installment>(
                    new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId, contractLineId),
                    new KeyValuePair<string, object>(Installment.FieldsName.InstallmentStatusId, InstallmentStatusEnum.Open));

            // True only when more than one open installment exists; with exactly one, the result
            // is false.
            return installments.Count > 1;
        }
    }
}
