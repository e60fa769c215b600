/*
 * Reads the current email settings, encrypts the stored email password with CryptoHelper and
 * writes the result back to the U_EmailPassword column of @IV_C1_SETTINGEMAIL.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Security;
using ContractOne.DI.Settings.SettingEmail;
using FluentMigrator;
using SAPbobsCOM;
using System;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20241105131100)]
    public class _20241105131100_Update_U_EmailPassword : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            if (!Schema.Table("@IV_C1_SETTINGEMAIL").Column("U_EmailPassword").Exists())
                return;

            // This Company object goes straight into the repository behind SettingEmailService,
            // which supplies the settings read below.
            Company company = new Company();

            UserTableRepository userTableRepository = new UserTableRepository(company);

            SettingEmailService settingEmailService = new SettingEmailService(userTableRepository);

            SettingEmail settingEmail = settingEmailService.GetSettingEmail();

            settingEmail.EmailPassword = CryptoHelper.EncryptString(settingEmail.EmailPassword);

            // The UPDATE has no WHERE clause, so every row of the table receives the same
            // encrypted value; doubling single quotes keeps that value a valid SQL literal.
            string sqlFormat =
                 "UPDATE [@IV_C1_SETTINGEMAIL] SET [U_EmailPassword] = '"
               + settingEmail.EmailPassword?.Replace("'", "''") + "'";

            Obberel.DI.Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(sqlFormat));
        }
    }
}
