/*
 * Stores one approver of an approval level: a row keyed by an identity Id, whose SequenceId points
 * at the owning ApprovalSequence and whose UserName names the approver. Before each add or update
 * the row rejects a null, empty or whitespace-only UserName. SequenceId is not checked here; the
 * owning level fills it in after that level is saved.
 */
using System;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Approvals
{
    public class ApprovalSequenceUser : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalSequenceUser");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string SequenceId = "SequenceId";
            public static readonly string UserName = "UserName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string SequenceId = "Código da Sequência".i18n();
            public static readonly string UserName = "Usuário".i18n();
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, pPrimaryKey: true, pIdentity: true);
        private readonly TableAdapterField m_SequenceId = new TableAdapterField(FieldsName.SequenceId, FieldsDescription.SequenceId, System.Data.DbType.Int32);
        /// <summary>
        /// Stored with length 50. ApprovalSequence groups on this value to reject duplicates per
        /// level and compares it by Equals against a user's approval codes.
        /// </summary>
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        
        public ApprovalSequenceUser() : base(Definition.TableName, false)
        {
            OnBeforeAdd += ApprovalSequenceUser_OnBeforeSave;
            OnBeforeUpdate += ApprovalSequenceUser_OnBeforeSave;
        }

        private void ApprovalSequenceUser_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if(string.IsNullOrWhiteSpace(UserName))
                throw new Exception("O campo usuário é obrigatório".i18n());
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the UserName save check is attached before
        /// CopyBy runs on the source row.
        /// </summary>
        public ApprovalSequenceUser(ApprovalSequenceUser pApprovalSequenceUser):this()
        {
            CopyBy(pApprovalSequenceUser);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int SequenceId
        {
            get { return m_SequenceId.GetInt32(); }
            set { m_SequenceId.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }
    }
}
