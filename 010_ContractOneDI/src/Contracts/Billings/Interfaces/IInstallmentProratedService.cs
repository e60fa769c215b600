/*
 * Builds prorated installments from plain installments or from additive installments, and sets the
 * last prorated total from a base value, an end or start date and a month count. It also maps a
 * recurrence type to a month count.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces {
    using ContractOne.DI.Contracts.Additivies;
    using ContractOne.DI.Contracts.Billings.Domain;
    using System;
    using System.Collections.Generic;
    public interface IInstallmentProratedService {
        List<InstallmentProrated> CreateInstProrateds(List<Installment> installments);
        List<InstallmentProrated> CreateInstProrateds(List<InstallmentContractAdditive> installments);
        void SetLastProratedDocTotalFromDateEnd(List<InstallmentProrated> instProrateds, decimal baseValue, DateTime dateEnd, int monthQtd);
        void SetLastProratedDocTotalFromDateStart(List<InstallmentProrated> instProrateds, decimal baseValue, DateTime datestart, int monthQtd);
        /// <summary>
        /// Aliases such as Quarterly and Trimester share one value, so they always map to the same
        /// count.
        /// </summary>
        int GetMonthsQtdByRecurrence(RecurrenceTypeEnum recurrenceTypeEnum);
    }
}
