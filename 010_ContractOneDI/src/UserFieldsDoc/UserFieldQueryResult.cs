/*
 * Holds the table from running a user-field query and the query text that was executed.
 */
using System.Data;

namespace ContractOne.DI.UserFieldsDoc;

public class UserFieldQueryResult
{
    public DataTable Table { get; set; }
    public string QueryFinal { get; set; }
    /// <summary>
    /// Code and Description are not filled in by the repository's ExecuteQueryBy.
    /// </summary>
    public string Code { get; set; }
    public string Description { get; set; }
}
