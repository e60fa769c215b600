/*
 * Installment operations: listing a line's installments in one status, and computing a date from a
 * base date, a billing month and a day. It also checks status, changes a document total and
 * carries value changes over to other installments. Finally it builds an open-installment filter
 * and runs checks before totals change.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces {
    using ContractOne.DI.Contracts.Billings.Domain;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    public interface IInstallmentService {
        List<Installment> GetInstallments(int contractLineId, InstallmentStatusEnum status);
        DateTime GetDateByBillingMonth(DateTime dateBase, BillingMonthEnum billMonthEnum, int dayOfMonth);

        bool IsStatusEqual(int installmentId, InstallmentStatusEnum status);

        void ChangeDocTotal(decimal newValue, Installment installment);

        void RefreshDocTotalOfInstallments(List<Installment> installmentsToUpdateDocTotal, Installment changedInstallment, decimal newValue);
        void RefreshDocTotalOfInstallments(List<Installment> installments, Contract contract, ContractLine contractLine, decimal diffOfValue);
        void RefreshDocTotalOfInstallments(Installment changedInstallment, decimal newValue);
        void RefreshDocTotalOfInstallments(Contract contract, ContractLine contractLine, List<Installment> installments, Installment changedInstallment, decimal oldValue);
        /// <summary>
        /// Because the filter is an expression tree, it can be handed to a LINQ query provider or
        /// compiled for in-memory filtering.
        /// </summary>
        Expression<Func<Installment, bool>> GetOpenInstallments(Installment changedInstallment);

        System.Collections.Generic.Dictionary<object, string> GetDefaultReasonPlaceEnumDictionary();
        void ValidationsToUpdateInstallmentsDocTotal(Contract contract, ContractLine contractLine);
        void ValidationsToUpdateInstallmentsDocTotal(List<Installment> installments, decimal newValue);
    }
}
