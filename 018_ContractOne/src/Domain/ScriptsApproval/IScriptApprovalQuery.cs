/*
 * Declares getting a script model and building the full script for a DocumentTemp.
 */
using ContractOne.Domain.ScriptsApproval.DocumentsTemp;

namespace ContractOne.Domain.ScriptsApproval;

public interface IScriptApprovalQuery
{
    string GetScriptModel();

    string GetFullScript(DocumentTemp docTemp, string script);
}
