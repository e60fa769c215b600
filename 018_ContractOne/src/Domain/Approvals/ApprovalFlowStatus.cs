/*
 * Pairs a status Id with its description; PlaceEnum casts Id to and from ApprovalFlowStatusEnum
 * without checking the value.
 */
namespace ContractOne.Domain.Approvals
{
    public class ApprovalFlowStatus
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public ApprovalFlowStatusEnum PlaceEnum
        {
            get { return (ApprovalFlowStatusEnum)Id; }
            set { Id = (int)value; }
        }
    }
}
