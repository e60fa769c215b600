/*
 * Holds the connected user's id, name and password as settable properties.
 */
using ContractOne.Domain.ApplicationContext;

namespace ContractOne.Infra.Linq2Db.Databases
{
	public class ConnectedUser : IConnectedUser
	{
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
	}
}
