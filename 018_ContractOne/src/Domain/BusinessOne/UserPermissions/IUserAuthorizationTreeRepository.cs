/*
 * Fetches one UserAuthorizationTree by its string absID, or lists all of them.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.UserPermissions
{
   public interface IUserAuthorizationTreeRepository
   {
       UserAuthorizationTree GetByKey(string absID);

       IEnumerable<UserAuthorizationTree> GetAll();
   }
}
