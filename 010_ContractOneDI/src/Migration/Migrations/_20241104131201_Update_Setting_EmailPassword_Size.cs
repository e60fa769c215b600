/*
 * Widens the Setting table's EmailPassword column to a nullable string of 100 characters, but only
 * when that column exists.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings;
using FluentMigrator;
using System;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20241104131201)]
    public class _20241104131201_Update_Setting_EmailPassword_Size : MigrationSbo
    {
        private const int NewColumnSize = 100;

        public override void Down()
        {
        }

        public override void Up()
        {
            if (!Schema.Table(Setting.Definition.TableName).Column(Setting.FieldsName.EmailPassword).Exists())
                return;

            // FluentMigrator's Alter.Column redefines the whole column, so Nullable here sets its
            // nullability along with the new length.
            Alter.Column(Setting.FieldsName.EmailPassword)
                .OnTable(Setting.Definition.TableName).AsString(NewColumnSize).Nullable();
        }
    }
}
