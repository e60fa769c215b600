/*
 * Lookup record pairing a readjustment value type ID with its description.
 */
namespace ContractOne.Domain.Contracts.Readjustments
{
    public class ReadjustmentValueType
    {

        public int ID { get; set; }

        public string Description { get; set; }

    }
}
