// Stand-in for SAP's HANA client connection (Sap.Data.Hana.HanaConnection) used by the ERP code: hands on to PostgreSQL through Npgsql.
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Npgsql;

namespace Sap.Data.Hana
{
    /// <summary>
    /// A connection to the company database. The HANA connection string ("Server=host:port;UserID=..;Password=..;
    /// CurrentSchema=..", or the ODBC-style UID/PWD/SERVERNODE keys) is read into an Npgsql one; the PostgreSQL database
    /// is the one named by Database, else the one named like the user. A HANA schema is a PostgreSQL schema, selected
    /// with the search path.
    /// </summary>
    public sealed class HanaConnection : DbConnection, ICloneable
    {
        private string _connectionString = string.Empty;
        private string _schema;
        private string _initialSchema;
        internal NpgsqlConnection Inner { get; private set; }
        internal HanaTransaction Transaction { get; set; }

        /// <summary>
        /// The two switches are process-wide AppContext settings, so they change timestamp handling
        /// for every Npgsql connection in the process, not only for connections made through this
        /// class.
        /// </summary>
        static HanaConnection()
        {
            // HANA takes DateTime values of any kind for TIMESTAMP columns.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            // HANA keeps DateTime.MinValue as 0001-01-01, not as PostgreSQL's -infinity.
            AppContext.SetSwitch("Npgsql.DisableDateTimeInfinityConversions", true);
        }

        public HanaConnection() { }

        public HanaConnection(string connectionString) => ConnectionString = connectionString;

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                _connectionString = value ?? string.Empty;
                Inner?.Dispose();
                Inner = new NpgsqlConnection(ToNpgsql(_connectionString, out _initialSchema));
                _schema = _initialSchema;
            }
        }

        /// <summary>The current schema (HANA's "database" for the code).</summary>
        public override string Database
        {
            get
            {
                if (_schema == null && State == ConnectionState.Open)
                    using (var cmd = new NpgsqlCommand("SELECT current_schema()", Inner))
                        _schema = cmd.ExecuteScalar() as string;
                return _schema ?? string.Empty;
            }
        }

        public override string DataSource => Inner?.Host + ":" + Inner?.Port;

        public override string ServerVersion => Inner?.ServerVersion;

        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;

        public override int ConnectionTimeout => Inner?.ConnectionTimeout ?? 15;

        public override void ChangeDatabase(string databaseName)
        {
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = "SET SCHEMA \"" + databaseName.Replace("\"", string.Empty) + "\"";
                cmd.ExecuteNonQuery();
            }
        }

        internal void SchemaChanged(string schema) => _schema = schema;

        public override void Open()
        {
            if (Inner == null) throw new InvalidOperationException("The connection string has not been set.");
            Inner.Open();
        }

        public override void Close()
        {
            // A pooled session goes back to the connection string's schema.
            Transaction = null;
            _schema = _initialSchema;
            Inner?.Close();
        }

        public new HanaTransaction BeginTransaction() => (HanaTransaction)BeginDbTransaction(IsolationLevel.Unspecified);

        public new HanaTransaction BeginTransaction(IsolationLevel isolationLevel) => (HanaTransaction)BeginDbTransaction(isolationLevel);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            var inner = isolationLevel == IsolationLevel.Unspecified ? Inner.BeginTransaction() : Inner.BeginTransaction(isolationLevel);
            Transaction = new HanaTransaction(this, inner);
            return Transaction;
        }

        // The asynchronous forms callers such as linq2db look up; they answer synchronously.
        public ValueTask<DbTransaction> BeginTransactionAsync(CancellationToken cancellationToken = default)
            => new ValueTask<DbTransaction>(BeginDbTransaction(IsolationLevel.Unspecified));

        public ValueTask<DbTransaction> BeginTransactionAsync(IsolationLevel isolationLevel, CancellationToken cancellationToken = default)
            => new ValueTask<DbTransaction>(BeginDbTransaction(isolationLevel));

        public ValueTask DisposeAsync()
        {
            Dispose();
            return default;
        }

        public new HanaCommand CreateCommand() => new HanaCommand { Connection = this };

        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override DbProviderFactory DbProviderFactory => HanaFactory.Instance;

        public object Clone() => new HanaConnection(_connectionString);

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Reads a HANA (or HANA ODBC) connection string into an Npgsql one.</summary>
        internal static string ToNpgsql(string hana, out string schema)
        {
            schema = null;
            var parts = new DbConnectionStringBuilder { ConnectionString = hana };
            var pg = new NpgsqlConnectionStringBuilder();
            string user = null;
            foreach (string key in parts.Keys)
            {
                var value = Convert.ToString(parts[key]);
                switch (key.Replace(" ", string.Empty).ToUpperInvariant())
                {
                    case "SERVER":
                    case "SERVERNODE":
                    case "HOST":
                    case "DATASOURCE":
                        // Only the first node of a list is used here: "h1:30015,h2:30015" gives
                        // host h1 and port 30015, whereas the HANA client can go on to the further
                        // nodes listed.
                        var node = value.Split(',', ';')[0];
                        if (node.Contains("@")) node = node.Substring(node.IndexOf('@') + 1);
                        var colon = node.LastIndexOf(':');
                        pg.Host = colon > 0 ? node.Substring(0, colon) : node;
                        if (colon > 0 && int.TryParse(node.Substring(colon + 1), out var port)) pg.Port = port;
                        break;
                    case "USERID":
                    case "USERNAME":
                    case "UID":
                    case "USER":
                        user = value;
                        pg.Username = value;
                        break;
                    case "PASSWORD":
                    case "PWD":
                        pg.Password = value;
                        break;
                    case "DATABASE":
                    case "DATABASENAME":
                        pg.Database = value;
                        break;
                    case "CURRENTSCHEMA":
                        schema = value.Trim().Trim('"');
                        break;
                    case "POOLING":
                        pg.Pooling = !string.Equals(value, "false", StringComparison.OrdinalIgnoreCase);
                        break;
                }
            }
            if (string.IsNullOrEmpty(pg.Database) && user != null) pg.Database = user;
            pg.SearchPath = (schema != null ? "\"" + schema + "\"," : string.Empty) + "\"SYS\",public";
            if (schema == null) pg.SearchPath = null;
            return pg.ConnectionString;
        }
    }
}
