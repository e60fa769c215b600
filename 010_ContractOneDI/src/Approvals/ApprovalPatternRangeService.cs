/*
 * Runs and checks the SQL stored in query-based approval ranges. ExecuteQuery with a range puts
 * the document id in place of the placeholder, runs the text through
 * Connection.Instance.SqlServerQuery, and then checks the result column of the first row.
 * GetQueryValue reads that column as the range's outcome. ValidateQuery checks the text and then
 * does a trial run with id 0, so a bad query fails when it is checked.
 */
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Approvals
{
    public class ApprovalPatternRangeService : IApprovalPatternRangeService
    {
        /// <summary>
        /// Index of the row that is read; ValidateQuery also uses it as the document id 0 for its
        /// trial run.
        /// </summary>
        private const int FIRST_ROW = 0;

        public List<ApprovalRangeType> GetTypes()
        {
            return DBContractOne.GetAll<ApprovalRangeType>();
        }

        /// <summary>
        /// ValidQueryResult accepts an empty table, and a query that returns no row for the
        /// document gives 0, as a query whose result is 0 does.
        /// </summary>
        public int GetQueryValue(ApprovalPatternRangeQueryColumn queryColumn, ApprovalPatternRange range)
        {
            var table = this.ExecuteQuery(queryColumn, range).Table;
            // A query that returns no row for the document gives 0.
            if (table.Rows.Count <= 0)
                return 0;
            var row = table.Rows[FIRST_ROW];

            // ValidQueryResult has already required this value to be an int of 0 or 1.
            return row[ApprovalPatternRangeQueryColumn.QueryResultColumns.Result].To<int>();
        }

        public void ValidateQuery(ApprovalPatternRange range)
        {
            // Value ranges have no query, so there is nothing to check.
            if (!range.ApprovalByQuery)
                return;

            if (string.IsNullOrEmpty(range.Query))
                throw new Exception(LanguageExtension.i18n("Query não informada"));

            // Both checks are plain substring tests on the text; the trial run and
            // ValidQueryResult then check the column that is actually returned.
            if (!range.Query.Contains(ApprovalPatternRangeQueryColumn.QueryColumns.DocumentId))
                throw new Exception(LanguageExtension.i18n("Consulta não possui parâmetro {0}.", ApprovalPatternRangeQueryColumn.QueryColumns.DocumentId));

            if (!range.Query.Contains(ApprovalPatternRangeQueryColumn.QueryResultColumns.Result))
                throw new Exception(LanguageExtension.i18n("Não foi encontrada a coluna [{0}] no retorno da consulta para aprovação.", ApprovalPatternRangeQueryColumn.QueryResultColumns.Result));

            var queryColumn = new ApprovalPatternRangeQueryColumn()
            {
                DocumentId = FIRST_ROW
            };

            // The result is discarded; only the exceptions from SQL or from ValidQueryResult
            // matter here.
            this.ExecuteQuery(queryColumn, range);
        }

        public ApprovalPatternRangeQueryResult ExecuteQuery(ApprovalPatternRangeQueryColumn queryColumn, ApprovalPatternRange range)
        {
            var result = this.ExecuteQuery(queryColumn, range.Query);

            this.ValidQueryResult(result.Table);

            return result;
        }

        public void ValidQueryResult(DataTable table)
        {
            // An empty table is accepted, and only the first row is checked; any further rows are
            // ignored.
            if (table.Rows.Count <= 0)
                return;

            var row = table.Rows[FIRST_ROW];

            if (Verify.IsNullOrDbNull(table))
                throw new Exception(LanguageExtension.i18n("Consulta para aprovação inválida."));

            if (table.Columns[ApprovalPatternRangeQueryColumn.QueryResultColumns.Result] == null || row[ApprovalPatternRangeQueryColumn.QueryResultColumns.Result].Equals(DBNull.Value))
                throw new Exception(LanguageExtension.i18n("Não foi encontrada a coluna [{0}] no retorno da consulta para aprovação.", ApprovalPatternRangeQueryColumn.QueryResultColumns.Result));

            // The column type must be exactly int, so a result column of another numeric type
            // fails here even when its value is 1.
            if (table.Columns[ApprovalPatternRangeQueryColumn.QueryResultColumns.Result].DataType != typeof(int))
                throw new Exception(LanguageExtension.i18n("A coluna [{0}] deve retornar valor numérico.", ApprovalPatternRangeQueryColumn.QueryResultColumns.Result));

            if (row.Field<int>(ApprovalPatternRangeQueryColumn.QueryResultColumns.Result) != 0 && row.Field<int>(ApprovalPatternRangeQueryColumn.QueryResultColumns.Result) != 1)
                throw new Exception(LanguageExtension.i18n("O resultado da consulta deve ser 0 (zero) ou 1 (um)."));
        }

        public ApprovalPatternRangeQueryResult ExecuteQuery(ApprovalPatternRangeQueryColumn queryColumn, string query)
        {
            try
            {
                // Plain text substitution: "WHERE Id = @documentId" with DocumentId 42 becomes
                // "WHERE Id = 42", and that substituted text is kept in QueryFinal.
                string query2 = query.Replace(ApprovalPatternRangeQueryColumn.QueryColumns.DocumentId, queryColumn.DocumentId.To<string>());
                var table = Connection.Instance.SqlServerQuery(query2, null);

                return new ApprovalPatternRangeQueryResult
                {
                    Table = table,
                    QueryFinal = query2
                };
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Only SqlException is wrapped, into a message of a localized prefix, a new line
                // and the server's message; other exceptions pass through unchanged.
                throw new Exception($"{LanguageExtension.i18n("Ocorreu um erro ao tentar executar a consulta. {0}Detalhes:", Environment.NewLine)}{e.Message}");
            }
        }
    }
}
