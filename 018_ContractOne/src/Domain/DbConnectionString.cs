/*
 * Holds database and SAP login settings and turns them into a provider-specific connection string:
 * an ADO.NET-style string for SQL Server and an ODBC string for both HANA variants. DBProvider is
 * an int read as DbProviderEnum, and IsHana, ProviderName and CommonDb all derive from it, so
 * changing that one number switches every provider-dependent value. The host in both strings comes
 * from GetCompleteHostName.
 */
using System;
using System.Data.Common;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain
{
    public class DbConnectionString: IDbConnectionString
    {
        public string ConnectionString
        {
            get
            {
                // Each read of ConnectionString rebuilds the string; an unsupported provider
                // number throws NotSupportedException.
                return (DbProviderEnum)DBProvider switch
                {
                    DbProviderEnum.SqlServer => this.GetSqlServerConnectionString(),
                    DbProviderEnum.HanaDB or DbProviderEnum.HanaDI => this.GetHanaOdbcConnectionString(),
                    _ => throw new NotSupportedException("Não há suporte para o provedor de banco selecionado!")
                };
            }
        }

        private string GetHanaOdbcConnectionString()
        {
            var dbHost = GetCompleteHostName();
    
            // Verifica se o processo é de 64 ou 32 bits (usamos isso pra definir o driver correto)
            var driver = Environment.Is64BitProcess ? "HDBODBC" : "HDBODBC32";
        
            // Process bitness picks the driver name above, the tripled braces produce one literal
            // pair, as in DRIVER={HDBODBC} in a 64-bit process, and DBName becomes the
            // CURRENTSCHEMA.
            return $"DRIVER={{{driver}}};UID={DBUser};PWD={DBPassword};SERVERNODE={dbHost};CURRENTSCHEMA={DBName}";
        }

        private string GetSqlServerConnectionString()
        {
            var dbHost = GetCompleteHostName();

            // MultipleActiveResultSets lets several readers stay open on one connection.
            return $"Server={dbHost};" +
                   $"Database={DBName};" +
                   $"User Id={DBUser};" +
                   $"Password={DBPassword};" +
                   $"MultipleActiveResultSets=True;" +
                   $"TrustServerCertificate=True";
        }

        /// <summary>
        /// True only for HanaDB, while IsHana also accepts HanaDI.
        /// </summary>
        public bool IsHana2 => DBProvider == (int)DbProviderEnum.HanaDB;
        
        public string ProviderName => !this.IsHana() ? "System.Data.SqlClient" : "Sap.Data.Hana";
        /// <summary>
        /// The common database name differs by provider: hyphenated on SQL Server, not on HANA.
        /// </summary>
        public string CommonDb => !this.IsHana() ? "SBO-COMMON" : "SBOCOMMON";
        public string DBUser { get; set; }
        public string DBPassword { get; set; }
        public int DBProvider { get; set; }
        public string DBHost { get; set; }
        public string DBName { get; set; }
        public string Domain { get; set; }= string.Empty;
        public string SAPUserName { get; set; }
        public string SAPUserPassword { get; set; }
        public int ConfigStatus { get; set; }
        public string DBDescription { get; set; }= string.Empty;
        public string SAPHost { get; set; }
        public string InstanceName { get; set; }

        public bool IsHana() => DBProvider == (int)DbProviderEnum.HanaDB || DBProvider == (int)DbProviderEnum.HanaDI;


        /// <summary>
        /// Host "srv" with instance "INST" gives "srv\INST"; a null, empty or whitespace instance
        /// gives the host alone.
        /// </summary>
        public string GetCompleteHostName()
        {
            if (string.IsNullOrEmpty(this.InstanceName?.Trim()))
            {
                return this.DBHost;
            }
            return this.DBHost + @"\" + this.InstanceName;
        }
    }
}
