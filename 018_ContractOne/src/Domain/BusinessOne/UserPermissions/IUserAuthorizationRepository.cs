/*
 * Fetches one UserAuthorization by an int internal key and a string permission id.
 */
namespace ContractOne.Domain.BusinessOne.UserPermissions
{
   public interface IUserAuthorizationRepository
   {
       UserAuthorization GetByKey(int internalKey, string permId);
   }
}
