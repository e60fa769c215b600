/*
 * Maps one beneficiary's share of a provision onto its own table: owner provision id, beneficiary,
 * business partner card, participation percentage, total, status, and order and invoice ids. Only
 * members backed by TableAdapterField go through the adapter. Contact person, bank and grouping
 * data, and a linked BeneficiaryProvisionLine, live in plain auto-properties, even though
 * FieldsName and FieldsDescription list names for the contact and bank ones. Unlike the header
 * class, the constructor subscribes to no save events, so Validate and the status methods take
 * effect only when a caller invokes them.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionBenef : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BeneficiaryProvisionBenef");
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(BeneficiaryProvisionBenef.Id);
            public static readonly string BeneficiaryProvisionOwnerId = nameof(BeneficiaryProvisionBenef.BeneficiaryProvisionOwnerId);
            public static readonly string BeneficiaryId = nameof(BeneficiaryProvisionBenef.BeneficiaryId);
            public static readonly string CardCode = nameof(BeneficiaryProvisionBenef.CardCode);
            public static readonly string CardName = nameof(BeneficiaryProvisionBenef.CardName);
            public static readonly string PercentageParticipation = nameof(BeneficiaryProvisionBenef.PercentageParticipation);
            public static readonly string DocTotal = nameof(BeneficiaryProvisionBenef.DocTotal);
            public static readonly string Status = nameof(BeneficiaryProvisionBenef.Status);
            public static readonly string BeneficiaryProvisionOrderId = nameof(BeneficiaryProvisionBenef.BeneficiaryProvisionOrderId);
            public static readonly string BeneficiaryProvisionInvoiceId = nameof(BeneficiaryProvisionBenef.BeneficiaryProvisionInvoiceId);
            public static readonly string CntctPrsnCode = nameof(BeneficiaryProvisionBenef.CntctPrsnCode);
            public static readonly string CntctPrsnName = nameof(BeneficiaryProvisionBenef.CntctPrsnName);
            public static readonly string BankAbsEntry = nameof(BeneficiaryProvisionBenef.BankAbsEntry);
            public static readonly string BankCode = nameof(BeneficiaryProvisionBenef.BankCode);
            public static readonly string BankAccount = nameof(BeneficiaryProvisionBenef.BankAccount);
            public static readonly string BankAccountName = nameof(BeneficiaryProvisionBenef.BankAccountName);
            public static readonly string BankBranch = nameof(BeneficiaryProvisionBenef.BankBranch);
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string BeneficiaryProvisionOwnerId = "Provisão Proprietário";
            public static readonly string BeneficiaryId = "Cód. Benef.";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string PercentageParticipation = "% Participação";
            public static readonly string DocTotal = "Total Aluguel";
            public static readonly string Status = "Status";
            public static readonly string BeneficiaryProvisionOrderId = "Provisão do Benef. Pedido";
            public static readonly string BeneficiaryProvisionInvoiceId = "Provisão do Benef. Nota";
            /// <summary>
            /// From here on, descriptions go through LanguageExtension.i18n, while the entries
            /// above are fixed strings.
            /// </summary>
            public static readonly string CntctPrsnCode = LanguageExtension.i18n("Cód. Pessoa de Contato");
            public static readonly string CntctPrsnName = LanguageExtension.i18n("Contato");
            public static readonly string BankAbsEntry = LanguageExtension.i18n("Nº Interno do Banco");
            public static readonly string BankCode = LanguageExtension.i18n("Código do Banco");
            public static readonly string BankAccount = LanguageExtension.i18n("Nº da Conta");
            public static readonly string BankAccountName = LanguageExtension.i18n("Nome da Conta");
            public static readonly string BankBranch = LanguageExtension.i18n("Agência");
        }

        #region Fileds

        /// <summary>
        /// The only field declared with the extra 11, 0, true, true arguments. The other numeric
        /// fields pass just a DbType, and Decimal ones add 18, 6.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_BeneficiaryProvisionOwnerId = new TableAdapterField(FieldsName.BeneficiaryProvisionOwnerId, FieldsDescription.BeneficiaryProvisionOwnerId, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryId = new TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_PercentageParticipation = new TableAdapterField(FieldsName.PercentageParticipation, FieldsDescription.PercentageParticipation, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        private readonly TableAdapterField m_BeneficiaryProvisionOrderId = new TableAdapterField(FieldsName.BeneficiaryProvisionOrderId, FieldsDescription.BeneficiaryProvisionOrderId, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryProvisionInvoiceId = new TableAdapterField(FieldsName.BeneficiaryProvisionInvoiceId, FieldsDescription.BeneficiaryProvisionInvoiceId, DbType.Int32);

        #region ContactPerson

        /// <summary>
        /// When true, Validate skips the beneficiary-id check, so a row in a centralized
        /// distribution can have BeneficiaryId 0.
        /// </summary>
        public bool IsCentralized { get; set; }
        public int UndertakingId { get; set; }
        public int ProductId { get; set; }
        public int OwnerId { get; set; }
        /// <summary>
        /// Plain property, not a TableAdapterField, so its value is not written through the adapter
        /// even though FieldsName lists a column name for it. The same holds for the bank members
        /// below.
        /// </summary>
        public int CntctPrsnCode { get; set; }
        public string CntctPrsnName { get; set; }
        public int BankAbsEntry { get; set; }
        public string BankCode { get; set; }
        public string BankAccount { get; set; }
        public string BankAccountName { get; set; }
        public string BankBranch { get; set; }
        /// <summary>
        /// An in-memory link to a line object. Nothing in this class reads it or copies ids from
        /// it.
        /// </summary>
        public BeneficiaryProvisionLine BeneficiaryProvisionLine { get; set; }
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Calls the base adapter with the table name and false. No lists are created and no hooks
        /// are attached.
        /// </summary>
        public BeneficiaryProvisionBenef() : base(Definition.TableName, false)
        {
        }


        /// <summary>
        /// CopyBy fills the new adapter from the source. The plain auto-properties, such as
        /// IsCentralized and the bank data, are not copied by any code in this class.
        /// </summary>
        public BeneficiaryProvisionBenef(BeneficiaryProvisionBenef beneficiaryProvisionBenef) : this()
        {
            CopyBy(beneficiaryProvisionBenef);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Id and the other properties below it go through their TableAdapterField. Unset numeric
        /// fields are read with GetInt32 or GetDecimal, and Validate treats a read of 0 as "not
        /// informed".
        /// </summary>
        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int BeneficiaryProvisionOwnerId { get { return m_BeneficiaryProvisionOwnerId.GetInt32(); } set { m_BeneficiaryProvisionOwnerId.Value = value; } }
        public int BeneficiaryId { get { return m_BeneficiaryId.GetInt32(); } set { m_BeneficiaryId.Value = value; } }
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string CardName { get { return m_CardName.GetString(); } set { m_CardName.Value = value; } }
        public decimal PercentageParticipation { get { return m_PercentageParticipation.GetDecimal(); } set { m_PercentageParticipation.Value = value; } }
        public decimal DocTotal { get { return m_DocTotal.GetDecimal(); } set { m_DocTotal.Value = value; } }
        /// <summary>
        /// The setter is private, so status changes only through SetAllowed, SetProvisioned and
        /// SetCanceled, and nothing here sets it back to None.
        /// </summary>
        public int Status { get { return m_Status.GetInt32(); } private set { m_Status.Value = value; } }
        public BeneficiaryProvisionBenefStatusEnum StatusEnum { get => (BeneficiaryProvisionBenefStatusEnum)Status; private set => Status = (int)value; }
        public int BeneficiaryProvisionOrderId { get { return m_BeneficiaryProvisionOrderId.GetInt32(); } set { m_BeneficiaryProvisionOrderId.Value = value; } }
        public int BeneficiaryProvisionInvoiceId { get { return m_BeneficiaryProvisionInvoiceId.GetInt32(); } set { m_BeneficiaryProvisionInvoiceId.Value = value; } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Throws on the first failed check. The beneficiary-id check applies only when the row is
        /// not centralized, BeneficiaryId is 0, and StateRecord is eState.Create. An already stored
        /// row with no beneficiary therefore passes. DocTotal is tested for zero before negative,
        /// so 0 gives "not informed" and -5 gives "cannot be negative". A negative
        /// PercentageParticipation is not rejected, only 0.
        /// </summary>
        public void Validate()
        {
            if (BeneficiaryProvisionOwnerId == 0)
                throw new System.Exception("Cód. LInha Prov. Benef. não informado");

            if (!IsCentralized && BeneficiaryId == 0 && StateRecord == eState.Create)
                throw new System.Exception("Código do beneficiário não informado");

            if (string.IsNullOrEmpty(CardCode))
                throw new System.Exception("Código do beneficiário/parceiro não informado");

            if (PercentageParticipation == 0)
                throw new System.Exception("% de participação do beneficiário não informado");

            if (DocTotal == 0)
                throw new System.Exception("Total do beneficiário não informado");

            if (DocTotal < 0)
                throw new System.Exception("Total do beneficiário não pode ser negativo");

            if (IsStatusNone())
                throw new System.Exception("Status do beneficiário não informado");
        }

        /// <summary>
        /// Each check compares the stored int, cast to BeneficiaryProvisionBenefStatusEnum, with
        /// one member. A value outside the enum matches none of them.
        /// </summary>
        public bool IsStatusNone() => StatusEnum == BeneficiaryProvisionBenefStatusEnum.None;
        public bool IsStatusAllowed() => BeneficiaryProvisionBenefStatusEnum.Allowed == StatusEnum;
        public bool IsStatusProvisioned() => BeneficiaryProvisionBenefStatusEnum.Provisioned == StatusEnum;
        public bool IsStatusCanceled() => BeneficiaryProvisionBenefStatusEnum.Canceled == StatusEnum;


        /// <summary>
        /// These are the only writers of Status. A new row must have one of them called before
        /// Validate, or the None check throws.
        /// </summary>
        public void SetAllowed() => StatusEnum = BeneficiaryProvisionBenefStatusEnum.Allowed;
        public void SetProvisioned() => StatusEnum = BeneficiaryProvisionBenefStatusEnum.Provisioned;
        public void SetCanceled() => StatusEnum = BeneficiaryProvisionBenefStatusEnum.Canceled;

        #endregion
    }
}
