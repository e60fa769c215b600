/*
 * Wraps a DataTable as the result type of a draft document query.
 */
using System.Data;
using ContractOne.DI.Contracts.Drafts.Interfaces;

namespace ContractOne.DI.Contracts.Drafts;

public class DraftDocumentQueryResult : IDraftDocumentQueryResult
{
    public DataTable Table { get; set; }
}
