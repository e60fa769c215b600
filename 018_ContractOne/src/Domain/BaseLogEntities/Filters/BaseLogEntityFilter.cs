/*
 * Builds expression trees over any IBaseLogEntity type, so queries can filter log rows by source
 * id and read only the shared log columns into a BaseLogEntityDto.
 */
using ContractOne.Domain.BaseLogEntities.DTOs;
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.BaseLogEntities.Filters
{
    public static class BaseLogEntityFilter
    {
        public static Expression<Func<T, bool>> GetByBaseIdLog<T>(string baseId) where T : IBaseLogEntity
        {
            // Casting to the interface lets one generic expression read BaseIdLog for any T; the
            // match is exact string equality with baseId.
            return c => ((IBaseLogEntity)c).BaseIdLog == baseId;
        }

        public static Expression<Func<T, BaseLogEntityDto>> SelectLogFields<T>() where T : IBaseLogEntity
        {
            // Projects only the six shared log fields, so callers get the log metadata without the
            // entity's own properties.
            return c => new BaseLogEntityDto
            {
                InstanceLog = ((IBaseLogEntity)c).InstanceLog,
                BaseIdLog = ((IBaseLogEntity)c).BaseIdLog,
                MachineLog = ((IBaseLogEntity)c).MachineLog,
                DateAddLog = ((IBaseLogEntity)c).DateAddLog,
                UserNameLog = ((IBaseLogEntity)c).UserNameLog,
                WasDeletedLog = ((IBaseLogEntity)c).WasDeletedLog,
            };
        }
    }
}
