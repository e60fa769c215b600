/*
 * Lists GroupUserAssociation records, all or for one user id typed as Int16.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    public interface IGroupUserAssociationRepository
    {
        List<GroupUserAssociation> GetAll();
        List<GroupUserAssociation> GetGroupUserAssociation(Int16 userId);
    }
}
