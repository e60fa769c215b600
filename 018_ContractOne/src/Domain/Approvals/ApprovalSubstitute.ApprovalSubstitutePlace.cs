/*
 * Links one substitution, by ApprovalSubstituteId, to one approval place number; each place
 * covered needs its own row.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Approvals
{
    [Table(Name = "IV_C1_ApprovalSubstitutePlace")]
    public class ApprovalSubstitutePlace
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column("ApprovalSubstituteId")]
        public int ApprovalSubstituteId { get; set; }

        [Column("PlaceId")]
        public int PlaceId { get; set; }
    }
}
