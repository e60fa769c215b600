/*
 * Models a purchase document with header fields, business partner address, approval workflow data,
 * cost-center codes, lines and attached archives, plus a few read-only values derived from them.
 * The constructor creates the line and archive lists and empty Company and Contract objects, so on
 * a fresh instance the derived properties can be read without first assigning those members.
 * CreatedBy, ApprovalBy, DocType and DownPaymentType are stored as integers and also exposed
 * through enum properties that cast in both directions. FillByDynamic copies a subset of fields
 * from a runtime-typed source, while SetPending and SetDraft change status fields directly.
 */
using ContractOne.DI.Contracts;
using ContractOne.Domain.BusinessOne.BusinessPlaces;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Users;
using ContractOne.Infra.Archives;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using Project = ContractOne.Domain.BusinessOne.Projects.Project;

namespace ContractOne.Domain.DocumentsPurchase
{
    public class DocumentPurchase
    {
        public DocumentPurchase()
        {
            Lines = new List<DocumentPurchaseLine>();
            Company = new CompanySource();
            Contract = new Contract();
            // DateAdd starts as the local time of construction, but FillByDynamic overwrites it
            // unconditionally, so after a fill it holds whatever the source supplied, including
            // null.
            DateAdd = DateTime.Now;
            Archives = new List<Archive>();
        }

        #region Propriedades

        public int Id { get; set; }
        public int DocNum { get; set; }
        public int DocEntry { get; set; }
        public int? CompanyId { get; set; }
        public bool? ExistProcessAproval { get; set; }
        public virtual CompanySource Company { get; set; }
        public string RequesterCode { get; set; }
        public string StepName { get; set; }
        public int StepCode { get; set; }
        public string RequesterId { get; set; }
        public string RequesterName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public short? RequesterDepartament { get; set; }
        public int OwnerCode { get; set; }
        public string OwnerName { get; set; }

        public string CardCode { get; set; }
        public string CardName { get; set; }

        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string E_Mail { get; set; }
        public string State1 { get; set; }
        public string Block { get; set; }
        public string Building { get; set; }
        public string AddrType { get; set; }
        public string StreetNo { get; set; }

        public virtual User Requester { get; set; }
        public string ObjType { get; set; }
        public int DocObjectCode { get; set; }
        public string PrjCode { get; set; }
        public virtual Project Project { get; set; }
        public string StatusId { get; set; }
        public string DocStatus { get; set; }
        public string DocCurrency { get; set; }
        public DateTime? DateAdd { get; set; }
        public DateTime? DateNeed { get; set; }
        public string BudgetName { get; set; }
        public int ProcessId { get; set; }
        public List<ApprovalFlowDetailHistory> Historic { get; set; }
        public bool? Urgent { get; set; }
        public string Comments { get; set; }
        public decimal DocTotal { get; set; }
        public int? ContractId { get; set; }
        public string CntDownPaymentId { get; set; }
        public Contract Contract { get; set; }
        /// <summary>
        /// Computed on every read, so it follows later changes to ContractId or Contract.
        /// </summary>
        public string ContractDescription
        {
            get
            {
                return GetContractDescription();

                string GetContractDescription()
                {
                    // Both a null ContractId and 0 count as having no contract and give an empty
                    // string.
                    if (ContractId is null or 0)
                        return string.Empty;

                    // The text comes from the Contract object's own fields, not from ContractId.
                    // For example, Contract Id 5, CardCode C001, CardName Acme and DocTotal 100
                    // give "N° 5, C001 - Acme. R$ 100". The decimal is formatted with the current
                    // culture.
                    return $"N° {Contract.Id}, {Contract.CardCode} - {Contract.CardName}. R$ {Contract.DocTotal}";
                }
            }
        }
        public int WorkPlanId { get; set; }
        public int? SourceId { get; set; }
        public bool IsDraft { get; set; }
        public string StatusDoc { get; set; }
        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }
        public string OcrName { get; set; }
        public string OcrName2 { get; set; }
        public string OcrName3 { get; set; }
        public string OcrName4 { get; set; }
        public string OcrName5 { get; set; }
        public decimal DiscPrcnt { get; set; }
        public int? GroupNum { get; set; }
        public string PymntGroup { get; set; }
        public int MeasureId { get; set; }
        public string VATRegNum { get; set; }
        public string TaxId0 { get; set; }

        public int draftKey { get; set; }

        public string CANCELED { get; set; }
        public string CompanyName { get; set; }
        public string PeyMethod { get; set; }
        public decimal DocTotalSelects { get; set; }
        /// <summary>
        /// Recomputed from Lines on every read. The type is nullable, but the getter never returns
        /// null.
        /// </summary>
        public decimal? QuantityItems
        {
            get
            {
                return QuantityOfItems();

                decimal? QuantityOfItems()
                {
                    decimal Quantity = 0;

                    // An empty list gives 0 rather than null.
                    if (!Lines.Any()) return Quantity;

                    // Sums the Quantity of every line. For example, lines with 2 and 3.5 give 5.5.
                    Lines.ForEach(line => Quantity += line.Quantity);

                    return Quantity;
                }
            }
        }
        public dynamic BPL_IDAssignedToInvoice { get; set; }
        public int CntctCode { get; set; }
        public string NumAtCard { get; set; }
        public string CurSource { get; set; }
        public DateTime DocDate { get; set; }
        public DateTime? DocDueDate { get; set; }
        public DateTime TaxDate { get; set; }
        public int SeqCode { get; set; }
        public int Series { get; set; }
        public int CreatedBy { get; set; }
        public DateTime? ShipDate { get; set; }
        public string Remarkers { get; set; }
        public int ApprovalBy { get; set; }
        public int DocType { get; set; }
        public int PaymentGroupCode { get; set; }
        public string PaymentMethod { get; set; }
        public int DownPaymentType { get; set; }
        public BusinessPlace BusinessPlace { get; set; }
        public List<DocumentPurchaseLine> Lines { get; set; }
        public List<Archive> Archives { get; set; }
        #endregion

        #region Enum
        /// <summary>
        /// Casting an int to an enum never fails, so an integer with no matching enum member passes
        /// through unchanged in both directions.
        /// </summary>
        public SourceApplicationEnum CreatedByEnum { get => (SourceApplicationEnum)CreatedBy; set => CreatedBy = (int)value; }
        public SourceApplicationEnum ApprovalByEnum { get => (SourceApplicationEnum)ApprovalBy; set => ApprovalBy = (int)value; }
        public BoDocumentTypes DocTypeEnum { get => (BoDocumentTypes)DocType; set => DocType = (int)value; }
        public DownPaymentTypeEnum DownPaymentTypeEnum { get => (DownPaymentTypeEnum)DownPaymentType; set => DownPaymentType = (int)value; }

        #endregion

        /// <summary>
        /// Changes only StatusId. StatusDoc and IsDraft stay as they are.
        /// </summary>
        public void SetPending()
        {
            StatusId = "W";
        }

        /// <summary>
        /// Member access on the argument is bound at runtime. If a source value cannot convert to
        /// the target property's type, the assignment throws a RuntimeBinderException. Fields that
        /// are skipped because the source value is null keep their current values.
        /// </summary>
        public void FillByDynamic(dynamic dynamic)
        {
            // DocTotal is only replaced when the source has a value.
            // The value goes through ToString, so both numeric and text sources are parsed with
            // the current culture.
            if (dynamic.DocTotal != null)
                DocTotal = Convert.ToDecimal(dynamic.DocTotal.ToString());

            if (dynamic.PrjCode != null)
                PrjCode = dynamic.PrjCode;

            if (dynamic.Project != null)
                Project = dynamic.Project;

            if (dynamic.RequesterId != null)
                RequesterId = dynamic.RequesterId;

            if (dynamic.RequesterName != null)
                RequesterName = dynamic.RequesterName;

            // Assigning through dynamic converts an int from the source to the nullable CompanyId
            // at runtime.
            if (dynamic.CompanyId != null)
                CompanyId = dynamic.CompanyId;

            // ObjType, DateAdd and DateNeed are assigned without a null check. A null in the
            // source clears them instead of keeping the existing value.
            ObjType = dynamic.ObjType;

            // The source's Id fills DocNum, not this object's Id, which FillByDynamic never
            // changes.
            if (dynamic.Id != null)
                DocNum = dynamic.Id;

            DateAdd = dynamic.DateAdd;

            DateNeed = dynamic.DateNeed;

            if (dynamic.ProcessId != null)
                ProcessId = dynamic.ProcessId;

            if (dynamic.StatusDoc != null)
                StatusDoc = dynamic.StatusDoc;

            // Convert.ToBoolean accepts a bool, a nonzero or zero number, or the text "True" or
            // "False" in any case. Other text throws a FormatException.
            if (dynamic.IsDraft != null)
                IsDraft = Convert.ToBoolean(dynamic.IsDraft);

            if (dynamic.StatusId != null)
                StatusId = dynamic.StatusId;

            if (dynamic.CardCode != null)
                CardCode = dynamic.CardCode;

            if (dynamic.CardName != null)
                CardName = dynamic.CardName;
        }

        /// <summary>
        /// Sets only the IsDraft flag and does not touch StatusId or StatusDoc.
        /// </summary>
        public void SetDraft(bool isDraft)
        {
            IsDraft = isDraft;
        }
    }
}
