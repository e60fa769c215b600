/*
 * Returns the ProjectAdapter for a project code instead of a bool.
 */
namespace ContractOne.DI.Settings.Projects
{
    public interface IProjectService
    {
        ProjectAdapter ExistProject(string prjCode);
    }
}
