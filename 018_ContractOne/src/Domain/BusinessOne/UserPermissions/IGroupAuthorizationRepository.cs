/*
 * Lists GroupAuthorization records or fetches one by a composite key: an Int16 group link and a
 * string permission id.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    public interface IGroupAuthorizationRepository
    {
        List<GroupAuthorization> GetAll();

        GroupAuthorization GetByKey(Int16 groupLink, string permId);
    }
}
