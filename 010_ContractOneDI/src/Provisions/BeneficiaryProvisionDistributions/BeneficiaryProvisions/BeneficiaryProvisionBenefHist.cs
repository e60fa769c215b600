/*
 * Maps one row of the beneficiary provision history table onto typed properties, each backed by a
 * TableAdapterField built from a column name in FieldsName and a label in FieldsDescription. The
 * base TableAdapter takes its table name from Definition. The constructor hooks OnBeforeAdd, so
 * each add stamps UserCode with the user name of the current connection. Status is stored as an
 * int and can be written from outside only through StatusEnum, which casts to and from
 * BeneficiaryProvisionBenefStatusEnum. Validate checks three required values, but nothing in this
 * class calls it, so it runs only when a caller invokes it.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionBenefHist : TableAdapter
    {
        /// <summary>
        /// Id is the only field in this class declared with the extra integer and boolean
        /// arguments; what they control is decided by TableAdapterField.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_BeneficiaryProvisionBenefId = new TableAdapterField(FieldsName.BeneficiaryProvisionBenefId, FieldsDescription.BeneficiaryProvisionBenefId, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryProvisionOwnerId = new TableAdapterField(FieldsName.BeneficiaryProvisionOwnerId, FieldsDescription.BeneficiaryProvisionOwnerId, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryId = new TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_PercentageParticipation = new TableAdapterField(FieldsName.PercentageParticipation, FieldsDescription.PercentageParticipation, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryProvisionOrderId = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderId, FieldsDescription.BeneficiaryProvisionOrderId, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceId = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceId, FieldsDescription.BeneficiaryProvisionInvoiceId, DbType.Int32);
        /// <summary>
        /// DateAdd is never assigned in this class; it holds whatever a caller, CopyBy or a load
        /// puts there.
        /// </summary>
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);

        /// <summary>
        /// Callers do not need to fill this field: the OnBeforeAdd handler overwrites it on each
        /// add, so any value assigned earlier is replaced.
        /// </summary>
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);

        /// <summary>
        /// The handler is subscribed once per instance. The copy constructor chains here, so copies
        /// get the same hook.
        /// </summary>
        public BeneficiaryProvisionBenefHist()
            : base(Definition.TableName, false)
        {
            OnBeforeAdd += BeneficiaryProvisionBenefHist_OnBeforeAdd;
        }

        /// <summary>
        /// this() runs first, so the table name and the add hook exist before CopyBy copies the
        /// source values. A UserCode copied from the source is still replaced when the copy is
        /// added.
        /// </summary>
        public BeneficiaryProvisionBenefHist(BeneficiaryProvisionBenefHist benefProvMeasurementBeneficiaryHist)
            : this() =>
            CopyBy(benefProvMeasurementBeneficiaryHist);

        /// <summary>
        /// Runs before the row is added and sets UserCode from the connection parameters. The
        /// stored value therefore reflects the connected user, not what the caller assigned.
        /// </summary>
        private void BeneficiaryProvisionBenefHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            UserCode = Connection.Instance.ConnectionParameter.UserName;
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int BeneficiaryProvisionBenefId
        {
            get { return m_BeneficiaryProvisionBenefId.GetInt32(); }
            set { m_BeneficiaryProvisionBenefId.Value = value; }
        }

        public int BeneficiaryProvisionOwnerId
        {
            get { return m_BeneficiaryProvisionOwnerId.GetInt32(); }
            set { m_BeneficiaryProvisionOwnerId.Value = value; }
        }

        public int BeneficiaryId
        {
            get { return m_BeneficiaryId.GetInt32(); }
            set { m_BeneficiaryId.Value = value; }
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

        public decimal PercentageParticipation
        {
            get { return m_PercentageParticipation.GetDecimal(); }
            set { m_PercentageParticipation.Value = value; }
        }

        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        /// <summary>
        /// The setter is private, so outside code changes status only through StatusEnum, and the
        /// int and enum views stay in step.
        /// </summary>
        public int Status
        {
            get { return m_Status.GetInt32(); }
            private set { m_Status.Value = value; }
        }

        /// <summary>
        /// The getter casts the stored int directly. An int with no matching enum member still
        /// casts without error and gives an unnamed enum value.
        /// </summary>
        public BeneficiaryProvisionBenefStatusEnum StatusEnum
        {
            get => (BeneficiaryProvisionBenefStatusEnum)Status;
            set { Status = (int)value; }
        }

        public int BeneficiaryProvisionOrderId
        {
            get { return m_BeneficiaryProvisionOrderId.GetInt32(); }
            set { m_BeneficiaryProvisionOrderId.Value = value; }
        }

        public int BeneficiaryProvisionInvoiceId
        {
            get { return m_BeneficiaryProvisionInvoiceId.GetInt32(); }
            set { m_BeneficiaryProvisionInvoiceId.Value = value; }
        }

        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        public string UserCode
        {
            get => m_UserCode.GetString();
            set => m_UserCode.Value = value;
        }

        /// <summary>
        /// Throws on the first missing value, checked in this order: distribution key, partner
        /// code, then percentage. Zero counts as "not given" for both numbers. A stored 0.000000
        /// equals 0M, so it fails too, while a negative percentage passes.
        /// </summary>
        public void Validate()
        {
            if (0.Equals(BeneficiaryProvisionBenefId)) throw new Exception("Código da distribuição do produto não informado");
            if (string.IsNullOrEmpty(CardCode)) throw new Exception("Código do beneficiário/parceiro não informado");
            if (0M.Equals(PercentageParticipation)) throw new Exception("% de participação não informado");
        }

        public struct Definition
        {
            /// <summary>
            /// The table name is derived from the class name through nameof, so renaming the class
            /// changes the table it maps to.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(BeneficiaryProvisionBenefHist));
        }

        /// <summary>
        /// Each string is the column name handed to the matching TableAdapterField above.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string BeneficiaryProvisionBenefId = "BeneficiaryProvisionBenefId";
            public static readonly string BeneficiaryProvisionOwnerId = "BeneficiaryProvisionOwnerId";
            public static readonly string BeneficiaryId = "BeneficiaryId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string PercentageParticipation = "PercentageParticipation";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string Status = "Status";
            public static readonly string BeneficiaryProvisionOrderId = "BeneficiaryProvisionOrderId";
            public static readonly string BeneficiaryProvisionInvoiceId = "BeneficiaryProvisionInvoiceId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserCode = "UserCode";
        }

        /// <summary>
        /// Portuguese labels, passed to each TableAdapterField as its description.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string BeneficiaryProvisionBenefId = "Provisão Beneficiário";
            public static readonly string BeneficiaryProvisionOwnerId = "Provisão Proprietário";
            public static readonly string BeneficiaryId = "Cód. Benef.";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string PercentageParticipation = "% Participação";
            public static readonly string DocTotal = "Total Aluguel";
            public static readonly string Status = "Status";
            public static readonly string BeneficiaryProvisionOrderId = "Provisão do Benef. Pedido";
            public static readonly string BeneficiaryProvisionInvoiceId = "Provisão do Benef. Nota";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string UserCode = "Cód. Usuário";
        }
    }
}
