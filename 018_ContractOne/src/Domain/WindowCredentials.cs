/*
 * Holds a username, password and domain as plain settable strings.
 */
namespace ContractOne.Domain
{
    public class WindowCredentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
    }
}
