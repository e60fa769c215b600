using LinqToDB.Mapping;

namespace ContractOne.Domain.Approvals
{
    [Table(Name = "IV_C1_ApprovalFlow")]
    public class ApprovalFlow
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        /// <summary>
        /// Pairs a document at a place with its current status and approval sequence.
        /// </summary>
        [Column("PlaceId")]
        public int PlaceId { get; set; }

        [Column("DocId")]
        public int DocId { get; set; }

        [Column("StatusId")]
        public int StatusId { get; set; }

        [Column("SequenceId")]
        public int SequenceId { get; set; }
    }
}
