/*
 * Registers JWT bearer authentication as the default scheme for both authenticating and
 * challenging requests. A token is accepted when its signature checks out against a symmetric key
 * made from the ASCII bytes of the shared token secret.
 */
using System.Text;
using ContractOne.Domain.Security;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;

namespace ContractOne.Shared.Web.Extensions;

public static class AddJWTTokenServicesExtensions
{
    public static void AddJWTTokenServices(this IServiceCollection Services)
    {
        // The key bytes are taken from the secret at this moment, so later changes to TokenSecret
        // do not affect validation.
        var key = Encoding.ASCII.GetBytes(SecuritySettings.TokenSecret);
        Services.AddAuthentication(options =>
            {
                options.DefaultAuthenticateScheme = "Bearer";
                options.DefaultChallengeScheme = "Bearer";
            })
            .AddJwtBearer(options =>
            {
                options.RequireHttpsMetadata = false;
                // Keeps the raw token in the authentication properties after validation.
                options.SaveToken = true;
                options.TokenValidationParameters = new TokenValidationParameters
                {
                    ValidateIssuerSigningKey = true,
                    IssuerSigningKey = new SymmetricSecurityKey(key),
                    ValidateIssuer = false,
                    ValidateAudience = false,
                };
            });
    }
}
