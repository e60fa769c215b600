/*
 * Pairs a numeric ID with a text Description as plain lookup data.
 */
namespace ContractOne.Domain.Measurements
{
    public class MeasurementStatus
    {
        public int ID { get; set; }
        public string Description { get; set; }
    }
}
