/*
 * Stores one approval step of a quotation as a table row, holding the approval sequence level, the
 * acting user, the status, the timestamps and an optional reason. Every Add and Update first
 * passes through hooks that stamp server dates and validate the row, so a failed rule throws
 * before anything is written. Approve and Disapprove each open a transaction, check the user's
 * privilege for the sequence, and require every lower SeqId row of the same quotation to be
 * approved. They then set the status and user and call Update. FillBySequence must run before the
 * first save, because ApprovalSequenceId can only be set there and a zero value fails validation.
 */
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationApprovalSequence : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(QuotationApprovalSequence));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string QuotationId = nameof(QuotationId);
            public static readonly string ApprovalSequenceId = nameof(ApprovalSequenceId);
            public static readonly string SeqId = nameof(SeqId);
            public static readonly string UserName = nameof(UserName);
            public static readonly string StatusId = nameof(StatusId);
            public static readonly string DateAdd = nameof(DateAdd);
            public static readonly string DateUpdate = nameof(DateUpdate);
            public static readonly string Reason = nameof(Reason);
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string QuotationId = "ContractId";
            public static readonly string ApprovalSequenceId = "Aprovação";
            public static readonly string SeqId = "Sequência";
            public static readonly string UserName = "Usuário";
            public static readonly string StatusId = "Status";
            public static readonly string DateAdd = "Date de Inclusão";
            public static readonly string DateUpdate = "Data de Atualização";
            public static readonly string Reason = "Motivo";
        }

        private readonly TableAdapterField m_Id                 = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_QuotationId        = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, DbType.Int32);
        private readonly TableAdapterField m_ApprovalSequenceId = new TableAdapterField(FieldsName.ApprovalSequenceId, FieldsDescription.ApprovalSequenceId, DbType.Int32);
        private readonly TableAdapterField m_SeqId              = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, DbType.Int32);
        private readonly TableAdapterField m_UserName           = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private readonly TableAdapterField m_StatusId           = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private readonly TableAdapterField m_DateAdd            = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_DateUpdate         = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, DbType.DateTime);
        private readonly TableAdapterField m_Reason             = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 200);
        /// <summary>
        /// The event hooks are registered here, so every instance, including copies made through
        /// the copy constructor, stamps dates and validates on each Add and Update.
        /// </summary>
        public QuotationApprovalSequence() : base(QuotationApprovalSequence.Definition.TableName, false)
        {
            this.OnBeforeAdd += ContractApprovalSequence_OnBeforeAdd;
            this.OnBeforeUpdate += ContractApprovalSequence_OnBeforeUpdate;
        }

        /// <summary>
        /// The status is forced to pending on every insert, whatever the caller set, so the reason
        /// check in the shared validation can never fail on an add.
        /// </summary>
        private void ContractApprovalSequence_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            DateAdd = DataBaseAdapter.GetServerDate();
            StatusEnum = QuotationStatusEnum.PendingApproval;

            ContractApprovalSequence_OnBeforeSave(Sender, e);
        }

        /// <summary>
        /// Only DateUpdate is stamped; DateAdd keeps its insert value. Approve and Disapprove set
        /// the status before calling Update, so validation here sees the new status.
        /// </summary>
        private void ContractApprovalSequence_OnBeforeUpdate(object Sender, TableAdapterEventArgs e)
        {
            DateUpdate = DataBaseAdapter.GetServerDate();

            ContractApprovalSequence_OnBeforeSave(Sender, e);
        }

        /// <summary>
        /// Any exception thrown here stops the save. Zero counts as missing for both ids.
        /// </summary>
        private void ContractApprovalSequence_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            if (QuotationId == 0)
                throw new Exception("Código do Contrato é obrigatório.");

            if (ApprovalSequenceId == 0)
                throw new Exception("Código da Sequência de aprovação é obrigatório.");

            // For example, a call to Disapprove with a reason of "   " sets the status to
            // disapproved, and then this check throws before the row is written.
            if (StatusEnum == QuotationStatusEnum.Disapproved && string.IsNullOrWhiteSpace(Reason))
                throw new Exception("Obrigatório informar um motivo quando for reprovar");
        }

        /// <summary>
        /// The call to this() runs first so the copy gets its event hooks before CopyBy fills its
        /// fields.
        /// </summary>
        public QuotationApprovalSequence(QuotationApprovalSequence pQuotationApprovalSequence) : this()
        {
            this.CopyBy(pQuotationApprovalSequence);
        }

        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        public int QuotationId
        {
            get
            {
                return m_QuotationId.GetInt32();
            }
            set
            {
                m_QuotationId.Value = value;
            }
        }

        /// <summary>
        /// The private setter means FillBySequence is the only outside path that can set this id.
        /// </summary>
        public int ApprovalSequenceId
        {
            get
            {
                return m_ApprovalSequenceId.GetInt32();
            }
            private set
            {
                m_ApprovalSequenceId.Value = value;
            }
        }

        public int SeqId
        {
            get
            {
                return m_SeqId.GetInt32();
            }
            private set
            {
                m_SeqId.Value = value;
            }
        }

        public string UserName
        {
            get
            {
                return m_UserName.GetString();
            }
            private set
            {
                m_UserName.Value = value;
            }
        }

        public int StatusId
        {
            get
            {
                return m_StatusId.GetInt32();
            }
            private set
            {
                m_StatusId.Value = value;
            }
        }

        /// <summary>
        /// This is a plain cast view over StatusId, so an unknown stored number comes back as an
        /// undefined enum value rather than an error.
        /// </summary>
        public QuotationStatusEnum StatusEnum
        {
            get
            {
                return (QuotationStatusEnum)StatusId;
            }
            private set
            {
                StatusId = value.To<int>();
            }
        }

        public DateTime DateAdd
        {
            get
            {
                return m_DateAdd.GetDateTime();
            }
            private set
            {
                m_DateAdd.Value = value;
            }
        }

        public DateTime DateUpdate
        {
            get
            {
                return m_DateUpdate.GetDateTime();
            }
            private set
            {
                m_DateUpdate.Value = value;
            }
        }

        /// <summary>
        /// Reason can be set within the assembly, and Disapprove sets it before saving.
        /// </summary>
        public string Reason
        {
            get
            {
                return m_Reason.GetString();
            }
            internal set
            {
                m_Reason.Value = value;
            }
        }

        /// <summary>
        /// SeqId orders the levels of an approval sequence, and CheckForSequence compares it across
        /// the quotation's rows.
        /// </summary>
        public void FillBySequence(ApprovalSequence approvation)
        {
            ApprovalSequenceId = approvation.Id;
            SeqId = approvation.SeqId;
        }

        /// <summary>
        /// If the privilege or sequence check throws, DBTran.Complete is never reached when the
        /// using block disposes the transaction. Update triggers OnBeforeUpdate, which stamps
        /// DateUpdate and runs validation inside the same transaction.
        /// </summary>
        internal void Approve(User pUser)
        {
            using (TransManager DBTran = TransManager.GetTrans("default", true))
            {
                CheckPrivilegieForUser(pUser, "Usuário não tem privilégios para aprovar.");

                CheckForSequence();

                StatusEnum = QuotationStatusEnum.Approved;
                UserName = pUser.USER_CODE;

                Update();

                DBTran.Complete();
            }
        }

        /// <summary>
        /// Reason is assigned before Update, so the before-save validation can demand a non-blank
        /// reason for a disapproval.
        /// </summary>
        internal void Disapprove(User pUser, string pReason)
        {
            using (TransManager DBTran = TransManager.GetTrans("default", true))
            {
                CheckPrivilegieForUser(pUser, "Usuário não tem privilégios para reprovar.");

                CheckForSequence();

                StatusEnum = QuotationStatusEnum.Disapproved;
                UserName = pUser.USER_CODE;
                Reason = pReason;

                Update();

                DBTran.Complete();
            }
        }

        /// <summary>
        /// The privilege is looked up by this row's ApprovalSequenceId and the user's code.
        /// </summary>
        private void CheckPrivilegieForUser(User pUser, string pMessageIfNotPrivilegi)
        {
            if (!ApprovalSequence.UserHasPrivilegies(ApprovalSequenceId, ApprovalPlaceEnum.Contract, pUser.USER_CODE))
                throw new Exception(pMessageIfNotPrivilegi);
        }

        private void CheckForSequence()
        {
            // Regra da sequência
            List<QuotationApprovalSequence> list = DBContractOne.GetAll<QuotationApprovalSequence>(new KeyValuePair<string, object>(FieldsName.QuotationId, QuotationId));

            // For example, suppose rows exist with SeqId 1 approved and SeqId 2 pending. Acting on
            // SeqId 3 throws, because row 2 is below it and not approved. Acting on SeqId 2
            // passes. This row and any row with an equal SeqId are not counted, because the
            // comparison is strictly less than.
            bool any = list.Any(row => row.SeqId < SeqId && row.StatusEnum != QuotationStatusEnum.Approved);
            if (any)
                throw new Exception("Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado.");
        }

        public bool IsPendingApproved()
        {
            return StatusEnum == QuotationStatusEnum.PendingApproval;
        }

        /// <summary>
        /// UserName and Reason are left as they were. Update still runs the update hook, so
        /// DateUpdate is stamped and validation applies.
        /// </summary>
        internal void UpdateToPendendApproval()
        {
            StatusEnum = QuotationStatusEnum.PendingApproval;
            Update();
        }
    }
}
