/*
 * Carries one flat row of approval data as settable properties with no behaviour: range values,
 * sequence, document totals and dates, contract, approval step and attachment fields all sit side
 * by side. PlaceEnum and StatusEnum give typed views of the integers PlaceId and StatusId by
 * casting in both directions. Setting either view writes the same backing integer that the other
 * side reads. Nullable dates and the nullable CompanyId allow rows where those values are absent.
 */
using ContractOne.Domain.Enums;
using System;

namespace ContractOne.Domain.Approvals
{
    public class ApprovalFlowWithUnionsTemp
    {
        public int Id { get; set; }
        public int? CompanyId { get; set; }
        public int PlaceId { get; set; }
        public int PatternId { get; set; }
        public int AnyValue { get; set; }
        public decimal InitialValue { get; set; }
        public decimal InitialBalance { get; set; }
        public decimal EndValue { get; set; }
        public int RangeTypeId { get; set; }
        public int SeqId { get; set; }
        public string SeqName { get; set; }
        public int DocId { get; set; }
        public int DocLineId { get; set; }
        public decimal DocQuantity { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public DateTime? DateAdd { get; set; }
        public DateTime? DateUpdate { get; set; }
        public string Reason { get; set; }
        public int StatusId { get; set; }
        public int SequenceId { get; set; }
        public string UserApproval { get; set; }
        public DateTime? EffectiveDate { get; set; }
        /// <summary>
        /// DocStatusId is a string, unlike the integer StatusId that StatusEnum maps, so neither
        /// enum view reads or writes it.
        /// </summary>
        public string DocStatusId { get; set; }
        public string AlternateNumber { get; set; }
        public string Comments { get; set; }
        public decimal DocTotal { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateConclusion { get; set; }
        public string CardName { get; set; }
        public string CompanyName { get; set; }
        public string ClassificationType { get; set; }
        public string ContractType { get; set; }
        public decimal ValueProvision { get; set; }
        public decimal DiscTotal { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal PayTotal { get; set; }
        /// <summary>
        /// ContractId and ContractID further down are two separate properties because C# names are
        /// case sensitive; setting one leaves the other unchanged.
        /// </summary>
        public int ContractId { get; set; }
        public string SequenceNumber { get; set; }
        public DateTime? DueDate { get; set; }
        public string StatusDescription { get; set; }
        public string Description { get; set; }
        public DateTime? NewDate { get; set; }
        public string PymntGroup { get; set; }
        public int DocEntry { get; set; }

        /// <summary>
        /// Casts PlaceId to ApprovalPlaceEnum and back without validation; an integer with no
        /// matching member still casts, so PlaceId 99 reads back as (ApprovalPlaceEnum)99.
        /// </summary>
        public ApprovalPlaceEnum PlaceEnum
        {
            get { return (ApprovalPlaceEnum)PlaceId; }
            set { PlaceId = (int)value; }
        }

        /// <summary>
        /// Same pattern over StatusId with ApprovalFlowStatusEnum; only StatusId is stored, so
        /// setting StatusEnum overwrites it directly.
        /// </summary>
        public ApprovalFlowStatusEnum StatusEnum
        {
            get { return (ApprovalFlowStatusEnum)StatusId; }
            set { StatusId = (int)value; }
        }

        public int BPLId { get; set; }
        public string BPLName { get; set; }
        public string CardCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? DocDueDate { get; set; }
        public int DocNum { get; set; }
        public string DocType { get; set; }
        public int DocTypeObject { get; set; }
        public string ObjType { get; set; }
        public string PrjCode { get; set; }
        public string PrjName { get; set; }
        public string ReqName { get; set; }
        public string Requester { get; set; }
        public int StepCode { get; set; }
        public string StepName { get; set; }
        public int WddCode { get; set; }
        public int WstCode { get; set; }
        public int ProcessId { get; set; }
        /// <summary>
        /// isDraft and draftKey are independent values; nothing in this class keeps one consistent
        /// with the other.
        /// </summary>
        public bool isDraft { get; set; }
        public int draftKey { get; set; }
        public string ExtensionFile { get; set; }
        public string FileName { get; set; }
        public string AttachmentDescription { get; set; }
        public int MeasurementID { get; set; }
        public int ApprovalStatus { get; set; }
        public int ContractID { get; set; }
        public int ArchiveId { get; set; }
    }
}
