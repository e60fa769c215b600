/*
 * Provides CRUD and bulk removal for ScriptApproval records, GetScriptModel returning a string,
 * and TestScriptApproval, which takes one approval and returns nothing.
 */
using ContractOne.Domain.ScriptsApproval;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.ScriptsApproval
{
    public interface IScriptApprovalService
    {
        void Add(ScriptApproval scriptApproval);
        void Update(ScriptApproval scriptApproval);
        void Remove(ScriptApproval scriptApproval);
        ScriptApproval GetById(int id);
        List<ScriptApproval> GetAll();
        void RemoveRange(List<ScriptApproval> scriptApprovals);

        string GetScriptModel();

        void TestScriptApproval(ScriptApproval scriptApprovals);

    }
}
