/*
 * Encrypts the Password of each CompanySource record with CryptoHelper and writes each result back
 * by its Id, one UPDATE per record. Nothing runs when the Password column is absent.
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
    [Migration(20241105143900)]
    public class _20241105143900_Update_Password : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            if (!Schema.Table(CompanySource.Definition.TableName).Column(CompanySource.FieldsName.Password).Exists())
                return;

            List<CompanySource> companiesSources = DBContractOne.GetAll<CompanySource>();

            foreach (CompanySource companySource in companiesSources)
            {
                companySource.Password = CryptoHelper.EncryptString(companySource.Password);

                // The table name is written out here instead of being taken from the definition
                // used in the existence check. Quotes in the encrypted text are doubled so the
                // literal stays valid.
                var sqlFormat =
                    $"UPDATE [IV_C1_CompanySource] " +
                    $"SET [Password] = '{companySource.Password?.Replace("'", "''")}'" +
                    $"Where [Id]= '{companySource.Id}'";

                Obberel.DI.Connection.Instance.SqlServerExecute(SqlFormat.FormatQuery(sqlFormat));
            }
        }


    }
}
