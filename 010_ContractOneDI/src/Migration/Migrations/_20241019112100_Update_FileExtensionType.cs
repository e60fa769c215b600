/*
 * Sets FileExtensionType to 1 on every draft-document row where it is NULL, leaving rows that
 * already have a value untouched.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Contracts.Drafts;
using FluentMigrator;
using Obberel.DI;
using ContractOne.DI.Migration.SBO;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20241019112100)]
    public class _20241019112100_Update_FileExtensionType : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            // Without the column there is nothing to backfill, so the migration ends quietly
            // instead of running an UPDATE against a missing column.
            if (!Schema.Table(DraftDocument.Definition.TableName).Column(DraftDocument.FieldsName.FileExtensionType).Exists())
                return;

            var sqlFormat = $"UPDATE [{DraftDocument.Definition.TableName}] " +
                            $"SET [{DraftDocument.FieldsName.FileExtensionType}] = 1 " +
                            $"WHERE [{DraftDocument.FieldsName.FileExtensionType}] IS NULL";

            Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(sqlFormat));
        }
    }
}
