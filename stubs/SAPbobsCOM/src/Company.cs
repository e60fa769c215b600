// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: the company, its connection and transaction.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Sap.Data.Hana;

namespace SAPbobsCOM
{
    public interface ICompany
    {
        string Server { get; set; }
        string CompanyDB { get; set; }
        string CompanyName { get; }
        string DbUserName { get; set; }
        string DbPassword { get; set; }
        BoDataServerTypes DbServerType { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        int UserSignature { get; }
        bool UseTrusted { get; set; }
        string LicenseServer { get; set; }
        string SLDServer { get; set; }
        BoSuppLangs language { get; set; }
        bool XMLAsString { get; set; }
        BoXmlExportTypes XmlExportType { get; set; }
        bool Connected { get; }
        object DTCTransactionObject { get; set; }
        bool InTransaction { get; }
        int Connect();
        void Disconnect();
        void StartTransaction();
        void EndTransaction(BoWfTransOpt endType);
        object GetBusinessObject(BoObjectTypes objectType);
        CompanyService GetCompanyService();
        UserTables UserTables { get; }
        int GetLastErrorCode();
        string GetLastErrorDescription();
        void GetLastError(out int errCode, out string errMsg);
        string GetNewObjectKey();
        void GetNewObjectCode(out string objectCode);
        string GetNewObjectType();
        string GetContextCookie();
        int SetSboLoginContext(string context);
        AuthenticateUserResultsEnum AuthenticateUser(string userName, string password);
    }

    /// <summary>
    /// The company: a connection to its database (the HANA client for HANA servers), the logged user, one transaction
    /// at a time, the last error and the key of the last object added.
    /// </summary>
    public class Company : ICompany
    {
        private DbConnection _connection;
        private DbTransaction _transaction;
        private int _lastErrorCode;
        private string _lastErrorDescription = string.Empty;
        private string _newObjectKey = string.Empty;
        private string _newObjectType = string.Empty;
        private bool _loginContext;
        private readonly Dictionary<string, Dictionary<string, string>> _columns = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, HashSet<string>> _typed = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        public string Server { get; set; } = string.Empty;
        public string CompanyDB { get; set; } = string.Empty;
        public string CompanyName { get; private set; } = string.Empty;
        public string DbUserName { get; set; } = string.Empty;
        public string DbPassword { get; set; } = string.Empty;
        public BoDataServerTypes DbServerType { get; set; } = BoDataServerTypes.dst_HANADB;
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public int UserSignature { get; private set; }
        public bool UseTrusted { get; set; }
        public string LicenseServer { get; set; } = string.Empty;
        public string SLDServer { get; set; } = string.Empty;
        public BoSuppLangs language { get; set; } = BoSuppLangs.ln_Portuguese_Br;
        public bool XMLAsString { get; set; }
        public BoXmlExportTypes XmlExportType { get; set; }
        /// <summary>A distributed transaction the company joins; kept, not used (no distributed transactions here).</summary>
        public object DTCTransactionObject { get; set; }
        public bool Connected => _connection != null && _connection.State == ConnectionState.Open;
        public bool InTransaction => _transaction != null;
        public UserTables UserTables => DiProxy.Create<UserTables>(new UserTablesObject(this));

        public int Connect()
        {
            try
            {
                Disconnect();
                // Only dst_HANADB can connect here. The DI API also connects to its Microsoft SQL
                // Server server types, which this stub turns down with -119 before opening
                // anything.
                if (DbServerType != BoDataServerTypes.dst_HANADB)
                    return SetError(-119, $"Database server type {DbServerType} is not available; only dst_HANADB is served.");
                var builder = new DbConnectionStringBuilder
                {
                    ["Server"] = Server,
                    ["UserID"] = DbUserName,
                    ["Password"] = DbPassword,
                    ["CurrentSchema"] = CompanyDB,
                };
                _connection = new HanaConnection(builder.ConnectionString);
                _connection.Open();
                if (Scalar("SELECT COUNT(*) FROM \"OADM\"") == null)
                    return Fail(-111, "Company database not found");
                CompanyName = Convert.ToString(Scalar("SELECT \"CompnyName\" FROM \"OADM\""));
                using (var reader = Reader("SELECT \"USERID\", \"PASSWORD\", \"Locked\" FROM \"OUSR\" WHERE \"USER_CODE\" = ?", UserName))
                {
                    if (!reader.Read()) return Fail(-4008, $"User {UserName} not found");
                    var password = Convert.ToString(reader[1]);
                    if (Convert.ToString(reader[2]) == "Y") return Fail(-4009, $"User {UserName} is locked");
                    if (!_loginContext && !string.Equals(password, Hash(Password), StringComparison.OrdinalIgnoreCase))
                        return Fail(-4008, "Invalid user name or password");
                    UserSignature = Convert.ToInt32(reader[0]);
                }
                return SetError(0, string.Empty);
            }
            catch (Exception ex)
            {
                return Fail(-111, ex.Message);
            }
        }

        private int Fail(int code, string message)
        {
            Disconnect();
            return SetError(code, message);
        }

        public void Disconnect()
        {
            _transaction = null;
            _connection?.Dispose();
            _connection = null;
            _columns.Clear();
        }

        public void StartTransaction()
        {
            if (_transaction != null) throw new InvalidOperationException("A transaction is already open");
            _transaction = Open().BeginTransaction();
        }

        public void EndTransaction(BoWfTransOpt endType)
        {
            if (_transaction == null) throw new InvalidOperationException("No transaction is open");
            var transaction = _transaction;
            _transaction = null;
            if (endType == BoWfTransOpt.wf_Commit) transaction.Commit();
            else transaction.Rollback();
            _columns.Clear();
        }

        public object GetBusinessObject(BoObjectTypes objectType) => BusinessObjects.Create(this, objectType);

        public CompanyService GetCompanyService() => DiProxy.Create<CompanyService>(new CompanyServiceObject(this));

        public int GetLastErrorCode() => _lastErrorCode;

        public string GetLastErrorDescription() => _lastErrorDescription;

        public void GetLastError(out int errCode, out string errMsg)
        {
            errCode = _lastErrorCode;
            errMsg = _lastErrorDescription;
        }

        public string GetNewObjectKey() => _newObjectKey;

        public void GetNewObjectCode(out string objectCode) => objectCode = _newObjectKey;

        public string GetNewObjectType() => _newObjectType;

        /// <summary>
        /// Returns a fresh random GUID on every call and records nothing. No later call here reads
        /// it, unlike the DI API, whose cookie is handed to the UI API to get back a login context.
        /// </summary>
        public string GetContextCookie() => Guid.NewGuid().ToString("N");

        /// <summary>Takes the client's login ("Name=value;" pairs named after these properties): the client has checked the password.</summary>
        public int SetSboLoginContext(string context)
        {
            var pairs = new DbConnectionStringBuilder { ConnectionString = context };
            foreach (string key in pairs.Keys)
            {
                var value = Convert.ToString(pairs[key]);
                var property = GetType().GetProperty(key, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (property == null || !property.CanWrite) continue;
                property.SetValue(this, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value, true) : value);
            }
            _loginContext = true;
            return 0;
        }

        public AuthenticateUserResultsEnum AuthenticateUser(string userName, string password)
        {
            using (var reader = Reader("SELECT \"PASSWORD\", \"Locked\" FROM \"OUSR\" WHERE \"USER_CODE\" = ?", userName))
            {
                if (!reader.Read()) return AuthenticateUserResultsEnum.aturUsernamePasswordMismatch;
                if (Convert.ToString(reader[1]) == "Y") return AuthenticateUserResultsEnum.aturUserHasBeenLocked;
                return string.Equals(Convert.ToString(reader[0]), Hash(password), StringComparison.OrdinalIgnoreCase)
                    ? AuthenticateUserResultsEnum.aturUsernamePasswordMatch
                    : AuthenticateUserResultsEnum.aturUsernamePasswordMismatch;
            }
        }

        /// <summary>Passwords are kept as the lower-case hex SHA-256 of the password.</summary>
        private static string Hash(string password)
        {
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)).Select(b => b.ToString("x2")));
        }

        internal int SetError(int code, string description)
        {
            _lastErrorCode = code;
            _lastErrorDescription = description ?? string.Empty;
            return code;
        }

        internal void SetNewObject(string type, object key)
        {
            _newObjectType = type;
            _newObjectKey = Convert.ToString(key, System.Globalization.CultureInfo.InvariantCulture);
        }

        private DbConnection Open()
        {
            if (!Connected) throw new InvalidOperationException("The company is not connected");
            return _connection;
        }

        /// <summary>A command on the company's connection, in its transaction; "?" markers take the arguments in order.</summary>
        internal DbCommand Command(string sql, params object[] args)
        {
            var command = Open().CreateCommand();
            command.CommandText = sql;
            command.Transaction = _transaction;
            foreach (var arg in args)
            {
                var parameter = command.CreateParameter();
                parameter.Value = arg ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        internal int Execute(string sql, params object[] args)
        {
            using (var command = Command(sql, args)) return command.ExecuteNonQuery();
        }

        internal object Scalar(string sql, params object[] args)
        {
            using (var command = Command(sql, args))
            {
                var value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        internal DbDataReader Reader(string sql, params object[] args)
        {
            var command = Command(sql, args);
            return command.ExecuteReader();
        }

        /// <summary>The columns of a company table by any casing of their names (cached until the table changes).</summary>
        internal Dictionary<string, string> Columns(string table)
        {
            if (_columns.TryGetValue(table, out var columns)) return columns;
            columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var typed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var reader = Reader("SELECT \"COLUMN_NAME\", \"DATA_TYPE_NAME\" FROM \"SYS\".\"TABLE_COLUMNS\" WHERE \"SCHEMA_NAME\" = CURRENT_SCHEMA AND \"TABLE_NAME\" = ?", table))
                while (reader.Read())
                {
                    columns[reader.GetString(0)] = reader.GetString(0);
                    if (!reader.GetString(1).Contains("CHAR") && reader.GetString(1) != "CLOB") typed.Add(reader.GetString(0));
                }
            _typed[table] = typed;
            return _columns[table] = columns;
        }

        /// <summary>A value as a column keeps it: an empty text in a number or date column is no value, as the ERP stores it.</summary>
        internal object ToColumn(string table, string column, object value)
        {
            value = Data.ToDb(value);
            Columns(table);
            return value is string s && s.Length == 0 && _typed[table].Contains(column) ? null : value;
        }

        internal void ForgetColumns(string table) => _columns.Remove(table);
    }

    public class CompanyClass : Company { }
}
