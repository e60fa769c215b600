/*
 * Maps one row of a license-change log table and stores it for two SQL dialects: bracketed names
 * for SQL Server, and quoted names with positional parameters for HANA.
 * CreateTableLicenseLogUserIfNoExist creates the table or repairs its primary key, then migrates a
 * column type. Add inserts the current instance's properties through a parameter-binding callback,
 * and FetchLicenseLogData reads every row back through a reader-to-object mapper. TableName starts
 * from Definition.TableName, and SetPrefix can prepend to it, so call SetPrefix before any query
 * method. All SQL runs through the shared SqlDialectSingleton instance.
 */
namespace LicenseControlLib
{
    using LicenseControlLib.Models;
    using LicenseControlLib.Repositorio;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class LicenseLogUser
    {
        public string DBName { get; set; }
        public string TableName { get; set; }

        /// <summary>
        /// Holds the default table name that both constructors assign.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "LicenseLogUser";
        }

        public LicenseLogUser()
        {
            TableName = LicenseLogUser.Definition.TableName;
        }
        /// <summary>
        /// Chaining to this() already sets TableName; DBName is the database used by Add and by the
        /// column-type migration.
        /// </summary>
        public LicenseLogUser(string dbName) : this()
        {
            DBName = dbName;
            TableName = LicenseLogUser.Definition.TableName;
        }
        /// <summary>
        /// Joins the prefix with an underscore, so prefix "X" turns "LicenseLogUser" into
        /// "X_LicenseLogUser". A null or empty prefix leaves the name unchanged, and a second call
        /// prepends again, giving "Y_X_LicenseLogUser".
        /// </summary>
        public void SetPrefix(string prefix)
        {
            TableName = string.IsNullOrEmpty(prefix) ? TableName : prefix + "_" + TableName;
        }

        /// <summary>
        /// These names serve as SQL column names, parameter names and reader keys at once, so
        /// changing one value changes all three uses.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string LicenseUsers = "LicenseUsers";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserName = "UserName";
            public static readonly string MachineName = "MachineName";
            public static readonly string UnassignedUserLicense = "UnassignedUserLicense";
            public static readonly string LicenseId = "LicenseId";
        }
        /// <summary>
        /// Display labels for the same columns, keyed the same way as FieldsName.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string LicenseUsers = "Usuários após alteração";
            public static readonly string DateAdd = "Data Alteração";
            public static readonly string UserName = "UserName";
            public static readonly string MachineName = "MachineName";
            public static readonly string UnassignedUserLicense = "Usuários antes da alteração";
            public static readonly string LicenseId = "LicenseId";
        }

        public int Id { get; set; }
        public DateTime DateAdd { get; set; }
        public string LicenseUsers { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public string UnassignedUserLicense { get; set; }
        public long LicenseId { get; set; }

        public void Add(DbConnectionString dbConnectionString)
        {

            // Each parameter name is the column name with an @ prefix, matching the names
            // AdicionarNovoParametro assigns; Id is left out because the table generates it.
            var query = $@"INSERT INTO [{DBName}]..[{TableName}] ([{FieldsName.LicenseUsers}],[{FieldsName.DateAdd}],[{FieldsName.UserName}],[{FieldsName.MachineName}],[{FieldsName.UnassignedUserLicense}],[{FieldsName.LicenseId}]) VALUES(@{FieldsName.LicenseUsers},@{FieldsName.DateAdd},@{FieldsName.UserName},@{FieldsName.MachineName},@{FieldsName.UnassignedUserLicense},@{FieldsName.LicenseId})";
            
            // For HANA, the dialect rewrite runs first, then each named placeholder becomes a
            // positional ?. Binding then relies on the parameters being added in the same order as
            // the columns listed in the INSERT.
            if (dbConnectionString.IsHana()) {
                query = dbConnectionString.ReplaceForHana(query);
                query = query.Replace("@" + FieldsName.LicenseUsers, "?")
                             .Replace("@" + FieldsName.DateAdd, "?")
                             .Replace("@" + FieldsName.UserName, "?")
                             .Replace("@" + FieldsName.MachineName, "?")
                             .Replace("@" + FieldsName.UnassignedUserLicense, "?")
                             .Replace("@" + FieldsName.LicenseId, "?");
            }

            // withId keeps its default of false here, so the callback binds six parameters and no
            // Id.
            SqlDialectSingleton.Instance.ExecuteSql(query, dbConnectionString
                                                         , ObterDefinicaoDosParametrosDaQuery());
        }
        /// <summary>
        /// The returned delegate reads the instance properties when the executor invokes it, not
        /// when it is created, so later property changes are still picked up.
        /// </summary>
        private Action<IDbCommand> ObterDefinicaoDosParametrosDaQuery(bool withId = false)
        {
            return delegate (IDbCommand command)
            {
                AdicionarNovoParametro(command, FieldsName.LicenseUsers, DbType.String, this.LicenseUsers);
                AdicionarNovoParametro(command, FieldsName.DateAdd, DbType.DateTime, this.DateAdd);
                // The sizes 50 and 400 match the UserName and MachineName column widths in both
                // CREATE TABLE statements.
                AdicionarNovoParametro(command, FieldsName.UserName, DbType.StringFixedLength, this.UserName, 50);
                AdicionarNovoParametro(command, FieldsName.MachineName, DbType.String, this.MachineName, 400);
                AdicionarNovoParametro(command, FieldsName.UnassignedUserLicense, DbType.String, this.UnassignedUserLicense);
                AdicionarNovoParametro(command, FieldsName.LicenseId, DbType.Int64, this.LicenseId);

                if (withId) {
                    AdicionarNovoParametro(command, FieldsName.Id, DbType.Int32, this.Id);
                }
            };
        }
        /// <summary>
        /// A null value becomes DBNull.Value so the provider sends SQL NULL; Size is set only when
        /// a size is passed.
        /// </summary>
        private void AdicionarNovoParametro(IDbCommand command, string name, DbType type, object value, int? size = null)
        {
            IDbDataParameter sqlParameter = command.CreateParameter();
            sqlParameter.ParameterName = "@" + name;
            sqlParameter.DbType = type;
            sqlParameter.Value = value == null ? DBNull.Value : value;
            if (size != null)
            {
                sqlParameter.Size = Convert.ToInt32(size);
            }
            command.Parameters.Add(sqlParameter);
        }

        public void CreateTableLicenseLogUserIfNoExist(DbConnectionString dbConnectionString, string dataBaseName)
        {
            // Any result of zero or less is taken to mean the table is absent.
            var tableExits = QueryService.ExitsTableSql(dbConnectionString, dataBaseName, TableName);
            var isHana = dbConnectionString.IsHana();
            if (tableExits <= 0)
            {
                if (isHana) {
                    // HANA layout: Id is an identity primary key, and the two user-list columns
                    // are nvarchar(5000).
                    var query = $@"CREATE COLUMN TABLE ""{dataBaseName}"".""{TableName}"" (""Id"" int not null primary key generated by default as IDENTITY, ""LicenseUsers"" nvarchar(5000) NULL,""DateAdd"" datetime NULL,""UserName"" nvarchar(50) NULL,""MachineName"" nvarchar(400) NULL,""UnassignedUserLicense"" nvarchar(5000) NULL,""LicenseId"" bigint not null )";

                    SqlDialectSingleton.Instance.ExecuteSql(query, dbConnectionString);
                } else {
                    // SQL Server layout: the user-list columns are nvarchar(max), and Id is an
                    // identity starting at 1 with a clustered key named PK_ plus the table name.
                    var query = $@"CREATE TABLE [{dataBaseName}]..[{TableName}](
	                        [Id] [int] IDENTITY(1,1) NOT NULL,
                            [LicenseUsers] [nvarchar](max) NULL,
	                        [DateAdd] [datetime] NULL,
	                        [UserName] [nvarchar](50) NULL,
	                        [MachineName] [nvarchar](400) NULL,
                            [UnassignedUserLicense] [nvarchar](max) NULL,
                            [LicenseId] [BigInt] NOT NULL,
                         CONSTRAINT [PK_{TableName}] PRIMARY KEY CLUSTERED
                        (
	                        [Id] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY]";

                    SqlDialectSingleton.Instance.ExecuteSql(query, dbConnectionString);
                }
                
            }
            else
            {
                // An existing table is not recreated; only its primary key is checked and
                // adjusted.
                QueryService.AlterPrimaryKeyIfWrong(dbConnectionString, dataBaseName, TableName);
            }

            // Runs after either branch, so a freshly created HANA table is also checked.
            this.UpdateColumnTypeLicenseKey(dbConnectionString);
        }

        /// <summary>
        /// Acts only on HANA, and only when the column type is known and is not CLOB. The four
        /// steps must run in this order so the data is copied before the old column is dropped. The
        /// statements name the table without a schema, so they act on the connection's current
        /// schema.
        /// </summary>
        private void UpdateColumnTypeLicenseKey(DbConnectionString dbConnectionString)
        {
            var typeOfLicenseKeyColumn = QueryService.GetColumnDataType(dbConnectionString,
                this.DBName, this.TableName, "UnassignedUserLicense");

            if (dbConnectionString.IsHana() && !string.IsNullOrWhiteSpace(typeOfLicenseKeyColumn) && !typeOfLicenseKeyColumn.Equals("CLOB", StringComparison.OrdinalIgnoreCase))
            {
                // Step 1: Add a new column with the desired data type (CLOB)
                var addColumnQuery = $"ALTER TABLE \"{this.TableName}\" ADD(\"UnassignedUserLicenseTEMP\" CLOB)";
                SqlDialectSingleton.Instance.ExecuteSql(addColumnQuery, dbConnectionString);

                // Step 2: Copy the data from the old column to the new column
                var copyDataQuery = $"UPDATE \"{this.TableName}\" SET \"UnassignedUserLicenseTEMP\" = \"UnassignedUserLicense\"";
                SqlDialectSingleton.Instance.ExecuteSql(copyDataQuery, dbConnectionString);

                // Step 3: Drop the old column
                var dropColumnQuery = $"ALTER TABLE \"{this.TableName}\" DROP (\"UnassignedUserLicense\")";
                SqlDialectSingleton.Instance.ExecuteSql(dropColumnQuery, dbConnectionString);

                // Step 4: Rename the new column to the original name
                var renameColumnQuery = $"RENAME COLUMN \"{this.TableName}\".\"UnassignedUserLicenseTEMP\" TO \"UnassignedUserLicense\"";
                SqlDialectSingleton.Instance.ExecuteSql(renameColumnQuery, dbConnectionString);
            }
        }

        /// <summary>
        /// Returns every row with no filter or ordering, and an empty list when the table has no
        /// rows; the two branches differ only in how names are quoted.
        /// </summary>
        public List<LicenseLogUser> FetchLicenseLogData(DbConnectionString dbConnectionString,
            string dataBaseName)
        {
            var _dbConnectionString = dbConnectionString;

            var licenseControl = new List<LicenseLogUser>();

            if (_dbConnectionString.IsHana()) {

                string queryLicence =  $@"SELECT * FROM ""{dataBaseName}"".""{TableName}""";

                licenseControl.AddRange(SqlDialectSingleton.Instance.Get<LicenseLogUser>(queryLicence, _dbConnectionString, reader => {

                    return DataReaderToLogLicense(reader);
                }));

            } else {
                string queryLicence = $@"SELECT * FROM [{dataBaseName}]..[{TableName}] ";

                licenseControl.AddRange(SqlDialectSingleton.Instance.Get<LicenseLogUser>(queryLicence, _dbConnectionString, reader => {

                    return DataReaderToLogLicense(reader);
                }));
            }

            return licenseControl;
        }

        /// <summary>
        /// Id and LicenseId go through Convert, which accepts any numeric provider type. Text
        /// columns use as string, so DBNull becomes null. DateAdd is cast directly, so a NULL in
        /// that nullable column throws InvalidCastException.
        /// </summary>
        private static LicenseLogUser DataReaderToLogLicense(IDataReader reader)
        {
            return new LicenseLogUser()
            {
                Id = Convert.ToInt32(reader[FieldsName.Id]),
                LicenseUsers = reader[FieldsName.LicenseUsers] as string,
                DateAdd = (DateTime)reader[FieldsName.DateAdd],
                UserName = reader[FieldsName.UserName] as string,
                MachineName = reader[FieldsName.MachineName] as string,
                UnassignedUserLicense = reader[FieldsName.UnassignedUserLicense] as string,
                LicenseId = Convert.ToInt64(reader[FieldsName.LicenseId]),
            };
        }
    }
}
