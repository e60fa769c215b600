/*
 * Reads and writes projects by code. It returns a Project or a ProjectAdapter per code, lists all
 * projects as a DataTable, and deletes by code alone.
 */
using System.Data;
using SAPbobsCOM;

namespace ContractOne.DI.Settings.Projects
{
    public interface IProjectRepository
    {
        Project GetProject(string projectCode);
        void Add(ProjectAdapter project);
        void Update(ProjectAdapter project);
        void Delete(string projectCode);
        DataTable GetAll();
        ProjectAdapter GetProjectAdapter(string projectCode);
        ProjectAdapter ExistProject(string prjCode);
    }
}
