/*
 * Exposes user field column values as a dictionary keyed by name.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public interface IUserFieldDColumn
{
    Dictionary<string, object> UserFieldColumns { get; set; }
}
