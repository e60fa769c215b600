/*
 * Builds query strings for SAP HANA rather than running them. DropColumn, RenameColumn and the
 * procedure and view checks take companyDb, while ExistColumn and GetColumnSize take only the
 * table and the column.
 */
namespace ContractOne.DI.Migration.QueriesFormat.QueriesInterface;

public interface IHanaFormat
{
    string FormatQuery(string query);

    string DropColumn(string companyDb, string tableName, string fieldName);

    string RenameColumn(string companyDb, string tableName, string oldColumnName, string newColumnName);

    string FunctionFormat(string query, string oldFunction, string newFunction);

    string ExistProcedureQuery(string companyDb, string procedureName);

    string ExistViewQuery(string companyDb, string viewName);

    string ExistColumn(string tableName, string columnName);

    string GetColumnSize(string tableName, string columnName);
}
