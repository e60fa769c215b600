/*
 * Plain data holder for a county, keyed by AbsId, with its code, country, state and name.
 */
namespace ContractOne.Domain.BusinessOne.Counties
{
    public class County
    {
        public int AbsId { get; set; }
        public string Code { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string Name { get; set; }
    }
}
