/*
 * Sets the Password column of the company-source table to a 255-character string. It does nothing
 * when that table does not exist.
 */
using ContractOne.DI.Settings;
using CompanySourceAlias = ContractOne.DI.Settings.CompanySource;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20200812074801)]
    public class _20200812074801_AlterColumn_UserName_In_CompanySource : SBO.MigrationSbo
    {
        private readonly string tableName = CompanySourceAlias.Definition.TableName;
        private readonly string columnNameUserName = CompanySourceAlias.FieldsName.UserName;
        private readonly int sizeColumnUserName = 30;

        private readonly string columnNamePassword = CompanySourceAlias.FieldsName.Password;
        private readonly int sizeColumnPassword = 255;
        
        public override void Down()
        {
        }

        public override void Up()
        {
            // Returning early lets the migration run on databases where this table was never
            // created, instead of running the Alter against a missing table.
            if (!ExistTable(tableName)) return;
            Alter.Column(columnNamePassword).OnTable(tableName).AsString(sizeColumnPassword);
        }
    }
}
