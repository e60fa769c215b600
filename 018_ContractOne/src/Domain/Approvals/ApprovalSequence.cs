/*
 * Models one approval sequence step: its number, where approval happens, a name and its approvers.
 * Validate throws on the first rule broken instead of collecting errors.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Approvals
{
    public class ApprovalSequence
    {
        public int Id { get; set; }
        public int SeqId { get; set; }
        public int PlaceId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A plain cast of PlaceId, so an unmapped integer still yields an enum value rather than
        /// an error.
        /// </summary>
        public ApprovalPlaceEnum PlaceEnum
        {
            get
            {
                return (ApprovalPlaceEnum)PlaceId;
            }
            set
            {
                PlaceId = (int)value;
            }
        }

        public List<ApprovalSequenceUser> Approvers;

        /// <summary>
        /// SeqId 0 fails first. A non-zero SeqId with PlaceId mapping to INVALIDO fails second.
        /// </summary>
        public void Validate()
        {
            if (SeqId == default)
                throw new Exception(MessageService.Message(MessageSystem.NeedSeqCode));

            if (PlaceEnum == ApprovalPlaceEnum.INVALIDO)
                throw new Exception(MessageService.Message(MessageSystem.InvalidApprovalPlace));
        }
    }
}
