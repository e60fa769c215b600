/*
 * Models a purchase invoice header with its lines, as the ERP posting expects them, and checks it
 * before posting. Validate looks only at the header's cost-center codes. When the setting enables
 * cost centers in documents, Validate matches each active dimension with its code and collects
 * every missing one, so one call reports all the problems together instead of stopping at the
 * first.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Verifications;
using ContractOne.Domain.BusinessOne.CenterCosts.Dimensions;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.BusinessOne.PurchaseInvoices
{
    /// <summary>
    /// A purchase invoice as the web API asks for it; the repository posts it to the ERP. The cost
    /// centers (U_OcrCode..5) are the header's and go to every line.
    /// </summary>
    public class PurchaseInvoice
    {
        public int DocEntry { get; set; }
        public int? DocNum { get; set; }
        public string ObjType { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public int? CntctCode { get; set; }
        public string NumAtCard { get; set; }
        public string CurSource { get; set; }
        public DateTime? DocDueDate { get; set; }
        public string Project { get; set; }
        public string Comments { get; set; }
        public string PeyMethod { get; set; }
        public int? GroupNum { get; set; }
        public int? Series { get; set; }
        public int? SeqCode { get; set; }
        public int? BPLId { get; set; }
        public int? OwnerCode { get; set; }
        public short? Department { get; set; }
        public int? U_ContractId { get; set; }
        public int? U_MeasureId { get; set; }
        public int? U_ProcessId { get; set; }
        /// <summary>
        /// Validate reads U_OcrCode for dimension 1 and U_OcrCode2 to U_OcrCode5 for dimensions 2
        /// to 5.
        /// </summary>
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }
        /// <summary>
        /// Lines starts as an empty list, so code that adds lines never finds it null unless a
        /// caller sets it to null.
        /// </summary>
        public List<PurchaseInvoiceLine> Lines { get; set; } = new List<PurchaseInvoiceLine>();

        /// <summary>
        /// With cost centers enabled in documents, each active dimension needs its code on the
        /// invoice. Every failure is collected.
        /// </summary>
        public Exeptions.Exceptions Validate(Setting setting, List<Dimension> dimensions)
        {
            // An empty collection returned from here means the invoice passed.
            var exceptions = new Exeptions.Exceptions();
            // When Verify.IsBool reports the setting as false, no dimension is checked at all,
            // even if cost-center codes are missing.
            if (!Verify.IsBool(setting.EnableCostCenterInDocument)) return exceptions;

            dimensions.ForEach(dimension =>
            {
                // An inactive dimension adds nothing, even when its code is blank.
                if (!dimension.IsActive()) return;
                // A DimCode outside 1 to 5 matches no case and is skipped. For example, with
                // dimensions 1 and 3 active, U_OcrCode "A" and U_OcrCode3 "", the result holds
                // only ThirdCostCenter.
                switch (dimension.DimCode)
                {
                    // An empty string counts as missing, the same as null.
                    case 1: if (string.IsNullOrEmpty(U_OcrCode)) exceptions.Add(new ContractOneException(MessageSystem.FirstCostCenter)); break;
                    case 2: if (string.IsNullOrEmpty(U_OcrCode2)) exceptions.Add(new ContractOneException(MessageSystem.SecondCostCenter)); break;
                    case 3: if (string.IsNullOrEmpty(U_OcrCode3)) exceptions.Add(new ContractOneException(MessageSystem.ThirdCostCenter)); break;
                    case 4: if (string.IsNullOrEmpty(U_OcrCode4)) exceptions.Add(new ContractOneException(MessageSystem.FourCostCenter)); break;
                    case 5: if (string.IsNullOrEmpty(U_OcrCode5)) exceptions.Add(new ContractOneException(MessageSystem.FiveCostCenter)); break;
                }
            });

            return exceptions;
        }
    }

    /// <summary>
    /// A line carries no cost-center fields of its own.
    /// </summary>
    public class PurchaseInvoiceLine
    {
        public string ItemCode { get; set; }
        public string U_LineItemDesc { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? Price { get; set; }
        public string FreeTxt { get; set; }
        public string ProjectCode { get; set; }
        public string WhsCode { get; set; }
        public string unitMsr { get; set; }
        public int? Usage { get; set; }
        public string AcctCode { get; set; }
    }
}
