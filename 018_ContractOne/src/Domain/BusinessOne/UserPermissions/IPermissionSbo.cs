/*
 * Declares permission checks that take a permission id and a PermissionType. It also has members
 * that take UserAuthorizationTree objects, singly or as a list, to check for new permissions,
 * rename them or add them.
 */
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    public interface IPermissionSbo
    {
        /// <summary>
        /// Under C# overload resolution, a two-argument call binds to this ResultResponse overload.
        /// The bool overload below is only chosen when throwException is passed explicitly, because
        /// an overload that needs a default argument filled in loses the tie.
        /// </summary>
        ResultResponse HasPermission(string permId, PermissionType accessRequest);

        bool HasPermission(string permId, PermissionType accessRequest, bool throwException = true);

        /// <summary>
        /// Checks the permission for an explicit user name and company database rather than an
        /// implied user.
        /// </summary>
        public bool HasPermission(string permId, PermissionType accessRequest, string userName, string companyDb, bool throwException = true);

        void CheckForNewPermission(UserAuthorizationTree userAuthorizationTree);

        void CheckForNewPermission(List<UserAuthorizationTree> userAuthorizationTrees);

        void UpdateName(UserAuthorizationTree autorizarion);

        void Add(UserAuthorizationTree autorizarion);

    }
}
