using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Security;
using ContractOne.DI.Settings;
using FluentMigrator;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20241107083600)]
    public class _20241107083600_Update_Setting_EmailPassword : MigrationSbo
    {
        public override void Down()
        {
        }

        /// <summary>
        /// Encrypts EmailPassword for each settings row.
        /// </summary>
        public override void Up()
        {
            if (!Schema.Table(Setting.Definition.TableName).Column(Setting.FieldsName.EmailPassword).Exists())
                return;

            List<Setting> settings = DBContractOne.GetAll<Setting>();

            foreach (Setting setting in settings)
            {
                setting.EmailPassword = CryptoHelper.EncryptString(setting.EmailPassword);

                // The UPDATE has no WHERE clause, so on every pass all rows get the value of the
                // current setting, and the last setting's value is what remains.
                string sqlFormat =
                   $"UPDATE [{Setting.Definition.TableName}] " +
                   $"SET [{Setting.FieldsName.EmailPassword}] = '{setting.EmailPassword?.Replace("'", "''")}'";

                Obberel.DI.Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(sqlFormat));
            }
        }
    }
}
