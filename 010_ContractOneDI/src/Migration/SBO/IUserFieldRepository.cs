/*
 * User field operations on SBO tables. ColumnExists and ColumnExistsCaseSensitive are separate
 * checks, and GetFieldName returns a name string for a table and field.
 */
namespace ContractOne.DI.Migration.SBO;

public interface IUserFieldRepository
{
    bool ColumnExistsCaseSensitive(string tableName, string fieldName);

    bool ColumnExists(string tableName, string userFieldName);

    string GetFieldName(string tableName, string fieldName);

    void Add(UserField userField, SAPbobsCOM.Company company);

    void Delete(UserField userField);

    void Update(UserField userField);
}
