/*
 * Stores one approval level of a contract as a table-adapter row: the contract, the approval
 * sequence and its order number, the user who acted, a status, dates and a reason. The constructor
 * hooks before-add and before-update handlers, so every Add or Update stamps a server date and
 * then runs the shared checks, with Add also forcing the status back to pending. FillBySequence is
 * the public way to set ApprovalSequenceId and SeqId, and a save is rejected while
 * ApprovalSequenceId is 0. Approve and Disapprove first check the user's privilege for this row's
 * sequence and that every lower level of the same contract is approved, then set status and user
 * and call Update.
 */
using Obberel.DI;
using System;
using System.Data;
using Obberel.DI.B1.Users;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using Obberel.Framework;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Este Objeto vai amarrar o nivel ao contrato. Ele é a tabela N-N de ambos.
    /// </summary>
    public class ContractApprovalSequence : TableAdapter
    {
        /// <summary>
        /// Physical table name, resolved once through Prefix.DefaultTableName.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractApprovalSequence");
        }

        /// <summary>
        /// Column names used both by the field definitions below and by the ContractId filter in
        /// CheckForSequence.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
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
            public static readonly string Id = "Código";
            public static readonly string ContractId = "Contrato";
            public static readonly string ApprovalSequenceId = "Aprovação";
            public static readonly string SeqId = "Sequência";
            public static readonly string UserName = "Usuário";
            public static readonly string StatusId = "Status";
            public static readonly string DateAdd = "Date de Inclusão";
            public static readonly string DateUpdate = "Data de Atualização";
            public static readonly string Reason = "Motivo";
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_ApprovalSequenceId = new TableAdapterField(FieldsName.ApprovalSequenceId, FieldsDescription.ApprovalSequenceId, DbType.Int32);
        private TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, DbType.Int32);
        /// <summary>
        /// UserName and Reason are built with a length (50 and 200) instead of a DbType, unlike the
        /// numeric and date columns.
        /// </summary>
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, DbType.DateTime);
        private TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 200);


        /// <summary>
        /// Registering the handlers here means every instance, including copies made through the
        /// copy constructor, validates on Add and Update.
        /// </summary>
        public ContractApprovalSequence() : base(Definition.TableName, false)
        {
            OnBeforeAdd += ContractApprovalSequence_OnBeforeAdd;
            OnBeforeUpdate += ContractApprovalSequence_OnBeforeUpdate;
        }

        private void ContractApprovalSequence_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Add always overwrites any status the caller set with PendingApproval, so a new level
            // cannot be inserted already approved or disapproved.
            DateAdd = DataBaseAdapter.GetServerDate();
            StatusEnum = ContractStatusEnum.PendingApproval;

            // The shared checks run after the status is reset, so on Add the status is pending and
            // ForceInformReason cannot trigger.
            ContractApprovalSequence_OnBeforeSave(sender, e);
        }

        private void ContractApprovalSequence_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            // Update stamps only DateUpdate; DateAdd and the status keep whatever the object
            // holds.
            DateUpdate = DataBaseAdapter.GetServerDate();

            ContractApprovalSequence_OnBeforeSave(sender, e);
        }

        private void ContractApprovalSequence_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            // A ContractId or ApprovalSequenceId of 0 is treated as not informed and aborts the
            // save with an exception.
            if (ContractId == 0) throw new Exception("Código do Contrato é obrigatório.");
            if (ApprovalSequenceId == 0) throw new Exception("Código da Sequência de aprovação é obrigatório.");
            // The error text is the setting's field description, so the user sees the name of the
            // setting that demands a reason.
            if (ForceInformReason()) throw new Exception(Settings.Setting.FieldsDescription.ContractForceDisapprovalReason);
        }

        private bool ForceInformReason()
        {
            // True only when all three hold: status is Disapproved, Reason is null, empty or
            // whitespace, and the setting is on. Example: Disapprove(user, "  ") with the setting
            // on reaches Update, which throws here.
            return StatusEnum == ContractStatusEnum.Disapproved && string.IsNullOrWhiteSpace(Reason) && Settings.Setting.GetSetting().ContractForceDisapprovalReason;
        }

        /// <summary>
        /// Chains to this() first so the handlers are attached before the values are copied.
        /// </summary>
        public ContractApprovalSequence(ContractApprovalSequence pContractApprovalSequence)
            : this()
        {
            CopyBy(pContractApprovalSequence);
        }

        public int Id
        {
            set { m_Id.Value = value; }
            get { return m_Id.GetInt32(); }
        }
        public int ContractId
        {
            set { m_ContractId.Value = value; }
            get { return m_ContractId.GetInt32(); }
        }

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
        /// Typed view over StatusId; the cast does not validate, so a stored number outside the
        /// enum comes back as an unnamed enum value.
        /// </summary>
        public ContractStatusEnum StatusEnum
        {
            get
            {
                return (ContractStatusEnum)StatusId;
            }
            private set
            {
                StatusId = value.To<int>();
            }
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
            // Internal setter, so code outside this assembly can read the reason but not change
            // it.
            internal set { m_Reason.Value = value; }
        }

        /// <summary>
        /// Copies the sequence's Id and SeqId, the only values CheckPrivilegieForUser and
        /// CheckForSequence rely on, so call it before the first save.
        /// </summary>
        public void FillBySequence(ApprovalSequence approvation)
        {
            ApprovalSequenceId = approvation.Id;
            SeqId = approvation.SeqId;
        }

        /// <summary>
        /// The checks run before any field changes, so a rejected approval leaves the object
        /// untouched; Update then fires the before-update handler, which stamps DateUpdate and
        /// revalidates.
        /// </summary>
        internal void Approve(User pUser)
        {
            CheckPrivilegieForUser(pUser, "Usuário não tem privilégios para aprovar.");
            CheckForSequence();

            StatusEnum = ContractStatusEnum.Approved;
            UserName = pUser.USER_CODE;
            Update();
        }

        internal void Disapprove(User pUser, string pReason)
        {
            CheckPrivilegieForUser(pUser, "Usuário não tem privilégios para reprovar.");
            CheckForSequence();

            StatusEnum = ContractStatusEnum.Disapproved;
            UserName = pUser.USER_CODE;
            // Reason is set before Update so ForceInformReason sees the new value when the
            // before-update checks run.
            Reason = pReason;

            Update();
        }

        private void CheckPrivilegieForUser(User pUser, string pMessageIfNotPrivilegi)
        {
            // Privilege is looked up by this row's ApprovalSequenceId, the Contract place and the
            // user's USER_CODE.
            if (!ApprovalSequence.UserHasPrivilegies(ApprovalSequenceId, ApprovalPlaceEnum.Contract, pUser.USER_CODE)) throw new Exception(pMessageIfNotPrivilegi);
        }

        private void CheckForSequence()
        {
            // Loads every level of the same contract, this row included; the strict SeqId
            // comparison below excludes this row and any other level with the same SeqId.
            List<ContractApprovalSequence> lst = DBContractOne.GetAll<ContractApprovalSequence>(new KeyValuePair<string, object>(FieldsName.ContractId, ContractId));
            // Example: levels with SeqId 1, 2 and 3; acting on level 2 while level 1 is pending or
            // disapproved throws, while acting on level 1 passes because no lower level exists.
            bool any = lst.Any(c => c.SeqId < SeqId && c.StatusEnum != ContractStatusEnum.Approved);
            if (any) throw new Exception("Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado.");
        }

        public bool IsPendingApproved()
        {
            return StatusEnum == ContractStatusEnum.PendingApproval;
        }

        /// <summary>
        /// Only the status changes; UserName and Reason keep their previous values, and Update
        /// stamps DateUpdate.
        /// </summary>
        internal void UpdateToPendendApproval()
        {
            StatusEnum = ContractStatusEnum.PendingApproval;
            Update();
        }
    }
}
