/*
 * Lists every AuthorizationGroup, with no filter parameter.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    public interface IAuthorizationGroupRepository
    {
        public IEnumerable<AuthorizationGroup> GetAll();
    }
}
