/*
 * Carries a company's id, name, business place id and login values. Its business place check works
 * the same way as the one in CompanySourceBplIdDto.
 */
using ContractOne.Common.Verifications;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings.CompanySources.Exceptions;

namespace ContractOne.Domain.Settings.CompanySources
{
    public class CompanySourceCredentialDto
    {
        public int Id { get; set; }
        public string CompanyName { get; set; }
        public int BusinessPlaceId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// CompanySourceService.GetCompanySourceCredentialDto fills this with the decrypted
        /// password. Password above keeps the value read from the repository.
        /// </summary>
        public ServiceLayerUserCredentials ServiceLayerUserCredentials { get; set; }   
        
        public void ValidBplIfIsMultiBranch()
        {
            if(BusinessPlaceId == 0 && Verify.IsMultiBranch())
                throw new CompanySourceBusinessPlaceidNotDefinedException(CompanyName);
        }
    }
}
