/*
 * Maps one approver entry: a user name linked to an approval sequence by SequenceId. Before an add
 * or update the row is rejected if SequenceId is zero or UserName is blank. The owning sequence
 * sets SequenceId after it saves itself, so a new entry can only be stored once that parent has an
 * Id.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Approvals;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Approvals
{
    public class ApprovalPatternSeqUser : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_SequenceId = new TableAdapterField(FieldsName.SequenceId, FieldsDescription.SequenceId, DbType.Int32);
        /// <summary>
        /// UserName is a 50-length string field; the owning sequence compares it with plain string
        /// equality when it looks for duplicates.
        /// </summary>
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalPatternSeqUser");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string SequenceId = "SequenceId";
            public static readonly string UserName = "UserName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Nº");
            public static readonly string SequenceId = LanguageExtension.i18n("Código da Sequência");
            public static readonly string UserName = LanguageExtension.i18n("Usuário");
        }

        public ApprovalPatternSeqUser() : base(Definition.TableName, true)
        {
            OnBeforeAdd += ApprovalPatternSeqUser_OnBeforeSave;
            OnBeforeUpdate += ApprovalPatternSeqUser_OnBeforeSave;
        }

        private void ApprovalPatternSeqUser_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            // Zero means the entry is not yet linked to a saved sequence, so it is refused rather
            // than stored without a parent.
            if (SequenceId == 0)
                throw new Exception(LanguageExtension.i18n("O campo de Código da Sequência é obrigatório"));

            if (string.IsNullOrWhiteSpace(UserName))
                throw new Exception(LanguageExtension.i18n("O campo usuário é obrigatório"));
        }

        /// <summary>
        /// Builds a new instance with its save checks hooked up, then copies the field values from
        /// the given entry through CopyBy.
        /// </summary>
        public ApprovalPatternSeqUser(ApprovalPatternSeqUser pApprovalPatternSeqUser) : this()
        {
            CopyBy(pApprovalPatternSeqUser);
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int SequenceId { get { return m_SequenceId.GetInt32(); } set { m_SequenceId.Value = value; } }
        public string UserName { get { return m_UserName.GetString(); } set { m_UserName.Value = value; } }
    }
}
