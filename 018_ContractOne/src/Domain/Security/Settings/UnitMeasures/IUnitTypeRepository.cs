/*
 * Declares a single read that lists every UnitType.
 */
namespace ContractOne.Domain.Security.Settings.UnitMeasures;

public interface IUnitTypeRepository
{
    IEnumerable<UnitType> GetAll();
}
