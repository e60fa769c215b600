using System.Threading.Tasks;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services;
using Microsoft.AspNetCore.Mvc.Filters;

namespace ContractOne.Web;

/// <summary>
/// Filtro que verifica se o usuário está autenticado e seta as claims (<see cref="ContractOne.Domain.Security.UserClaims"/>) em <see cref="UserSession"/>.
/// </summary>
public class AuthTokenSetterFilter : IAsyncResourceFilter {
    private UserSession _userSession;

    public AuthTokenSetterFilter(UserSession userSession) {
        _userSession = userSession;
    }

    public async Task OnResourceExecutionAsync(
        ResourceExecutingContext context,
        ResourceExecutionDelegate next
    ) {
        // Anonymous requests pass through with the session left untouched.
        if (context.HttpContext.User.Identity.IsAuthenticated) {
            var userClaims = context.HttpContext.User.GetUserClaims();
            // The session is injected, so whatever lifetime UserSession is registered with decides
            // which later components see these claims.
            _userSession.SetUserClaims(userClaims);
        }

        await next.Invoke();
    }
}
