/*
 * Returns the business places assigned to the signed-in user, who is identified by the user name
 * held in the session claims.
 */
using ContractOne.Domain.BusinessOne.BusinessPlaces;
using ContractOne.Domain.Security;
using ContractOne.Domain.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;

namespace ContractOne.Web.Controllers.BusinessOne.BusinessPlaces
{
    [ApiController]
    [Route("api/businessPlace")]
    public class BusinessPlaceController : ControllerBase
    {
        private IBusinessPlaceRepository _businessPlaceRepository;
        /// <summary>
        /// Read only to get the caller's claims.
        /// </summary>
        private UserSession _userSession;

        public BusinessPlaceController(IBusinessPlaceRepository businessPlaceRepository, UserSession userSession)
        {
            _businessPlaceRepository = businessPlaceRepository;
            _userSession = userSession;
        }

        [HttpGet]
        [Authorize]
        public IActionResult GetAllBranchsAssignedToUser()
        {
            // The claims are read before the repository call because the query is keyed by the
            // user name, not by any request parameter.
            var claims = _userSession.GetUserClaims();

            string userName = claims.UserName;

            var businessPlaces = _businessPlaceRepository.GetBusinessPlaces(userName);

            return Ok(businessPlaces);
        }
    }
}
