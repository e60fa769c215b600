/*
 * Stores the header of an accounting scenario as a table adapter with five fields and keeps its
 * lines in memory in AccountingScenarioLines. One handler runs after both add and update: it
 * stamps every in-memory line with the header's Id and passes the list to SaveLines, so lines must
 * be attached before the header is saved. FillLines reloads the lines from the same database by
 * AccountingScenarioId. RemoveWithLines reloads them, removes each one and then removes the
 * header. GetDistributionAccounting calls FillLines on the scenario it picks for an undertaking
 * before building the journal entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.DistributionInvestors.AccountingScenarios
{
    /// <summary>
    /// Accounting scenario of a distribution: a type (profit or loss case) and the lines that say
    /// which release type goes to which account. Lines are saved after the header, with its Id.
    /// </summary>
    public class AccountingScenario : TableAdapter
    {
        #region Bases

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("AccountingScenario");
        }

        /// <summary>
        /// Column keys. FillLines finds the filter column of the line table through the line's own
        /// FieldsName in the same way.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string Type = "Type";
            public static readonly string DateChange = "DateChange";
            public static readonly string UserChange = "UserChange";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string Type = "Tipo".i18n();
            public static readonly string DateChange = "Data Alteração".i18n();
            public static readonly string UserChange = "Usuário Alteração".i18n();
        }

        #endregion

        /// <summary>
        /// Id is the value each line receives as AccountingScenarioId in the after-save handler.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 254);
        private readonly TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
        private readonly TableAdapterField m_DateChange = new TableAdapterField(FieldsName.DateChange, FieldsDescription.DateChange, DbType.DateTime);
        private readonly TableAdapterField m_UserChange = new TableAdapterField(FieldsName.UserChange, FieldsDescription.UserChange, 50);

        public AccountingScenario() : base(Definition.TableName, false)
        {
            // The list starts empty because the after-save handler iterates it without a null
            // check.
            AccountingScenarioLines = new List<AccountingScenarioLine>();

            // The same handler serves add and update, so updating only the header also sends every
            // in-memory line through SaveLines again.
            OnAfterAdd += AccountingScenario_OnAfterSave;
            OnAfterUpdate += AccountingScenario_OnAfterSave;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the copy has its after-save handlers and an
        /// empty line list before CopyBy runs.
        /// </summary>
        public AccountingScenario(AccountingScenario accountingScenario) : this()
        {
            CopyBy(accountingScenario);
        }

        private void AccountingScenario_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            // Overwrites each line's AccountingScenarioId with the current header Id, so a line
            // taken from another scenario is relinked to this one when the header is saved.
            AccountingScenarioLines.ForEach(l => l.AccountingScenarioId = Id);
            SaveLines(AccountingScenarioLines);
        }

        public List<AccountingScenarioLine> AccountingScenarioLines { get; set; }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        public string Description { get => m_Description.GetString(); set => m_Description.Value = value; }

        public int Type { get => m_Type.GetInt32(); set => m_Type.Value = value; }

        /// <summary>
        /// Shares m_Type with Type, so setting either one changes both. GetDistributionAccounting
        /// picks a scenario by comparing this value with the type worked out for an undertaking.
        /// </summary>
        public AccountingScenarioTypeEnum TypeEnum { get => (AccountingScenarioTypeEnum)m_Type.GetInt32(); set => m_Type.Value = (int)value; }

        public DateTime DateChange { get => m_DateChange.GetDateTime(); set => m_DateChange.Value = value; }

        public string UserChange { get => m_UserChange.GetString(); set => m_UserChange.Value = value; }

        /// <summary>
        /// Replaces AccountingScenarioLines with the stored lines of this scenario, read from the
        /// same company database as the scenario.
        /// </summary>
        public void FillLines()
        {
            // The query object takes the scenario's DBName, so the lines are read from the same
            // company database as the header.
            var line = new AccountingScenarioLine { DBName = DBName };
            var query = new TableQuery(line, false);
            // Filters on this scenario's Id. When Id is 0, only lines stored with
            // AccountingScenarioId 0 match.
            query.Where.Add(new QueryParam(line.Collumns[AccountingScenarioLine.FieldsName.AccountingScenarioId], Id));
            // Replaces the list as a whole, so lines that were only added in memory and never
            // saved are dropped.
            AccountingScenarioLines = FillCollection<AccountingScenarioLine>(query);
        }

        /// <summary>
        /// Deletes the stored lines of this scenario, then the scenario.
        /// </summary>
        public void RemoveWithLines()
        {
            // Reloads first, so only stored lines are removed, whatever the in-memory list held.
            FillLines();
            AccountingScenarioLines.ForEach(l => l.Remove());
            // The header is removed last, after all of its stored lines.
            Remove();
        }
    }
}
