/*
 * Maps a document line to a database table through LinqToDB, with the same line fields as the
 * purchase-document line plus BaseType. LineTotal is recomputed from Quantity and Price on each
 * read, and LineStatus is an alias for StatusId. DefineMappingScheme registers the class on a
 * FluentMappingBuilder under a table name the caller chooses, with Id as primary key, so one class
 * can map to different line tables.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.BusinessOne.FiscalUsages;
using LinqToDB.Mapping;
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.Sbo
{
    public class DocumentLineSbo
    {
        private decimal _LineTotal;

        public DocumentLineSbo()
        {
            // DateUpdate is set to local time on construction, so a new instance starts with a
            // non-null value.
            this.DateUpdate = DateTime.Now;
        }

        public int Id { get; set; }
        public int RequestId { get; set; }
        public string StatusId { get; set; }
        public int LineNum { get; set; }
        public int LineId { get; set; }
        public DateTime? DateUpdate { get; set; }
        public DateTime? DateNeed { get; set; }
        public bool? Urgent { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal Price { get; set; }
        public string WhsCode { get; set; }
        public decimal Quantity { get; set; }
        public decimal QuantityApproval { get; set; }
        public string MeasureUnitId { get; set; }
        public string ProjectCode { get; set; }
        public string Mark { get; set; }
        public string AddInfo { get; set; }
        public string Comments { get; set; }
        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string FreeText { get; set; }
        public int UsageId { get; set; }
        public string Usage { get; set; }
        public string OcrCodes { get; set; }
        public virtual CenterCostsCode CenterCost { get; set; }
        public virtual CenterCostsCode CenterCost3 { get; set; }
        public virtual CenterCostsCode CenterCost2 { get; set; }
        public virtual CenterCostsCode CenterCost4 { get; set; }
        public virtual CenterCostsCode CenterCost5 { get; set; }
        public virtual FiscalUsage Usages { get; set; }
        public int WorkPlanItemLineId { get; set; }
        public string OcrCode5 { get; set; }
        public decimal UnitPrice { get; set; }
        public int ContractLineId { get; set; }
        public int UomEntry { get; set; }
        public decimal LastPurPrc { get; set; }
        public DateTime? ShipDate { get; set; }
        public DateTime? PQTReqDate { get; set; }
        public string NeedImpact { get; set; }
        public string DfltWH { get; set; }
        /// <summary>
        /// Each read recalculates Quantity times Price, so any value given to the private setter is
        /// lost on the next get. With Quantity 3 and Price 1.5 it yields 4.5.
        /// </summary>
        public decimal LineTotal
        {
            get
            {
                CalcLineTotal();
                return _LineTotal;
            }
            private set
            {
                _LineTotal = value;
            }
        }
        public int BaseEntry { get; set; }
        public int BaseType { get; set; }
        public decimal OpenQty { get; set; }
        /// <summary>
        /// There is no separate field; reading or writing LineStatus goes straight to StatusId.
        /// </summary>
        public string LineStatus
        {
            get
            {
                return StatusId;
            }
            set
            {
                StatusId = value;
            }
        }
        public string AcctCode { get; set; }
        public string AcctName { get; set; }

        void CalcLineTotal()
        {
            _LineTotal = Convert.ToDecimal(Quantity) * Price;
        }

        /// <summary>
        /// The caller supplies the table name; only the table name and the Id key are configured
        /// here, on the DocumentLineSbo entity of the given builder.
        /// </summary>
        public static void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, string tableName)
        {
            fluentMappingBuilder.Entity<DocumentLineSbo>()
                 .HasTableName(tableName)
                 .HasPrimaryKey(x => x.Id);
        }

    }
}
