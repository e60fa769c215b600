/*
 * Declares loading a Usage and checking its existence by int id.
 */
using Obberel.DI.B1.Usages;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IUsageRepository
    {
        Usage GetUsage(int sapUseId);
        bool ExistUsageId(int sapUseId);
    }
}
