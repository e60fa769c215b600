/*
 * Stores one approval step of a contract disagreement: the disagreement it belongs to, the
 * approval sequence and level it stands for, who acted, its status, timestamps and a reason.
 * Before each add or update, event handlers stamp the server date and validate the required ids.
 * When the setting demands it, they also require a reason for a disapproval. Approve, Disapprove
 * and UpdateToPendendApproval each first run CheckForSequence to confirm that every lower level of
 * the same disagreement is approved. They then change the status and call Update, which fires the
 * save hooks again. FillBySequence sets the sequence ids, whose setters are private, and a record
 * saved with ApprovalSequenceId zero is rejected.
 */
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts
{

    public class DisagreementContractApproval : TableAdapter
    {

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementContractApproval");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DisagreementContractId = "DisagreementContractId";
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
            public static readonly string Id = "Código".i18n();
            public static readonly string DisagreementContractId = "Nº Distrato do Contrato".i18n();
            public static readonly string ApprovalSequenceId = "Aprovação".i18n();
            public static readonly string SeqId = "Sequência".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string StatusId = "Status".i18n();
            public static readonly string DateAdd = "Data de Inclusão".i18n();
            public static readonly string DateUpdate = "Data de Atualização".i18n();
            public static readonly string Reason = "Motivo".i18n();
        }

        /// <summary>
        /// Each public property below reads or writes one of these backing fields. The two text
        /// columns take a number (50, 200) instead of a DbType.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_DisagreementContractId = new TableAdapterField(FieldsName.DisagreementContractId, FieldsDescription.DisagreementContractId, System.Data.DbType.Int32);
        private TableAdapterField m_ApprovalSequenceId = new TableAdapterField(FieldsName.ApprovalSequenceId, FieldsDescription.ApprovalSequenceId, System.Data.DbType.Int32);
        private TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, System.Data.DbType.Int32);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, System.Data.DbType.Int32);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        private TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, System.Data.DbType.DateTime);
        private TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 200);

        /// <summary>
        /// The add and update handlers are attached here, so the copy constructor, which chains to
        /// this one, gets them too.
        /// </summary>
        public DisagreementContractApproval()  : base(DisagreementContractApproval.Definition.TableName, true)
        {
            this.OnBeforeAdd += DisagreementContractApproval_OnBeforeAdd;
            this.OnBeforeUpdate += DisagreementContractApproval_OnBeforeUpdate;
        }

        public DisagreementContractApproval(DisagreementContractApproval pDisagreementContractApproval)
            :this()
        {
            CopyBy(pDisagreementContractApproval);
        }

        #region Eventos 

        /// <summary>
        /// Only DateUpdate is refreshed, and DateAdd keeps its value from the add. Validation runs
        /// after the stamp, so a failing check throws with DateUpdate already changed in memory.
        /// </summary>
        private void DisagreementContractApproval_OnBeforeUpdate(object Sender, Obberel.DI.TableAdapterEventArgs e)
        {
            this.DateUpdate = DataBaseAdapter.GetServerDate();
            DisagreementContractApproval_OnBeforeSave(Sender, e);
        }

        /// <summary>
        /// Each new record is forced to PendingApproval whatever status it had before. So the
        /// reason check in OnBeforeSave cannot fail on an add.
        /// </summary>
        private void DisagreementContractApproval_OnBeforeAdd(object Sender, Obberel.DI.TableAdapterEventArgs e)
        {
            this.DateAdd = DataBaseAdapter.GetServerDate();
            this.StatusEnum = ContractStatusEnum.PendingApproval;
            DisagreementContractApproval_OnBeforeSave(Sender, e);
        }

        /// <summary>
        /// This is the shared validation for add and update, and throwing is how a save is refused.
        /// Checks run in order: a record with DisagreementContractId 0 fails before its sequence id
        /// is looked at.
        /// </summary>
        private void DisagreementContractApproval_OnBeforeSave(object Sender, Obberel.DI.TableAdapterEventArgs e)
        {
            if (this.DisagreementContractId == 0)
                throw new Exception("Código do Contrato é obrigatório.".i18n());

            if (this.ApprovalSequenceId == 0)
                throw new Exception("Código da Sequência de aprovação é obrigatório.".i18n());

            // The exception message is the setting's field description text.
            if (ForceInformReason())
              throw new Exception(Setting.FieldsDescription.DisagreementForceDisapprovalReason);
        }

        /// <summary>
        /// True only when all three hold: the status is Disapproved, Reason is null, empty or
        /// whitespace, and the DisagreementForceDisapprovalReason setting is on. Because of
        /// short-circuiting, the setting is fetched only when the first two are true.
        /// </summary>
        private bool ForceInformReason()
        {
            return this.StatusEnum == ContractStatusEnum.Disapproved && string.IsNullOrWhiteSpace(Reason) && Setting.GetSetting().DisagreementForceDisapprovalReason;
        }

        #endregion

        #region Propriedades pertencentes ao banco de dados


        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int DisagreementContractId
        {
            get { return m_DisagreementContractId.GetInt32(); }
            set { m_DisagreementContractId.Value = value; }
        }

        /// <summary>
        /// The private setter means code outside the class assigns this through FillBySequence.
        /// </summary>
        public int ApprovalSequenceId
        {
            get { return m_ApprovalSequenceId.GetInt32(); }
            private set { m_ApprovalSequenceId.Value = value; }
        }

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

        /// <summary>
        /// Casts the stored integer to the enum; an integer with no matching member still casts
        /// without error.
        /// </summary>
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

        /// <summary>
        /// Writable within the assembly; inside this class, Disapprove sets it.
        /// </summary>
        public string Reason
        {
            get { return m_Reason.GetString(); }
            internal set { m_Reason.Value = value; }
        }

        #endregion

        /// <summary>
        /// Status and user are set in memory, then Update fires OnBeforeUpdate, which stamps
        /// DateUpdate and reruns validation before saving.
        /// </summary>
        public void Approve(User pUser)
        {
            CheckForSequence("Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado.".i18n());

            this.StatusEnum = ContractStatusEnum.Approved;
            this.UserName = pUser.USER_CODE;
            this.Update();
        }

        /// <summary>
        /// Reason is stored before Update on purpose. When the setting forces a reason, a blank
        /// pReason makes Update throw in OnBeforeSave.
        /// </summary>
        internal void Disapprove(User pUser, string pReason)
        {
            CheckForSequence("Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado.".i18n());
            this.StatusEnum = ContractStatusEnum.Disapproved;
            this.UserName = pUser.USER_CODE;
            this.Reason = pReason;
            this.Update();
        }

        /// <summary>
        /// Asks ApprovalSequence whether the user code holds privileges for this record's sequence
        /// at the disagreement contract place, and throws with the given message if not.
        /// </summary>
        private void CheckPrivilegieForUser(User pUser, string pMessageIfNotPrivilegi)
        {
            if (!ApprovalSequence.UserHasPrivilegies(ApprovalSequenceId, ApprovalPlaceEnum.DisagreementContract, pUser.USER_CODE))
                throw new Exception(pMessageIfNotPrivilegi);
        }

        /// <summary>
        /// Loads every approval record of the same disagreement, this one included, and refuses if
        /// any has a lower SeqId and is not Approved. Example: with level 1 Approved, level 2
        /// Pending and this record at level 3, level 2 blocks it. Levels with an equal or higher
        /// SeqId never block.
        /// </summary>
        private void CheckForSequence(string message)
        {
            List<DisagreementContractApproval> lDisagreementContractApprovals = DBContractOne.GetAll<DisagreementContractApproval>(new KeyValuePair<string, object>(FieldsName.DisagreementContractId, DisagreementContractId));
            bool lExistsSequenceNotApproved = lDisagreementContractApprovals.Any(c => c.SeqId < SeqId && c.StatusEnum != ContractStatusEnum.Approved);
            if (lExistsSequenceNotApproved)
                throw new Exception(message);
        }

        /// <summary>
        /// Copies the sequence's Id and SeqId; SeqId is the order that CheckForSequence compares.
        /// </summary>
        public void FillBySequence(ApprovalSequence approvation)
        {
            this.ApprovalSequenceId = approvation.Id;
            this.SeqId = approvation.SeqId;
        }

        public bool IsPendingApproval()
        {
            return this.StatusEnum == ContractStatusEnum.PendingApproval;
        }

        public bool IsApproved()
        {
            return this.StatusEnum == ContractStatusEnum.Approved;
        }

        /// <summary>
        /// Resets to PendingApproval after the same lower-level check, so a level can be reopened
        /// only while every level below it is approved. UserName and Reason keep their earlier
        /// values.
        /// </summary>
        public void UpdateToPendendApproval(User pUser)
        {
            CheckForSequence("Existe sequência com nível inferior pendente de aprovação.".i18n());
            this.StatusEnum = ContractStatusEnum.PendingApproval;
            this.Update();
        }
    }
}
