/*
 * Runs the SQL queries stored for a draft document and returns each result as a DataTable named
 * after its query. The document id placeholder is replaced as plain text, and the result goes to
 * IDataBaseHelperRepository. ExecuteQuery checks each result and wraps any failure in an exception
 * that names the query. ValidateQuery checks that a query's text is present and contains the
 * placeholder, then performs a trial run with id 0.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Helpers;
using Microsoft.Data.SqlClient;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts.Drafts.Services
{
    public class DraftDocumentQueryService : IDraftDocumentQueryService
    {
        private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
        private readonly IDraftDocumentQueryRepository _draftDocumentQueryRepository;

        public DraftDocumentQueryService(IDataBaseHelperRepository dataBaseHelperRepository,
            IDraftDocumentQueryRepository draftDocumentQueryRepository)
        {
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _draftDocumentQueryRepository = draftDocumentQueryRepository;
        }
        public List<DraftDocumentQuery> GetByDraftDocumentId(int draftDocumentId)
        {
            return _draftDocumentQueryRepository.GetByDraftDocumentId(draftDocumentId);
        }

        public IEnumerable<DataTable> GetDataTablesByQueries(int documentId, int draftDocumentId)
        {
            var dataTables = new List<DataTable>();
            // The queries run in the order the repository returns them; a draft with no queries
            // yields an empty sequence.
            var draftQueries = GetByDraftDocumentId(draftDocumentId);
            foreach (var draftQuery in draftQueries)
            {
                var draftDocumentQueryColumn = new DraftDocumentQueryColumn()
                {
                    DocumentId = documentId,
                    Name = draftQuery.Name
                };
                var draftDocumentQueryResult = ExecuteQuery(draftDocumentQueryColumn, draftQuery.Query);
                // Each table takes its query's Name, so the tables can be told apart by name once
                // they are collected.
                draftDocumentQueryResult.Table.TableName = draftDocumentQueryColumn.Name;
                dataTables.Add(draftDocumentQueryResult.Table);
            }
            return dataTables;
        }
        /// <summary>
        /// Same loop as the overload above, but for queries the caller already holds rather than
        /// ones loaded by draft document id.
        /// </summary>
        public IEnumerable<DataTable> GetDataTablesByQueries(int documentId, List<DraftDocumentQuery> draftQueries)
        {
            var dataTables = new List<DataTable>();
            foreach (var draftQuery in draftQueries)
            {
                var draftDocumentQueryColumn = new DraftDocumentQueryColumn()
                {
                    DocumentId = documentId,
                    Name = draftQuery.Name
                };
                var draftDocumentQueryResult = ExecuteQuery(draftDocumentQueryColumn, draftQuery.Query);
                draftDocumentQueryResult.Table.TableName = draftDocumentQueryColumn.Name;
                dataTables.Add(draftDocumentQueryResult.Table);
            }
            return dataTables;
        }
        public void ValidateQuery(string query, string description)
        {
            if (string.IsNullOrEmpty(query))
                throw new Exception("Query não informada".i18n());

            // Contains is case-sensitive, so the placeholder must appear exactly as defined.
            if (!query.Contains(DraftDocumentQueryColumn.QueryColumns.DocumentId))
                throw new Exception("Consulta não possui parâmetro {0}.".i18n(DraftDocumentQueryColumn.QueryColumns.DocumentId));

            var column = new DraftDocumentQueryColumn()
            {
                DocumentId = 0,
                Name = description,
            };
            // The trial really executes the query against the database; its result is discarded,
            // and only its exceptions matter.
            ExecuteQuery(column, query);
        }
        public void ValidQueryResult(DataTable table, string description)
        {
            // A null or DBNull table is treated as an invalid query; an empty table passes.
            if (Verify.IsNullOrDbNull(table))
                throw new Exception("Consulta [{0}] inválida.".i18n(description));
        }
        public IDraftDocumentQueryResult ExecuteQuery(IDraftDocumentQueryColumn queryColumn, string query)
        {
            try
            {
                // Every occurrence of the placeholder is replaced by the id as text, so for id 57
                // each one becomes 57; the value is inserted into the SQL text, not bound as a
                // parameter.
                var queryReplaced = query.Replace(DraftDocumentQueryColumn.QueryColumns.DocumentId, queryColumn.DocumentId.To<string>());
                var dataTable = _dataBaseHelperRepository.ExecuteQuery(queryReplaced);

                // A failure here is thrown inside the try, so the general catch below wraps it
                // again with the query's name.
                ValidQueryResult(dataTable, queryColumn.Name);
                return new DraftDocumentQueryResult()
                {
                    Table = dataTable
                };
            }
            catch (SqlException ex)
            {
                // Both catches build the same message; only the original message text is kept, and
                // the original exception is not attached as the inner one.
                throw new Exception("Ocorreu um erro ao tentar executar a consulta [{0}]. {1}Detalhes:".i18n(queryColumn.Name, Environment.NewLine) + ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception("Ocorreu um erro ao tentar executar a consulta [{0}]. {1}Detalhes:".i18n(queryColumn.Name, Environment.NewLine) + ex.Message);
            }
        }
    }
}
