/*
 * Adds eight user fields to the @IV_C1_SETTINGEMAIL table through the SAP Business One DI API, as
 * a FluentMigrator migration run without a transaction. Up stops at once if the table is absent.
 * Otherwise each field goes through AddIfNotExists, which creates it only when its column is
 * missing.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings.SettingEmail;
using FluentMigrator;
using SAPbobsCOM;
using FieldsName = ContractOne.DI.Settings.SettingEmail.SettingEmail.FieldsName;
using FieldsDescription = ContractOne.DI.Settings.SettingEmail.SettingEmail.FieldsDescription;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20260902090001, TransactionBehavior.None)]
    public class _20260902090001_Create_OAuth_Fields_In_IV_C1_SETTINGEMAIL : MigrationSbo
    {
        private const string TableName = "@IV_C1_SETTINGEMAIL";
        /// <summary>
        /// Columns for user fields carry this prefix in the database, but AddUserField is given the
        /// bare name.
        /// </summary>
        private const string UserFieldPrefix = "U_";

        /// <summary>
        /// Down is empty, so rolling back leaves the added fields in place.
        /// </summary>
        public override void Down()
        {
        }

        public override void Up()
        {
            if (!Schema.Table(TableName).Exists())
                return;

            AddIfNotExists(FieldsName.AuthType, FieldsDescription.AuthType, BoFieldTypes.db_Numeric, 1);
            AddIfNotExists(FieldsName.OAuthProvider, FieldsDescription.OAuthProvider, BoFieldTypes.db_Numeric, 1);
            AddIfNotExists(FieldsName.OAuthClientId, FieldsDescription.OAuthClientId, BoFieldTypes.db_Alpha, 200);
            AddIfNotExists(FieldsName.OAuthClientSecret, FieldsDescription.OAuthClientSecret, BoFieldTypes.db_Alpha, 254);
            AddIfNotExists(FieldsName.OAuthTenantId, FieldsDescription.OAuthTenantId, BoFieldTypes.db_Alpha, 100);
            // Memo and date fields pass no size, so EditSize keeps its default of 0.
            AddIfNotExists(FieldsName.OAuthRefreshToken, FieldsDescription.OAuthRefreshToken, BoFieldTypes.db_Memo);
            AddIfNotExists(FieldsName.OAuthAccount, FieldsDescription.OAuthAccount, BoFieldTypes.db_Alpha, 150);
            AddIfNotExists(FieldsName.OAuthAuthorizedAt, FieldsDescription.OAuthAuthorizedAt, BoFieldTypes.db_Date);
        }

        private void AddIfNotExists(string fieldName, string fieldDescription, BoFieldTypes type, int editSize = 0)
        {
            // Checking the column first lets Up run again without creating any field twice.
            if (Schema.Table(TableName).Column(UserFieldPrefix + fieldName).Exists())
                return;

            AddUserField(new UserField
            {
                SboTableName = TableName,
                FieldName = fieldName,
                FieldDescription = fieldDescription,
                Mandatory = BoYesNoEnum.tNO,
                Type = type,
                EditSize = editSize
            });
        }
    }
}
