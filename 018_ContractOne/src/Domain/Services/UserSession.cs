/*
 * Holds the current user's claims per instance. SetUserClaims must run first, since GetUserClaims
 * throws UserClaimsNotFoundException while no claims are stored.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security;

namespace ContractOne.Domain.Services;

public class UserSession
{
    private UserClaims _userClaims;

    public void SetUserClaims(UserClaims userClaims)
    {
        _userClaims = userClaims;
    }

    public UserClaims GetUserClaims()
    {
        if (_userClaims == null)
        {
            throw new UserClaimsNotFoundException();
        }

        return _userClaims;
    }
}
