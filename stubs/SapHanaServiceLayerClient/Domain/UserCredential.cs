// Stand-in for the SapHanaServiceLayerClient library's Domain.UserCredential, written from its callers: the Service Layer login of a company database and user.
namespace SapHanaServiceLayerClient.Domain
{
    public class UserCredential
    {
        public string CompanyDB { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
