/*
 * Plain data holder for a unit type: an ID and description.
 */
namespace ContractOne.Domain.Security.Settings.UnitMeasures
{
    public class UnitType
    {
        public int ID { get; set; }
        public string Description { get; set; }
    }
}
