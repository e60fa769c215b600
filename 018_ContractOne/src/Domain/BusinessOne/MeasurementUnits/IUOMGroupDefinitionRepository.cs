/*
 * Lists every UomDefinitionGroup, or the list that matches one id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.MeasurementUnits
{
    public interface IUoMGroupDefinitionRepository
    {
        List<UomDefinitionGroup> All();

        List<UomDefinitionGroup> GetIdList(int id);
    }
}
