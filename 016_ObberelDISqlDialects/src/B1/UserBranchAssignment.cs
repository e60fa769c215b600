/*
 * Maps the user-to-branch table, whose rows pair a user code with a branch number. Both columns
 * are keys, so each row stands for one user and branch pair; a user with three branches has three
 * rows. The company database comes from the shared connection unless another is passed, and Create
 * is empty.
 */
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Users
{
    /// <summary>
    /// A branch a user may work in (USR6). The table is the company's own: it is read, never created.
    /// </summary>
    public partial class UserBranchAssignment : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "USR6";
        }

        public struct FieldsName
        {
            public static readonly string UserCode = "UserCode";
            public static readonly string BPLId = "BPLId";
        }

        public struct Description
        {
            public static readonly string UserCode = "UserCode";
            public static readonly string BPLId = "BPLId";
        }

        /// <summary>
        /// Declared with DbType.String and 25, the same size User gives its USER_CODE column.
        /// </summary>
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, Description.UserCode, DbType.String, 25, isKey: true);
        private readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, Description.BPLId, DbType.Int32, isKey: true);

        public UserBranchAssignment() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public UserBranchAssignment(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string UserCode { get { return m_UserCode.GetString(); } set { m_UserCode.Value = value; } }
        public int BPLId { get { return m_BPLId.GetInt32(); } set { m_BPLId.Value = value; } }
    }
}
