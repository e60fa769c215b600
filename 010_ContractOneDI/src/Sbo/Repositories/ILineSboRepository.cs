/*
 * Declares a bool check taking an SAP Documents instance.
 */
using SAPbobsCOM;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface ILineSboRepository
    {
        bool ExistDevolution(Documents document);
    }
}
