/*
 * Maps one invoice row tied to a condominium measurement onto a table adapter. Each private
 * TableAdapterField holds a column's name, description, database type and size, and each public
 * property reads or writes that field's value. The constructor wires the before-add and
 * before-update handlers and marks the record Open. Those handlers run Validate before every
 * insert or update, and an insert also stamps DateAdd from the database server's date. Status is
 * stored as an integer, and StatusEnum, IsNone, IsOpen, IsCanceled and SetCanceled read and change
 * it through CondominiumMeasurementDocStatusEnum.
 */
using System;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementInvoice : TableAdapter
    {
        #region TableDefinitions
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumMeasurementInvoice");
        }
        /// <summary>
        /// Names in FieldsName are the column keys handed to each TableAdapterField below, and
        /// FieldsDescription holds the matching display label for each column.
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
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string DocEntry = "Nº Pedido";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string DocTotal = "Total da Nota";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string Status = "Status";
            public static readonly string CondominiumMeasurementId = "Medição da Distribuição";
        }
        #endregion
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        /// <summary>
        /// DocTotal is declared as a decimal column with precision 18 and scale 6.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementId = new TableAdapterField(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, System.Data.DbType.Int32);
        /// <summary>
        /// Every new instance, including one built by the copy constructor, starts with both
        /// handlers attached and Status set to Open.
        /// </summary>
        public CondominiumMeasurementInvoice() : base(Definition.TableName, false)
        {
            OnBeforeAdd += RentMeasurementInvoice_OnBeforeAdd;
            OnBeforeUpdate += RentMeasurementInvoice_OnBeforeUpdate;

            SetOpen();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the copy has its own handler wiring
        /// and the Open status in place before CopyBy takes values from the source instance.
        /// </summary>
        public CondominiumMeasurementInvoice(CondominiumMeasurementInvoice condominiumMeasurementInvoice) : this()
        {
            CopyBy(condominiumMeasurementInvoice);
        }

        /// <summary>
        /// Validate runs first, so a record that fails throws before DateAdd is touched. DateAdd is
        /// set only here, so an update keeps the stored creation date unless a caller assigns
        /// DateAdd directly.
        /// </summary>
        private void RentMeasurementInvoice_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();

            // Takes the date from the database server rather than the local machine clock.
            DateAdd = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Updates get the same validation as inserts but leave DateAdd unchanged.
        /// </summary>
        private void RentMeasurementInvoice_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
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

        public int Status
        {
            get { return m_Status.GetInt32(); }
            set { m_Status.Value = value; }
        }

        /// <summary>
        /// Casts the stored integer straight to the enum with no range check. An integer with no
        /// matching member comes back as an unnamed enum value, and IsNone, IsOpen and IsCanceled
        /// then all return false.
        /// </summary>
        public CondominiumMeasurementDocStatusEnum StatusEnum
        {
            get { return (CondominiumMeasurementDocStatusEnum)Status; }
            set { Status = (int)value; }
        }

        public int CondominiumMeasurementId
        {
            get { return m_CondominiumMeasurementId.GetInt32(); }
            set { m_CondominiumMeasurementId.Value = value; }
        }

        /// <summary>
        /// Both before-save handlers call this method, so any rule here that throws blocks inserts
        /// and updates alike. It throws a plain Exception with a Portuguese message.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals(DocEntry))
                throw new Exception("Nº do pedido não informado");

            // Rejects a null or empty CardCode, but a CardCode made only of spaces still passes.
            if (string.IsNullOrEmpty(CardCode))
                throw new Exception("Parceiro não informado");
        }

        #region Others

        /// <summary> Nenhum status especial. Somente um registro básico </summary>
        public bool IsNone()
        {
            return CondominiumMeasurementDocStatusEnum.None.Equals(StatusEnum);
        }

        public bool IsOpen()
        {
            return CondominiumMeasurementDocStatusEnum.Open.Equals(StatusEnum);
        }

        public bool IsCanceled()
        {
            return CondominiumMeasurementDocStatusEnum.Canceled.Equals(StatusEnum);
        }

        /// <summary>
        /// This method is private and only the constructor calls it. After construction, status
        /// changes go through SetCanceled or the public Status and StatusEnum setters.
        /// </summary>
        private void SetOpen()
        {
            StatusEnum = CondominiumMeasurementDocStatusEnum.Open;
        }

        public void SetCanceled()
        {
            StatusEnum = CondominiumMeasurementDocStatusEnum.Canceled;
        }
        #endregion
    }
}
