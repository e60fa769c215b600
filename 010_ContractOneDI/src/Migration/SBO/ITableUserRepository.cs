/*
 * Manages SBO user tables. It checks existence, creates a table with a Company, deletes a table,
 * and saves, updates and deletes rows keyed by code, with the data given as name-value pairs.
 * GetByCode returns GeneralData.
 */
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Migration.SBO;

public interface ITableUserRepository
{
    bool TableExists(string tableName);
    void AddTable(UserTable userField, Company company);
    void DeleteTable(string tableName);

    void SaveUserTableData(string tableName, List<KeyValuePair<string, object>> tableData);
    void UpdateUserTableData(string tableName, string code, List<KeyValuePair<string, object>> tableData);
    void DeleteUserTableData(string tableName, string code);

    GeneralData GetByCode(string tableName, string code);

}
