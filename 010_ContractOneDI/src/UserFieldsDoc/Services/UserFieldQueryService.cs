/*
 * Coordinates saving and testing of UserFieldQuery records. Save picks Add, Update or Delete from
 * the record's state. Add and Update first run TestQuery, which validates the fields and runs the
 * SQL once, so a query that fails or returns the wrong CODE column is never stored. ExecuteQuery
 * runs the query through the repository and checks the shape of the result.
 */
using System;
using System.Data;
using System.Data.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using Obberel.DI;

namespace ContractOne.DI.UserFieldsDoc.Services;

public class UserFieldQueryService : IUserFieldQueryService
{
    private IUserFieldQueryRepository _repository;

    public UserFieldQueryService(IUserFieldQueryRepository repository)
    {
        _repository = repository;
    }
    
    #region GET
    public UserFieldQuery GetUserFieldQuery(int id)
    {
        return _repository.GetUserFieldQuery(id);
    }
    #endregion

    public void Save(UserFieldQuery userFieldQuery)
    {
        // A null record is ignored silently, and so is any state other than INSERT, UPDATE or
        // DELETE.
        if (userFieldQuery == null)
            return;

        if (userFieldQuery.IsEqualStateRecord(eState.INSERT))
            Add(userFieldQuery);
        else if (userFieldQuery.IsEqualStateRecord(eState.UPDATE))
            Update(userFieldQuery);
        else if (userFieldQuery.IsEqualStateRecord(eState.DELETE))
            Delete(userFieldQuery);
    }
	
    public void Add(UserFieldQuery userFieldQuery)
    {
        // The query is executed against the database here, before the record is persisted.
        TestQuery(userFieldQuery);
        _repository.Add(userFieldQuery);
    }

    public void Update(UserFieldQuery userFieldQuery)
    {
        TestQuery(userFieldQuery);
        _repository.Update(userFieldQuery);
    }

    public void Delete(UserFieldQuery userFieldQuery)
    {
        // Deletion skips TestQuery, so a record whose query no longer runs can still be removed.
        _repository.Delete(userFieldQuery);
    }

    #region [ QUERY ]
    public void TestQuery(UserFieldQuery userFieldQuery)
    {
        userFieldQuery.Validate();
        ExecuteQuery(userFieldQuery);
    }

    /// <summary>
    /// Reads only the first row and throws with the query description when its CODE cell is DBNull.
    /// </summary>
    public void ValidQueryRows(DataTable table, string queryDescription)
    {
        if (decimal.Zero.Equals(table.Rows.Count))
            return;
			
        var row = table.Rows[0];
        if (DBNull.Value.Equals(row[UserFieldQueryColumn.QueryResultColumns.Code]))
            throw new Exception("Não foi encontrada a coluna [{0}] no retorno da consulta [{1}]".i18n(UserFieldQueryColumn.QueryResultColumns.Code, queryDescription));
    }

    public UserFieldQueryResult ExecuteQuery(UserFieldQuery userFieldQuery)
    {
        string description = userFieldQuery.Description;
			
        UserFieldQueryResult userFieldQueryResult = _repository.ExecuteQueryBy(userFieldQuery);

        DataTable table = userFieldQueryResult.Table;
        // A numeric return type requires the CODE column to be typed Int32; anything else requires
        // string. For example, a query whose CODE comes back as Int64 fails for a numeric return
        // type.
        var valueType = userFieldQuery.IsReturnTypeNumber() ? typeof(int) : typeof(string);
	
        // The null table check comes first so that the column lookups below do not run on a
        // missing table.
        if (table.IsNullOrDbNull())
            throw new Exception("Consulta [{0}] inválida.".i18n(description));
		
        // The column lookup by name is case-insensitive in DataColumnCollection unless two columns
        // differ only by case.
        if (table.Columns[UserFieldQueryColumn.QueryResultColumns.Code] == null)
            throw new Exception("Não foi encontrada a coluna [{0}] no retorno da consulta [{1}].".i18n(UserFieldQueryColumn.QueryResultColumns.Code, description));
		
        if (table.Columns[UserFieldQueryColumn.QueryResultColumns.Code].DataType != valueType)
            throw new Exception("A coluna [{0}] deve retornar valor inteiro.".i18n(UserFieldQueryColumn.QueryResultColumns.Code));

        return userFieldQueryResult;
    }
    #endregion
}
