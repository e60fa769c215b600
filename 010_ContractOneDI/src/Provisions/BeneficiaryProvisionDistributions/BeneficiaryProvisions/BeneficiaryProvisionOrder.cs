/*
 * Maps one order row onto a TableAdapter, with each property reading or writing its own
 * TableAdapterField. The FieldsName and FieldsDescription constants keep column names, display
 * labels and field objects in step. A new instance starts with Status set to Open. After that the
 * status changes only through SetCanceled and SetClosed, and the Is* methods read it back as a
 * CondominiumMeasurementDocStatusEnum. Validate is not attached to any save event here, so callers
 * must call it themselves before the row is written.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionOrder : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The literal passed to Prefix.DefaultTableName, not the class name, fixes the table
            /// this adapter maps to.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("BeneficiaryProvisionOrder");
        }

        /// <summary>
        /// Column names. The m_ fields below take their names from here, so each one must match a
        /// database column.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string Status = "Status";
            public static readonly string BeneficiaryProvisionId = "BeneficiaryProvisionId";
            public static readonly string BeneficiaryProvisionInvoiceId = "BeneficiaryProvisionInvoiceId";

        }

        /// <summary>
        /// Portuguese display labels, one per column, passed as the second argument of every
        /// TableAdapterField.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string DocEntry = "Nº Pedido";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string DocTotal = "Total do Pedido";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string Status = "Status";
            public static readonly string BeneficiaryProvisionId = "Provisão do Beneficiário";
            public static readonly string BeneficiaryProvisionInvoiceId = "Provisão do Benef. Nota";
        }

        /// <summary>
        /// Id is the only key column. It is auto-numbered and defaults to 0.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, defaultValue: 0, key: true, autoNumeric: true);
        readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        /// <summary>
        /// Text columns are declared by size alone: 20 characters for the partner code and 200 for
        /// its name.
        /// </summary>
        readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, size: 20);
        readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, size: 200);
        readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, size: 18, precision: 6);
        readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        /// <summary>
        /// Holds the int value of CondominiumMeasurementDocStatusEnum; StatusEnum below casts it
        /// both ways.
        /// </summary>
        readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        readonly TableAdapterField m_BeneficiaryProvisionId = new TableAdapterField(FieldsName.BeneficiaryProvisionId, FieldsDescription.BeneficiaryProvisionId, DbType.Int32);
        readonly TableAdapterField m_BeneficiaryProvisionInvoiceId = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceId, FieldsDescription.BeneficiaryProvisionInvoiceId, DbType.Int32);

        /// <summary>
        /// Every new order is marked Open before any caller can touch it. SetOpen is private and
        /// runs only here.
        /// </summary>
        public BeneficiaryProvisionOrder() : base(Definition.TableName, false)
        {
            SetOpen();
        }
        /// <summary>
        /// this() runs first, so the copy starts Open, and CopyBy then runs on that instance with
        /// the source order.
        /// </summary>
        public BeneficiaryProvisionOrder(BeneficiaryProvisionOrder benefProvMeasurementOrder) : this()
        {
            CopyBy(benefProvMeasurementOrder);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        /// <summary>
        /// The setter is private, so outside code changes the status only through SetCanceled and
        /// SetClosed.
        /// </summary>
        public int Status
        {
            get { return m_Status.GetInt32(); }
            private set { m_Status.Value = value; }
        }

        /// <summary>
        /// Casts the stored int without checking it. A value that matches no enum member gives an
        /// enum that none of IsNone, IsOpen, IsCanceled or IsClosed accepts.
        /// </summary>
        public CondominiumMeasurementDocStatusEnum StatusEnum
        {
            get { return (CondominiumMeasurementDocStatusEnum)Status; }
            private set { Status = (int)value; }
        }

        public int BeneficiaryProvisionId
        {
            get { return m_BeneficiaryProvisionId.GetInt32(); }
            set { m_BeneficiaryProvisionId.Value = value; }
        }

        public int BeneficiaryProvisionInvoiceId
        {
            get { return m_BeneficiaryProvisionInvoiceId.GetInt32(); }
            set { m_BeneficiaryProvisionInvoiceId.Value = value; }
        }

        /// <summary>
        /// Throws on the first missing value, checked in this order: order number, partner code,
        /// provision link. CardName, DocTotal and BeneficiaryProvisionInvoiceId are not checked.
        /// </summary>
        public void Validate()
        {
            // DocEntry converts implicitly to decimal for the comparison, so a DocEntry of 0
            // throws.
            decimal zero = decimal.Zero;
            if (zero.Equals(DocEntry))
                throw new Exception("Nº do pedido não informado");

            // Null and empty CardCode are both rejected; a whitespace-only code passes.
            if (String.IsNullOrEmpty(CardCode))
                throw new Exception("Parceiro não informado");

            zero = decimal.Zero;
            if (zero.Equals(BeneficiaryProvisionId))
                throw new Exception("Nº Mediçao para distribuição não informada");
        }

        /// <summary>
        /// Each check compares the enum form of Status, so the result follows whatever int the row
        /// currently holds.
        /// </summary>
        public bool IsNone() => CondominiumMeasurementDocStatusEnum.None.Equals(StatusEnum);
        public bool IsOpen() => CondominiumMeasurementDocStatusEnum.Open.Equals(StatusEnum);
        public bool IsCanceled() => CondominiumMeasurementDocStatusEnum.Canceled.Equals(StatusEnum);
        public bool IsClosed() => CondominiumMeasurementDocStatusEnum.Closed.Equals(StatusEnum);
        void SetOpen() => StatusEnum = CondominiumMeasurementDocStatusEnum.Open;
        /// <summary>
        /// Neither setter looks at the current status, so a canceled order can still be set closed,
        /// and the other way round.
        /// </summary>
        public void SetCanceled() => StatusEnum = CondominiumMeasurementDocStatusEnum.Canceled;
        public void SetClosed() => StatusEnum = CondominiumMeasurementDocStatusEnum.Closed;
    }
}
