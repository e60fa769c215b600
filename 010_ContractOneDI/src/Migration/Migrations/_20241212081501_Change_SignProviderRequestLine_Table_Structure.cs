/*
 * Copies every row of the old IV_C1_SignProviderRequestLine table into the sign-provider request
 * item table, carrying over the request id, date, message and success flag. When the old table
 * does not exist, the migration does nothing. When it exists but the target table does not, the
 * migration throws and stops. The old table is left in place.
 */
using System;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings.SignProviders;
using FluentMigrator;
using Obberel.DI;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20241212081501)]
    public class _20241212081501_Change_SignProviderRequestLine_Table_Structure : MigrationSbo
    {
        private const string OldTableName = "IV_C1_SignProviderRequestLine";

        public override void Down()
        {
        }

        public override void Up()
        {

            if (!Schema.Table(OldTableName).Exists())
                return;

            // The Portuguese message says the table was not found during the structure migration.
            if (!Schema.Table(SignProviderRequestItem.Definition.TableName).Exists())
            {
                string exceptionMessage =
                    $"Não foi encontrada a tabela {SignProviderRequestItem.Definition.TableName}" +
                    $" na migração de estrutura";

                throw new Exception(exceptionMessage);
            }

            // INSERT ... SELECT matches columns by position, so the two column lists must keep the
            // same order.
            string sqlFormat = SqlFormat.FormatQuery($"INSERT " +
                $"\r\n                               INTO [{SignProviderRequestItem.Definition.TableName}]" +
                $"\r\n                               ([SignProviderRequestId]" +
                $"\r\n                               ,[RequestDate]" +
                $"\r\n                               ,[Message]" +
                $"\r\n                               ,[Successful])" +
                $"\r\n                           SELECT " +
                $"\r\n                                [SignProviderRequestId]" +
                $"\r\n                               ,[RequestDate]" +
                $"\r\n                               ,[Message]" +
                $"\r\n                               ,[Successful] " +
                $"\r\n                           FROM [{OldTableName}]");

            Obberel.DI.Connection.Instance.SqlServerExecute(sqlFormat);
        }
    }
}
