/*
 * Copies UserNameLog from IV_C1_ContractLog into the UserName column of IV_C1_Contract, matching
 * log rows to contracts by Id. All log rows and all contracts are loaded into memory first. One
 * UPDATE is then issued for each contract that has a matching log row. Down does nothing.
 */
using FluentMigrator;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20250411105600)]
    public class _20250411105600_Add_UserName_Colum_In_Contract : ContractOne.DI.Migration.SBO.MigrationSbo
    {
        public static readonly string TableName = ContractOne.DI.Contracts.Contract.Definition.TableName;

        public override void Down()
        {
        }

        public override void Up()
        {
            string sqlFormat = ContractOne.DI.Migration.QueriesFormat.SqlFormat.FormatQuery("SELECT [Id],[UserNameLog] FROM [IV_C1_ContractLog]");
            DataTable dt = Connection.Instance.SqlServerQuery(sqlFormat);

            List<ContractOne.DI.Contracts.Contract> contracts = ContractOne.DI.Factory.DBContractOne.GetAll<ContractOne.DI.Contracts.Contract>();

            // Converte DataTable para lista em memória
            var logItems = dt.Rows.Cast<DataRow>().Select(row => new ContractLog
            {
                Id = Convert.ToInt32(row["Id"]),
                UserNameLog = row["UserNameLog"].ToString()
            }).ToList();
           
            // Atualiza os contratos com base nos dados de log
            foreach (var contract in contracts)
            {
                // This is a linear search for each contract, and when several log rows share an Id
                // only the first one is used.
                var log = logItems.FirstOrDefault(x => x.Id == contract.Id);
                if (log != null)
                {
                    if (log.UserNameLog != null)
                    {
                        // Single quotes in the name are doubled to keep it a valid SQL literal;
                        // the Id is an int and is written directly.
                        sqlFormat = $"UPDATE [IV_C1_Contract] SET [IV_C1_Contract].[UserName] = '{log.UserNameLog.Replace("'", "''")}' Where [IV_C1_Contract].[Id] = {contract.Id}";
                        Connection.Instance.SqlServerExecute(ContractOne.DI.Migration.QueriesFormat.SqlFormat.FormatQuery(sqlFormat));
                    }                   
                }            
            }
        }

        /// <summary>
        /// Holds just the two columns read from each log row.
        /// </summary>
        public class ContractLog
        {
            public int Id { get; set; }
            public string UserNameLog { get; set; }
        }
    }
}
