/*
 * Builds the signed JWT that the admin API hands out after a login: the user name and password
 * become claims, the shared TokenSecret is the HMAC-SHA256 key, and the token lasts eight hours.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using ContractOne.Domain.Security;
using ContractOne.Shared.Web.Admin.Dtos;
using Microsoft.IdentityModel.Tokens;

namespace ContractOne.Shared.Web.Admin;

/// <summary>
/// Token of the admin API. It carries the Windows login as the claims that
/// BaseAdminController.GetWindowCredentials reads back.
/// </summary>
public class WindowTokenHelper
{
    public static string GenerateToken(WindowLoginDto login)
    {
        var tokenHandler = new JwtSecurityTokenHandler();
        // The key is the ASCII bytes of the secret; whoever validates the token must derive the
        // same bytes.
        var key = Encoding.ASCII.GetBytes(SecuritySettings.TokenSecret);
        var tokenDescriptor = new SecurityTokenDescriptor
        {
            Subject = new ClaimsIdentity(new[]
            {
                new Claim(nameof(WindowLoginDto.Usuario), login.Usuario ?? string.Empty),
                new Claim(nameof(WindowLoginDto.Senha), login.Senha ?? string.Empty),
            }),
            Expires = DateTime.UtcNow.AddHours(8),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256Signature)
        };
        var token = tokenHandler.CreateToken(tokenDescriptor);
        return tokenHandler.WriteToken(token);
    }
}
