/*
 * Maps one row of the scenario-line table. Each property reads or writes its own
 * TableAdapterField, and NatureEnum shares its field with Nature. A line is tied to its scenario
 * through AccountingScenarioId. The parent scenario overwrites that field in its after-save
 * handler and filters on it in FillLines, so lines are normally saved and loaded through the
 * parent.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Accountings;
using Obberel.DI;

namespace ContractOne.DI.DistributionInvestors.AccountingScenarios
{
    /// <summary>
    /// Line of an accounting scenario: the release type whose calculated value is posted, the side
    /// (nature), the account, the share of the value and the memo template of the journal line.
    /// </summary>
    public class AccountingScenarioLine : TableAdapter
    {
        #region Bases

        /// <summary>
        /// The table name comes from Prefix.DefaultTableName, the same helper the scenario header
        /// uses for its own table.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("AccountingScenarioLine");
        }

        /// <summary>
        /// Column keys. AccountingScenario.FillLines uses AccountingScenarioId from this struct to
        /// pick the filter column out of Collumns.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string AccountingScenarioId = "AccountingScenarioId";
            public static readonly string ReleaseTypeId = "ReleaseTypeId";
            public static readonly string Nature = "Nature";
            public static readonly string Account = "Account";
            public static readonly string AccountName = "AccountName";
            public static readonly string ValuePercentage = "ValuePercentage";
            public static readonly string Project = "Project";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string LaunchHistory = "LaunchHistory";
            public static readonly string DateChange = "DateChange";
            public static readonly string UserChange = "UserChange";
        }

        /// <summary>
        /// Captions shown for the columns, each one passed through i18n when the struct is first
        /// used.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string AccountingScenarioId = "Cenário de Contabilização".i18n();
            public static readonly string ReleaseTypeId = "Tipo de Lançamento".i18n();
            public static readonly string Nature = "Natureza".i18n();
            public static readonly string Account = "Conta".i18n();
            public static readonly string AccountName = "Nome da Conta".i18n();
            public static readonly string ValuePercentage = "Percentual".i18n();
            public static readonly string Project = "Projeto".i18n();
            public static readonly string OcrCode = "Centro de Lucro 1".i18n();
            public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
            public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
            public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
            public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();
            public static readonly string LaunchHistory = "Histórico".i18n();
            public static readonly string DateChange = "Data Alteração".i18n();
            public static readonly string UserChange = "Usuário Alteração".i18n();
        }

        #endregion

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// The link to the parent header. AccountingScenario sets it from its own Id on every add
        /// or update, so a value set here beforehand does not survive a save of the parent.
        /// </summary>
        private readonly TableAdapterField m_AccountingScenarioId = new TableAdapterField(FieldsName.AccountingScenarioId, FieldsDescription.AccountingScenarioId, DbType.Int32);
        private readonly TableAdapterField m_ReleaseTypeId = new TableAdapterField(FieldsName.ReleaseTypeId, FieldsDescription.ReleaseTypeId, DbType.Int32);
        /// <summary>
        /// Stored as a plain Int32 and exposed twice, as Nature and as NatureEnum.
        /// </summary>
        private readonly TableAdapterField m_Nature = new TableAdapterField(FieldsName.Nature, FieldsDescription.Nature, DbType.Int32);
        private readonly TableAdapterField m_Account = new TableAdapterField(FieldsName.Account, FieldsDescription.Account, 15);
        private readonly TableAdapterField m_AccountName = new TableAdapterField(FieldsName.AccountName, FieldsDescription.AccountName, 100);
        /// <summary>
        /// Declared as a Decimal with the arguments 18 and 6 and read back through GetDecimal.
        /// </summary>
        private readonly TableAdapterField m_ValuePercentage = new TableAdapterField(FieldsName.ValuePercentage, FieldsDescription.ValuePercentage, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Project = new TableAdapterField(FieldsName.Project, FieldsDescription.Project, 20);
        /// <summary>
        /// Five separate string fields, OcrCode to OcrCode5, with captions numbered 1 to 5 in
        /// FieldsDescription.
        /// </summary>
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private readonly TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        private readonly TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        private readonly TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        private readonly TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        private readonly TableAdapterField m_LaunchHistory = new TableAdapterField(FieldsName.LaunchHistory, FieldsDescription.LaunchHistory, 254);
        private readonly TableAdapterField m_DateChange = new TableAdapterField(FieldsName.DateChange, FieldsDescription.DateChange, DbType.DateTime);
        private readonly TableAdapterField m_UserChange = new TableAdapterField(FieldsName.UserChange, FieldsDescription.UserChange, 50);

        public AccountingScenarioLine() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor so the base table setup runs before CopyBy
        /// copies from the source line.
        /// </summary>
        public AccountingScenarioLine(AccountingScenarioLine accountingScenarioLine) : this()
        {
            CopyBy(accountingScenarioLine);
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        /// <summary>
        /// Compared against the parent's Id in FillLines, so a line stored with another value is
        /// never loaded into that scenario.
        /// </summary>
        public int AccountingScenarioId { get => m_AccountingScenarioId.GetInt32(); set => m_AccountingScenarioId.Value = value; }

        public int ReleaseTypeId { get => m_ReleaseTypeId.GetInt32(); set => m_ReleaseTypeId.Value = value; }

        public int Nature { get => m_Nature.GetInt32(); set => m_Nature.Value = value; }

        /// <summary>
        /// Casts the stored integer without checking it, so a value that is not a member of
        /// TypeNatureEnum comes back as an unnamed enum value. Setting NatureEnum also changes
        /// Nature.
        /// </summary>
        public TypeNatureEnum NatureEnum { get => (TypeNatureEnum)m_Nature.GetInt32(); set => m_Nature.Value = (int)value; }

        public string Account { get => m_Account.GetString(); set => m_Account.Value = value; }

        public string AccountName { get => m_AccountName.GetString(); set => m_AccountName.Value = value; }

        public decimal ValuePercentage { get => m_ValuePercentage.GetDecimal(); set => m_ValuePercentage.Value = value; }

        public string Project { get => m_Project.GetString(); set => m_Project.Value = value; }

        public string OcrCode { get => m_OcrCode.GetString(); set => m_OcrCode.Value = value; }

        public string OcrCode2 { get => m_OcrCode2.GetString(); set => m_OcrCode2.Value = value; }

        public string OcrCode3 { get => m_OcrCode3.GetString(); set => m_OcrCode3.Value = value; }

        public string OcrCode4 { get => m_OcrCode4.GetString(); set => m_OcrCode4.Value = value; }

        public string OcrCode5 { get => m_OcrCode5.GetString(); set => m_OcrCode5.Value = value; }

        /// <summary>
        /// Stored as free text in its own field.
        /// </summary>
        public string LaunchHistory { get => m_LaunchHistory.GetString(); set => m_LaunchHistory.Value = value; }

        public DateTime DateChange { get => m_DateChange.GetDateTime(); set => m_DateChange.Value = value; }

        public string UserChange { get => m_UserChange.GetString(); set => m_UserChange.Value = value; }
    }
}
