/*
 * Carries a company's id, name and business place id. ValidBplIfIsMultiBranch throws
 * CompanySourceBusinessPlaceidNotDefinedException when the id is 0 and Verify.IsMultiBranch()
 * returns true.
 */
using ContractOne.Common.Verifications;
using ContractOne.Domain.Settings.CompanySources.Exceptions;

namespace ContractOne.Domain.Settings.CompanySources
{
    public class CompanySourceBplIdDto
    {
        public int Id { get; set; }
        public string CompanyName { get; set; }
        public int BusinessPlaceId { get; set; }

        public void ValidBplIfIsMultiBranch()
        {
            // Because of &&, IsMultiBranch is consulted only when the id is 0.
            if(BusinessPlaceId == 0 && Verify.IsMultiBranch())
                throw new CompanySourceBusinessPlaceidNotDefinedException(CompanyName);
        }
    }
}
