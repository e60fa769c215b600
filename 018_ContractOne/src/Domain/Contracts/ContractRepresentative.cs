/*
 * Holds a business partner's card code and name as a representative on a contract, with Main as an
 * integer flag. Validate returns an Exceptions collection, following the pattern ContractLine
 * uses.
 */
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Contracts
{
    public class ContractRepresentative
    {
        public int Id { get; set; }
        public int ContractId { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public int Main { get; set; }

        public Exeptions.Exceptions Validate()
        {
            Exeptions.Exceptions exceptions = new Exeptions.Exceptions();
            return exceptions;
        }
    }
}
