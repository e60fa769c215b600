/*
 * Keeps one approval level of a down payment as a database row, linking the down payment to an
 * approval sequence level with its order number, the deciding user, a status, timestamps and an
 * optional reason. Within this file only FillBySequence assigns the level, and the before-save
 * check rejects a zero ApprovalSequenceId, so FillBySequence is called before Add. Every insert
 * starts the row as pending approval. Approve and Disapprove first load the sibling rows of the
 * same down payment and refuse to act while a lower level is not yet approved. They then record
 * the user and status and call Update, which stamps DateUpdate and runs the validation again.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public class ContractDownPaymentApprovalSequence : TableAdapter
    {
        #region Static Members
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractDownPaymentApprovalSequence");
        }
        /// <summary>
        /// Column names used by the field declarations below and also as filter keys, as
        /// CheckForSequence does with ContractDownPaymentId.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractDownPaymentId = "ContractDownPaymentId";
            public static readonly string ApprovalSequenceId = "ApprovalSequenceId";
            public static readonly string SeqId = "SeqId";
            public static readonly string UserName = "UserName";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DateUpdate = "DateUpdate";
            public static readonly string Reason = "Reason";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string ContractDownPaymentId = LanguageExtension.i18n("Adiantamento");
            public static readonly string ApprovalSequenceId = LanguageExtension.i18n("Aprovação");
            public static readonly string SeqId = LanguageExtension.i18n("Sequência");
            public static readonly string UserName = LanguageExtension.i18n("Usuário");
            public static readonly string StatusId = LanguageExtension.i18n("Status");
            public static readonly string DateAdd = LanguageExtension.i18n("Data de Inclusão");
            public static readonly string DateUpdate = LanguageExtension.i18n("Data de Atualização");
            public static readonly string Reason = LanguageExtension.i18n("Motivo");
        }
        #endregion

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractDownPaymentId = new TableAdapterField(FieldsName.ContractDownPaymentId, FieldsDescription.ContractDownPaymentId, DbType.Int32);
        private TableAdapterField m_ApprovalSequenceId = new TableAdapterField(FieldsName.ApprovalSequenceId, FieldsDescription.ApprovalSequenceId, DbType.Int32);
        private TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, DbType.Int32);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, DbType.DateTime);
        private TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 200);

        public ContractDownPaymentApprovalSequence()
            : base(ContractDownPaymentApprovalSequence.Definition.TableName, false)
        {
            // Both handlers end in the shared validation, so a row is checked on insert and again
            // on every status change that Update writes.
            OnBeforeAdd += new TableAdapterEventHandler(ContractDownPaymentApprovalSequence_OnBeforeAdd);
            OnBeforeUpdate += new TableAdapterEventHandler(ContractDownPaymentApprovalSequence_OnBeforeUpdate);
        }

        /// <summary>
        /// Overwrites StatusEnum with PendingApproval on every insert, whatever was set before, so
        /// the disapproval-reason rule in the shared check cannot fire on Add.
        /// </summary>
        private void ContractDownPaymentApprovalSequence_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            DateAdd = DataBaseAdapter.GetServerDate();
            StatusEnum = ContractStatusEnum.PendingApproval;
            ContractDownPaymentApprovalSequence_OnBeforeSave(sender, e);
        }
        /// <summary>
        /// Stamps only DateUpdate, and DateAdd keeps the value set at insert.
        /// </summary>
        private void ContractDownPaymentApprovalSequence_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            DateUpdate = DataBaseAdapter.GetServerDate();
            ContractDownPaymentApprovalSequence_OnBeforeSave(sender, e);
        }
        /// <summary>
        /// Runs after the per-event stamps, so on Add the status is already PendingApproval when
        /// these rules are checked.
        /// </summary>
        private void ContractDownPaymentApprovalSequence_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (ContractDownPaymentId == 0)
                throw new Exception(LanguageExtension.i18n("Código do Adiantamento é obrigatório."));

            if (this.ApprovalSequenceId == 0)
                throw new Exception(LanguageExtension.i18n("Código da Sequência de aprovação é obrigatório."));

            if (ForceInformReason())
                throw new Exception(ContractOne.DI.Settings.Setting.FieldsDescription.DownPayForceDisapprovalReason);
        }

        /// <summary>
        /// True only when all three hold: the status is Disapproved, Reason is null, empty or
        /// whitespace, and the DownPayForceDisapprovalReason setting is on. For example,
        /// Disapprove(user, "  ") with the setting on throws during Update with the setting's
        /// caption as the message, while with the setting off the blank reason is saved.
        /// </summary>
        private bool ForceInformReason() => StatusEnum == ContractStatusEnum.Disapproved &&
            string.IsNullOrWhiteSpace(this.Reason) &&
            ContractOne.DI.Settings.Setting.GetSetting().DownPayForceDisapprovalReason;


        public ContractDownPaymentApprovalSequence(ContractDownPaymentApprovalSequence pContractDownPaymentApprovalSequence)
            : this()
        {
            base.CopyBy(pContractDownPaymentApprovalSequence);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractDownPaymentId
        {
            get { return m_ContractDownPaymentId.GetInt32(); }
            set { m_ContractDownPaymentId.Value = value; }
        }

        /// <summary>
        /// The setter is private, so outside this class the level is assigned through
        /// FillBySequence.
        /// </summary>
        public int ApprovalSequenceId
        {
            get { return m_ApprovalSequenceId.GetInt32(); }
            private set { m_ApprovalSequenceId.Value = value; }
        }

        /// <summary>
        /// Order of this level within the down payment, which CheckForSequence compares against the
        /// sibling rows.
        /// </summary>
        public int SeqId
        {
            get { return m_SeqId.GetInt32(); }
            private set { m_SeqId.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            private set { m_UserName.Value = value; }
        }

        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            private set { m_StatusId.Value = value; }
        }

        public ContractStatusEnum StatusEnum
        {
            get { return (ContractStatusEnum)StatusId; }
            private set { StatusId = value.To<int>(); }
        }

        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            private set { m_DateAdd.Value = value; }
        }

        public DateTime DateUpdate
        {
            get { return m_DateUpdate.GetDateTime(); }
            private set { m_DateUpdate.Value = value; }
        }

        public string Reason
        {
            get { return m_Reason.GetString(); }
            private set { m_Reason.Value = value; }
        }

        /// <summary>
        /// Copies the level's Id and SeqId, so call it before Add: the ApprovalSequenceId check
        /// then passes and the level's order is known.
        /// </summary>
        public void FillBySequence(ApprovalSequence approvation)
        {
            ApprovalSequenceId = approvation.Id;
            SeqId = approvation.SeqId;
        }

        internal void Approve(User pUser)
        {
            // The sequence check comes first, so a refused approval leaves status and user
            // unchanged.
            CheckForSequence();
            StatusEnum = ContractStatusEnum.Approved;
            // Records who decided, using the user's USER_CODE.
            UserName = pUser.USER_CODE;
            Update();
        }

        /// <summary>
        /// Reason is assigned before Update so that the before-save rule sees it. A blank reason
        /// with the forcing setting on makes Update throw after status and user have already been
        /// changed in memory.
        /// </summary>
        internal void Disapprove(User pUser, string pReason)
        {
            CheckForSequence();
            StatusEnum = ContractStatusEnum.Disapproved;

            UserName = pUser.USER_CODE;
            Reason = pReason;
            Update();
        }

        private void CheckPrivilegieForUser(User pUser, string pMessageIfNotPrivilegi)
        {
            if (!ApprovalSequence.UserHasPrivilegies(ApprovalSequenceId, ApprovalPlaceEnum.DownPayment, pUser.USER_CODE))
                throw new Exception(pMessageIfNotPrivilegi);
        }

        private void CheckForSequence()
        {
            // Loads every row of the same down payment, this one included; this row drops out in
            // the test below because its SeqId is not lower than itself.
            var list = Factory.DBContractOne.GetAll<ContractDownPaymentApprovalSequence>(
                new KeyValuePair<string, object>(FieldsName.ContractDownPaymentId, ContractDownPaymentId)
            );

            // Only lower levels count, and only Approved clears them. With level 1 Approved, 2
            // Pending and 3 Pending, acting on 3 throws because 2 is pending, while acting on 2
            // passes. A canceled or disapproved lower level also blocks, and rows sharing the same
            // SeqId never block each other.
            bool hasPendence = list.Any(c => c.SeqId < this.SeqId && c.StatusEnum != ContractStatusEnum.Approved);

            if (hasPendence)
                throw new Exception(LanguageExtension.i18n("Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado."));
        }

        /// <summary>
        /// Refuses a second cancel. Unlike Approve and Disapprove, it neither checks lower levels
        /// nor records a user.
        /// </summary>
        internal void Cancel()
        {
            if (this.StatusEnum == ContractStatusEnum.Canceled)
                throw new Exception(LanguageExtension.i18n("A aprovação já foi cancelado."));

            this.StatusEnum = ContractStatusEnum.Canceled;
            this.Update();
        }

        internal bool IsApproved() => StatusEnum == ContractStatusEnum.Approved;
        public bool IsPendingApproved() => StatusEnum == ContractStatusEnum.PendingApproval;
    }
}
