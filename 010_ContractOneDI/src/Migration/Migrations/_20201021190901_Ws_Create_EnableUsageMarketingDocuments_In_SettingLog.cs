/*
 * Adds a nullable boolean EnableUsageMarketingDocuments column to the settings log table, but only
 * when that table exists and lacks the column.
 */
using System;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using ContractOne.DI.Settings;
using CompanySettingAlias = ContractOne.DI.Settings.Setting;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20201021190901)]
    public class _20201021190901_Ws_Create_EnableUsageMarketingDocuments_In_SettingLog : MigrationSbo
    {
        /// <summary>
        /// The log table's name is the settings table name with "Log" appended.
        /// </summary>
        public static readonly string TableName = $"{CompanySettingAlias.Definition.TableName}Log";

        public override void Down() { }

        public override void Up()
        {
            // Checking for the column first makes a rerun a no-op rather than a duplicate-column
            // error.
            if (Schema.Table(TableName).Exists() && 
                !Schema.Table(TableName).Column(CompanySettingAlias.FieldsName.EnableUsageMarketingDocuments).Exists())
                Alter.Table(TableName).AddColumn(CompanySettingAlias.FieldsName.EnableUsageMarketingDocuments).AsBoolean().Nullable();
        }
    }
}
