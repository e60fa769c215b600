/*
 * Returns SQL Server query strings for column, procedure and view work. Unlike the HANA
 * counterpart, only DropColumn takes companyDb, and there is no FormatQuery or FunctionFormat.
 */
namespace ContractOne.DI.Migration.QueriesFormat.QueriesInterface;

public interface ISqlServerFormat
{
    string DropColumn(string companyDb, string tableName, string fieldName);

    string RenameColumn(string tableName, string oldColumnName, string newColumnName);

    string ExistProcedureQuery(string procedureName);

    string ExistViewQuery(string viewName);

    string ExistColumn(string tableName, string columnName);

    string GetColumnSize(string tableName, string columnName);
}
