/*
 * Lists business partners from the repository, either all of them or only those of one card type,
 * without requiring authentication.
 */
using ContractOne.Domain.BusinessOne.businessPartners;
using ContractOne.Domain.Services;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.BusinessPartners
{
    [ApiController]
    [Route("api/businessPartners")]
    public class BusinessPartnersController : ControllerBase
    {
        private IBusinessPartnerRepository _businessPartnerRepository;

        public BusinessPartnersController(IBusinessPartnerRepository businessPartnerRepository)
        {
            _businessPartnerRepository = businessPartnerRepository;
        }

        /// <summary>
        /// Answers GET api/businessPartners; the card-type action only adds a route segment.
        /// </summary>
        [HttpGet]
        public IActionResult GetAll()
        {
            var partners = _businessPartnerRepository.GetAll();

            return Ok(partners);
        }

        [HttpGet]
        [Route("{cardType}")]
        public IActionResult GetAllByCardType(string cardType)
        {
            // The card type segment is passed to the repository as given, with no validation here.
            var partners = _businessPartnerRepository.GetAllByCardType(cardType);

            return Ok(partners);
        }
    }
}
