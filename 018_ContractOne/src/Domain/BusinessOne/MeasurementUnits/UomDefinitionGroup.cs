/*
 * Holds one line of a unit group definition and checks its key fields.
 */
namespace ContractOne.Domain.BusinessOne.MeasurementUnits
{
    public class UomDefinitionGroup
    {
        public string UgpEntry { get; set; } 
        public int UomEntry { get; set; } 
        public int AltQty { get; set; }
        public int BaseQty { get; set; }
        public int LogInstanc { get; set; }
        public int LineNum { get; set; }
        public int WghtFactor { get; set; }
        public int UdfFactor { get; set; }

        public void Validate()
        {
            // UgpEntry is a string here but an int on MeasurementUnitGroup, so moving it between
            // the two types needs a conversion.
            Validation.AssertIsNotNullOrEmpty(UgpEntry, MessageSystem.GroupInvalidAlternativeUnity);
            // The remaining checks pass int values to the same assertion, each with its own
            // message. LineNum, LogInstanc and the factor fields are not checked.
            Validation.AssertIsNotNullOrEmpty(AltQty, MessageSystem.GroupInvalidQuantityAlternative);
            Validation.AssertIsNotNullOrEmpty(UomEntry, MessageSystem.GroupInvalidBaseUnity);
            Validation.AssertIsNotNullOrEmpty(BaseQty, MessageSystem.GroupInvalidQuantityBaseUnity);
        }
    }
}
