/*
 * Lookup record pairing a contract status ID with its description.
 */
namespace ContractOne.Domain.Contracts.ContractsStatus
{
    public class ContractStatus
    {
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
