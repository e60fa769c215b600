/*
 * Declares user table management: checking, adding and deleting tables, plus saving, updating,
 * deleting or reading rows by code, with columns passed as name/value pairs.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public interface ITableUserRepository
{
    bool TableExists(string tableName);

    void AddTable(UserTable userField);

    void DeleteTable(string tableName);

    void SaveUserTableData(string tableName, List<KeyValuePair<string, object>> tableData);

    void UpdateUserTableData(string tableName, string code, List<KeyValuePair<string, object>> tableData);

    void DeleteUserTableData(string tableName, string code);

    object GetByCode(string tableName, string code);
}
