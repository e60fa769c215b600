/*
 * LinqToDB row of IV_C1_ApprovalFlow that records one approval step for one purchase document line
 * at a given pattern, value range and sequence level, with its status. The constructor copies the
 * pattern's, range's and level's values into the row rather than keeping references to them, so
 * the row carries its own bounds, level name and effective date. Members marked NotColumn carry
 * display and transport data that is not stored. The enum properties read and write the integer
 * columns, and the status checks go through them.
 */
using System.Collections.Generic;
using System;
using ContractOne.Domain.Approvals.ApprovalFlowModels;
using ContractOne.Domain.Enums;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Approvals
{
    [Table(Name = "IV_C1_ApprovalFlow")]
    public class ApprovalFlow
    {
        /// <summary>
        /// Identity key generated by the database; a row built by either constructor has 0 here.
        /// </summary>
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column("PlaceId")]
        public int PlaceId { get; set; }

        [Column("DocId")]
        public int DocId { get; set; }

        /// <summary>
        /// Integer behind StatusEnum; IsPending and IsPengingSeq read it through that cast.
        /// </summary>
        [Column("StatusId")]
        public int StatusId { get; set; }

        /// <summary>
        /// The constructor fills SequenceId with the level's Id and SeqId with the level's SeqId,
        /// so the two hold different values and must not be swapped.
        /// </summary>
        [Column("SequenceId")]
        public int SequenceId { get; set; }

        [Column] public int CompanyId { get; set; }
        [Column] public int PatternId { get; set; }
        [Column] public int RangeId { get; set; }
        /// <summary>
        /// The constructor treats any non-zero AnyValue on the range as true.
        /// </summary>
        [Column] public bool AnyValue { get; set; }
        [Column] public decimal InitialValue { get; set; }
        [Column] public decimal EndValue { get; set; }
        [Column] public int RangeTypeId { get; set; }
        [Column] public int SeqId { get; set; }
        [Column] public string SeqName { get; set; }
        [Column] public int DocLineId { get; set; }
        [Column] public decimal DocQuantity { get; set; }
        /// <summary>
        /// Neither constructor sets UserName or DateUpdate; they stay null and DateTime.MinValue
        /// until assigned elsewhere.
        /// </summary>
        [Column] public string UserName { get; set; }
        /// <summary>
        /// Takes the name of the machine whose process built the row.
        /// </summary>
        [Column] public string MachineName { get; set; }
        [Column] public DateTime DateAdd { get; set; }
        [Column] public DateTime DateUpdate { get; set; }
        [Column] public string Reason { get; set; }
        [Column] public string UserApproval { get; set; }
        /// <summary>
        /// Stored without its time part, because the constructor takes the pattern's
        /// EffectiveDate.Date.
        /// </summary>
        [Column] public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// The comment of the decision being taken, handed on with the flow; stored as Reason.
        /// </summary>
        [NotColumn] public string Comments { get; set; }

        /// <summary>
        /// The contract of the flow's document, filled by the caller that loads it.
        /// </summary>
        [NotColumn] public int ContractId { get; set; }

        /// <summary>
        /// The approvers of the flow's level, filled when the history is read.
        /// </summary>
        [NotColumn] public List<ApprovalUser> Approvers { get; set; }

        /// <summary>
        /// The ERP approval request a purchase request line stands for, as the approval lists send
        /// it back (see ApprovalFlowWithUnionsTemp); not columns of the flow table.
        /// </summary>
        [NotColumn] public int DocEntry { get; set; }
        [NotColumn] public int DocNum { get; set; }
        [NotColumn] public string DocType { get; set; }
        [NotColumn] public int DocTypeObject { get; set; }
        [NotColumn] public int ObjType { get; set; }
        [NotColumn] public string CardCode { get; set; }
        [NotColumn] public string CardName { get; set; }
        [NotColumn] public decimal DocTotal { get; set; }
        [NotColumn] public int BPLId { get; set; }
        [NotColumn] public string BPLName { get; set; }
        [NotColumn] public string StatusDescription { get; set; }
        [NotColumn] public DateTime? CreateDate { get; set; }
        [NotColumn] public DateTime DocDueDate { get; set; }
        [NotColumn] public string PrjCode { get; set; }
        [NotColumn] public string PrjName { get; set; }
        [NotColumn] public string ReqName { get; set; }
        [NotColumn] public string Requester { get; set; }
        [NotColumn] public int StepCode { get; set; }
        [NotColumn] public string StepName { get; set; }
        [NotColumn] public int WddCode { get; set; }
        [NotColumn] public int WstCode { get; set; }
        [NotColumn] public int isDraft { get; set; }

        /// <summary>
        /// These casts do not check that the integer is a defined member of the enum; setting a
        /// property writes the number back to the column.
        /// </summary>
        [NotColumn]
        public ApprovalPlaceEnum PlaceEnum { get => (ApprovalPlaceEnum)PlaceId; set => PlaceId = (int)value; }

        [NotColumn]
        public ApprovalFlowStatusEnum StatusEnum { get => (ApprovalFlowStatusEnum)StatusId; set => StatusId = (int)value; }

        [NotColumn]
        public ApprovalRangeTypeEnum RangeTypeEnum { get => (ApprovalRangeTypeEnum)RangeTypeId; set => RangeTypeId = (int)value; }

        /// <summary>
        /// Leaves every member at its default, so the mapper or an object initializer can fill it.
        /// </summary>
        public ApprovalFlow() { }

        /// <summary>
        /// A flow row for one purchase document line at the model's pattern, range and level.
        /// </summary>
        public ApprovalFlow(ApprovalFlowConstructorModel model)
        {
            CompanyId = model.approvalPattern.CompanyId;
            PlaceId = model.approvalPattern.PlaceId;
            PatternId = model.approvalPattern.Id;
            EffectiveDate = model.approvalPattern.EffectiveDate.Date;
            RangeId = model.approvalRange.Id;
            AnyValue = model.approvalRange.AnyValue != 0;
            InitialValue = model.approvalRange.InitialValue;
            EndValue = model.approvalRange.EndValue;
            RangeTypeId = model.approvalRange.ApprovalRangeTypeId;
            SeqId = model.approvalLevel.SeqId;
            SeqName = model.approvalLevel.Name;
            SequenceId = model.approvalLevel.Id;
            // DocId takes the purchase line's RequestId and DocLineId its own Id, so the row
            // points to both the request and the line.
            DocId = model.documentPurchaseLine.RequestId;
            DocLineId = model.documentPurchaseLine.Id;
            DocQuantity = model.documentPurchaseLine.Quantity;
            // Assigned through StatusEnum, which stores the number in StatusId.
            StatusEnum = model.approvalFlowStatusEnum;
            Reason = model.reason;
            UserApproval = model.userApproval;
            MachineName = Environment.MachineName;
            // Local time of the process, not UTC.
            DateAdd = DateTime.Now;
        }

        public bool IsPending() => ApprovalFlowStatusEnum.Pending.Equals(StatusEnum);

        public bool IsPengingSeq() => ApprovalFlowStatusEnum.PengingSeq.Equals(StatusEnum);

        /// <summary>
        /// True for either of the two pending states.
        /// </summary>
        public bool IsPendingOrPendingSeq() => IsPending() || IsPengingSeq();
    }
}
