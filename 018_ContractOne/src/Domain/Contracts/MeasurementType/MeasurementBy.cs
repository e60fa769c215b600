/*
 * Lookup record pairing a measurement type ID with its description.
 */
namespace ContractOne.Domain.Contracts.MeasurementType

{
    public class MeasurementBy
	{
		
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
