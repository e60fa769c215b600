/*
 * Declares storage for UserFieldQuery records, with get by id, add, update and delete, and running
 * a query to get a UserFieldQueryResult.
 */
namespace ContractOne.DI.UserFieldsDoc.Interfaces
{
    public interface IUserFieldQueryRepository
    {
        UserFieldQuery GetUserFieldQuery(int id);
        void Add(UserFieldQuery userFieldQuery);
        void Update(UserFieldQuery userFieldQuery);
        void Delete(UserFieldQuery userFieldQuery);
        UserFieldQueryResult ExecuteQueryBy(UserFieldQuery userFieldQuery);
    }
}
