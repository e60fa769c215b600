/*
 * Maps the company's user table to ten properties keyed by the integer USERID. USER_CODE is a
 * plain column here, not a key, although UserBranchAssignment keys its rows by a user code of the
 * same declared size. Department, group and INTERNAL_K are integers, while Locked and SUPERUSER
 * are one-character strings returned raw, with no Y/N conversion. The company database comes from
 * the shared connection unless one is given. Create is empty, so the table is only used as it
 * exists.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Users
{
    /// <summary>
    /// A user of the company (OUSR). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class User : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OUSR";
        }

        public struct FieldsName
        {
            public static readonly string USERID = "USERID";
            public static readonly string USER_CODE = "USER_CODE";
            public static readonly string U_NAME = "U_NAME";
            public static readonly string Department = "Department";
            /// <summary>
            /// The column text is Groups, while Description.GROUPS holds GROUPS. The descriptor is
            /// built from the FieldsName value, so the mixed-case text is the column name actually
            /// used.
            /// </summary>
            public static readonly string GROUPS = "Groups";
            /// <summary>
            /// The column is INTERNAL_K, but Description.InternalK holds InternalK. Column names
            /// must come from FieldsName, since the two structs disagree here.
            /// </summary>
            public static readonly string InternalK = "INTERNAL_K";
            public static readonly string Locked = "Locked";
            public static readonly string SUPERUSER = "SUPERUSER";
            public static readonly string E_Mail = "E_Mail";
            public static readonly string FontSize = "FontSize";
        }

        /// <summary>
        /// Repeats FieldsName except for GROUPS and InternalK, whose texts are not the column
        /// names.
        /// </summary>
        public struct Description
        {
            public static readonly string USERID = "USERID";
            public static readonly string USER_CODE = "USER_CODE";
            public static readonly string U_NAME = "U_NAME";
            public static readonly string Department = "Department";
            public static readonly string GROUPS = "GROUPS";
            public static readonly string InternalK = "InternalK";
            public static readonly string Locked = "Locked";
            public static readonly string SUPERUSER = "SUPERUSER";
            public static readonly string E_Mail = "E_Mail";
            public static readonly string FontSize = "FontSize";
        }

        /// <summary>
        /// The only key; USER_CODE below is not one.
        /// </summary>
        private readonly TableAdapterField m_USERID = new TableAdapterField(FieldsName.USERID, Description.USERID, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_USER_CODE = new TableAdapterField(FieldsName.USER_CODE, Description.USER_CODE, 25);
        private readonly TableAdapterField m_U_NAME = new TableAdapterField(FieldsName.U_NAME, Description.U_NAME, 155);
        private readonly TableAdapterField m_Department = new TableAdapterField(FieldsName.Department, Description.Department, DbType.Int32);
        private readonly TableAdapterField m_GROUPS = new TableAdapterField(FieldsName.GROUPS, Description.GROUPS, DbType.Int32);
        private readonly TableAdapterField m_InternalK = new TableAdapterField(FieldsName.InternalK, Description.InternalK, DbType.Int32);
        /// <summary>
        /// Locked and SUPERUSER are one-character text columns exposed as raw strings, so callers
        /// compare the text themselves.
        /// </summary>
        private readonly TableAdapterField m_Locked = new TableAdapterField(FieldsName.Locked, Description.Locked, 1);
        private readonly TableAdapterField m_SUPERUSER = new TableAdapterField(FieldsName.SUPERUSER, Description.SUPERUSER, 1);
        private readonly TableAdapterField m_E_Mail = new TableAdapterField(FieldsName.E_Mail, Description.E_Mail, 100);
        /// <summary>The user's font size in the client (1 to 10; 0 when not set).</summary>
        private readonly TableAdapterField m_FontSize = new TableAdapterField(FieldsName.FontSize, Description.FontSize, DbType.Int32);

        /// <summary>
        /// Reads the company database from the shared Connection instance when the object is built.
        /// Use the other constructor for another company.
        /// </summary>
        public User() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public User(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Left empty, so OUSR is never created or altered through this adapter.
        /// </summary>
        public override void Create()
        {
        }

        public int USERID { get { return m_USERID.GetInt32(); } set { m_USERID.Value = value; } }
        public string USER_CODE { get { return m_USER_CODE.GetString(); } set { m_USER_CODE.Value = value; } }
        public string U_NAME { get { return m_U_NAME.GetString(); } set { m_U_NAME.Value = value; } }
        public int Department { get { return m_Department.GetInt32(); } set { m_Department.Value = value; } }
        public int GROUPS { get { return m_GROUPS.GetInt32(); } set { m_GROUPS.Value = value; } }
        public int InternalK { get { return m_InternalK.GetInt32(); } set { m_InternalK.Value = value; } }
        public string Locked { get { return m_Locked.GetString(); } set { m_Locked.Value = value; } }
        public string SUPERUSER { get { return m_SUPERUSER.GetString(); } set { m_SUPERUSER.Value = value; } }
        public string E_Mail { get { return m_E_Mail.GetString(); } set { m_E_Mail.Value = value; } }
        public int FontSize { get { return m_FontSize.GetInt32(); } set { m_FontSize.Value = value; } }
    }
}
