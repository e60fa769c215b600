/*
 * Takes a Windows administrator user name and password and returns a token. A missing body or a
 * blank field is rejected, and the pair then goes to the shared admin-authentication helper before
 * the same login object is turned into a token.
 */
using ContractOne.Shared.Web.Admin.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Admin.Controllers;

[ApiController]
[Route("api-admin/[controller]")]
public class AuthController : BaseAdminController
{
    [AllowAnonymous]
    [HttpPost]
    public OkObjectResult Authenticate([FromBody] WindowLoginDto login)
    {
        // Trim() makes whitespace-only values count as empty, and the null-conditionals let a
        // missing body reach the same exception.
        if (string.IsNullOrEmpty(login?.Usuario?.Trim()) || string.IsNullOrEmpty(login?.Senha?.Trim()))
        {
            throw new Exception("É necessário informar o usuário/senha do administrador do windows!");
        }

        Shared.Web.Admin.WindowServiceHelper.AuthenticateAdminUser(login.Usuario, login.Senha);

        string token = Shared.Web.Admin.WindowTokenHelper.GenerateToken(login);
        return Ok(new { Token = token });
    }
}
