/*
 * Installment operations on a contract line: saving a list, comparing a total against the line's
 * balance in either direction, creating an additive for a value, allowing billing of one
 * installment, adding an installment, and checking whether an open installment exists.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces {
    using ContractOne.DI.Contracts.Billings.Domain;
    using System.Collections.Generic;

    public interface IInstallmentParticipationService {

        void SaveInstallments(List<Installment> installmentList);

        bool InstallmentDocTotalBiggerThenBalance(decimal docTotal, ContractLine contractLine);

        bool InstallmentDocTotalLessThanBalance(decimal docTotal, ContractLine contractLine);

        /// <summary>
        /// baseValue defaults to zero when a caller leaves it out.
        /// </summary>
        void CreateAdditive(decimal additiveValue, ContractLine contractLine, decimal baseValue = 0);

        /// <summary>
        /// cancelInstallmentsRemaining defaults to false when a caller leaves it out.
        /// </summary>
        void AllowBill(Installment installment, ContractLine contractLine, bool cancelInstallmentsRemaining = false);

        void SetFieldsInstallment(int contractLineId);

        void ValidIfInsertNewInstallment(ContractLine contractLine);

        void AddInstallment(Installment installment, int contractLineId);

        void SetPriceUnitApportionment(decimal installmentDoctotal, ContractLine line);

        bool CheckIfExistInstallmentOpen(int contractLineId);
    }
}
