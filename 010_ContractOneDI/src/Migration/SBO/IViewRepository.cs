/*
 * Creates a named view from a view string, or checks whether it exists.
 */
namespace ContractOne.DI.Migration.SBO;

public interface IViewRepository
{
    void Create(string viewName, string view);

    bool Exist(string viewName);
}
