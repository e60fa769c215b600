using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// Creates the grids' saved layouts (ContractOne.Domain.LayoutDefinitions: a user's layout of a
    /// screen's grid and its file), which the screens read as they open and no adapter table makes.
    /// </summary>
    [Migration(20261215000002L)]
    public class _20261215000002_Create_Tables_LayoutDefinition : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            if (!Schema.Table("IV_C1_LayoutDefinitionArchive").Exists())
                Create.Table("IV_C1_LayoutDefinitionArchive")
                    .WithColumn("Id").AsInt32().NotNullable().PrimaryKey().Identity()
                    .WithColumn("File").AsBinary(int.MaxValue).Nullable()
                    .WithColumn("UpdatedAt").AsDateTime().Nullable()
                    .WithColumn("UpdatedBy").AsString(100).Nullable();

            if (!Schema.Table("IV_C1_LayoutDefinition").Exists())
                Create.Table("IV_C1_LayoutDefinition")
                    .WithColumn("Id").AsInt32().NotNullable().PrimaryKey().Identity()
                    .WithColumn("ArchiveId").AsInt32().NotNullable()
                    .WithColumn("CreatedAt").AsDateTime().NotNullable()
                    .WithColumn("UserName").AsString(100).NotNullable()
                    .WithColumn("FormType").AsInt32().NotNullable()
                    .WithColumn("ViewType").AsInt32().NotNullable();
        }
    }
}
