/*
 * Builds a UserClaims object from a claims principal, reading each field from the claim whose type
 * equals the matching property name.
 */
using Newtonsoft.Json;

using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security;

namespace ContractOne.Domain.Extensions
{
    public static class AuthExtensions
    {
        public static UserClaims GetUserClaims(this System.Security.Claims.ClaimsPrincipal claims)
        {
            // A null principal throws UserClaimsNotFoundException.
            if (claims == null) { throw new UserClaimsNotFoundException(); }

            // Missing name claims become empty strings, and a missing id becomes "0" before
            // conversion to int. The password claim value goes through CryptoHelper.DecryptString.
            return new UserClaims
            {
                UserFullName = claims.Claims.FirstOrDefault(x => x.Type == nameof(UserClaims.UserFullName))?.Value ?? string.Empty,
                UserId = (claims.Claims.FirstOrDefault(x => x.Type == nameof(UserClaims.UserId))?.Value ?? "0").To<int>(),
                UserName = claims.Claims.FirstOrDefault(x => x.Type == nameof(UserClaims.UserName))?.Value ?? string.Empty,
                Password = CryptoHelper.DecryptString(claims.Claims.FirstOrDefault(x => x.Type == nameof(UserClaims.Password))?.Value ?? string.Empty)
            };
        }
    }
}
