using System;
using System.Data;
using System.Linq;
using Obberel.DI;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.UserPermissions;

namespace Obberel.UI.Permissions
{
    /// <summary>
    /// The add-on's entries in the client's permission tree (registered at the start) and the
    /// check of the logged-on user's authorization on one of them: a superuser may do anything;
    /// otherwise full authorization ("F") allows everything, read-only ("R") allows what only
    /// reads, and no authorization (none given, or "N") allows nothing.
    /// </summary>
    public static partial class Permission
    {
        private const string Full = "F";
        private const string ReadOnly = "R";

        /// <summary>
        /// Whether the user may do what the type asks on the entry; when not and throwException
        /// is set, an exception tells so.
        /// </summary>
        public static bool HasPermission(string absId, PermissionType type = PermissionType.Full, bool throwException = true)
        {
            var allowed = type == PermissionType.None || Allows(AuthorizationOf(absId), type);
            if (!allowed && throwException)
                throw new UnauthorizedAccessException($"Usuário sem autorização [{absId}].");
            return allowed;
        }

        private static bool Allows(string authorization, PermissionType type)
        {
            if (authorization == Full) return true;
            return authorization == ReadOnly && type == PermissionType.ReadOnly;
        }

        /// <summary>The logged-on user's authorization on the entry.</summary>
        private static string AuthorizationOf(string absId)
        {
            var company = Application.GetInstance().Company;
            var user = B1Helper.GetUser(company.UserName, company.DatabaseName);
            if (user == null) return string.Empty;
            if (user.SUPERUSER == "Y") return Full;

            var permission = new UserAuthorization(company.DatabaseName);
            var query = new TableQuery(permission);
            query.Where.Add(new QueryParam(permission.Collumns[UserAuthorization.FieldsName.UserLink], user.USERID));
            query.Where.Add(new QueryParam(permission.Collumns[UserAuthorization.FieldsName.PermId], absId));
            return permission.FillCollection<UserAuthorization>(query).FirstOrDefault()?.Permission ?? string.Empty;
        }

        /// <summary>A user's authorization on an entry of the permission tree (company table USR3).</summary>
        private class UserAuthorization : TableAdapter
        {
            public struct FieldsName
            {
                public static readonly string UserLink = "UserLink";
                public static readonly string PermId = "PermId";
                public static readonly string Permission = "Permission";
            }

            private readonly TableAdapterField m_UserLink = new TableAdapterField(FieldsName.UserLink, FieldsName.UserLink, DbType.Int32, isKey: true);
            private readonly TableAdapterField m_PermId = new TableAdapterField(FieldsName.PermId, FieldsName.PermId, DbType.String, 20, isKey: true);
            private readonly TableAdapterField m_Permission = new TableAdapterField(FieldsName.Permission, FieldsName.Permission, 1);

            public UserAuthorization() : base("USR3")
            {
            }

            public UserAuthorization(string companyDb) : base(companyDb, "USR3")
            {
            }

            public string Permission { get { return m_Permission.GetString(); } set { m_Permission.Value = value; } }
        }
    }
}
