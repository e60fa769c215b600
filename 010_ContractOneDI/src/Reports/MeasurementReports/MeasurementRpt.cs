/*
 * Holds one flat record of contract and measurement values as plain settable properties and
 * implements IReportModel. It does no calculation, so every total and balance must be filled in by
 * whatever builds the record. The nested FieldsName struct repeats each property name as a string
 * with identical spelling and case, giving a list of names that follows the property list. Adding,
 * removing or renaming a property needs the matching FieldsName entry changed too, or the two
 * lists stop lining up.
 */
using System;

namespace ContractOne.DI.Reports.MeasurementReports
{
    /// <summary>
    /// Every member is an auto-property with no validation, so values such as negative quantities
    /// or totals that disagree with each other are stored exactly as given.
    /// </summary>
    public class MeasurementRpt : Interfaces.IReportModel
    {
        public string Company { get; set; }
        public string CardName { get; set; }
        public string Project { get; set; }
        public int ContractId { get; set; }
        public int ContractLineId { get; set; }
        public string AlternateNumber { get; set; }
        public string Classification { get; set; }
        public decimal DocTotal { get; set; }
        /// <summary>
        /// DateStart and DateEnd are nullable, so a record without those dates holds null rather
        /// than a default date.
        /// </summary>
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }





        /// <summary>
        /// Starts the group of line-level values; lineSource alone begins with a lowercase letter,
        /// and its FieldsName string keeps that exact casing.
        /// </summary>
        public string lineSource { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// MeasurementeID is a separate member from MeasurementID in MeasurementRptParam, and the
        /// two names differ by one letter.
        /// </summary>
        public int MeasurementeID { get; set; }        
        public int SequenceNumber { get; set; }
        public string Status { get; set; }
        public DateTime? MeasurementeDate { get; set; }
        public string MeasurementBy { get; set; }
        public string MeasureUnitId { get; set; }
        /// <summary>
        /// Numeric values are decimal and default to 0 when not set, so an unset amount cannot be
        /// told apart from a real zero.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal PriceUnit { get; set; }
        public decimal LineTotal { get; set; }
        public decimal AdQuantity { get; set; }
        public decimal AdLineTotal { get; set; }
        public decimal DistQuantity { get; set; }
        public decimal DistLineTotal { get; set; }
        public decimal CurrentQtyMedition { get; set; }
        public decimal CurrentValueMedition { get; set; }
        public decimal AcumulateQtyPrev { get; set; }
        public decimal AcumulateValuePrev { get; set; }
        public decimal Discount { get; set; }
        public decimal QuantityBalance { get; set; }
        public decimal LineTotalBalance { get; set; }
        /// <summary>
        /// Defaults to false when never assigned.
        /// </summary>
        public bool IsListItemOrigin { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal MesuarementTotal { get; set; }
        public decimal DiscTotal { get; set; }
        public decimal ValueProvision { get; set; }
        public decimal PayTotal { get; set; }
        public int Serial { get; set; }
        public DateTime? DocDueDate { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// Unlike DocDueDate and the other dates, DueDate is not nullable, so an unset value reads
        /// as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DueDate { get; set; }
        public decimal DownPaymentTotal { get; set; }
        public decimal MeasurementQuantityTotal { get; set; }
        /// <summary>
        /// Each entry is static readonly and its text equals the property name exactly, including
        /// spellings such as MeasurementeID and MesuarementTotal. Changing a spelling on one side
        /// only would break the pairing.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Company = "Company";
            public static readonly string CardName = "CardName";
            public static readonly string Project = "Project";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string Classification = "Classification";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DateStart = "DateStart";
            public static readonly string DateEnd = "DateEnd";

            


            /// <summary>
            /// Keeps the lowercase first letter of the lineSource property.
            /// </summary>
            public static readonly string lineSource = "lineSource";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Description = "Description";
            public static readonly string MeasurementeID = "MeasurementeID";
            public static readonly string SequenceNumber = "SequenceNumber";
            public static readonly string Status = "Status";
            public static readonly string MeasurementeDate = "MeasurementeDate";
            public static readonly string MeasurementBy = "MeasurementBy";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string AdQuantity = "AdQuantity";
            public static readonly string AdLineTotal = "AdLineTotal";
            public static readonly string DistQuantity = "DistQuantity";
            public static readonly string DistLineTotal = "DistLineTotal";
            public static readonly string CurrentQtyMedition = "CurrentQtyMedition";
            public static readonly string CurrentValueMedition = "CurrentValueMedition";
            public static readonly string AcumulateQtyPrev = "AcumulateQtyPrev";
            public static readonly string AcumulateValuePrev = "AcumulateValuePrev";
            public static readonly string Discount = "Discount";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string LineTotalBalance = "LineTotalBalance";
            public static readonly string IsListItemOrigin = "IsListItemOrigin";
            public static readonly string TaxTotal = "TaxTotal";
            public static readonly string MesuarementTotal = "MesuarementTotal";
            public static readonly string DiscTotal = "DiscTotal";
            public static readonly string ValueProvision = "ValueProvision";
            public static readonly string PayTotal = "PayTotal";
            public static readonly string Serial = "Serial";
            public static readonly string DocDueDate = "DocDueDate";
            public static readonly string Comments = "Comments";
            public static readonly string DueDate = "DueDate";            
            public static readonly string DownPaymentTotal = "DownPaymentTotal";
            public static readonly string MeasurementQuantityTotal = "MeasurementQuantityTotal";
        }
    }
}
