/*
 * Holds an approval range type, with both ID and Description typed as integers.
 */
namespace ContractOne.Domain.Approvals
{
    public class ApprovalRangeType
    {
        public int ID { get; set; }
        public int Description { get; set; }
    }
}
