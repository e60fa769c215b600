/*
 * Declares persistence for approval scripts, plus a record count, a test run of a script, and
 * reading model ids from an SQL string.
 */
namespace ContractOne.Domain.ScriptsApproval;

public interface IScriptApprovalRepository
{
    void Add(ScriptApproval scriptApproval);

    void Update(ScriptApproval scriptApproval);

    ScriptApproval GetById(int id);

    List<ScriptApproval> GetAll();

    int Count();

    List<int> GetModelsIds(string strSql);

    void Remove(ScriptApproval scriptApproval);

    void TestScript(ScriptApproval scriptApproval);
}
