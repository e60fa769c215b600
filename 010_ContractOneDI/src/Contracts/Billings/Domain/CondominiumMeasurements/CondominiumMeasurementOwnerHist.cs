/*
 * Maps one history row for an owner share. The row holds a copy of the owner's columns, a link
 * back to the owner record, a timestamp and the user who wrote it. Only adding is hooked: the
 * handler runs Validate, then stamps DateAdd with the value from QueryHelpers.ServerDate and
 * UserCode with the connection's user name, replacing anything the caller put in those two fields.
 * Updates trigger no hook and no validation in this class. Status uses the owner status enum but
 * is neither checked nor defaulted here.
 */
using ContractOne.Common;
using ContractOne.DI.Helpers;
using Obberel.DI;
using System;
using QueryHelpers = ContractOne.DI.Helpers.QueryHelpers;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementOwnerHist : TableAdapter
    {
        #region Definition Field
        /// <summary>
        /// The columns mirror the owner record, plus the owner link, DateAdd and UserCode.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CondominiumMeasurementOwnerId = new TableAdapterField(FieldsName.CondominiumMeasurementOwnerId, FieldsDescription.CondominiumMeasurementOwnerId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementProductId = new TableAdapterField(FieldsName.CondominiumMeasurementProductId, FieldsDescription.CondominiumMeasurementProductId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_OwnerId = new TableAdapterField(FieldsName.OwnerId, FieldsDescription.OwnerId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_PercentageParticipation = new TableAdapterField(FieldsName.PercentageParticipation, FieldsDescription.PercentageParticipation, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementOrderId = new TableAdapterField(FieldsName.CondominiumMeasurementOrderId, FieldsDescription.CondominiumMeasurementOrderId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceId = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceId, FieldsDescription.CondominiumMeasurementInvoiceId, System.Data.DbType.Int32);
        #endregion

        /// <summary>
        /// Only OnBeforeAdd is subscribed, so updating a history row runs no validation and does
        /// not refresh the stamps.
        /// </summary>
        public CondominiumMeasurementOwnerHist()
            : base(Definition.TableName)
        {
            this.OnBeforeAdd += RentMeasurementBeneficiary_OnBeforeAdd;
        }

        /// <summary>
        /// DateAdd and UserCode are overwritten when the row is added, so a copy records the time
        /// and user of its own insert, not those of the source.
        /// </summary>
        public CondominiumMeasurementOwnerHist(CondominiumMeasurementOwnerHist condominiumMeasurementOwnerHist) : this()
        {
            this.CopyBy(condominiumMeasurementOwnerHist);
        }

        /// <summary>
        /// Validate comes first, so a rejected record throws before DateAdd and UserCode are
        /// touched, and only records that pass get stamped.
        /// </summary>
        private void RentMeasurementBeneficiary_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.Validate();

            // The time comes from QueryHelpers.ServerDate, not from DateTime.Now.
            this.DateAdd = QueryHelpers.ServerDate.GetServerDate();
            // The user name is read from the Connection singleton when the row is added, not when
            // the instance was built.
            this.UserCode = Connection.Instance.ConnectionParameter.UserName;
        }

        #region Database Field
        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        /// <summary>
        /// This field links the history row to the owner record it describes; Validate does not
        /// check it.
        /// </summary>
        public int CondominiumMeasurementOwnerId
        {
            get { return this.m_CondominiumMeasurementOwnerId.GetInt32(); }
            set { this.m_CondominiumMeasurementOwnerId.Value = value; }
        }

        public int CondominiumMeasurementProductId
        {
            get { return this.m_CondominiumMeasurementProductId.GetInt32(); }
            set { this.m_CondominiumMeasurementProductId.Value = value; }
        }

        public int OwnerId
        {
            get { return this.m_OwnerId.GetInt32(); }
            set { this.m_OwnerId.Value = value; }
        }

        /// <summary>
        /// Any value set here before the add is replaced by the hook.
        /// </summary>
        public DateTime DateAdd
        {
            get { return this.m_DateAdd.GetDateTime(); }
            set { this.m_DateAdd.Value = value; }
        }

        public string UserCode
        {
            get { return this.m_UserCode.GetString(); }
            set { this.m_UserCode.Value = value; }
        }

        public string CardCode
        {
            get { return this.m_CardCode.GetString(); }
            set { this.m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return this.m_CardName.GetString(); }
            set { this.m_CardName.Value = value; }
        }

        public decimal PercentageParticipation
        {
            get { return this.m_PercentageParticipation.GetDecimal(); }
            set { this.m_PercentageParticipation.Value = value; }
        }

        public decimal DocTotal
        {
            get { return this.m_DocTotal.GetDecimal(); }
            set { this.m_DocTotal.Value = value; }
        }

        public int Status
        {
            get { return this.m_Status.GetInt32(); }
            set { this.m_Status.Value = value; }
        }
        /// <summary>
        /// Same enum and unchecked casts as the owner record, so an owner's status can be copied
        /// over as is.
        /// </summary>
        public CondominiumMeasurementOwnerStatusEnum StatusEnum
        {
            get => (CondominiumMeasurementOwnerStatusEnum)this.Status;
            set => this.Status = (int)value;
        }

        public int CondominiumMeasurementOrderId
        {
            get { return this.m_CondominiumMeasurementOrderId.GetInt32(); }
            set { this.m_CondominiumMeasurementOrderId.Value = value; }
        }

        public int CondominiumMeasurementInvoiceId
        {
            get { return this.m_CondominiumMeasurementInvoiceId.GetInt32(); }
            set { this.m_CondominiumMeasurementInvoiceId.Value = value; }
        }
        #endregion

        /// <summary>
        /// These checks are a subset of the owner's: the product link, CardCode and a non-zero
        /// percentage. OwnerId, status and the owner link are not required. Example: a row with a
        /// product link and CardCode set but a percentage of 0 throws at the third check.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals(this.CondominiumMeasurementProductId)) { throw new Exception("Código da distribuição do produto não informado"); }
            if (string.IsNullOrEmpty(this.CardCode)) { throw new Exception("Código do proprietário/parceiro não informado"); }
            if (decimal.Zero.Equals(this.PercentageParticipation)) { throw new Exception("% de participação não informado"); }
        }

        public partial struct Definition
        {
            /// <summary>
            /// The table name is derived from the class name through Prefix.DefaultTableName.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(CondominiumMeasurementOwnerHist));
        }
        public partial struct FieldsName
        {
            /// <summary>
            /// Column names equal the member names through nameof.
            /// </summary>
            public static readonly string Id = nameof(Id);
            public static readonly string CondominiumMeasurementOwnerId = nameof(CondominiumMeasurementOwnerId);
            public static readonly string CondominiumMeasurementProductId = nameof(CondominiumMeasurementProductId);
            public static readonly string OwnerId = nameof(OwnerId);
            public static readonly string DateAdd = nameof(DateAdd);
            public static readonly string UserCode = nameof(UserCode);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string PercentageParticipation = nameof(PercentageParticipation);
            public static readonly string DocTotal = nameof(DocTotal);
            public static readonly string Status = nameof(Status);
            public static readonly string CondominiumMeasurementOrderId = nameof(CondominiumMeasurementOrderId);
            public static readonly string CondominiumMeasurementInvoiceId = nameof(CondominiumMeasurementInvoiceId);
        }
        public partial struct FieldsDescription
        {
            /// <summary>
            /// Some labels differ from the owner's for the same column, such as
            /// PercentageParticipation, because each class defines its own.
            /// </summary>
            public static readonly string Id = "Código";
            public static readonly string CondominiumMeasurementOwnerId = "Cód. Prop. Med.";
            public static readonly string CondominiumMeasurementProductId = "Cód. Med. Produto";
            public static readonly string OwnerId = "Cód. Prop.";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string UserCode = "Cód. Usuário";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string PercentageParticipation = "% Participação";
            public static readonly string DocTotal = "Total";
            public static readonly string Status = "Status";
            public static readonly string CondominiumMeasurementOrderId = "Cód. Med. Pedido";
            public static readonly string CondominiumMeasurementInvoiceId = "Cód. Med. Nota";
        }
    }
}
