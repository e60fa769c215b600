/*
 * Reads and writes document user field definitions in the logged company's database, and runs a
 * caller-supplied query to collect column values by name. The lookups by place and line type build
 * their predicates with UserFieldDFilter, one overload also passing onSap. GetUserFieldColumns
 * skips the mapped entity and works on a raw data reader inside Execute.
 */
using System;
using System.Collections.Generic;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.UserFieldsDoc;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.UserFieldsDoc;

/// <summary>
/// The add-on's user field definitions of documents and lines, in the logged company's database.
/// </summary>
public class UserFieldDRepository : BaseRepository<UserFieldD>, IUserFieldDRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public UserFieldDRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public UserFieldD Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType)
    {
        return GetBy(_loggedCompany.CompanyDb, UserFieldDFilter.GetByPlaceAndDocLineType(place, lineType));
    }

    public List<UserFieldD> GetUserFieldsDBy(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool onSap)
    {
        return GetBy(_loggedCompany.CompanyDb, UserFieldDFilter.GetByPlaceAndDocLineType(place, lineType, onSap));
    }

    public void Add(UserFieldD userFieldD)
    {
        Add(_loggedCompany.CompanyDb, userFieldD);
    }

    public void Update(UserFieldD userFieldD)
    {
        Update(_loggedCompany.CompanyDb, userFieldD);
    }

    /// <summary>
    /// Runs the given query and returns its columns by name: every column appears, even when the
    /// query returns no rows, holding the last non-null value read (or null).
    /// </summary>
    public Dictionary<string, object> GetUserFieldColumns(string query)
    {
        // The dictionary is created outside the lambda and returned from it, so Execute hands back
        // this same instance.
        var userField = new Dictionary<string, object>();

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            using var command = db.CreateCommand();
            command.CommandText = query;

            using var reader = command.ExecuteReader();
            // This first pass over the schema sets every column to null, so a query that returns
            // no rows still yields each name. The ContainsKey check means a repeated column name
            // keeps a single entry.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var columnName = reader.GetName(i);
                if (!userField.ContainsKey(columnName))
                    userField[columnName] = null;
            }

            // Each row overwrites an entry only with a non-null value. With rows
            // {A=1},{A=NULL},{A=3}, A ends as 3; with {A=1},{A=NULL}, A stays 1. DBNull never
            // replaces a value already read.
            while (reader.Read())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    var fieldValue = reader.GetValue(i);
                    if (fieldValue != DBNull.Value)
                        userField[reader.GetName(i)] = fieldValue;
                }
            }

            // The reader and the command are disposed when the lambda ends, after the dictionary
            // has been filled.
            return userField;
        });
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
