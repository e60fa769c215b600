/*
 * Maps one order row tied to a condominium measurement onto a database table through the
 * TableAdapter base, with each column held in a TableAdapterField and exposed as a typed property.
 * A new instance starts with status Open. Both the add and update hooks run Validate, so an order
 * without a document entry, a partner code or a measurement link throws from the hook. After that
 * the status changes only through SetCanceled or SetClosed, and the Is* predicates read the same
 * Status column through its enum view.
 */
using ContractOne.Common;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementOrder : TableAdapter
    {
        #region Definition Field
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementId = new TableAdapterField(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceId = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceId, FieldsDescription.CondominiumMeasurementInvoiceId, DbType.Int32);
        #endregion

        /// <summary>
        /// The hooks are attached before SetOpen runs, and SetOpen gives every fresh order status
        /// Open instead of leaving the field unset.
        /// </summary>
        public CondominiumMeasurementOrder() : base(Definition.TableName)
        {
            OnBeforeAdd += RentMeasurementOrder_OnBeforeAdd;
            OnBeforeUpdate += RentMeasurementOrder_OnBeforeUpdate;
            SetOpen();
        }

        /// <summary>
        /// The default constructor runs first, so the hooks and the Open status are already in
        /// place. CopyBy runs last, so any status it assigns from the source replaces the Open
        /// default.
        /// </summary>
        public CondominiumMeasurementOrder(CondominiumMeasurementOrder condominiumMeasurementOrder) : this()
        {
            this.CopyBy(condominiumMeasurementOrder);
        }

        /// <summary>
        /// Both hooks share Validate, so the same checks apply on insert and on update, and any
        /// exception it throws propagates out of the handler.
        /// </summary>
        private void RentMeasurementOrder_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.Validate();
        }
        private void RentMeasurementOrder_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            this.Validate();
        }

        #region Other Field
        /// <summary>
        /// This property is not backed by a TableAdapterField, unlike the properties in the region
        /// below.
        /// </summary>
        public CondominiumMeasurementDocMarketing DocMarketing { get; set; }
        #endregion

        #region Database Field

        /// <summary>
        /// Each database property is a thin wrapper. The getter converts the field's stored value
        /// with a typed Get method and the setter writes the raw value back, so the field objects
        /// hold all column state.
        /// </summary>
        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        public int DocEntry
        {
            get { return this.m_DocEntry.GetInt32(); }
            set { this.m_DocEntry.Value = value; }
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

        public decimal DocTotal
        {
            get { return this.m_DocTotal.GetDecimal(); }
            set { this.m_DocTotal.Value = value; }
        }

        public DateTime DateAdd
        {
            get { return this.m_DateAdd.GetDateTime(); }
            set { this.m_DateAdd.Value = value; }
        }

        public int Status
        {
            get { return this.m_Status.GetInt32(); }
            set { this.m_Status.Value = value; }
        }
        /// <summary>
        /// Enum view over the Status integer. The casts do no range check, so an integer with no
        /// matching member passes through unchanged.
        /// </summary>
        public CondominiumMeasurementDocStatusEnum StatusEnum
        {
            get => (CondominiumMeasurementDocStatusEnum)this.Status;
            set => this.Status = (int)value;
        }

        public int CondominiumMeasurementId
        {
            get { return this.m_CondominiumMeasurementId.GetInt32(); }
            set { this.m_CondominiumMeasurementId.Value = value; }
        }

        public int CondominiumMeasurementInvoiceId
        {
            get { return this.m_CondominiumMeasurementInvoiceId.GetInt32(); }
            set { this.m_CondominiumMeasurementInvoiceId.Value = value; }
        }

        #endregion

        /// <summary>
        /// The checks run in order and the first failure throws. An order with DocEntry 0 and an
        /// empty CardCode therefore reports only the missing order number. CardName, DocTotal,
        /// DateAdd and the invoice link are not required here.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals(this.DocEntry)) { throw new Exception("Nº do pedido não informado"); }
            if (string.IsNullOrEmpty(this.CardCode)) { throw new Exception("Parceiro não informado"); }
            if (decimal.Zero.Equals(this.CondominiumMeasurementId)) { throw new Exception("Nº Mediçao para distribuição não informada"); }
        }
        /// <summary>
        /// Each predicate compares StatusEnum with one member, so at most one returns true, and
        /// none does when Status has no matching member.
        /// </summary>
        public bool IsNone() => CondominiumMeasurementDocStatusEnum.None.Equals(this.StatusEnum);
        public bool IsOpen() => CondominiumMeasurementDocStatusEnum.Open.Equals(this.StatusEnum);
        public bool IsCanceled() => CondominiumMeasurementDocStatusEnum.Canceled.Equals(this.StatusEnum);
        public bool IsClosed() => CondominiumMeasurementDocStatusEnum.Closed.Equals(this.StatusEnum);
        /// <summary>
        /// This method is private and only the constructor calls it, so callers can move an order
        /// to Canceled or Closed but cannot set it back to Open through these methods.
        /// </summary>
        private void SetOpen()
        {
            this.StatusEnum = CondominiumMeasurementDocStatusEnum.Open;
        }
        /// <summary>
        /// The status is assigned without checking the current one, so nothing here blocks going
        /// from Canceled to Closed or back.
        /// </summary>
        public void SetCanceled()
        {
            this.StatusEnum = CondominiumMeasurementDocStatusEnum.Canceled;
        }
        public void SetClosed()
        {
            this.StatusEnum = CondominiumMeasurementDocStatusEnum.Closed;
        }

        public partial struct Definition
        {
            /// <summary>
            /// The table name is derived from the class name through Prefix.DefaultTableName, so
            /// renaming the class changes the table it maps to.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(CondominiumMeasurementOrder));
        }
        public partial struct FieldsName
        {
            /// <summary>
            /// Column names come from nameof, so each one equals its member name, and renaming a
            /// member here renames the column its field maps to.
            /// </summary>
            public static readonly string Id = nameof(Id);
            public static readonly string DocEntry = nameof(DocEntry);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string DocTotal = nameof(DocTotal);
            public static readonly string DateAdd = nameof(DateAdd);
            public static readonly string Status = nameof(Status);
            public static readonly string CondominiumMeasurementId = nameof(CondominiumMeasurementId);
            public static readonly string CondominiumMeasurementInvoiceId = nameof(CondominiumMeasurementInvoiceId);
        }
        public partial struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string DocEntry = "Nº Pedido";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string DocTotal = "Total do Pedido";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string Status = "Status";
            public static readonly string CondominiumMeasurementId = "Medição da Distribuição";
            public static readonly string CondominiumMeasurementInvoiceId = "Nota da Distribuição";
        }
    }
}
