/*
 * Builds a signed JWT from a UserClaims object. The four user fields are copied as string claims
 * into one identity, the token expires eight hours after creation in UTC, and it is signed with
 * HMAC-SHA256 using the bytes of SecuritySettings.TokenSecret. UserClaims is the plain input
 * carrier.
 */
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;

namespace ContractOne.Domain.Security
{
    public class TokenHelper
    {
        
            public static string GenerateToken(UserClaims user)
            {
                var tokenHandler = new JwtSecurityTokenHandler();
                // Encoding.ASCII turns each non-ASCII character into '?', so the key bytes match
                // the secret text only when the secret is plain ASCII.
                var key = Encoding.ASCII.GetBytes(SecuritySettings.TokenSecret);
                var tokenDescriptor = new SecurityTokenDescriptor
                {
                    Subject = new ClaimsIdentity(new Claim[]
                    {
                   new Claim("UserId", user.UserId.ToString()),
                   new Claim("UserFullName", user.UserFullName ?? string.Empty),
                   new Claim("UserName", user.UserName ?? string.Empty),
                   new Claim("Password", user.Password ?? string.Empty),
                    }),
                    Expires = DateTime.UtcNow.AddHours(8),
                    SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256Signature)
                };
                // CreateToken builds the token object and WriteToken serializes it to the compact
                // header.payload.signature string.
                var token = tokenHandler.CreateToken(tokenDescriptor);
                return tokenHandler.WriteToken(token);
            }
        
    }
    public class UserClaims
    {
        public int UserId { get; set; }
        public string UserFullName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

    }
}
