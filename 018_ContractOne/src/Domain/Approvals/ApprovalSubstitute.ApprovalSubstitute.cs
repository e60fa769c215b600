/*
 * LinqToDB row of IV_C1_ApprovalSubstitute that pairs an approver with a substitute user, each
 * stored by code and name. It is valid between DateStart and DateEnd and carries an Active flag
 * and audit fields. The approval places a substitution covers are kept in ApprovalSubstitutePlace
 * rows that point back to it by ApprovalSubstituteId.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Approvals
{
    [Table(Name = "IV_C1_ApprovalSubstitute")]
    public class ApprovalSubstitute
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column("UserApprovalCode")]
        public string UserApprovalCode { get; set; }

        [Column("UserApprovalName")]
        public string UserApprovalName { get; set; }

        [Column("UserSubstituteCode")]
        public string UserSubstituteCode { get; set; }

        [Column("UserSubstituteName")]
        public string UserSubstituteName { get; set; }

        [Column("DateStart")]
        public DateTime DateStart { get; set; }

        [Column("DateEnd")]
        public DateTime DateEnd { get; set; }

        [Column("Active")]
        public bool Active { get; set; }

        [Column("CreateDate")]
        public DateTime CreateDate { get; set; }

        [Column("UpdateDate")]
        public DateTime UpdateDate { get; set; }

        [Column("UserName")]
        public string UserName { get; set; }
    }
}
