/*
 * Lets an authenticated user list their alert messages and toggle an alert's read state under
 * api/message. Both actions take the user id from the session's claims, not from the request. They
 * pass that id, together with any posted alert, to the alert service and return the service result
 * unchanged.
 */
using ContractOne.Domain.Services.Message;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Message
{
    [ApiController]
    [Route("api/" + "message")]
    public class MessageController : ControllerBase
    {        
        private readonly IMessageAlertService _messageService;
        private readonly Domain.Services.UserSession _userSession;

        public MessageController(IMessageAlertService messageService, Domain.Services.UserSession userSession)
        {
            _messageService = messageService;
            _userSession = userSession;
        }

        [Authorize]
        [HttpGet]
        public IActionResult Get()
        {
            // The id comes from GetUserClaims, so no value in the request decides whose messages
            // are read.
            var user = _userSession.GetUserClaims();
            var userId = user.UserId;
            var result = _messageService.GetMessages(userId);
            return Ok(result);
        }

        [Authorize]
        [HttpPut]
        public IActionResult ToogleAlert(Domain.AlertMessage.AlertMessage alert)
        {
            var user = _userSession.GetUserClaims();
            var userId = user.UserId;
            // The posted alert and the session's user id go to ToogleRead together, and whatever
            // it returns is sent back as-is.
            var result = _messageService.ToogleRead(alert, userId);
            return Ok(result);
        }
    }
}
