/*
 * Declares adding, updating and deleting user fields, and checking whether a column exists in a
 * table.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public interface IUserFieldRepository
{
    bool ColumnExists(string tableName, string userFieldName);

    void Add(UserField userField);

    void Delete(UserField userField);

    void Update(UserField userField);
}
