/*
 * Declares the logging entry point: record a source object as TLog, with the action defaulting to
 * CreatedOrUpdated and no user name passed.
 */
using ContractOne.Domain.BaseLogEntities.Enums;

namespace ContractOne.Domain.BaseLogEntities;

public interface IBaseLogEntityService
{
    void Add<TLog, TSource>(TSource source, BaseLogEntityAction baseLogEntityAction = BaseLogEntityAction.CreatedOrUpdated)
        where TLog : class, IBaseLogEntity, new()
        where TSource : class;
}
