/*
 * Declared as an interface despite its name; it has two parameterless setup calls, AddUserTable
 * and AddUdo.
 */
namespace ContractOne.DI.Sbo.UserTableServices
{
    public interface UserTableService
    {
        void AddUserTable();
        void AddUdo();
    }
}
