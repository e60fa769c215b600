/*
 * Reads the last log instance for a base key and adds log entities of any IBaseLogEntity type.
 */
using ContractOne.Domain.BaseLogEntities.DTOs;

namespace ContractOne.Domain.BaseLogEntities;

public interface IBaseLogEntityRepository
{
    BaseLogEntityDto GetLastInstanceLog<T>(string baseId) where T : class, IBaseLogEntity;
    void Add<T>(T entity) where T : class, IBaseLogEntity;
}
