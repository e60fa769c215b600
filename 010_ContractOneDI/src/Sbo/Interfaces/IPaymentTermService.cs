/*
 * Declares a bool existence check for an int payment terms group number.
 */
namespace ContractOne.DI.Sbo.Interfaces
{
    public interface IPaymentTermService
    {
        bool ExistGroupNum(int groupNum);
    }
}
