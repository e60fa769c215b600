/*
 * Company source record; ValidBplIfIsMultiBranch throws naming the company when BusinessPlaceId is
 * 0 and Verify.IsMultiBranch() returns true.
 */
using ContractOne.Common.Verifications;
using ContractOne.Domain.Settings.CompanySources.Exceptions;

namespace ContractOne.Domain.Settings.CompanySources
{
    public class CompanySourceBplIdDTO
    {
        public int Id { get; set; }
        public string CompanyName { get; set; }
        public int BusinessPlaceId { get; set; }

        public void ValidBplIfIsMultiBranch()
        {
            if (BusinessPlaceId == 0 && Verify.IsMultiBranch()) throw new CompanySourceBusinessPlaceidNotDefinedException(CompanyName);
        }
    }
}
