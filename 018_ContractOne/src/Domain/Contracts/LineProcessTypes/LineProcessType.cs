/*
 * Lookup record pairing a line process type ID with its description.
 */
namespace ContractOne.Domain.Contracts.LineProcessTypes
{
    public class LineProcessType
    {
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
