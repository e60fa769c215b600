/*
 * Holds the Id, name and password of the connected user, all settable.
 */
namespace ContractOne.Domain.ApplicationContext;

public interface IConnectedUser
{
    int UserId { get; set; }
    string UserName { get; set; }
    string Password { get; set; }
}
