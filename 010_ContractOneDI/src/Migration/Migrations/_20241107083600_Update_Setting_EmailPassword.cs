/*
 * Encrypts the EmailPassword of every Setting record and stores it back, issuing one UPDATE per
 * record. The encrypted text goes inline as a quoted literal, while the row Id is sent as a bound
 * parameter.
 */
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

        public override void Up()
        {
            if (!Schema.Table(Setting.Definition.TableName).Column(Setting.FieldsName.EmailPassword).Exists())
                return;

            // An empty Setting table means no UPDATE runs.
            List<Setting> settings = DBContractOne.GetAll<Setting>();

            foreach (Setting setting in settings)
            {
                setting.EmailPassword = CryptoHelper.EncryptString(setting.EmailPassword);

                // The UPDATE touches only this setting's row.
                var generator = Obberel.DI.SqlDialects.SqlDialectFactory.Generator;
                string sqlFormat =
                   $"UPDATE [{Setting.Definition.TableName}] " +
                   $"SET [{Setting.FieldsName.EmailPassword}] = '{setting.EmailPassword?.Replace("'", "''")}' " +
                   $"WHERE [{Setting.FieldsName.Id}] = {generator.ParameterMarker(0)}";
                var id = new Obberel.DI.TableAdapterField(Setting.FieldsName.Id, null, System.Data.DbType.Int32) { Value = setting.Id, ParameterName = generator.ParameterName(0) };

                Obberel.DI.Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(sqlFormat), new[] { id });
            }
        }
    }
}
