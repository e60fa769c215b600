/*
 * Carries an optional host and port pair; either may be null.
 */
namespace ContractOne.Shared.Web.Admin.Requests
{
    public class TestServiceHostDto
    {
        public string? Host { get; set; }
        public int? Port { get; set; }
    }
}
