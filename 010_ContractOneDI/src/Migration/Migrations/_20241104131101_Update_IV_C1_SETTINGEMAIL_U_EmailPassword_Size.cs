/*
 * Resizes the EmailPassword user field of the @IV_C1_SETTINGEMAIL table to 100 characters through
 * the SBO user-field update, keeping it a mandatory alphanumeric field.
 */
using FluentMigrator;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings.SettingEmail;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20241104131101)]
    public class _20241104131101_Update_IV_C1_SETTINGEMAIL_U_EmailPassword_Size : MigrationSbo
    {
        private const string tableName = "@IV_C1_SETTINGEMAIL";
        private const string AliasID = "EmailPassword";
        private const int NewColumnSize = 100;

        public override void Down()
        {
        }

        public override void Up()
        {
            // The check uses the U_ prefix that SAP Business One puts on user field columns, while
            // the field definition below gives the name without that prefix.
            if (!Schema.Table(tableName).Column("U_EmailPassword").Exists())
                return;

            UpdateUserField(new UserField[] { GetUserField() });
        }

        public UserField GetUserField()
        {
            return new UserField()
            {
                SboTableName = tableName,
                FieldName = AliasID,
                FieldDescription = SettingEmail.FieldsDescription.EmailPassword,
                Mandatory = BoYesNoEnum.tYES,
                Type = BoFieldTypes.db_Alpha,
                EditSize = NewColumnSize
            };
        }
    }
}
