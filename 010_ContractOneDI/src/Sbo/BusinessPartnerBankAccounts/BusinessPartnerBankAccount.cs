/*
 * Maps a business partner's bank account rows from the OCRB table onto typed properties. Each
 * property wraps one private TableAdapterField that carries a column name from FieldsName and a
 * localized label from FieldsDescription. Getters read through GetInt32 or GetString, and setters
 * assign Value. Every constructor first runs the parameterless one, so the table name is bound in
 * the base before DBName is set or another instance is handed to CopyBy.
 */
using Obberel.DI;
using System.Data;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Sbo.BusinessPartnerBankAccounts
{
    public class BusinessPartnerBankAccount : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OCRB";
        }

        public struct FieldsName
        {
            /// <summary>
            /// BusinessPartnerBankAccountService looks up a column in Collumns by one of these
            /// strings, so its CardCode filter depends on this value.
            /// </summary>
            public static readonly string AbsEntry = "AbsEntry";
            public static readonly string CardCode = "CardCode";
            public static readonly string BankCode = "BankCode";
            public static readonly string Country = "Country";
            public static readonly string Account = "Account";
            public static readonly string ControlKey = "ControlKey";
            public static readonly string AcctName = "AcctName";
            public static readonly string Branch = "Branch";
            public static readonly string BranchChk = "BranchChk";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Each label goes through i18n once, while the struct's static fields initialize, and
            /// then stays fixed for the life of the type.
            /// </summary>
            public static readonly string AbsEntry = "Chave interna".i18n();
            public static readonly string CardCode = "Código do PN".i18n();
            public static readonly string BankCode = "Código do banco".i18n();
            public static readonly string Country = "País".i18n();
            public static readonly string Account = "Nº da conta".i18n();
            public static readonly string ControlKey = "Conta Dígito".i18n();
            public static readonly string AcctName = "Nome conta bancária".i18n();
            public static readonly string Branch = "Agência".i18n();
            public static readonly string BranchChk = "Agência Digito".i18n();
        }

        /// <summary>
        /// AbsEntry is the only field declared with DbType.Int32 and read with GetInt32. Every
        /// other field takes an integer third argument and is read as a string.
        /// </summary>
        private readonly TableAdapterField m_AbsEntry = new(FieldsName.AbsEntry, FieldsDescription.AbsEntry, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private readonly TableAdapterField m_BankCode = new(FieldsName.BankCode, FieldsDescription.BankCode, 30);
        private readonly TableAdapterField m_Country = new(FieldsName.Country, FieldsDescription.Country, 3);
        private readonly TableAdapterField m_Account = new(FieldsName.Account, FieldsDescription.Account, 50);
        private readonly TableAdapterField m_ControlKey = new(FieldsName.ControlKey, FieldsDescription.ControlKey, 2);
        private readonly TableAdapterField m_AcctName = new(FieldsName.AcctName, FieldsDescription.AcctName, 50);
        private readonly TableAdapterField m_Branch = new(FieldsName.Branch, FieldsDescription.Branch, 250);
        private readonly TableAdapterField m_BranchChk = new(FieldsName.BranchChk, FieldsDescription.BranchChk, 5);

        public BusinessPartnerBankAccount() : base(Definition.TableName)
        {
        }

        /// <summary>
        /// Sets DBName only after this() has bound the table, so the instance carries both the
        /// table and the company database name.
        /// </summary>
        public BusinessPartnerBankAccount(string companyDb) : this()
        {
            DBName = companyDb;
        }

        /// <summary>
        /// Runs this() first, so the new instance has its own fields and table binding before the
        /// source instance is passed to CopyBy.
        /// </summary>
        public BusinessPartnerBankAccount(BusinessPartnerBankAccount businessPartnerBankAccount) : this()
        {
            CopyBy(businessPartnerBankAccount);
        }

        /// <summary>
        /// Left empty, so calling Create on this adapter does nothing.
        /// </summary>
        public override void Create()
        { }

        public int AbsEntry
        {
            get { return m_AbsEntry.GetInt32(); }
            set { m_AbsEntry.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string BankCode
        {
            get { return m_BankCode.GetString(); }
            set { m_BankCode.Value = value; }
        }

        public string Country
        {
            get { return m_Country.GetString(); }
            set { m_Country.Value = value; }
        }

        public string Account
        {
            get { return m_Account.GetString(); }
            set { m_Account.Value = value; }
        }

        public string ControlKey
        {
            get { return m_ControlKey.GetString(); }
            set { m_ControlKey.Value = value; }
        }

        public string AcctName
        {
            get { return m_AcctName.GetString(); }
            set { m_AcctName.Value = value; }
        }

        public string Branch
        {
            get { return m_Branch.GetString(); }
            set { m_Branch.Value = value; }
        }

        public string BranchChk
        {
            get { return m_BranchChk.GetString(); }
            set { m_BranchChk.Value = value; }
        }
    }
}
