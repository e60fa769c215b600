/*
 * Changes the ItemCode column of the contract line tree table to a string of length 50, only when
 * that table exists, through FluentMigrator's Schema and Alter expressions; otherwise Up does
 * nothing.
 */
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Contracts;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20190423120501)]
    public class _20190423120501_Alter_Column_ItemCode_CntLineTree : SBO.MigrationSbo
    {
        public override void Down() { }

        public override void Up()
        {
            string tableName = ContractLineTree.Definition.TableName;
            if (Schema.Table(tableName).Exists())
                Alter.Column(ContractLineTree.FieldsName.ItemCode).OnTable(tableName)
                                           .AsString(50);
        }
    }
}
