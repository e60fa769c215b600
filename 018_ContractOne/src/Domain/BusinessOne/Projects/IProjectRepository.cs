/*
 * Declares Project storage and queries: all or active projects, projects with a work plan, a
 * project's WorkPlan, an Extract for a project code and date range, and one project by code.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Projects
{
    public interface IProjectRepository
    {
        List<Project> All();

        List<Project> GetActiveProjects();

        List<Project> GetAllWithWorkPlan();

        WorkPlan GetWorkPlan(string projectCode);

        Extract GetExtractProject(string prjCode, DateTime dateStart, DateTime dateEnd);

        Project GetByKey(string PrjCode);

        /// <summary>
        /// Returns CenterCostsCode records for a project code, which ties projects to the
        /// cost-center types.
        /// </summary>
        List<CenterCostsCode> GetRubricaByProjctBudget(string projectCode);

        /// <summary>
        /// Both paginated reads take skip and take counts, and the second one also takes a Like
        /// text filter.
        /// </summary>
        List<Project> GetPaginateProjects(int skip, int take);

        List<Project> GetPaginateProjectsByLike(string Like, int skip, int take);

        List<Project> GetAllNotContainsUndertakingUser(string userCode);

        void Add(Project project);
        void Remove(Project project);
        void Update(Project project);

    }
}
