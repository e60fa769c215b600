/*
 * Lookup record pairing a disagreement type ID with its description.
 */
namespace ContractOne.Domain.Contracts.Disagreements
{
    public class DisagreementContractType
    {
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
