/*
 * Validates script approvals before handing them to a repository, and passes reads, removals and
 * test runs straight through to the repository or a query object. Add and Update call Validate on
 * the entity and throw the returned exceptions object when HasExceptions(false) is true, so an
 * invalid entity never reaches the repository.
 */
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.Services.ScriptsApproval;

namespace ContractOne.Business.ScriptsApproval
{
    public class ScriptApprovalService : IScriptApprovalService
    {
        private IScriptApprovalRepository _scriptApprovalRepository;
        private IScriptApprovalQuery _scriptApprovalQuery;

        public ScriptApprovalService(IScriptApprovalRepository scriptApprovalRepository, IScriptApprovalQuery scriptApprovalQuery)
        {
            _scriptApprovalRepository= scriptApprovalRepository;
            _scriptApprovalQuery= scriptApprovalQuery;
        }

        public void Add(ScriptApproval scriptApproval)
        {
            var exceptions = scriptApproval.Validate();
            // The object returned by Validate is itself thrown, so validation failures reach the
            // caller as an exception and the repository call below is skipped.
            if (exceptions.HasExceptions(false))
            {
                throw exceptions;
            }

            _scriptApprovalRepository.Add(scriptApproval);
        }

        public void Update(ScriptApproval scriptApproval)
        {
            var exceptions = scriptApproval.Validate();
            if (exceptions.HasExceptions(false))
            {
                throw exceptions;
            }

            _scriptApprovalRepository.Update(scriptApproval);
        }

        public ScriptApproval GetById(int id)
        {
            return _scriptApprovalRepository.GetById(id);
        }

        public List<ScriptApproval> GetAll()
        {
            return _scriptApprovalRepository.GetAll();
        }

        public string GetScriptModel()
        {
            return _scriptApprovalQuery.GetScriptModel();
        }

        public void RemoveRange(List<ScriptApproval> scriptApprovals)
        {
            // Each item gets its own repository call. An exception from one item stops the loop,
            // and the items before it stay removed.
            scriptApprovals.ForEach(script =>
            {
                _scriptApprovalRepository.Remove(script);
            });
        }

        public void TestScriptApproval(ScriptApproval scriptApprovals)
        {
            // The process id is set to 0 and the user code to a text of two single-quote
            // characters before the repository test call.
            scriptApprovals.ReplaceProcessId(0)
                .ReplaceUserCode("''");
            _scriptApprovalRepository.TestScript(scriptApprovals);
        }

        public void Remove(ScriptApproval scriptApproval)
        {
            _scriptApprovalRepository.Remove(scriptApproval);
        }

    }
}
