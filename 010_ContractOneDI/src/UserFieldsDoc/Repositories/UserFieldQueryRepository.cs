/*
 * Persists UserFieldQuery records and runs their stored SQL, returning the resulting table. Add,
 * Update and Delete set the record's StateRecord around the base persistence call. ExecuteQueryBy
 * converts a SqlException into a localized exception.
 */
using System;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using Microsoft.Data.SqlClient;
using Obberel.DI;

namespace ContractOne.DI.UserFieldsDoc.Repositories;

public class UserFieldQueryRepository : IUserFieldQueryRepository
{
    public UserFieldQuery GetUserFieldQuery(int id)
    {
        return DBContractOne.GetByKey<UserFieldQuery>(id, "comando sql");
    }
    
    public void Add(UserFieldQuery userFieldQuery)
    {
        userFieldQuery.Add();
        // Resets the state to NONE after insert, so a later Save does not insert the same record
        // again.
        userFieldQuery.StateRecord = eState.NONE;
    }

    public void Update(UserFieldQuery userFieldQuery)
    {
        // The state must be UPDATE before Update() is called and is cleared to NONE afterwards.
        userFieldQuery.StateRecord = eState.UPDATE;
        userFieldQuery.Update();
        userFieldQuery.StateRecord = eState.NONE;
    }

    public void Delete(UserFieldQuery userFieldQuery)
    {
        userFieldQuery.StateRecord = eState.DELETE;
        // Unlike Add and Update, the state stays DELETE after removal.
        userFieldQuery.Remove();
    }

    public UserFieldQueryResult ExecuteQueryBy(UserFieldQuery userFieldQuery)
    {
        try
        {
            string query = userFieldQuery.Query;
            // Runs the stored text exactly as saved, with no parameters; QueryFinal in the result
            // is that same text.
            DataTable table = Connection.Instance.SqlServerQuery(query, null);   

            return new UserFieldQueryResult
            {
                Table = table,
                QueryFinal = query
            };
        }
        catch (SqlException ex)
        {
            // Only SqlException is wrapped, with the query id, description, a line break and the
            // driver message; other exceptions propagate unchanged.
            throw new Exception("Ocorreu um erro ao tentar executar a consulta [{0}]-[{1}].{2}Detalhes:".i18n(userFieldQuery.Id, userFieldQuery.Description, Environment.NewLine) + ex.Message);
        }
    }
}
