/*
 * Lookup record pairing a line source ID with its description.
 */
namespace ContractOne.Domain.Contracts.LineSources
{
    public class LineSource
    {
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
