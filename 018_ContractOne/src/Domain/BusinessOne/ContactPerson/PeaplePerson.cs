/*
 * Plain data holder linking a contact code and a name to a card code.
 */
namespace ContractOne.Domain.BusinessOne.ContactPerson
{
    public class PeaplePerson
    {
        public int CntctCode { get; set; }
        public string CardCode { get; set; }
        public string Name { get; set; }
    }
}
