/*
 * Pages projects for listing and saves or removes lists of projects keyed by PrjCode, using the
 * work plan repository to block deletions. Paging sends the request to a plain or a filtered
 * repository query, depending on whether a filter string was given. Saving validates the whole
 * list before writing anything, then looks up each project to decide between add and update.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Services.Projects;
using System;
using System.Collections.Generic;

namespace ContractOne.Business.ProjectsService
{
    public class ProjectService : IProjectService
    {


        private IProjectRepository _projectRepository;
        private Domain.WorkPlans.IWorkPlanRepository _workPlanRepository;
        public ProjectService(IProjectRepository projectRepository, Domain.WorkPlans.IWorkPlanRepository workPlanRepository)
        {
            _projectRepository = projectRepository;
            _workPlanRepository = workPlanRepository;
        }

        public List<Project> GetPaginateProjects(string like, int skip, int take)
        {
            var returning = new List<Project>();

            // Null and empty filters both select the unfiltered query.
            if (string.IsNullOrEmpty(like))
            {
                returning = _projectRepository.GetPaginateProjects(skip, take);
            }
            else
            {
                returning = _projectRepository.GetPaginateProjectsByLike(like, skip, take);
            }
            return returning;
        }

        public void RemoveProjects(List<Project> projects)
        {
            foreach (var p in projects)
            {
                // A project whose code is not stored is skipped without error.
                var project = _projectRepository.GetByKey(p.PrjCode);
                if (project != null)
                {
                    var workPlan = _workPlanRepository.GetByPrjCode(p.PrjCode);
                    // Throwing ends the loop, and no transaction is opened here, so projects
                    // earlier in the list stay removed when a later one has a work plan.
                    if (workPlan != null) throw new Exception(MessageService.Message(MessageSystem.NotRemoveProjectBecauseExistWorkPlan));
                    _projectRepository.Remove(p);
                }
            }
        }

        public void SaveProjects(List<Project> projects)
        {
            // Every project is validated before the loop, so one invalid project stops the save
            // before any project is written.
            projects.ForEach(x => x.Validate());

            foreach (var p in projects)
            {
                var project = _projectRepository.GetByKey(p.PrjCode);
                if (project == null)
                {
                    _projectRepository.Add(p);
                }
                else
                {
                    _projectRepository.Update(p);
                }
            }
        }
    }
}
