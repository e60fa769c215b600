/*
 * Builds a list of discount installments, one per month and each carrying the full given value,
 * starting from the first due date. If a contract conclusion date is given, the whole call fails
 * when any installment falls due after it.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts
{
    public class ContractDiscountInstallment
    {
        /// <summary>
        /// Each line gets the same discValue; the amount is not split. A quantity of 0 or less
        /// returns an empty list. Example: 3 installments from Jan 31 fall due on Jan 31, the last
        /// day of February and Mar 31, because each date is offset from the original dueDate and
        /// AddMonths clamps to the month's length.
        /// </summary>
        public static List<ContractDiscountLine> GetInstallments(int quantity, decimal discValue, DateTime dueDate, int discountGroupId = 0, DateTime? dateContractConclusion = null)
        {
            var contractDiscounts = new List<ContractDiscountLine>();

            for (int i = 1; i <= quantity; i++)
            {
                var contractDiscount = new ContractDiscountLine();

                contractDiscount.InstallmentId = i;
                contractDiscount.DiscValue = discValue;
                contractDiscount.TypeValueEnum = TypeValueEnum.Value;
                contractDiscount.DiscountGroupId = discountGroupId;
                contractDiscount.DueDate = i == 1 ? dueDate : dueDate.AddMonths(i - 1);
                contractDiscounts.Add(contractDiscount);
            }

            if (dateContractConclusion != null) CheckContractConclusionForInstallment(contractDiscounts, dateContractConclusion);

            return contractDiscounts;
        }

        private static void CheckContractConclusionForInstallment(List<ContractDiscountLine> contractDiscounts, DateTime? dateContractConclusion)
        {
            foreach (var contractDiscount in contractDiscounts)
            {
                // The due date's date part is compared with the conclusion value including its
                // time, and the first installment after it aborts the call, so no list is
                // returned.
                if (contractDiscount.DueDate.Date > dateContractConclusion)
                    throw new Exception("O vencimento da parcela {0} não pode ser superior a data de conclusão {1}".i18n(contractDiscount.DueDate.Date, dateContractConclusion));
            }
        }
    }
}
