/*
 * Stores one approval step of a guarantee payment as a table row and moves its status through
 * pending, approved, disapproved and canceled. FillBySequence copies the step's sequence id and
 * order from an ApprovalSequence, and the before-add and before-update handlers stamp dates and
 * validate before each save. Approve and Disapprove first load every step of the same payment and
 * refuse to act while any step with a lower SeqId is not yet approved; they then record the acting
 * user and persist with Update. Cancel rejects only a step that is already canceled.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public class ContractGuaranteePaymentApprovalSequence : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractGuaranteePaymentId = new TableAdapterField(FieldsName.ContractGuaranteePaymentId, FieldsDescription.ContractGuaranteePaymentId, System.Data.DbType.Int32);
        private TableAdapterField m_ApprovalSequenceId = new TableAdapterField(FieldsName.ApprovalSequenceId, FieldsDescription.ApprovalSequenceId, System.Data.DbType.Int32);
        private TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, System.Data.DbType.Int32);
        /// <summary>
        /// Text column limited to 50 characters; Reason, the other text column, takes 200.
        /// </summary>
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, System.Data.DbType.Int32);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        private TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, System.Data.DbType.DateTime);
        private TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 200);

        #region [Definitions]

        public struct Definition
        {
            /// <summary>
            /// The table name passes through the domain prefix helper, so the physical name can
            /// differ from the class name.
            /// </summary>
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("ContractGuaranteePaymentApprovalSequence");
        }

        /// <summary>
        /// These column names build the fields above and also serve as query keys, as in
        /// CheckForSequence and the query service.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractGuaranteePaymentId = "ContractGuaranteePaymentId";
            public static readonly string ApprovalSequenceId = "ApprovalSequenceId";
            public static readonly string SeqId = "SeqId";
            public static readonly string UserName = "UserName";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DateUpdate = "DateUpdate";
            public static readonly string Reason = "Reason";
        }

        /// <summary>
        /// Display labels are localized through i18n once, when the struct's static fields are
        /// first initialized.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractGuaranteePaymentId = "Caução".i18n();
            public static readonly string ApprovalSequenceId = "Aprovação".i18n();
            public static readonly string SeqId = "Sequência".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string StatusId = "Status".i18n();
            public static readonly string DateAdd = "Data de Inclusão".i18n();
            public static readonly string DateUpdate = "Data de Atualização".i18n();
            public static readonly string Reason = "Motivo".i18n();
        }
        #endregion

        /// <summary>
        /// Wires the hooks that stamp dates and validate before every insert and every update.
        /// </summary>
        public ContractGuaranteePaymentApprovalSequence()
            : base(Definition.TableName, false)
        {
            OnBeforeAdd += new TableAdapterEventHandler(ContractGuaranteePaymentApprovalSequence_OnBeforeAdd);
            OnBeforeUpdate += new TableAdapterEventHandler(ContractGuaranteePaymentApprovalSequence_OnBeforeUpdate);
        }

        /// <summary>
        /// Every new row starts as PendingApproval, whatever status was set before. DateAdd comes
        /// from the database server clock rather than the local machine.
        /// </summary>
        private void ContractGuaranteePaymentApprovalSequence_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.DateAdd = DataBaseAdapter.GetServerDate();
            this.StatusEnum = ContractStatusEnum.PendingApproval;
            ContractGuaranteePaymentApprovalSequence_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// Only DateUpdate is stamped here; the status stays as Approve, Disapprove or Cancel set
        /// it.
        /// </summary>
        private void ContractGuaranteePaymentApprovalSequence_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            this.DateUpdate = DataBaseAdapter.GetServerDate();
            ContractGuaranteePaymentApprovalSequence_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// Shared validation for insert and update, and a throw here aborts the save. A row needs a
        /// payment id and a sequence id that are both nonzero.
        /// </summary>
        private void ContractGuaranteePaymentApprovalSequence_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (this.ContractGuaranteePaymentId == 0)
                throw new Exception("Código do Pagamento do Caução é obrigatório.".i18n());

            if (this.ApprovalSequenceId == 0)
                throw new Exception("Código da Sequência de aprovação é obrigatório.".i18n());

            // For example, a Disapprove with a blank reason while the setting is on fails here,
            // inside Update, after the in-memory status has already changed to Disapproved.
            if (this.ForceInformReason())
                throw new Exception(Settings.Setting.FieldsDescription.GuaranteeForceDisapprovalReason);
        }

        /// <summary>
        /// True only when all three hold: the status is Disapproved, Reason is null, empty or
        /// whitespace, and the GuaranteeForceDisapprovalReason setting is on. The setting is read
        /// again on each call.
        /// </summary>
        private bool ForceInformReason()
        {
            return this.StatusEnum == ContractStatusEnum.Disapproved
                && string.IsNullOrWhiteSpace(this.Reason)
                && Settings.Setting.GetSetting().GuaranteeForceDisapprovalReason;
        }

        /// <summary>
        /// this() wires the save hooks before CopyBy copies the source's values.
        /// </summary>
        public ContractGuaranteePaymentApprovalSequence(ContractGuaranteePaymentApprovalSequence pContractGuaranteePaymentApprovalSequence)
            : this()
        {
            CopyBy(pContractGuaranteePaymentApprovalSequence);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractGuaranteePaymentId
        {
            get { return m_ContractGuaranteePaymentId.GetInt32(); }
            set { m_ContractGuaranteePaymentId.Value = value; }
        }

        /// <summary>
        /// The private setters leave FillBySequence, Approve, Disapprove and the save hooks as the
        /// only writers of these fields.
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
        /// Typed view over the StatusId column. Both directions convert through the int, so a
        /// stored number outside the enum casts to an undefined member without error.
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

        public string Reason
        {
            get { return m_Reason.GetString(); }
            private set { m_Reason.Value = value; }
        }

        #region[Main methods]
        /// <summary>
        /// Binds this step to a sequence definition by its Id and SeqId. ContractGuaranteePaymentId
        /// must be set separately through its public setter.
        /// </summary>
        public void FillBySequence(ApprovalSequence approvation)
        {
            this.ApprovalSequenceId = approvation.Id;
            this.SeqId = approvation.SeqId;
        }

        /// <summary>
        /// Approves the document if the level inferior has been approved.
        /// </summary>
        internal void Approve(User pUser)
        {
            // Runs before any field changes, so a refused approval leaves this object untouched.
            this.CheckForSequence();

            this.SetApproved();
            // Records the acting user's USER_CODE, replacing any earlier value.
            this.UserName = pUser.USER_CODE;
            this.Update();
        }

        private void SetApproved()
        {
            this.StatusEnum = ContractStatusEnum.Approved;
        }

        /// <summary>
        /// Uses the same lower-level check as Approve, then stores the reason exactly as given.
        /// </summary>
        internal void Disapprove(User pUser, string pReason)
        {
            this.CheckForSequence();

            this.StatusEnum = ContractStatusEnum.Disapproved;
            this.UserName = pUser.USER_CODE;
            this.Reason = pReason;
            this.Update();
        }

        /// <summary>
        /// Throws with the caller's message when the user has no privilege on this step's sequence
        /// for guarantee payments.
        /// </summary>
        private void CheckPrivilegieForUser(User pUser, string pMessageIfNotPrivilegi)
        {
            if (!ApprovalSequence.UserHasPrivilegies(this.ApprovalSequenceId, ApprovalPlaceEnum.GuaranteePayment, pUser.USER_CODE))
                throw new Exception(pMessageIfNotPrivilegi);
        }

        /// <summary>
        /// Loads all steps of the same payment and fails if any step with a lower SeqId is not
        /// approved. Example: step 1 approved and step 2 pending; acting on step 3 throws because
        /// of step 2, while acting on step 2 passes. A lower step that is canceled or disapproved
        /// also blocks, and steps with an equal SeqId are not compared.
        /// </summary>
        private void CheckForSequence()
        {
            List<ContractGuaranteePaymentApprovalSequence> result = DBContractOne.GetAll<ContractGuaranteePaymentApprovalSequence>(
                new System.Collections.Generic.KeyValuePair<string, object>(FieldsName.ContractGuaranteePaymentId, this.ContractGuaranteePaymentId));

            bool hasPending = result.Any(c => c.SeqId < this.SeqId && c.StatusEnum != ContractStatusEnum.Approved);

            if (hasPending)
                throw new Exception("Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado.".i18n());
        }

        /// <summary>
        /// Any status other than Canceled can be canceled here, including Approved. Update then
        /// saves the change.
        /// </summary>
        internal void Cancel()
        {
            if (this.IsCanceled())
                throw new Exception("A aprovação já foi cancelado.".i18n());

            this.SetCanceled();
            this.Update();
        }

        private void SetCanceled()
        {
            this.StatusEnum = ContractStatusEnum.Canceled;
        }

        private bool IsCanceled()
        {
            return StatusEnum == ContractStatusEnum.Canceled;
        }

        internal bool IsApproved()
        {
            return StatusEnum == ContractStatusEnum.Approved;
        }

        public bool isPendingApproved()
        {
            return StatusEnum == ContractStatusEnum.PendingApproval;
        }
        #endregion
    }
}
