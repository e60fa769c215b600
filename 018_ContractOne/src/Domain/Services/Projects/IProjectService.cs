/*
 * Saves and removes Project lists as batches and runs a paged search that takes a like text, a
 * skip offset and a take count.
 */
using ContractOne.Domain.BusinessOne.Projects;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Projects
{
    public interface IProjectService
    {
        void SaveProjects(List<Project> projects);
        void RemoveProjects(List<Project> projects);
        List<Project> GetPaginateProjects(string like, int skip, int take);
    }
}
