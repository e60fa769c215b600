/*
 * Rebuilds the Windows administrator login from the claims of the current request's user, so that
 * derived controllers can pass those credentials on. The claim types it looks for are the DTO
 * property names themselves.
 */
using ContractOne.Shared.Web.Admin.Dtos;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Admin.Controllers;

public class BaseAdminController : ControllerBase
{
    public WindowLoginDto GetWindowCredentials()
    {
        var claims = HttpContext?.User?.Claims;

        if (claims == null)
        {
            throw new Exception("O usuário administrador do windows não está autenticado!");
        }

        var isAuthenticated = HttpContext?.User?.Identity?.IsAuthenticated;

        // The value is a nullable bool, so both false and null (no identity) fall through to the
        // exception at the end.
        if (isAuthenticated == true)
        {
            // If either claim is absent, the method throws the same not-authenticated exception
            // instead of returning a half-filled DTO.
            return new WindowLoginDto
            {
                Usuario = claims.FirstOrDefault(x => x.Type == nameof(WindowLoginDto.Usuario))?.Value
                ?? throw new Exception("O usuário administrador do windows não está autenticado!"),
                Senha = claims.FirstOrDefault(x => x.Type == nameof(WindowLoginDto.Senha))?.Value
                ?? throw new Exception("O usuário administrador do windows não está autenticado!")
            };
        }

        throw new Exception("O usuário administrador do windows não está autenticado!");
    }
}
