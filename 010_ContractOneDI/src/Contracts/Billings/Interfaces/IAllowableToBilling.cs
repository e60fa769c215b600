/*
 * Describes an item that can be allowed to billing. It carries ids, a card code, a due date and a
 * service billing to process, and it offers changes to its due date and its billing date.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Settings;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface IAllowableToBilling {

        void AllowBilling(Setting setting, BillingCalculationProcess billCalcProcess);
        void AllowBilling(bool cancelInstallments);
        /// <summary>
        /// Takes other items of this same interface, so that one call receives several items under
        /// a single setting.
        /// </summary>
        void AllowBilling(IEnumerable<IAllowableToBilling> billings, Setting setting, bool usePartnerFromMeasurement);
        int Id { get; set; }
        int ContractId { get; set; }
        int MeasurementId { get; set; }
        string CardCode { get; set; }
        DateTime DueDate { get; set; }
        void ChangeDueDate(DateTime newDueDate);
        void ChangeDateBilling(DateTime newDueDate);
        ServiceBilling ServiceBillingToProcess { get; set; }
    }
}
