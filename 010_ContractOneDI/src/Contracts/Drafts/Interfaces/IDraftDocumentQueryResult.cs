/*
 * Wraps the DataTable produced by a draft query.
 */
using System.Data;


namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftDocumentQueryResult
    {
        DataTable Table { get; set; }
    }
}
