/*
 * Stores a user's id, code and password, as kept in storage, in its own table, with each column a
 * TableAdapterField behind a typed property. It registers no event handlers and has no validation,
 * so adds and updates go straight through the base adapter without audit stamps or checks.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Approvals.ApprovalSubstitutes
{
    public class ApprovalSubstituteCredential : TableAdapter
    {
        #region Inicialização do Objeto...
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalSubstituteCredential");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string UserId = "UserId";
            public static readonly string UserCode = "UserCode";
            public static readonly string Password = "Password";
        }
        public struct FieldsDescription
        {
            /// <summary>
            /// Unlike the captions in ApprovalSubstitute, these are plain strings and are not
            /// passed through i18n.
            /// </summary>
            public static readonly string Id = "Nº";
            public static readonly string UserId = "Cód. Usuário";
            public static readonly string UserCode = "UserCode";
            public static readonly string Password = "Senha";
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32
            , 11, 0, true, true);
        private TableAdapterField m_UserId = new TableAdapterField(FieldsName.UserId, FieldsDescription.UserId
            , DbType.Int32);
        private TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode
            , 30);
        private TableAdapterField m_Password = new TableAdapterField(FieldsName.Password, FieldsDescription.Password
            , 254);

        /// <summary>
        /// Passes an extra false flag to the base constructor; ApprovalSubstitute passes only the
        /// table name.
        /// </summary>
        public ApprovalSubstituteCredential() : base(Definition.TableName, false)
        {
        }

        public ApprovalSubstituteCredential(ApprovalSubstituteCredential approvalSubstituteCredential)
        {
            base.CopyBy(approvalSubstituteCredential);
        }
        #endregion

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int UserId
        {
            get { return m_UserId.GetInt32(); }
            set { m_UserId.Value = value; }
        }
        
        public string UserCode
        {
            get { return m_UserCode.GetString(); }
            set { m_UserCode.Value = value; }
        }

        /// <summary>
        /// The password as stored: encrypted text of up to 254 characters.
        /// </summary>
        public string Password
        {
            get { return m_Password.GetString(); }
            set { m_Password.Value = value; }
        }
    }
}
