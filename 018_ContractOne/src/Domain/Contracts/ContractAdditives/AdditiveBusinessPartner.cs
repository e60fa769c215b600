/*
 * Holds an additive's business-partner swap as old and new card code and name.
 * IsChangeApportionment is true unless Verify.IsNullOrZero accepts the ChangeApportionment text.
 */
using ContractOne.Common.Verifications;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public class AdditiveBusinessPartner
    {
        public int Id { get; set; }
        public int ContractAdditiveId { get; set; }
        public string OldCardCode { get; set; }
        public string OldCardName { get; set; }
        public string NewCardCode { get; set; }
        public string NewCardName { get; set; }
        public string ChangeApportionment { get; set; }
        public bool IsChangeApportionment()
        {
            return Verify.IsNullOrZero(this.ChangeApportionment) == false;
        }
    }
}
