/*
 * Declares running a query that returns user field columns as name/value pairs.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public interface IUserFieldDLinkedTableRepository
{
    Dictionary<string, object> GetUserFieldColumns(string query);
}
