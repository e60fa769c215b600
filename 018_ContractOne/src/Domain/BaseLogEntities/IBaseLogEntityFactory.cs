/*
 * Declares a factory building a TLog log entity from a source object and a user name; the action
 * defaults to CreatedOrUpdated.
 */
using ContractOne.Domain.BaseLogEntities.Enums;

namespace ContractOne.Domain.BaseLogEntities;

public interface IBaseLogEntityFactory
{
    TLog CreateLog<TLog, TSource>(TSource source, string userName,
        BaseLogEntityAction baseLogEntityAction = BaseLogEntityAction.CreatedOrUpdated)
        where TLog : class, IBaseLogEntity, new();
}
