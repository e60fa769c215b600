/*
 * Stores one approval step of a measurement as a table row, tied to an approval sequence level
 * through ApprovalSequenceId and SeqId. A new row must first get its sequence from FillBySequence.
 * When it is added, it is stamped with the server date and always set to pending. Approve and
 * Disapprove first check that the user has privileges on this sequence, then check that every
 * lower SeqId step of the same measurement is already approved. Only then do they set the status
 * and user and call Update. Each add and update runs one shared check that requires the
 * measurement and sequence ids, and also a reason when a disapproval must have one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.Users;
using Obberel.Framework;

namespace ContractOne.DI.Measurements
{
    public class MeasurementApproval : TableAdapter
    {
        public struct Definition
        {
             public static readonly string TableName = Prefix.DefaultTableName("MeasurementApproval");
        }
        /// <summary>
        /// These strings are the column names the fields below bind to; CheckForSequence also uses
        /// MeasurementId as its query key, so a renamed column must change here.
        /// </summary>
        public struct FieldsName
        {
             public static readonly string Id = "Id";
             public static readonly string MeasurementId = "MeasurementId";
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
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string ApprovalSequenceId = "Aprovação".i18n();
            public static readonly string SeqId = "Sequência".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string StatusId = "Status".i18n();
            public static readonly string DateAdd = "Data de Inclusão".i18n();
            public static readonly string DateUpdate = "Date de Atualização".i18n();
            public static readonly string Reason = "Motivo".i18n();
        }
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32,11, 0, true, true);
        private TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, System.Data.DbType.Int32);
        private TableAdapterField m_ApprovalSequenceId = new TableAdapterField(FieldsName.ApprovalSequenceId, FieldsDescription.ApprovalSequenceId, System.Data.DbType.Int32);
        private TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, System.Data.DbType.Int32);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, System.Data.DbType.Int32);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        private TableAdapterField m_DateUpdate = new TableAdapterField(FieldsName.DateUpdate, FieldsDescription.DateUpdate, System.Data.DbType.DateTime);
        private TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 200);
        #region Construtores
        /// <summary>
        /// Both hooks are attached here, so every Add and Update, including those of copies, stamps
        /// its date and runs the shared validation.
        /// </summary>
        public MeasurementApproval() : base(Definition.TableName, false)

        {
            OnBeforeAdd += MeasurementApproval_OnBeforeAdd;
            OnBeforeUpdate += MeasurementApproval_OnBeforeUpdate;
        }

        /// <summary>
        /// Add sets the status to pending, overwriting any status set on the object before insert.
        /// </summary>
        private void MeasurementApproval_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            DateAdd = DataBaseAdapter.GetServerDate();
            SetPending();
            MeasurementApproval_OnBeforeSave(sender, e);
        }

        private void SetPending()
        {
            StatusEnum = MeasurementStatusEnum.PendingApproved;
        }

        /// <summary>
        /// Update leaves the status alone, so the value set by Approve, Disapprove or
        /// UpdateToPendendApproval is what gets saved.
        /// </summary>
        private void MeasurementApproval_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            DateUpdate = DataBaseAdapter.GetServerDate();
            MeasurementApproval_OnBeforeSave(sender, e);
        }

        /// <summary>
        /// A value of 0 counts as missing for both ids; the first failing check throws and stops
        /// the save.
        /// </summary>
        private void MeasurementApproval_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (MeasurementId == 0)
                throw new Exception("Código da Medição é obrigatório.".i18n());

            if (ApprovalSequenceId == 0)
                throw new Exception("Código da Sequência de aprovação é obrigatório.".i18n());

            // The exception text is the setting's field description rather than a message of its
            // own.
            if (ForceInformReason())
              throw  new Exception(Setting.FieldsDescription.MsrForceDisapprovalReason);

        }
        /// <summary>
        /// All three conditions must hold. A Disapproved row with Reason "   " and the setting on
        /// gives true and blocks the save. An Approved row, or one saved with the setting off,
        /// always gives false.
        /// </summary>
        private bool ForceInformReason()
        {
            return StatusEnum == MeasurementStatusEnum.Disapproved &&
                   string.IsNullOrWhiteSpace(Reason) &&
                   Setting.GetSetting().MsrForceDisapprovalReason == true;
        }
        /// <summary>
        /// Chaining to this() attaches the save handlers before CopyBy copies the values.
        /// </summary>
        public MeasurementApproval(MeasurementApproval pMeasurementApproval) : this()

        {
            CopyBy(pMeasurementApproval);
        }
        #endregion

        #region Propriedades
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        /// <summary>
        /// With a private setter, the sequence id and SeqId are only set through FillBySequence.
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
        /// The enum is a cast view over StatusId, so setting either one changes the same stored
        /// column.
        /// </summary>
        public MeasurementStatusEnum StatusEnum
        {
            get { return (MeasurementStatusEnum) StatusId;}
            private set { StatusId = value.To<int>();}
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


        #endregion

        #region Metodos
        /// <summary>
        /// Must run before the first Add, because the save check rejects an ApprovalSequenceId of 0
        /// and CheckForSequence orders steps by SeqId.
        /// </summary>
        public void FillBySequence(ApprovalSequence approvation)
        {
            ApprovalSequenceId = approvation.Id;
            SeqId = approvation.SeqId;
        }
        /// <summary>
        /// Order matters: both checks throw before any field is changed, and Update then runs
        /// OnBeforeUpdate to stamp DateUpdate and validate.
        /// </summary>
        internal void Approve(User pUser)
        {
            CheckPrivilegieForUser(pUser, "Usuário não tem privilégios para aprovar.".i18n()); ;
            CheckForSequence();
            StatusEnum = MeasurementStatusEnum.Approved;
            UserName = pUser.USER_CODE;
            this.Update();
        }

        /// <summary>
        /// Reason is set before Update, so a blank reason with MsrForceDisapprovalReason on makes
        /// the update throw in the shared save check.
        /// </summary>
        internal void Disapprove(User pUser, string pReason)
        {
            CheckPrivilegieForUser(pUser, "Usuário não tem privilégios para reprovar.".i18n());
            CheckForSequence();
            StatusEnum = MeasurementStatusEnum.Disapproved;
            UserName = pUser.USER_CODE;
            Reason = pReason;
            this.Update();

        }

        /// <summary>
        /// The privilege lookup uses this row's ApprovalSequenceId with the Measurement place and
        /// the user's code; false throws the message passed in by the caller.
        /// </summary>
        private void CheckPrivilegieForUser(User pUser, string pMessageIfNotPrivilegi)
        {
            var privlegie = ApprovalSequence.UserHasPrivilegies(ApprovalSequenceId, ApprovalPlaceEnum.Measurement, pUser.USER_CODE);
            if (!privlegie)
                throw new Exception(pMessageIfNotPrivilegi);
        }

        /// <summary>
        /// All approval rows of the same measurement are loaded. For example, approving SeqId 3
        /// throws if SeqId 1 or 2 is pending or disapproved. Rows with an equal or higher SeqId,
        /// this row included, are ignored.
        /// </summary>
        private void CheckForSequence()
        {
            var lMeasurementApprovals = DBContractOne.GetAll<MeasurementApproval>(
                new  KeyValuePair<string, object>(FieldsName.MeasurementId, MeasurementId
                ));
            bool notExistsPreview = lMeasurementApprovals.Any(c => c.SeqId < SeqId && c.StatusEnum != MeasurementStatusEnum.Approved);

            if (notExistsPreview)
                throw new Exception("Somente pode aprovar/reprovar um nível quando o nivel inferior for aprovado.".i18n());
        }

        public bool IsApproved()
        {
            return this.StatusEnum == MeasurementStatusEnum.Approved;
        }

        public bool IsPendingApproved()
        {
            return this.StatusEnum == MeasurementStatusEnum.PendingApproved;
        }

        /// <summary>
        /// Only the status is reset; Reason and UserName keep their previous values.
        /// </summary>
        public void UpdateToPendendApproval()
        {
            SetPending();
            Update();
        }
        #endregion
    }
}
