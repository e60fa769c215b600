/*
 * Payload shape of one contract line, copied onto a DocumentImportLine together with its nested
 * apportionments and sale report ranges.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.WebHook
{
    public class ContractLineImportWebHook
    {
        public int treeType { get; set; }
        public string itemCode { get; set; }
        public string itemName { get; set; }
        public decimal quantity { get; set; }
        public int quantityHired { get; set; }
        public decimal priceUnit { get; set; }
        public int billingType { get; set; }
        public int recurrenceType { get; set; }
        public int calculationTypeId { get; set; }
        public int installmentsTotal { get; set; }
        public DateTime dueDateBase { get; set; }
        public DateTime birthdayDate { get; set; }
        public int inicialBalance { get; set; }
        public int usageId { get; set; }
        /// <summary>
        /// Copied into both MeasureUnit and UnitMsr of the import line.
        /// </summary>
        public string measureUnitId { get; set; }
        public string ocrCode { get; set; }
        public string ocrCode2 { get; set; }
        public string ocrCode3 { get; set; }
        public string ocrCode4 { get; set; }
        public string ocrCode5 { get; set; }
        public string whsCode { get; set; }
        public string objectOfTheContract { get; set; }
        /// <summary>
        /// Becomes the import line's LineNum.
        /// </summary>
        public int quotationLineNum { get; set; }
        public string prjCode { get; set; }
        public int slpCode { get; set; }
        public int financialIndexId { get; set; }
        public int readjustmentValueType { get; set; }
        public int billingMonth { get; set; }
        public int billingDay { get; set; }
        public int measurementById { get; set; }
        public DateTime effectiveDate { get; set; }
        public DateTime referenceDate { get; set; }
        /// <summary>
        /// Must be present, even if empty; a null list sends the whole message down the error path.
        /// </summary>
        public List<ApportionmentImportWebHook> apportionments { get; set; }
        /// <summary>
        /// When absent it stays at DateTime.MinValue, and the import line's value is then left
        /// unset.
        /// </summary>
        public DateTime DateBillingBase { get; set; }
        public int saleReportValueSource { get; set; }
        public int saleRepRangeType { get; set; }
        public decimal saleReportValueBase { get; set; }
        public List<ContractLineSaleRepRangeImportWebHook> saleRepRanges { get; set; }
        /// <summary>
        /// JSON text that the user field helper parses into the line's user fields.
        /// </summary>
        public string userFields { get; set; }

    }
}
