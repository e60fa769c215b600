/*
 * Gets a Usage by its integer SAP usage id, or checks whether that id exists.
 */
using Obberel.DI.B1.Usages;

namespace ContractOne.DI.Sbo.Usages
{
    public interface IUsageService
    {
        Usage GetUsage(int sapUseId);
        bool ExistUsageId(int sapUseId);
    }
}
