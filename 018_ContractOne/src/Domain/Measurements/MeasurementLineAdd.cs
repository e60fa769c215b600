/*
 * Carries the fields supplied when a measurement line is added: identifiers, the measured value
 * and reference period, price and discount amounts, accounting codes, taxes and sub-items. The
 * constructor creates both lists so they are not null on a new instance. Unlike MeasurementLine,
 * billing type and item source are held as enums and IsListItemOrigin as a bool.
 */
using ContractOne.Domain.Enums;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementLineAdd
    {
        public MeasurementLineAdd()
        {
            Taxes = new List<MeasurementLineTax>();
            MeasurementLineItem = new List<MeasurementLineItem>();
        }
        public int? Id { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public int? ContractLineId { get; set; }
        public int ContractLineItemId { get; set; }
        public int? MeasurementById { get; set; }
        public decimal? MeasurementValue { get; set; }
        public decimal? ContractLineItemPrice { get; set; }
        public string ContractLineItemDesc { get; set; }

        public DateTime? ReferenceDateInitial { get; set; }
        public DateTime? ReferenceDateFinal { get; set; }
        public decimal? PriceUnit { get; set; }
        public decimal? Discount { get; set; }
        public decimal? LineTotal { get; set; }
        public string Notes { get; set; }
        public int? InstallmentId { get; set; }
        public bool IsListItemOrigin { get; set; }
        public int? UseDiscountLine { get; set; }
        public decimal? MeasurementTotal { get; set; }
        public decimal? DiscProratedMsr { get; set; }
        public decimal? TotalAfterDiscProratedMsr { get; set; }
        /// <summary>
        /// Held as the enum itself rather than a nullable number, so a new instance starts at the
        /// enum's zero value.
        /// </summary>
        public BillingTypeEnum BillingType { get; set; }
        public MeasurementLineItemSourceEnum MeasurementLineItemSource { get; set; }
        public decimal? TaxTotal { get; set; }
        public List<MeasurementLineTax> Taxes { get; set; }
        public List<MeasurementLineItem> MeasurementLineItem { get; set; }


        public string OcrCode { get; set; }
        public string? OcrCode2 { get; set; }
        public string? OcrCode3 { get; set; }
        public string? OcrCode4 { get; set; }
        public string? OcrCode5 { get; set; }
        public string? PrjCode { get; set; }
    }
}
