/*
 * Declares reading the column values of the given user fields for one table row, by primary key
 * and id.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public interface IUserFieldDLinkedTableService
{
    Dictionary<string, object> GetUserFieldColumns(List<UserFieldD> userFields, string tableName, string primaryKey, int id);
}
