/*
 * Combines an ID and a Description with an integer Quantity.
 */
namespace ContractOne.Domain.Measurements
{
    public class MeasurementStatusViewModel
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public int Quantity { get; set; }
    }
}
