/*
 * Pairs an ID with an integer Quantity and has no behaviour.
 */
namespace ContractOne.Domain.Measurements
{
    public class MeasurementPurchaseStatusViewModel
    {
        public int ID { get; set; }
        public int Quantity { get; set; }
    }
}
