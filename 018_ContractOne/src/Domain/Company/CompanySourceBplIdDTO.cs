/*
 * Company source id, name and business place id, checked against multi-branch use.
 */
using ContractOne.Domain.Company.Exceptions;

namespace ContractOne.Domain.Company
{

    public class CompanySourceBplIdDTO
    {
        public int Id { get; set; }
        public string CompanyName { get; set; }
        public int BusinessPlaceId { get; set; }


        public void ValidBplIfIsMultiBranch(bool isMultiBranch, int companySourceId, string companySourceName)
        {
            // Throws only when BusinessPlaceId is 0 and isMultiBranch is true. The message uses
            // the passed id and name, not this object's Id and CompanyName.
            if (BusinessPlaceId == 0 & isMultiBranch)            
                throw new CompanySourceBusinessPlaceidNotDefinedException(companySourceId, companySourceName);                        
        }
        
    }
}
