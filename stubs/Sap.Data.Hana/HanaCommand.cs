// Stand-in for SAP's HANA client command (Sap.Data.Hana.HanaCommand) used by the ERP code: rewrites the HANA SQL and runs it on PostgreSQL through Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace Sap.Data.Hana
{
    /// <summary>
    /// Runs one HANA statement. Inside a transaction each statement is guarded by a savepoint, so a failing statement
    /// leaves the transaction usable, as on HANA.
    /// </summary>
    public sealed class HanaCommand : DbCommand, ICloneable
    {
        private readonly HanaParameterCollection _parameters = new HanaParameterCollection();
        private HanaConnection _connection;

        public HanaCommand() { }

        public HanaCommand(string commandText) => CommandText = commandText;

        public HanaCommand(string commandText, HanaConnection connection)
        {
            CommandText = commandText;
            _connection = connection;
        }

        public HanaCommand(string commandText, HanaConnection connection, HanaTransaction transaction)
            : this(commandText, connection) => Transaction = transaction;

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new HanaConnection Connection
        {
            get => _connection;
            set => _connection = value;
        }

        protected override DbConnection DbConnection
        {
            get => _connection;
            set => _connection = (HanaConnection)value;
        }

        public new HanaParameterCollection Parameters => _parameters;

        protected override DbParameterCollection DbParameterCollection => _parameters;

        public new HanaTransaction Transaction { get; set; }

        protected override DbTransaction DbTransaction
        {
            get => Transaction;
            set => Transaction = (HanaTransaction)value;
        }

        /// <summary>
        /// Does nothing in this stub, so a running statement cannot be stopped, whereas a
        /// provider's Cancel asks the server to abort the statement in progress.
        /// </summary>
        public override void Cancel() { }

        /// <summary>
        /// Nothing is prepared on the server here, and each execution translates and sends the SQL
        /// again, unlike the HANA client, which prepares the statement on the server.
        /// </summary>
        public override void Prepare() { }

        public new HanaParameter CreateParameter() => new HanaParameter();

        protected override DbParameter CreateDbParameter() => CreateParameter();

        public object Clone()
        {
            var clone = new HanaCommand(CommandText, _connection, Transaction) { CommandTimeout = CommandTimeout, CommandType = CommandType };
            foreach (HanaParameter p in _parameters) clone.Parameters.Add(p.Clone());
            return clone;
        }

        private NpgsqlCommand Build()
        {
            if (_connection == null) throw new InvalidOperationException("The command has no connection.");
            var positional = new List<string>();
            string sql;
            string schema = null;
            if (CommandType == CommandType.StoredProcedure)
                sql = HanaSql.Translate("CALL " + CommandText + "(" + string.Join(", ", ParameterMarkers()) + ")", positional, out schema);
            else
                sql = HanaSql.Translate(CommandText, positional, out schema);
            if (schema != null) _connection.SchemaChanged(schema);
            sql = CallToSelect(sql);

            var cmd = new NpgsqlCommand(sql, _connection.Inner) { CommandTimeout = CommandTimeout };
            var transaction = Transaction ?? _connection.Transaction;
            if (transaction?.Inner != null && transaction.Inner.Connection != null) cmd.Transaction = transaction.Inner;
            // Parameters bind by name when their names are the markers' names, else by position.
            var byName = true;
            foreach (HanaParameter p in _parameters)
                byName &= positional.Exists(m => string.Equals(m, p.BareName, StringComparison.OrdinalIgnoreCase));
            for (var i = 0; i < _parameters.Count; i++)
            {
                var p = _parameters[i];
                if (p.Direction == ParameterDirection.ReturnValue) continue;
                var name = !byName && i < positional.Count ? positional[i] : p.BareName;
                cmd.Parameters.Add(p.ToNpgsql(string.IsNullOrEmpty(name) ? "p" + (i + 1) : name));
            }
            return cmd;
        }

        private static readonly Regex Call = new Regex(@"^\s*\{?\s*CALL\s+((?:""((?:[^""]|"""")+)""\.)?""((?:[^""]|"""")+)"")\s*(\(.*\))?\s*\}?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// A HANA procedure hands back its result sets from CALL. In PostgreSQL that is a function returning rows
        /// (SELECT * FROM f(...)); a PostgreSQL procedure keeps CALL.
        /// </summary>
        private string CallToSelect(string sql)
        {
            var m = Call.Match(sql);
            if (!m.Success) return sql;
            string kind;
            using (var look = new NpgsqlCommand("SELECT p.prokind::text FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace"
                + " WHERE p.proname = @name AND (n.nspname = @schema OR @schema = '' AND n.nspname = ANY (current_schemas(false)))"
                + " ORDER BY array_position(current_schemas(false), n.nspname::name) LIMIT 1", _connection.Inner))
            {
                look.Parameters.AddWithValue("name", m.Groups[3].Value.Replace("\"\"", "\""));
                look.Parameters.AddWithValue("schema", m.Groups[2].Success ? m.Groups[2].Value.Replace("\"\"", "\"") : string.Empty);
                kind = look.ExecuteScalar() as string;
            }
            var arguments = m.Groups[4].Success ? m.Groups[4].Value : "()";
            return kind == "f" ? "SELECT * FROM " + m.Groups[1].Value + arguments : "CALL " + m.Groups[1].Value + arguments;
        }

        private IEnumerable<string> ParameterMarkers()
        {
            foreach (HanaParameter p in _parameters)
                if (p.Direction != ParameterDirection.ReturnValue) yield return "?";
        }

        private T Run<T>(Func<NpgsqlCommand, T> run, bool release = true)
        {
            var cmd = Build();
            var guarded = cmd.Transaction != null;
            if (guarded) Exec("SAVEPOINT hana_statement", cmd.Transaction);
            try
            {
                var result = run(cmd);
                if (guarded && release) Exec("RELEASE SAVEPOINT hana_statement", cmd.Transaction);
                return result;
            }
            catch (PostgresException) when (guarded)
            {
                Exec("ROLLBACK TO SAVEPOINT hana_statement", cmd.Transaction);
                throw;
            }
        }

        private void Exec(string sql, NpgsqlTransaction transaction)
        {
            using (var c = new NpgsqlCommand(sql, _connection.Inner, transaction)) c.ExecuteNonQuery();
        }

        public override int ExecuteNonQuery() => Run(c => { using (c) return c.ExecuteNonQuery(); });

        public override object ExecuteScalar() => Run(c => { using (c) return c.ExecuteScalar(); });

        public new HanaDataReader ExecuteReader() => (HanaDataReader)ExecuteDbDataReader(CommandBehavior.Default);

        public new HanaDataReader ExecuteReader(CommandBehavior behavior) => (HanaDataReader)ExecuteDbDataReader(behavior);

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
            => Run(c => new HanaDataReader(c.ExecuteReader(behavior), c), release: false);
    }
}
