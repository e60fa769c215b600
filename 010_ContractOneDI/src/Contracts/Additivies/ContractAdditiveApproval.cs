/*
 * Stores one approval level of a contract additive, linked to an approval sequence and ordered by
 * SeqId. FillBySequence sets the sequence ids before an add. The before-add handler then forces
 * the status to PendingApproval, and the before-update handler stamps DateUpdate. Both handlers
 * run the same required-field and reason checks. Approve and Disapprove check the user's privilege
 * and that every lower level is approved, then set status and user and call Update. Status, user
 * and dates have private setters, so they change only through these methods and handlers.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Additivies
{
    public class ContractAdditiveApproval : TableAdapter
    {
        /// <summary>
        /// Like the Id of other tables, this field is declared with extra length and flag
        /// arguments.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id,
            FieldsDescription.Id, System.Data.DbType.Int32, 11,
            0, true, true);
        private readonly TableAdapterField m_ContractAdditiveId = new TableAdapterField(FieldsName.ContractAdditiveId,
    FieldsDescription.ContractAdditiveId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ApprovalSequenceId = new TableAdapterField(FieldsName.ApprovalSequenceId,
    FieldsDescription.ApprovalSequenceId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId,
    FieldsDescription.SeqId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName,
    FieldsDescription.UserName, 50);
        private readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId,
    FieldsDescription.StatusId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd,
    FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate,
    FieldsDescription.DateUpdate, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason,
    FieldsDescription.Reason, 200);

        /// <summary>
        /// Both handlers are attached here, and the copy constructor chains to this one, so every
        /// add and update on these instances goes through validation.
        /// </summary>
        public ContractAdditiveApproval() :
            base(Definition.TableName)
        {
            OnBeforeAdd += ContractAdditiveApproval_OnBeforeAdd;
            OnBeforeUpdate += ContractAdditiveApproval_OnBeforeUpdate;
        }

        /// <summary>
        /// A new approval always starts as PendingApproval, whatever status was set before Add, and
        /// gets its insertion date from the server.
        /// </summary>
        private void ContractAdditiveApproval_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.DateAdd = DataBaseAdapter.GetServerDate();
            this.StatusEnum = ContractStatusEnum.PendingApproval;
            ContractAdditiveApproval_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// Stamps DateUpdate from the server clock, then applies the same checks as an add.
        /// </summary>
        private void ContractAdditiveApproval_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            this.DateUpdate = DataBaseAdapter.GetServerDate();
            ContractAdditiveApproval_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// Both ids are required, and 0 counts as not filled, so an add without FillBySequence
        /// fails on ApprovalSequenceId.
        /// </summary>
        private void ContractAdditiveApproval_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (ContractAdditiveId == 0)
                throw new Exception(Localizations.LanguageExtension.i18n("Código do aditivo é obrigatório."));
            if (ApprovalSequenceId == 0)
                throw new Exception(Localizations.LanguageExtension.i18n("Código da Sequência de aprovação é obrigatório."));
            // The exception text is the description of the setting that demands a reason.
            if (ForceInformReason())
                throw new Exception(Setting.FieldsDescription.AdditiveForceDisapprovalReason);
        }

        /// <summary>
        /// Demands a reason only when all three conditions hold: the status is Disapproved, Reason
        /// is null, empty or whitespace, and the setting AdditiveForceDisapprovalReason is on.
        /// </summary>
        private bool ForceInformReason()
        {
            return StatusEnum == ContractStatusEnum.Disapproved && string.IsNullOrWhiteSpace(Reason) && Setting.GetSetting().AdditiveForceDisapprovalReason;
        }

        public ContractAdditiveApproval(ContractAdditiveApproval pContractAdditiveApproval)
            : this()
        {
            CopyBy(pContractAdditiveApproval);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public int ContractAdditiveId
        {
            get { return m_ContractAdditiveId.GetInt32(); }
            set { m_ContractAdditiveId.Value = value; }
        }
        /// <summary>
        /// ApprovalSequenceId and SeqId can be set only from inside the class, through
        /// FillBySequence.
        /// </summary>
        public int ApprovalSequenceId
        {
            get { return m_ApprovalSequenceId.GetInt32(); }
            private set
            {
                m_ApprovalSequenceId.Value = value;
            }
        }
        public int SeqId
        {
            get { return m_SeqId.GetInt32(); }
            private set
            {
                m_SeqId.Value = value;
            }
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
        /// <summary>
        /// Casts StatusId to and from the enum, so the stored column holds the enum's integer
        /// value.
        /// </summary>
        public ContractStatusEnum StatusEnum
        {
            get { return (ContractStatusEnum)this.StatusId; }
            private set { this.StatusId = (int)value; }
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
            set { m_Reason.Value = value; }
        }
        /// <summary>
        /// Must be called before Add, because ApprovalSequenceId 0 is rejected during validation.
        /// </summary>
        public void FillBySequence(ApprovalSequence approvation)
        {
            ApprovalSequenceId = approvation.Id;
            SeqId = approvation.SeqId;
        }
        /// <summary>
        /// Checks privilege before sequence order, so a user without privilege gets the privilege
        /// message even when the order would also fail. UserName records the approver.
        /// </summary>
        internal void Approve(User pUser)
        {
            CheckPrivilegieForUser(pUser, Localizations.LanguageExtension.i18n("Usuário não tem privilégios para aprovar."));
            CheckForSequence();
            StatusEnum = ContractStatusEnum.Approved;
            UserName = pUser.USER_CODE;
            Update();
        }

        /// <summary>
        /// Reason is assigned before Update, so the before-update check sees it; an empty pReason
        /// throws when the setting requires a reason.
        /// </summary>
        internal void Disapprove(User pUser, string pReason)
        {
            CheckPrivilegieForUser(pUser, Localizations.LanguageExtension.i18n("Usuário não tem privilégios para reprovar."));
            CheckForSequence();
            SetDisaproved();
            UserName = pUser.USER_CODE;
            Reason = pReason;
            Update();
        }

        private void SetDisaproved()
        {
            this.StatusEnum = ContractStatusEnum.Disapproved;
        }

        /// <summary>
        /// Privilege is resolved from this record's ApprovalSequenceId, the ContractAdditive
        /// approval place and the user's USER_CODE.
        /// </summary>
        private void CheckPrivilegieForUser(User pUser, string pMessageIfNotPrivilegi)
        {
            if (!ApprovalSequence.UserHasPrivilegies(ApprovalSequenceId, ApprovalPlaceEnum.ContractAdditive, pUser.USER_CODE))
                throw new Exception(pMessageIfNotPrivilegi);
        }
        /// <summary>
        /// Loads every approval of the same additive and rejects the action if any one with a lower
        /// SeqId is not Approved. For example, with SeqId 1 still pending, acting on SeqId 2
        /// throws, while SeqId 1 itself can always be acted on.
        /// </summary>
        private void CheckForSequence()
        {
            var approvations = Factory.DBContractOne.GetAll<ContractAdditiveApproval>(
                new KeyValuePair<string, object>(FieldsName.ContractAdditiveId, ContractAdditiveId));
            var anyMinorLevelNotApproved = approvations.Any(c =>
            c.SeqId < this.SeqId && c.StatusEnum != ContractStatusEnum.Approved);
            if (anyMinorLevelNotApproved)
                throw new Exception(Localizations.LanguageExtension.i18n("Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado."));
        }

        internal bool IsApproved()
        {
            return StatusEnum == ContractStatusEnum.Approved;
        }
        public bool IsPendingApproval()
        {
            return StatusEnum == ContractStatusEnum.PendingApproval;
        }

        /// <summary>
        /// Resets the status and saves, which runs the before-update checks and stamps DateUpdate;
        /// UserName and Reason keep their old values.
        /// </summary>
        public void UpdateToPendendApproval()
        {
            StatusEnum = ContractStatusEnum.PendingApproval;
            Update();
        }

        /// <summary>
        /// The table name comes from Prefix.DefaultTableName, as in the other additive tables.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveApproval");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string ApprovalSequenceId = "ApprovalSequenceId";
            public static readonly string SeqId = "SeqId";
            public static readonly string UserName = "UserName";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DateUpdate = "DateUpdate";
            public static readonly string Reason = "Reason";
        }

        /// <summary>
        /// These labels are localized once, when the struct is first used.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = Localizations.LanguageExtension.i18n("Código");
            public static readonly string ContractAdditiveId = Localizations.LanguageExtension.i18n("Aditivo");
            public static readonly string ApprovalSequenceId = Localizations.LanguageExtension.i18n("Aprovação");
            public static readonly string SeqId = Localizations.LanguageExtension.i18n("Sequência");
            public static readonly string UserName = Localizations.LanguageExtension.i18n("Usuário");
            public static readonly string StatusId = Localizations.LanguageExtension.i18n("Status");
            public static readonly string DateAdd = Localizations.LanguageExtension.i18n("Data de Inclusão");
            public static readonly string DateUpdate = Localizations.LanguageExtension.i18n("Date de Atualização");
            public static readonly string Reason = Localizations.LanguageExtension.i18n("Motivo");
        }
    }
}
