using System;
using SAPbobsCOM;

namespace Obberel.UI.Permissions
{
    public static partial class Permission
    {
        /// <summary>
        /// Adds to the client's permission tree the entries of the tree given that it lacks, each
        /// under its parent (each offering full, read-only or no authorization); entries already
        /// there are left as they are.
        /// </summary>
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
                permissionTree.Options = BoUPTOptions.bou_FullReadNone;
                if (parentId != null) permissionTree.ParentID = parentId;
                if (permissionTree.Add() != 0)
                    throw new Exception($"Permissão [{node.AbsId}] não criada: {company.GetLastErrorDescription()}");
            }
            if (node.Children == null) return;
            foreach (var child in node.Children) Register(company, child, node.AbsId);
        }
    }
}
