/*
 * Holds one line of a purchase document: item, quantities, prices, warehouse, cost-center codes
 * with their CenterCostsCode objects, fiscal usage, and links to contract and work-plan lines.
 * LineTotal is derived from Quantity and Price each time it is read, and LineStatus reads and
 * writes StatusId. Validate checks the line against the system Setting and its parent
 * DocumentPurchase, and returns every problem found instead of throwing.
 */
using System;
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.BusinessOne.FiscalUsages;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Common.Verifications;

namespace ContractOne.Domain.DocumentsPurchase
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class DocumentPurchaseLine
    {

        private decimal _LineTotal;

        public DocumentPurchaseLine()
        {
            // DateUpdate is stamped with local time when the line is constructed.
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
        public string ItemDescription { get; set; }


        /// <summary>
        /// The getter recalculates before returning, so any value passed to the private setter is
        /// overwritten on the next read. With Quantity 2.5 and Price 4 it returns 10.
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
        public decimal OpenQty { get; set; }
        /// <summary>
        /// LineStatus has no storage of its own; it reads and writes StatusId, so setting either
        /// one changes both.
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
            _LineTotal = System.Convert.ToDecimal(this.Quantity) * this.Price;
        }


        /// <summary>
        /// Adds each problem to an Exceptions collection rather than stopping at the first one, so
        /// the caller sees every problem with the line at once.
        /// </summary>
        public Exceptions Validate(Setting setting, DocumentPurchase documentPurchase)
        {
            Exceptions exceptions = new Exceptions();


            if (string.IsNullOrEmpty(ItemCode)) { exceptions.Add(new ContractOneException(MessageSystem.InvalidItemCode)); }
            if (string.IsNullOrEmpty(ItemName)) { exceptions.Add(new ContractOneException(MessageSystem.InvalidItemName)); }

            // DocObjectCode is cast to ObjectType. MeasureUnitId is required only when the parent
            // document is a purchase invoice.
            if (((Enums.ObjectType)documentPurchase.DocObjectCode).Equals(Enums.ObjectType.oPurchaseInvoices))
            {
                if (string.IsNullOrEmpty(MeasureUnitId))
                    exceptions.Add(new ContractOneException(MessageSystem.InvalidMeasureUnitId));
            }


            // Quantity must be positive, but a price of zero passes and only a negative price
            // fails. The work-plan check applies only when the setting's WorkPlanRequired reads as
            // true through Verify.IsBool, and its message includes ItemName.
            if (Quantity <= 0) { exceptions.Add(new ContractOneException(MessageSystem.InvalidQuantity)); }
            if (Verify.IsBool(setting.WorkPlanRequired) && WorkPlanItemLineId <= 0) { exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.ItemNotBudgted, ItemName))); }
            if (Price < 0) { exceptions.Add(new ContractOneException(MessageSystem.PriceUnit)); }
            return exceptions;
        }

        /// <summary>
        /// Sets only RequestId. The method is internal, so only this assembly can assign the
        /// requester this way.
        /// </summary>
        internal void FillRequester(int requesterId)
        {
            this.RequestId = requesterId;
        }
    }
}
