/*
 * Exposes one lookup: it passes a project code to the project repository and returns that
 * repository's list of center cost codes unchanged.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Services.IRubricaService;
using System.Collections.Generic;

namespace ContractOne.Business.CenterCosts
{
    public class RubricaService : IRubricaService
    {
        private IProjectRepository _projectRepository;
        public RubricaService(IProjectRepository projectRepository)
        {
            _projectRepository = projectRepository;
        }


        /// <summary>
        /// projectCode is not checked here; whatever is given goes straight to the repository.
        /// </summary>
        public List<CenterCostsCode> GetRubricaByProjctBudget(string projectCode)
        {
            return _projectRepository.GetRubricaByProjctBudget(projectCode);
        }
    }
}
