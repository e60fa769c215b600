/*
 * Single-method contract that returns the server's current date as a DateTime.
 */
namespace ContractOne.Domain.Common;

public interface IServerDate
{
    DateTime GetServerDate();
}
