using System;
using System.Data;
using System.Text;
using Obberel.DI.SqlDialects;

namespace Obberel.DI
{
    /// <summary>
    /// Edits the text of a procedure of the company database (the ERP's transaction notification
    /// procedures): finds text in it, adds a variable declaration, and puts a block of code between
    /// two marker lines (or takes it out), then replaces the procedure with the edited text.
    /// </summary>
    public class AlterProcedure
    {
        public struct SpNames
        {
            public static readonly string TransNotification = "SBO_SP_TransactionNotification";
            public static readonly string TransNotice = "SBO_SP_PostTransactionNotice";
        }

        private static bool IsHana => Connection.Instance.IsHana;

        /// <summary>
        /// The procedure's text; empty when it does not exist.
        /// </summary>
        public string GetDefinition(string procName, string companyDb)
        {
            var generator = SqlDialectFactory.Generator;
            var schema = new TableAdapterField("SchemaName", null, DbType.String) { Value = companyDb, ParameterName = generator.ParameterName(0) };
            var name = new TableAdapterField("ProcedureName", null, DbType.String) { Value = procName, ParameterName = generator.ParameterName(1) };
            var sql = IsHana
                ? $"SELECT DEFINITION FROM PROCEDURES WHERE SCHEMA_NAME = {generator.ParameterMarker(0)} AND PROCEDURE_NAME = {generator.ParameterMarker(1)}"
                : $"SELECT OBJECT_DEFINITION(OBJECT_ID(QUOTENAME({generator.ParameterMarker(0)}) + '.dbo.' + QUOTENAME({generator.ParameterMarker(1)})))";
            return Connection.Instance.SqlExecuteScalar<string>(sql, new[] { schema, name }) ?? string.Empty;
        }

        public bool Exists(string procName, string companyDb, string text)
        {
            return GetDefinition(procName, companyDb).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Declares a variable in the procedure, after the declaration of its error message; a
        /// declaration already there is left alone.
        /// </summary>
        public void AddVariablesToHanaProcedure(string procName, string companyDb, string declaration)
        {
            var definition = GetDefinition(procName, companyDb);
            if (definition.IndexOf(declaration, StringComparison.OrdinalIgnoreCase) >= 0)
                return;
            var anchor = definition.IndexOf("error_message", StringComparison.OrdinalIgnoreCase);
            if (anchor < 0)
                throw new Exception($"Declaração de error_message não encontrada em [{procName}].");
            var lineEnd = definition.IndexOf('\n', anchor);
            var line = (IsHana ? "DECLARE " + declaration + ";" : declaration) + Environment.NewLine;
            Replace(procName, companyDb, definition.Insert(lineEnd < 0 ? definition.Length : lineEnd + 1, line));
        }

        /// <summary>
        /// Takes out the markers and everything between them.
        /// </summary>
        public void RemoveCodeProc(string procName, string companyDb, string startText, string endText)
        {
            var definition = GetDefinition(procName, companyDb);
            var start = definition.IndexOf(startText, StringComparison.OrdinalIgnoreCase);
            var end = definition.IndexOf(endText, StringComparison.OrdinalIgnoreCase);
            if (start < 0 || end < start)
                return;
            Replace(procName, companyDb, definition.Remove(start, end + endText.Length - start));
        }

        /// <summary>
        /// Puts the code between the markers before the procedure returns its error values.
        /// </summary>
        public void UpdateProc(string procName, string companyDb, string startText, string endText, StringBuilder code)
        {
            var definition = GetDefinition(procName, companyDb);
            var returnValues = IsHana
                ? definition.LastIndexOf("select :error", StringComparison.OrdinalIgnoreCase)
                : definition.LastIndexOf("select @error", StringComparison.OrdinalIgnoreCase);
            if (returnValues < 0)
                throw new Exception($"Retorno do erro não encontrado em [{procName}].");
            var block = startText + Environment.NewLine + code + Environment.NewLine + endText + Environment.NewLine;
            Replace(procName, companyDb, definition.Insert(returnValues, block));
        }

        /// <summary>
        /// Replaces the procedure with the given text, in the company database.
        /// </summary>
        private void Replace(string procName, string companyDb, string definition)
        {
            var parameter = Connection.Instance.ConnectionParameter;
            var database = parameter.Database;
            parameter.Database = companyDb;
            try
            {
                if (IsHana)
                {
                    Connection.Instance.SqlServerExecute($"DROP PROCEDURE \"{companyDb}\".\"{procName}\"");
                    Connection.Instance.SqlServerExecute(definition);
                }
                else
                {
                    var create = definition.IndexOf("CREATE", StringComparison.OrdinalIgnoreCase);
                    Connection.Instance.SqlServerExecute(definition.Remove(create, "CREATE".Length).Insert(create, "ALTER"));
                }
            }
            finally
            {
                parameter.Database = database;
            }
        }
    }
}
