/*
 * Exchanges a form-posted user name and password for a bearer token. The user service checks the
 * credentials and the license service checks the returned user code. Then one claims object is
 * built. The plain password goes to the approval-substitute credential store. The claims are
 * stored in the request's user session, and the token helper turns the same claims into the
 * returned token.
 */
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Approvals;
using ContractOne.Domain.Services.Users;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers
{
    [ApiController, Route("api/security")]
    public class AuthController : ControllerBase
    {
        private readonly IUserService _userService;
        private readonly UserSession _userSession;
        private readonly LicenseCheckService _licenseCheckService;
        private readonly IApprovalSubstituteCredentialService _approvalSubstituteCredentialService;

        /// <summary>
        /// All four collaborators come from dependency injection; UserSession is shared with other
        /// code in the same request through SetUserClaims.
        /// </summary>
        public AuthController(IUserService userService, UserSession userSession, LicenseCheckService licenseCheckService, IApprovalSubstituteCredentialService approvalSubstituteCredentialService)
        {
            _userService = userService;
            _userSession = userSession;
            _licenseCheckService = licenseCheckService;
            _approvalSubstituteCredentialService = approvalSubstituteCredentialService;
        }

        [AllowAnonymous]
        [HttpPost, Route("token")]
        public IActionResult Authenticate([FromForm] Models.LoginRequest request)
        {

            Domain.Users.User user = _userService.Authenticate(request.UserName, request.Password);
            _licenseCheckService.CheckLicense(user.USER_CODE);

            // The full name falls back to USER_CODE when U_NAME is null. The password enters the
            // claims only as the output of CryptoHelper.EncryptString.
            Domain.Security.UserClaims claims = new Domain.Security.UserClaims
            {
                UserId = user.USERID,
                UserFullName = user.U_NAME == null ? user.USER_CODE : user.U_NAME,
                UserName = user.USER_CODE,
                Password = Domain.CryptoHelper.EncryptString(request.Password)
            };

                
            _approvalSubstituteCredentialService.Add(user.USERID, request.Password, user.USER_CODE);
            _userSession.SetUserClaims(claims);

            var token = Domain.Security.TokenHelper.GenerateToken(claims);
            // The anonymous object serializes to a JSON object whose single member is
            // access_token.
            var accessToken = new {access_token = token };

            return Ok(accessToken);
        }
    }
}
