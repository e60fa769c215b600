/*
 * Pairs a contract id with its alternative number, without behavior.
 */
namespace ContractOne.Domain.Contracts
{
    public class LastContractDto
    {
        public int Id { get; set; }

        public string AlternativeNumber { get; set; } 
    }
}
