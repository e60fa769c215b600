/*
 * Pairs an integer ID with a text description; it has no behavior.
 */
namespace ContractOne.Domain.Measurements
{
    public class CalculationType
    {
        
        public int ID { get; set; }
        public string Description{ get; set; }

    }
}
