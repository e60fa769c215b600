/*
 * Holds one beneficiary provision invoice row: document number, partner, total, add date, status
 * and the key of the owning beneficiary provision. Every new instance starts Open, because the
 * constructor calls SetOpen. Among the public members, the only status change offered is
 * SetCanceled, since both Status and StatusEnum have private setters. The second constructor fills
 * an invoice from a BeneficiaryProvisionOrder through CopyBy. Status is read as
 * CondominiumMeasurementDocStatusEnum, and the IsNone, IsOpen and IsCanceled checks compare
 * against that enum.
 */
using ContractOne.Common;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionInvoice : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        /// <summary>
        /// Stored as an int and read through StatusEnum.
        /// </summary>
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryProvisionId = new TableAdapterField(FieldsName.BeneficiaryProvisionId, FieldsDescription.BeneficiaryProvisionId, DbType.Int32);

        /// <summary>
        /// Setting Open here means an invoice whose status is never changed is Open, and IsNone is
        /// false for a new instance.
        /// </summary>
        public BeneficiaryProvisionInvoice()
            : base(Definition.TableName, false)
        {
            SetOpen();
        }

        /// <summary>
        /// this() runs first and sets Open, then CopyBy copies from the order. If CopyBy copies a
        /// Status value, that value replaces Open.
        /// </summary>
        public BeneficiaryProvisionInvoice(BeneficiaryProvisionOrder benefProvMeasurementOrder)
            : this() =>
            CopyBy(benefProvMeasurementOrder);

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
        /// The private setter leaves SetOpen and SetCanceled, through StatusEnum, as the in-class
        /// ways to change status.
        /// </summary>
        public int Status
        {
            get { return m_Status.GetInt32(); }
            private set { m_Status.Value = value; }
        }

        /// <summary>
        /// The getter casts the int straight to the enum, and the private setter casts back, so
        /// both describe the same field.
        /// </summary>
        public CondominiumMeasurementDocStatusEnum StatusEnum
        {
            get => (CondominiumMeasurementDocStatusEnum)Status;
            private set { Status = (int)value; }
        }

        public int BeneficiaryProvisionId
        {
            get { return m_BeneficiaryProvisionId.GetInt32(); }
            set { m_BeneficiaryProvisionId.Value = value; }
        }

        /// <summary>
        /// Throws for a DocEntry of 0 first, then for a null or empty CardCode. DocTotal, Status
        /// and BeneficiaryProvisionId are not checked, and nothing in this class calls Validate.
        /// </summary>
        public void Validate()
        {
            if (0.Equals(DocEntry)) throw new Exception("Nº do pedido não informado");
            if (string.IsNullOrEmpty(CardCode)) throw new Exception("Parceiro não informado");
        }

        /// <summary>
        /// Each check compares StatusEnum with a single member. At most one of the three is true,
        /// and all are false when the status holds any other value.
        /// </summary>
        public bool IsNone() =>
            CondominiumMeasurementDocStatusEnum.None.Equals(StatusEnum);

        public bool IsOpen() =>
            CondominiumMeasurementDocStatusEnum.Open.Equals(StatusEnum);

        public bool IsCanceled() =>
            CondominiumMeasurementDocStatusEnum.Canceled.Equals(StatusEnum);

        /// <summary>
        /// Private and used only by the constructor, so this class offers no way to reopen a
        /// canceled invoice.
        /// </summary>
        private void SetOpen() =>
            StatusEnum = CondominiumMeasurementDocStatusEnum.Open;

        /// <summary>
        /// Changes only the field value; nothing in this class writes it to the table.
        /// </summary>
        public void SetCanceled() =>
            StatusEnum = CondominiumMeasurementDocStatusEnum.Canceled;

        public struct Definition
        {
            /// <summary>
            /// The table name comes from the class name through nameof, so renaming the class
            /// changes the mapped table.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(BeneficiaryProvisionInvoice));
        }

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
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string DocEntry = "Nº Nota";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string DocTotal = "Total da Nota";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string Status = "Status";
            public static readonly string BeneficiaryProvisionId = "Provisão do Beneficiário";
        }
    }
}
