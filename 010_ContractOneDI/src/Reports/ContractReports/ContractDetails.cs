/*
 * Holds one contract line for a report as plain settable properties: item, unit price, quantity
 * and line total, tax figures, installments and due-date base, delivered flag, remaining quantity
 * and value balances, and the texts for measurement, billing, recurrence, warehouse, project and
 * usage. The nested FieldsName struct gives string keys for seven of these properties.
 */
using System;
using ContractOne.DI.Reports.Interfaces;

namespace ContractOne.DI.Reports.ContractReports
{
    public class ContractDetails : IReportModel
    {
        public int ContractLineId { get; set; }
        public int ContractId { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public decimal PriceUnit { get; set; }
        public decimal Quantity { get; set; }
        public decimal LineTotal { get; set; }
        public int InstallmentsTotal { get; set; }
        /// <summary>
        /// Nullable, so a line may carry no due-date base; BirthdayDate below works the same way.
        /// </summary>
        public DateTime? DueDateBase { get; set; }
        public DateTime? BirthdayDate { get; set; }
        public decimal TaxRate { get; set; }
        public decimal TaxBase { get; set; }
        public decimal TaxCalcBase { get; set; }
        public decimal QuantityHired { get; set; }
        public int QuotationLineNum { get; set; }
        public bool Delivered { get; set; }
        public decimal QuantityBalance { get; set; }
        public decimal LineTotalBalance { get; set; }
        public string MeasurementDesc { get; set; }
        public string BillingType { get; set; }
        public string RecurrenceType { get; set; }
        public string WhsName { get; set; }
        public string PrjName { get; set; }
        public string Usage { get; set; }

        /// <summary>
        /// Each static readonly string equals the name of the property it is named after;
        /// properties not listed here, such as PriceUnit or TaxRate, have no key.
        /// </summary>
        public struct FieldsName
		{
			public static readonly string ContractLineId = "ContractLineId";
            public static readonly string MeasurementDesc = "MeasurementDesc";
            public static readonly string BillingType = "BillingType";
            public static readonly string RecurrenceType = "RecurrenceType";
            public static readonly string PrjName = "PrjName";
            public static readonly string WhsName = "WhsName";
            public static readonly string Usage = "Usage";
        }
    }
}
