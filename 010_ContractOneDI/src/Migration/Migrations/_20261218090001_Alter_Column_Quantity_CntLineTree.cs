using ContractOne.DI.Contracts;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// A tree component's quantity is a decimal (the item tree's own quantity): a table made while the column was an
    /// integer takes it as the item tree gives it.
    /// </summary>
    [Migration(20261218090001)]
    public class _20261218090001_Alter_Column_Quantity_CntLineTree : SBO.MigrationSbo
    {
        public override void Down() { }

        public override void Up()
        {
            string tableName = ContractLineTree.Definition.TableName;
            if (Schema.Table(tableName).Exists())
                Alter.Column(ContractLineTree.FieldsName.Quantity).OnTable(tableName).AsDecimal(19, 6);
        }
    }
}
