using ContractOne.Common.Extentions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Approvals
{
    [Table(Name = "IV_C1_ApprovalPattern")]
    public class ApprovalPattern
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column]
        public int CompanyId { get; set; }

        [Column]
        public int PlaceId { get; set; }

        /// <summary>
        /// Unmapped view of PlaceId. Setting it writes through to the stored column.
        /// </summary>
        public ApprovalPlaceEnum PlaceEnum { get => (ApprovalPlaceEnum)PlaceId; set => PlaceId = value.To<int>(); }

        [Column]
        public bool IsAuto { get; set; }

        [Column]
        public bool HasRange { get; set; }

        [Column]
        public bool HasSeq { get; set; }

        [Column]
        public DateTime EffectiveDate { get; set; }

        [Column]
        public string? UserName { get; set; }
        [Column]
        public bool HasQuery { get; set; }

        public List<ApprovalPatternRange> Ranges { get; set; }

        /// <summary>
        /// The ranges with their levels and approvers as the approval-flow services load them to
        /// send a document to approval (IApprovalRangeRepository.GetByPatternId); not stored.
        /// </summary>
        [NotColumn]
        public List<ApprovalRange> RangesWithLevels { get; set; }

        /// <summary>
        /// True for the places whose ranges are told apart by contract type. Quotation and
        /// disagreement are not among them.
        /// </summary>
        public bool UseContractType() => IsPlaceContract()
            || IsPlaceContractAdditive()
            || IsPlaceMeasurement()
            || IsPlaceMeasurementDocuments()
            || IsPlaceContractModification();
        public bool IsByRangeValues() => HasRange;
        public bool IsByQuery() => HasQuery;
        public bool IsPlaceContract() => ApprovalPlaceEnum.Contract == PlaceEnum;
        public bool IsPlaceMeasurement() => ApprovalPlaceEnum.Measurement == PlaceEnum;
        public bool IsPlaceContractAdditive() => ApprovalPlaceEnum.ContractAdditive == PlaceEnum;
        public bool IsPlaceQuotation() => ApprovalPlaceEnum.Quotation == PlaceEnum;
        public bool IsPlaceMeasurementDocuments() => ApprovalPlaceEnum.MeasurementDocuments == PlaceEnum;
        public bool IsPlaceContractModification() => ApprovalPlaceEnum.ContractModification == PlaceEnum;
        public bool IsPlaceDisagreement() => ApprovalPlaceEnum.DisagreementContract == PlaceEnum;

        public ApprovalPattern() { }

        /// <summary>
        /// Copies this pattern's Id into every range. Call it after Id is assigned, or the ranges
        /// keep a stale PatternId.
        /// </summary>
        public void SetKey()
        {
            RangesWithLevels?.ForEach(range => range.PatternId = Id);
        }

        /// <summary>
        /// Checks the effective date against the pattern in force for the same place (another
        /// pattern than this one): the same day is taken, and an earlier day comes before it.
        /// </summary>
        public ContractOne.Domain.Exeptions.Exceptions Validate(ApprovalPattern patternInDb)
        {
            var exceptions = new ContractOne.Domain.Exeptions.Exceptions();
            if (PlaceId <= 0)
                exceptions.Add(new ContractOne.Domain.Exeptions.ContractOneException(MessageSystem.InvalidApprovalPattern));
            if (patternInDb == null || patternInDb.Id == Id) return exceptions;

            if (patternInDb.EffectiveDate.Date == EffectiveDate.Date)
                exceptions.Add(new ContractOne.Domain.Exeptions.ContractOneException(MessageSystem.EffectiveDataAlreadExists));
            else if (patternInDb.EffectiveDate.Date > EffectiveDate.Date)
                exceptions.Add(new ContractOne.Domain.Exeptions.ContractOneException(MessageSystem.EffectiveDataCantBeSmalerThanLastEffectiveDate));
            return exceptions;
        }

        /// <summary>
        /// Copies settings but not Id or Ranges, so the copy inserts as a new identity row with no
        /// ranges attached.
        /// </summary>
        public ApprovalPattern(ApprovalPattern approvalPattern)
        {
            CompanyId = approvalPattern.CompanyId;
            PlaceId = approvalPattern.PlaceId;
            IsAuto = approvalPattern.IsAuto;
            HasRange = approvalPattern.HasRange;
            HasSeq = approvalPattern.HasSeq;
            EffectiveDate = approvalPattern.EffectiveDate;
            UserName = approvalPattern.UserName;
            HasQuery = approvalPattern.HasQuery;
        }
    }
}
