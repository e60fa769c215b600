/*
 * Reads user-defined field values for one record. The field list becomes a select query on the
 * given table, key column and id, and the repository runs that query and returns a dictionary.
 */
using System.Collections.Generic;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.Extensions;
using LinqToDB.Common;

namespace ContractOne.Domain.Business_Sbo.UserDataDefinitions;

public class UserFieldDLinkedTableService : IUserFieldDLinkedTableService
{
    private readonly IUserFieldDLinkedTableRepository _userFieldDLinkedTableRepository;

    public UserFieldDLinkedTableService(IUserFieldDLinkedTableRepository userFieldDLinkedTableRepository)
    {
        _userFieldDLinkedTableRepository = userFieldDLinkedTableRepository;
    }

    public Dictionary<string, object> GetUserFieldColumns(List<UserFieldD> userFields, string tableName, string primaryKey, int id)
    {
        // A null or empty field list returns an empty dictionary, and no query is built or run.
        if (userFields.IsNullOrEmpty())
            return new Dictionary<string, object>();
        
        string userFieldsQuery = userFields.BuildSelectQuery(tableName, primaryKey, id);           
        return _userFieldDLinkedTableRepository.GetUserFieldColumns(userFieldsQuery);
    }
}
