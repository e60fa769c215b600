/*
 * SAP users: one by user code, all users, or only the active ones.
 */
namespace ContractOne.Domain.Sbo.Users;

public interface IUserSboRepository
{
    UserSbo? GetByKey(string userCode);

    List<UserSbo> GetAll();

    List<UserSbo> GetActiveUsers();
}
