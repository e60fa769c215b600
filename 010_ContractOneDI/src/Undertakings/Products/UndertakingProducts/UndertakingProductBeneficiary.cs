/*
 * Maps one beneficiary row of an undertaking product owner onto its database table, with each
 * column held in a TableAdapterField and exposed through a typed property. The constructor hooks
 * Validate into the before-add and before-update events, so every insert or update of a row runs
 * the checks first. Validate requires a beneficiary code and a rent percentage in (0, 100]. It
 * then compares the bank account name's length with the field's declared size and calls
 * ValidateBankFields, which requires bank code, account and branch. Beneficiaries are linked to
 * their owner through the UndertakingProductOwnerId column, which UndertakingProductOwner fills in
 * and queries.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Exceptions;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    public class UndertakingProductBeneficiary : TableAdapter
    {
        #region Definition

        /// <summary>
        /// TableName is built by Prefix.DefaultTableName from the bare entity name and passed to
        /// the base constructor.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingProductBeneficiary");
        }

        /// <summary>
        /// Column names used both for the fields below and by other classes to query this table, as
        /// UndertakingProductOwner.FillBeneficiaries does with UndertakingProductOwnerId.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string UndertakingProductOwnerId = "UndertakingProductOwnerId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string PercentageParticipationRent = "PercentageParticipationRent";
            public static readonly string CntctPrsnCode = "CntctPrsnCode";
            public static readonly string CntctPrsnName = "CntctPrsnName";
            public static readonly string BankAbsEntry = "BankAbsEntry";
            public static readonly string BankCode = "BankCode";
            public static readonly string BankAccount = "BankAccount";
            public static readonly string BankAccountName = "BankAccountName";
            public static readonly string BankBranch = "BankBranch";
        }

        /// <summary>
        /// Display labels paired with each column; most pass through i18n(), while Id,
        /// UndertakingProductOwnerId and the percentage label are used as written.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string UndertakingProductOwnerId = "Proprietário";
            public static readonly string CardCode = "Cód beneficiário".i18n();
            public static readonly string CardName = "Nome Beneficiário".i18n();
            public static readonly string PercentageParticipationRent = "%";            
            public static readonly string CntctPrsnCode = "Cód. Pessoa de Contato".i18n();
            public static readonly string CntctPrsnName = "Contato".i18n();
            public static readonly string BankAbsEntry = "Nº Interno do Banco".i18n();
            public static readonly string BankCode = "Código do Banco".i18n();
            public static readonly string BankAccount = "Nº da Conta".i18n();
            public static readonly string BankAccountName = "Nome da Conta".i18n();
            public static readonly string BankBranch = "Agência".i18n();
        }

        #endregion

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_UndertakingProductOwnerId = new TableAdapterField(FieldsName.UndertakingProductOwnerId, FieldsDescription.UndertakingProductOwnerId, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_PercentageParticipationRent = new TableAdapterField(FieldsName.PercentageParticipationRent, FieldsDescription.PercentageParticipationRent, DbType.Decimal, 18, 6);        
        private readonly TableAdapterField m_CntctPrsnCode = new TableAdapterField(FieldsName.CntctPrsnCode, FieldsDescription.CntctPrsnCode, DbType.Int32);
        private readonly TableAdapterField m_CntctPrsnName = new TableAdapterField(FieldsName.CntctPrsnName, FieldsDescription.CntctPrsnName, 100);
        private readonly TableAdapterField m_BankAbsEntry = new TableAdapterField(FieldsName.BankAbsEntry, FieldsDescription.BankAbsEntry, DbType.Int32);
        private readonly TableAdapterField m_BankCode = new TableAdapterField(FieldsName.BankCode, FieldsDescription.BankCode, 30);
        private readonly TableAdapterField m_BankAccount = new TableAdapterField(FieldsName.BankAccount, FieldsDescription.BankAccount, 50);
        /// <summary>
        /// The declared size of this field is read back as m_BankAccountName.Size by Validate to
        /// bound the account name's length.
        /// </summary>
        private readonly TableAdapterField m_BankAccountName = new TableAdapterField(FieldsName.BankAccountName, FieldsDescription.BankAccountName, 250);
        private readonly TableAdapterField m_BankBranch = new TableAdapterField(FieldsName.BankBranch, FieldsDescription.BankBranch, 250);

        #region Attributes
        public UndertakingProductBeneficiary BeneficiaryRef { get; set; }
        public int TempId { get; set; }
        public int OwnerTempId { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Despite its name, this property reads and writes the UndertakingProductOwnerId column;
        /// UndertakingProductOwner sets it to its own Id to link the beneficiary to that owner.
        /// </summary>
        public int UndertakingUnitOwnerId
        {
            get { return m_UndertakingProductOwnerId.GetInt32(); }
            set { m_UndertakingProductOwnerId.Value = value; }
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

        public decimal PercentageParticipationRent
        {
            get { return m_PercentageParticipationRent.GetDecimal(); }
            set { m_PercentageParticipationRent.Value = value; }
        }        

        public int CntctPrsnCode
        {
            get { return m_CntctPrsnCode.GetInt32(); }
            set { m_CntctPrsnCode.Value = value; }
        }

        public string CntctPrsnName
        {
            get { return m_CntctPrsnName.GetString(); }
            set { m_CntctPrsnName.Value = value; }
        }

        public int BankAbsEntry
        {
            get { return m_BankAbsEntry.GetInt32(); }
            set { m_BankAbsEntry.Value = value; }
        }

        public string BankCode
        {
            get { return m_BankCode.GetString(); }
            set { m_BankCode.Value = value; }
        }

        public string BankAccount
        {
            get { return m_BankAccount.GetString(); }
            set { m_BankAccount.Value = value; }
        }

        public string BankAccountName
        {
            get { return m_BankAccountName.GetString(); }
            set { m_BankAccountName.Value = value; }
        }

        public string BankBranch
        {
            get { return m_BankBranch.GetString(); }
            set { m_BankBranch.Value = value; }
        }
        #endregion

        /// <summary>
        /// Wires both before-events to Validate, so a beneficiary that fails any check throws
        /// before it is added or updated.
        /// </summary>
        public UndertakingProductBeneficiary()
            : base(Definition.TableName, true)
        {
            OnBeforeAdd += UndertakingProductBeneficiary_OnBeforeAdd;
            OnBeforeUpdate += UndertakingProductBeneficiary_OnBeforeUpdate;
        }

        /// <summary>
        /// Chains to the default constructor first so the event handlers are attached, then copies
        /// the given beneficiary's values with CopyBy.
        /// </summary>
        public UndertakingProductBeneficiary(UndertakingProductBeneficiary undertakingProductBeneficiary)
            : this()
        {
            CopyBy(undertakingProductBeneficiary);
        }

        private void UndertakingProductBeneficiary_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void UndertakingProductBeneficiary_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #region Methods
        /// <summary>
        /// Checks run in a fixed order and the first failure throws: beneficiary code, then rent
        /// percentage, then account name length, then bank fields.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(CardCode))
                throw new Exception("Beneficiário não informado");

            // The range is open at zero and closed at 100: 0 and 150 are rejected, while 0.01 and
            // 100 pass; the message names the beneficiary by CardName.
            if (PercentageParticipationRent <= Decimal.Zero || PercentageParticipationRent > 100)
                throw new Exception($"Percentual do beneficiário {CardName} inválido");
            // A name longer than the field size raises FieldLengthException with the field label,
            // the allowed size and the actual length.
            if (BankAccountName.Length > m_BankAccountName.Size)
                throw new FieldLengthException(FieldsDescription.BankAccountName, m_BankAccountName.Size, BankAccountName.Length);

            ValidateBankFields();
        }

        /// <summary>
        /// Public so it can run on its own; when its guard passes, BankCode, BankAccount and
        /// BankBranch must each be non-empty, checked in that order, with the first empty one
        /// raising its own message.
        /// </summary>
        public void ValidateBankFields()
        {
            if (!decimal.Zero.Equals(BankAbsEntry))
            {
                if (string.IsNullOrEmpty(BankCode))
                    throw new Exception("Banco informado não possui código do banco.");

                if (string.IsNullOrEmpty(BankAccount))
                    throw new Exception("Banco informado não possui Nº da conta.");

                if (string.IsNullOrEmpty(BankBranch))
                    throw new Exception("Banco informado não possui agência.");
            }
        }
        #endregion
    }
}
