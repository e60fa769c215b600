using System;
using Obberel.DI.B1.UserPermissions;
using SAPbobsCOM;

namespace Obberel.UI.Permissions
{
    /// <summary>
    /// The add-on's entries in the client's permission tree (registered at the start) and the
    /// check of the logged-on user's authorization on one of them: a superuser may do anything;
    /// otherwise full authorization allows everything, read-only allows what only reads.
    /// </summary>
    public static class Permission
    {
        /// <summary>Adds to the client's permission tree the entries of the tree given it lacks.</summary>
        public static void CheckForNewPermission(UserAutorizationTree tree)
        {
            Register(ApplicationSAP.GetInstance().CompanySbo, tree, null);
        }

        private static void Register(SAPbobsCOM.Company company, UserAutorizationTree node, string parentId)
        {
            var permissionTree = (UserPermissionTree)company.GetBusinessObject(BoObjectTypes.oUserPermissionTree);
            if (!permissionTree.GetByKey(node.AbsId))
            {
                permissionTree.PermissionID = node.AbsId;
                permissionTree.Name = node.Name;
                permissionTree.Options = (BoUPTOptions)(int)node.Options;
                if (parentId != null) permissionTree.ParentID = parentId;
                if (permissionTree.Add() != 0)
                    throw new Exception($"Permissão [{node.AbsId}] não criada: {company.GetLastErrorDescription()}");
            }
            if (node.Children == null) return;
            foreach (var child in node.Children) Register(company, child, node.AbsId);
        }

        /// <summary>
        /// Whether the user may do what the type asks on the entry; when not and throwException
        /// is set, an exception tells so.
        /// </summary>
        public static bool HasPermission(string absId, PermissionType type = PermissionType.Full, bool throwException = true)
        {
            var allowed = type == PermissionType.None || Allows(UserAuthorization(absId), type);
            if (!allowed && throwException)
                throw new UnauthorizedAccessException($"Usuário sem autorização [{absId}].");
            return allowed;
        }

        private static bool Allows(BoPermission authorization, PermissionType type)
        {
            if (authorization == BoPermission.boper_Full) return true;
            return authorization == BoPermission.boper_ReadOnly && type == PermissionType.ReadOnly;
        }

        private static BoPermission UserAuthorization(string absId)
        {
            var company = ApplicationSAP.GetInstance().CompanySbo;
            var user = (Users)company.GetBusinessObject(BoObjectTypes.oUsers);
            if (!user.GetByKey(company.UserSignature)) return BoPermission.boper_None;
            if (user.Superuser == BoYesNoEnum.tYES) return BoPermission.boper_Full;
            var permissions = user.UserPermission;
            for (var i = 0; i < permissions.Count; i++)
            {
                permissions.SetCurrentLine(i);
                if (permissions.PermissionID == absId) return permissions.Permission;
            }
            return BoPermission.boper_None;
        }
    }
}
