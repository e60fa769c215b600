/*
 * Declares adding and reading UserFieldDHist entries, either singly or per UserFieldD id.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public interface IUserFieldDHistRepository
{
    void Add(UserFieldDHist userFieldDHist);

    UserFieldDHist GetByKey(int id);

    List<UserFieldDHist> GetByUserFieldDId(int userFieldDId);
}
