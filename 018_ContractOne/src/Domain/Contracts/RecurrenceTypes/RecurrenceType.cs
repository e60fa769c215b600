/*
 * Lookup record pairing a recurrence type ID with its description.
 */
namespace ContractOne.Domain.Contracts.RecurrenceTypes
{
    public class RecurrenceType
    {
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
