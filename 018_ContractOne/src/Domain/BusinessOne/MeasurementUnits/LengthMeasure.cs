/*
 * Holds a length unit's code, names, display strings and decimal size, and Validate checks only
 * that UnitName is not null or empty.
 */
namespace ContractOne.Domain.BusinessOne.MeasurementUnits
{
    public class LengthMeasure
    {
        public int UnitCode { get; set; }
        public string UnitName { get; set; }
        public string UnitDisply { get; set; }
        public string VolDisply { get; set; }
        public decimal SizeInMM { get; set; }
        public string Locked { get; set; }

        public void Validate()
        {
            Validation.AssertIsNotNullOrEmpty(UnitName, MessageSystem.InvalidMeasureUnitId);
        }
    }
}
