/*
 * Form-bound user name and password posted to the token endpoint. Either value may be null.
 */
using ContractOne.Domain.Exeptions;

namespace ContractOne.Web.Models
{
    public class LoginRequest
    {
        public string? UserName { get; set; }
        public string? Password { get; set; }


        public LoginRequest() { }
    }
}
