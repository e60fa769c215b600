/*
 * Holds a unit of measure with its code, name, flags and dimensions. Validate checks that UomCode
 * and UomName are not null or empty and limits UomName to 30 characters. Both empty checks report
 * the same invalid-measure-unit message.
 */
namespace ContractOne.Domain.BusinessOne.MeasurementUnits
{
    public class MeasurementUnit
    {
        public int UomEntry { get; set; }
        public string UomCode { get; set; }
        public string UomName { get; set; }
        public string Locked { get; set; }
        public bool IsRemoved { get; set; }
        public bool IsUpdate { get; set; }
        public string Symbol { get; set; }
        public string Name { get; set; }
        public double Length1 { get; set; }
        public double Width1 { get; set; }
        public double Height1 { get; set; }
        public double Volume { get; set; }
        public int VolUnit { get; set; }
        public double Weight1 { get; set; }

        public void Validate()
        {
            Validation.AssertIsNotNullOrEmpty(UomCode, MessageSystem.InvalidMeasureUnitId);
            Validation.AssertIsNotNullOrEmpty(UomName, MessageSystem.InvalidMeasureUnitId);
            // The length check runs only after the empty checks, so its message is used only when
            // a name is present.
            Validation.AssertLength(UomName, 30, MessageSystem.InvalidLengthMeansureName);
        }
    }
}
