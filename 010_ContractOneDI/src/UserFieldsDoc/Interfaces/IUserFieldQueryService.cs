/*
 * Declares operations on user field queries: load one by integer id, save, add, update, delete,
 * test, run one for a result, and check a DataTable's rows against a query description.
 */
using System.Data;

namespace ContractOne.DI.UserFieldsDoc.Interfaces
{
    public interface IUserFieldQueryService
    {
        UserFieldQuery GetUserFieldQuery(int id);
        void Save(UserFieldQuery userFieldQuery);
        void Add(UserFieldQuery userFieldQuery);
        void Update(UserFieldQuery userFieldQuery);
        void Delete(UserFieldQuery userFieldQuery);
        void TestQuery(UserFieldQuery userFieldQuery);
        void ValidQueryRows(DataTable table, string queryDescription);

        UserFieldQueryResult ExecuteQuery(UserFieldQuery userFieldQuery);
    }
}
