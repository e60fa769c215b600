/*
 * Stores license records in one table per database on either SQL Server or SAP HANA, and picks
 * bracketed or quoted SQL and named or positional parameters by asking the connection IsHana.
 * CreateTableIfNoExist builds the table and then adds or widens the later columns, so it has to
 * run before Add, Update, GetLatestLicense or RemoveLicense use those columns. Add and Update bind
 * the same parameter set from ObterDefinicaoDosParametrosDaQuery. Both then decode the stored key
 * through LicenseInfoService, and when that key asks for user validation they write a row to a
 * companion log table named after this one. DBName and TableName are the shared state that every
 * statement is built from, and SetPrefix changes TableName for all later calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LicenseControlLib.ApiRequests.Services;
using LicenseControlLib.Models;
using LicenseControlLib.Repositorio;

namespace LicenseControlLib
{

    public class License
    {
        public struct Definition
        {
            /// <summary>
            /// Default table name. Both constructors assign it, and SetPrefix may later put a
            /// prefix in front of it.
            /// </summary>
            public static readonly string TableName = "License";
        }

        public string DBName { set; get; }
        public string TableName { set; get; }

        public License()
        {
            TableName = Definition.TableName;
        }

        /// <summary>
        /// Chains to the parameterless constructor and then sets the database name that every
        /// statement uses to qualify the table.
        /// </summary>
        public License(string dbName) : this()
        {
            DBName = dbName;
            TableName = Definition.TableName;
        }

        public void SetPrefix(string prefix)
        {
            // A null or empty prefix leaves the name as it is. Otherwise prefix "ABC" on "License"
            // gives "ABC_License". Each call prepends again, so two calls with "ABC" give
            // "ABC_ABC_License".
            TableName = string.IsNullOrEmpty(prefix) ? TableName : prefix + "_" + TableName;
        }

        public int Id { get; set; }
        public DateTime DateAdd { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        /// <summary>
        /// The property is spelled LicenceKey but is bound to the LicenseKey column. Add and Update
        /// pass its text to LicenseInfoService.GetLicense, which decrypts it.
        /// </summary>
        public string LicenceKey { get; set; }
        public string ProductName { get; set; }
        public string HashLicenseId { get; set; }

        /// <summary>
        /// Holds the last check time as encrypted text. LastCheckDate is the typed view over this
        /// value.
        /// </summary>
        public string LastCheck { get; set; }

        public string CnpjDataCheck { get; set; }

        /// <summary>
        /// The getter decrypts LastCheck, treating null as an empty string, and parses the trimmed
        /// result. Text that fails to parse gives DateTime.MinValue instead of throwing. The setter
        /// encrypts the value's ToString form, so the round trip depends on the current culture
        /// being able to parse what it formatted.
        /// </summary>
        public DateTime LastCheckDate
        {
            get
            {
                var result = BasicEncrypt.DecryptString(LastCheck ?? string.Empty)?.Trim();
                var success = DateTime.TryParse(result, out DateTime dateTime);
                if (!success) return DateTime.MinValue;

                return dateTime;
            }
            set => LastCheck = BasicEncrypt.EncryptString(value.ToString());
        }

        /// <summary>
        /// Column names used in every SQL statement and as reader keys in DataReaderToLicense.
        /// Parameter names are these names prefixed with @.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserName = "UserName";
            public static readonly string MachineName = "MachineName";
            public static readonly string LicenseKey = "LicenseKey";
            public static readonly string ProductName = "ProductName";
            public static readonly string HashLicenseId = "HashLicenseId";
            public static readonly string LastCheck = "LastCheck";
            public static readonly string CnpjDataCheck = "CnpjDataCheck";
        }
        /// <summary>
        /// Display captions for the same columns, keyed by the same member names as FieldsName.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string DateAdd = "Data Criação";
            public static readonly string UserName = "UserName";
            public static readonly string MachineName = "MachineName";
            public static readonly string LicenseKey = "LicenseKey";
            public static readonly string ProductName = "Nome do Produto";
            public static readonly string HashLicenseId = "Hash id da licença no plugin";
            public static readonly string LastCheck = "Ultima verificação";
            public static readonly string CnpjDataCheck = "Verificação de dados Cnpj";

        }

        /// <summary>
        /// Inserts this object's fields as a new row and keeps the generated Id in a local, which
        /// is then passed to the user log.
        /// </summary>
        public void Add(DbConnectionString dbConnectionString)
        {
            long id = 0;
            // On SQL Server, OUTPUT INSERTED returns the new identity in the same statement, and
            // ExecuteScalar reads it. The @names match the names AdicionarNovoParametro gives the
            // parameters.
            if (!dbConnectionString.IsHana())
            {
                var querySql = $"INSERT INTO [{DBName}]..[{TableName}] " +
                               $"([{FieldsName.DateAdd}],[{FieldsName.UserName}],[{FieldsName.MachineName}],[{FieldsName.LicenseKey}],[{FieldsName.ProductName}],[{FieldsName.HashLicenseId}],[{FieldsName.LastCheck}],[{FieldsName.CnpjDataCheck}]) " +
                               $"OUTPUT INSERTED.[{FieldsName.Id}] " +
                               $"VALUES(@{FieldsName.DateAdd},@{FieldsName.UserName},@{FieldsName.MachineName},@{FieldsName.LicenseKey},@{FieldsName.ProductName},@{FieldsName.HashLicenseId},@{FieldsName.LastCheck},@{FieldsName.CnpjDataCheck})";

                id = SqlDialectSingleton.Instance.ExecuteScalar<int>(querySql, dbConnectionString, ObterDefinicaoDosParametrosDaQuery());
            }

            // On HANA the ? markers bind by position, so this column list has to stay in the order
            // in which ObterDefinicaoDosParametrosDaQuery adds its parameters. Id is not added
            // here because withId is false.
            if (dbConnectionString.IsHana())
            {
                var querySql = $"INSERT INTO \"{DBName}\".\"{TableName}\" " +
                               $"(\"{FieldsName.DateAdd}\",\"{FieldsName.UserName}\",\"{FieldsName.MachineName}\",\"{FieldsName.LicenseKey}\",\"{FieldsName.ProductName}\",\"{FieldsName.HashLicenseId}\",\"{FieldsName.LastCheck}\",\"{FieldsName.CnpjDataCheck}\") " +
                               $"VALUES(?,?,?,?,?,?,?,?);";

                // InsertHana receives the table name as well as the statement and returns the new
                // key as a long.
                id = SqlDialectSingleton.Instance.InsertHana<long>(querySql, TableName, dbConnectionString, ObterDefinicaoDosParametrosDaQuery());

            }

            // Decodes the stored key to find out whether this license enforces per-user
            // validation. A decrypted key that splits into an unknown number of fields comes back
            // as a default LicenseInfo whose ValidaUsuario is false, so no log row is written for
            // it.
            var licenseInfo = LicenseInfoService.GetLicense(LicenceKey);

            if (licenseInfo.ValidaUsuario)
            {
                AddUserLicenseLog(dbConnectionString, licenseInfo, id);
            }
        }

        /// <summary>
        /// Returns a callback that fills in a command's parameters, so the dialect layer can create
        /// the command first and bind it afterwards. The order of the calls is what HANA's
        /// positional markers depend on. withId adds Id last, which matches the WHERE clause that
        /// comes last in Update.
        /// </summary>
        private Action<IDbCommand> ObterDefinicaoDosParametrosDaQuery(bool withId = false)
        {
            return (command) =>
            {
                AdicionarNovoParametro(command, FieldsName.DateAdd, DbType.DateTime, DateAdd);
                // UserName is bound as fixed-length with size 50, the same width as its
                // nvarchar(50) column.
                AdicionarNovoParametro(command, FieldsName.UserName, DbType.StringFixedLength, UserName, 50);
                AdicionarNovoParametro(command, FieldsName.MachineName, DbType.String, MachineName, 400);
                // LicenseKey and CnpjDataCheck are bound without a size. CreateTableIfNoExist
                // gives both columns types wider than 4000.
                AdicionarNovoParametro(command, FieldsName.LicenseKey, DbType.String, LicenceKey);
                AdicionarNovoParametro(command, FieldsName.ProductName, DbType.String, ProductName, 4000);
                AdicionarNovoParametro(command, FieldsName.HashLicenseId, DbType.String, HashLicenseId, 4000);
                AdicionarNovoParametro(command, FieldsName.LastCheck, DbType.String, LastCheck, 4000);
                AdicionarNovoParametro(command, FieldsName.CnpjDataCheck, DbType.String, CnpjDataCheck);
                if (withId)
                {
                    AdicionarNovoParametro(command, FieldsName.Id, DbType.Int32, Id);
                }
            };
        }

        private void AdicionarNovoParametro(IDbCommand command, string name, DbType type, object value, int? size = null)
        {
            var parametro = command.CreateParameter();
            parametro.ParameterName = $"@{name}";
            parametro.DbType = type;
            parametro.Value = value ?? DBNull.Value;
            if (size != null) parametro.Size = size.GetValueOrDefault();
            command.Parameters.Add(parametro);
        }

        /// <summary>
        /// Overwrites every column of the row whose Id equals this object's Id, then writes the
        /// same user log as Add, using that Id.
        /// </summary>
        public void Update(DbConnectionString dbConnectionString)
        {
            string querySql = $"UPDATE [{DBName}]..[{TableName}] SET " +
                              $"[{FieldsName.DateAdd}]=@{FieldsName.DateAdd}," +
                              $"[{FieldsName.UserName}]=@{FieldsName.UserName}," +
                              $"[{FieldsName.MachineName}]=@{FieldsName.MachineName}," +
                              $"[{FieldsName.LicenseKey}]=@{FieldsName.LicenseKey}," +
                              $"[{FieldsName.ProductName}]=@{FieldsName.ProductName}," +
                              $"[{FieldsName.HashLicenseId}]=@{FieldsName.HashLicenseId}," +
                              $"[{FieldsName.LastCheck}]=@{FieldsName.LastCheck}," +
                              $"[{FieldsName.CnpjDataCheck}]=@{FieldsName.CnpjDataCheck} " +
                              $"WHERE [{FieldsName.Id}]=@{FieldsName.Id}";


            // For HANA, the SQL Server text is first converted by ReplaceForHana, and then each
            // @name becomes ?. The SET list and the WHERE clause follow the same order in which
            // the parameters are added, with Id last, so positional binding still lines up. No
            // parameter name is a prefix of another, so the chained Replace calls cannot cut into
            // one another.
            if (dbConnectionString.IsHana())
            {
                querySql = dbConnectionString.ReplaceForHana(querySql);
                querySql = querySql.Replace($"@{FieldsName.DateAdd}", "?")
                    .Replace($"@{FieldsName.UserName}", "?")
                    .Replace($"@{FieldsName.MachineName}", "?")
                    .Replace($"@{FieldsName.LicenseKey}", "?")
                    .Replace($"@{FieldsName.ProductName}", "?")
                    .Replace($"@{FieldsName.HashLicenseId}", "?")
                    .Replace($"@{FieldsName.LastCheck}", "?")
                    .Replace($"@{FieldsName.CnpjDataCheck}", "?")
                    .Replace($"@{FieldsName.Id}", "?");
            }

            SqlDialectSingleton.Instance.ExecuteSql(querySql, dbConnectionString, ObterDefinicaoDosParametrosDaQuery(true));

            var licenseInfo = LicenseInfoService.GetLicense(LicenceKey);

            if (licenseInfo.ValidaUsuario)
            {
                AddUserLicenseLog(dbConnectionString, licenseInfo, Convert.ToInt64(Id));
            }
        }

        /// <summary>
        /// Creates the table when it is missing, and otherwise calls
        /// QueryService.AlterPrimaryKeyIfWrong. In both cases it then runs the column migrations.
        /// Each migration checks the schema before changing it, so repeated calls leave a current
        /// table as it is.
        /// </summary>
        public void CreateTableIfNoExist(DbConnectionString dbConnectionString)
        {
            var isHana = dbConnectionString.IsHana();

            // The result of ExitsTableSql is treated as a count, and zero or less means the table
            // is missing.
            if (QueryService.ExitsTableSql(dbConnectionString, DBName, TableName) <= 0)
            {
                if (isHana)
                {
                    // The created table has only Id, DateAdd, UserName, MachineName, LicenseKey
                    // and ProductName. The calls below add HashLicenseId, LastCheck and
                    // CnpjDataCheck and then widen LicenseKey from nvarchar(4000).
                    string sql = $"CREATE COLUMN TABLE \"{DBName}\".\"{TableName}\" " +
                                 $"(\"{FieldsName.Id}\" int not null primary key generated by default as IDENTITY, " +
                                 $"\"{FieldsName.DateAdd}\" datetime NULL," +
                                 $"\"{FieldsName.UserName}\" nvarchar(50) NULL," +
                                 $"\"{FieldsName.MachineName}\" nvarchar(400) NULL," +
                                 $"\"{FieldsName.LicenseKey}\" nvarchar(4000) NULL," +
                                 $"\"{FieldsName.ProductName}\" nvarchar(4000) NULL )";

                    SqlDialectSingleton.Instance.ExecuteSql(sql, dbConnectionString);
                }
                else
                {
                    var sql = $"CREATE TABLE [{DBName}]..[{TableName}](\r\n" +
                              $"\t                        [{FieldsName.Id}] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                              $"\t                        [{FieldsName.DateAdd}] [datetime] NULL,\r\n" +
                              $"\t                        [{FieldsName.UserName}] [nvarchar](50) NULL,\r\n" +
                              $"\t                        [{FieldsName.MachineName}] [nvarchar](400) NULL,\r\n" +
                              $"\t                        [{FieldsName.LicenseKey}] [nvarchar](4000) NULL,\r\n" +
                              $"\t                        [{FieldsName.ProductName}] [nvarchar](4000) NULL \r\n" +
                              $"                         CONSTRAINT [PK_{TableName}] PRIMARY KEY CLUSTERED \r\n                        (\r\n\t                        [{FieldsName.Id}] ASC\r\n" +
                              $"                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n" +
                              $"                        ) ON [PRIMARY]";

                    SqlDialectSingleton.Instance.ExecuteSql(sql, dbConnectionString);
                }
            }
            else
            {
                QueryService.AlterPrimaryKeyIfWrong(dbConnectionString, DBName, TableName);
            }
            
            // These run after a fresh create as well as on an existing table, so both cases end
            // with the same columns. Each one needs the table to exist already.
            AddHashLicenseIdColumn(dbConnectionString);
            AddLastCheckColumn(dbConnectionString);
            AddCnpjDataCheckColumn(dbConnectionString);
            UpdateColumnTypeLicenseKey(dbConnectionString);
        }

        /// <summary>
        /// Adds HashLicenseId as nvarchar(4000) when ExistsColumn reports zero or fewer matches.
        /// For HANA, the SQL Server statement is replaced entirely by a quoted-identifier form.
        /// </summary>
        protected void AddHashLicenseIdColumn(DbConnectionString dbConnectionString)
        {
            if (QueryService.ExistsColumn(dbConnectionString, DBName, FieldsName.HashLicenseId, TableName) <= 0)
            {
                var command = string.Format(@"ALTER TABLE [{0}]..[{1}] 
                                             ADD {2} nvarchar(4000) NULL;", DBName, TableName, FieldsName.HashLicenseId);

                if (dbConnectionString.IsHana())
                {
                    command = string.Format(@"ALTER TABLE ""{0}"".""{1}"" ADD(""{2}"" NVARCHAR(4000) NULL)", DBName, TableName, FieldsName.HashLicenseId);
                }

                SqlDialectSingleton.Instance.ExecuteSql(command, dbConnectionString);
            }
        }

        /// <summary>
        /// Adds LastCheck as nvarchar(4000) when ExistsColumn reports it missing. It follows the
        /// same pattern as AddHashLicenseIdColumn.
        /// </summary>
        protected void AddLastCheckColumn(DbConnectionString dbConnectionString)
        {
            if (QueryService.ExistsColumn(dbConnectionString, DBName, FieldsName.LastCheck, TableName) <= 0)
            {
                var command = string.Format(@"ALTER TABLE [{0}]..[{1}] 
                                             ADD {2} nvarchar(4000) NULL;", DBName, TableName, FieldsName.LastCheck);

                if (dbConnectionString.IsHana())
                {
                    command = string.Format(@"ALTER TABLE ""{0}"".""{1}"" ADD(""{2}"" NVARCHAR(4000) NULL)", DBName, TableName, FieldsName.LastCheck);
                }

                SqlDialectSingleton.Instance.ExecuteSql(command, dbConnectionString);
            }
        }

        /// <summary>
        /// CnpjDataCheck becomes nvarchar(max) on SQL Server but NVARCHAR(5000) on HANA.
        /// </summary>
        protected void AddCnpjDataCheckColumn(DbConnectionString dbConnectionString)
        {
            if (QueryService.ExistsColumn(dbConnectionString, DBName, FieldsName.CnpjDataCheck, TableName) <= 0)
            {
                var command = string.Format(@"ALTER TABLE [{0}]..[{1}] 
                                             ADD {2} nvarchar(max) NULL;", DBName, TableName, FieldsName.CnpjDataCheck);

                if (dbConnectionString.IsHana())
                {
                    command = string.Format(@"ALTER TABLE ""{0}"".""{1}"" ADD(""{2}"" NVARCHAR(5000) NULL)", DBName, TableName, FieldsName.CnpjDataCheck);
                }

                SqlDialectSingleton.Instance.ExecuteSql(command, dbConnectionString);
            }
        }

        /// <summary>
        /// Moves LicenseKey to an unbounded type, CLOB on HANA and NVARCHAR(MAX) on SQL Server. A
        /// null or blank type name from GetColumnDataType skips the change, and so does a type that
        /// already matches, compared case-insensitively.
        /// </summary>
        protected void UpdateColumnTypeLicenseKey(DbConnectionString dbConnectionString)
        {
            var licenseKey = QueryService.GetColumnDataType(dbConnectionString, DBName, TableName, "LicenseKey");

            if (dbConnectionString.IsHana())
            {
                // Converts through a temporary column: add LicenseKeyTEMP as CLOB, copy the
                // values, drop the original and rename the temporary column. The four statements
                // only work in this order.
                if (!string.IsNullOrWhiteSpace(licenseKey) && !licenseKey.Equals("CLOB", StringComparison.OrdinalIgnoreCase))
                {
                    var command = $"ALTER TABLE \"{TableName}\" ADD(\"LicenseKeyTEMP\" CLOB)";

                    SqlDialectSingleton.Instance.ExecuteSql(command, dbConnectionString);

                    command = $"UPDATE \"{TableName}\" SET \"LicenseKeyTEMP\" = \"LicenseKey\"";

                    SqlDialectSingleton.Instance.ExecuteSql(command, dbConnectionString);

                    command = $"ALTER TABLE \"{TableName}\" DROP (\"LicenseKey\")";

                    SqlDialectSingleton.Instance.ExecuteSql(command, dbConnectionString);

                    command = $"RENAME COLUMN \"{TableName}\".\"LicenseKeyTEMP\" TO \"LicenseKey\"";

                    SqlDialectSingleton.Instance.ExecuteSql(command, dbConnectionString);
                }
            }
            else if (!string.IsNullOrWhiteSpace(licenseKey) && !licenseKey.Equals("NVARCHAR(MAX)", StringComparison.OrdinalIgnoreCase))
            {
                // SQL Server changes the column in place, and this statement names the dbo schema
                // explicitly.
                var command = $"ALTER TABLE [{DBName}]." +
                              $"[dbo]." +
                              $"[{TableName}] ALTER COLUMN [LicenseKey] NVARCHAR(MAX);";

                SqlDialectSingleton.Instance.ExecuteSql(command, dbConnectionString);
            }
        }

        /// <summary>
        /// Returns the row with the highest Id for the product, or null when no row matches. The
        /// product name is embedded as a quoted literal after its single quotes are doubled.
        /// </summary>
        public License GetLatestLicense(DbConnectionString dbConnectionString, string productName)
        {
            var safeProductName = EscapeSqlLiteral(productName);

            if (dbConnectionString.IsHana())
            {
                var query = $"SELECT TOP 1 * FROM \"{DBName}\".\"{TableName}\" WHERE \"{FieldsName.ProductName}\" = '{safeProductName}' ORDER BY \"{FieldsName.Id}\" DESC";
                
                return SqlDialectSingleton.Instance.Get(query, dbConnectionString, DataReaderToLicense).FirstOrDefault();
            }

            var sql = $"SELECT TOP 1 * FROM [{DBName}]..[{TableName}] WHERE {FieldsName.ProductName} = '{safeProductName}' ORDER BY {FieldsName.Id} DESC";

            return SqlDialectSingleton.Instance.Get(sql, dbConnectionString, DataReaderToLicense).FirstOrDefault();
        }

        /// <summary>
        /// Deletes every row for the given product name on either dialect. It does not touch the
        /// companion LogUser table.
        /// </summary>
        public void RemoveLicense(DbConnectionString dbConnectionString, string productName)
        {
            var connectionString = dbConnectionString;
            var safeProductName = EscapeSqlLiteral(productName);

            if (connectionString.IsHana())
            {
                var sql = $"DELETE FROM \"{DBName}\".\"{TableName}\" where \"ProductName\" = '{safeProductName}'";

                SqlDialectSingleton.Instance.ExecuteSql(sql, connectionString);
            }
            else
            {
                var sql = $"DELETE [{DBName}].[dbo].[{TableName}] where ProductName = '{safeProductName}'";

                SqlDialectSingleton.Instance.ExecuteSql(sql, connectionString);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, so a'b becomes
        /// a''b. Null comes back as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Maps one reader row to a new License. DateAdd is cast directly, so a DBNull in that
        /// column throws, while the string columns use as string, which turns DBNull into null. The
        /// returned object has the default TableName and no DBName, not this instance's values.
        /// </summary>
        private static License DataReaderToLicense(IDataReader reader)
        {
            return new License
            {
                Id = Convert.ToInt32(reader[FieldsName.Id]),
                DateAdd = (DateTime)reader[FieldsName.DateAdd],
                UserName = reader[FieldsName.UserName] as string,
                MachineName = reader[FieldsName.MachineName] as string,
                LicenceKey = reader[FieldsName.LicenseKey] as string,
                ProductName = reader[FieldsName.ProductName] as string,
                HashLicenseId = reader[FieldsName.HashLicenseId] as string,
                LastCheck = reader[FieldsName.LastCheck] as string,
                CnpjDataCheck = reader[FieldsName.CnpjDataCheck] as string,
            };
        }

        /// <summary>
        /// Writes one log row to the table named TableName plus "LogUser", creating that table
        /// first if needed. The row records the key's linked users and the users from
        /// ObterUsuariosDoSap whose CodigoDoUsuario is not linked.
        /// </summary>
        private void AddUserLicenseLog(DbConnectionString dbConnectionString, LicenseInfo licenseInfo, long id)
        {
            var licenseLogUser = new LicenseLogUser()
            {
                TableName = TableName + "LogUser",
                DBName = DBName
            };

            licenseLogUser.CreateTableLicenseLogUserIfNoExist(dbConnectionString, this.DBName);
            

            var dadosDoSistemaService = new DadosDoSistemaService(dbConnectionString);
            var userList = dadosDoSistemaService.ObterUsuariosDoSap().Where(user => !licenseInfo.LinkedUsers.Contains(user.CodigoDoUsuario)).ToList();
            // For example, linked users u1 and u2 with listed users u1, u2 and u3 give
            // LicenseUsers "u1,u2" and UnassignedUserLicense "u3".
            licenseLogUser.LicenseUsers = string.Join(",", licenseInfo.LinkedUsers);
            licenseLogUser.UserName = UserName;
            licenseLogUser.DateAdd = DateTime.Now;
            // This is the name of the machine running this code, not this license's MachineName
            // property. UserName, in contrast, is copied from the license.
            licenseLogUser.MachineName = Environment.MachineName;
            licenseLogUser.UnassignedUserLicense = string.Join(",", userList.Select(x => x.CodigoDoUsuario));
            licenseLogUser.LicenseId = id;
            
            licenseLogUser.Add(dbConnectionString);
        }
    }
}
