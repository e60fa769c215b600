/*
 * Thin service that checks a project code by delegating to the injected repository, which returns
 * the project or null.
 */
using Obberel.DI;

namespace ContractOne.DI.Settings.Projects
{
    public class ProjectService : IProjectService
    {
        private IProjectRepository _repository;

        public ProjectService(IProjectRepository repository)
        {
            _repository = repository;
        }

        public ProjectAdapter ExistProject(string prjCode)
        {
            return _repository.ExistProject(prjCode);
        }
    }
}
