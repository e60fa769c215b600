/*
 * Runs the queries of draft documents. It loads them by draft document id and turns them into
 * DataTables for one document. It validates a query text and a result table, and runs a single
 * query for a column.
 */
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftDocumentQueryService
    {
        List<DraftDocumentQuery> GetByDraftDocumentId(int draftDocumentId);
        /// <summary>
        /// Two overloads: one looks up the queries by draft document id, the other takes a list
        /// already loaded.
        /// </summary>
        IEnumerable<DataTable> GetDataTablesByQueries(int documentId, int draftDocumentId);
        IEnumerable<DataTable> GetDataTablesByQueries(int documentId, List<DraftDocumentQuery> draftQueries);
        void ValidateQuery(string query, string description);
        void ValidQueryResult(DataTable table, string description);
        /// <summary>
        /// Returns the table wrapped in IDraftDocumentQueryResult rather than a bare DataTable.
        /// </summary>
        IDraftDocumentQueryResult ExecuteQuery(IDraftDocumentQueryColumn queryColumn, string query);
    }
}
