/*
 * Lookup record pairing a numeric ID with its description.
 */
namespace ContractOne.Domain.Contracts.ContractTypes
{
    public class ContractType
    {
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
