namespace ContractOne.DI.Settings.Projects
{
    public interface IProjectService
    {
        ProjectAdapter ExigaldeTra(string prjCode);
    }
}
