/*
 * Builds a new log entity from a source object. The mapping helper first copies the mapped
 * properties, and then the shared log fields are stamped with the source's id, the next instance
 * number for that id, the server date, the given user, the machine name and a deleted flag. The
 * instance number comes from the repository's last log for the same base id, so instances count up
 * per source record. The factory only creates the object and leaves saving to the caller.
 */
using ContractOne.Domain.BaseLogEntities.Enums;
using ContractOne.Domain.Common;
using System;

namespace ContractOne.Domain.BaseLogEntities.Services
{
    public sealed class BaseLogEntityFactory : IBaseLogEntityFactory
    {
        public BaseLogEntityFactory(
            IBaseLogEntityRepository baseLogEntityRepository,
            IBaseLogEntityMappingHelper baseLogEntityMappingHelper,
            IServerDate serverDate)
        {
            _baseLogEntityRepository = baseLogEntityRepository;
            _baseLogEntityMappingHelper = baseLogEntityMappingHelper;
            _serverDate = serverDate;
        }

        private readonly IBaseLogEntityRepository _baseLogEntityRepository;

        private readonly IBaseLogEntityMappingHelper _baseLogEntityMappingHelper;

        private readonly IServerDate _serverDate;

        public TLog CreateLog<TLog, TSource>(TSource source, string userName, BaseLogEntityAction baseLogEntityAction = BaseLogEntityAction.CreatedOrUpdated) where TLog : class, IBaseLogEntity, new()
        {
            var log = new TLog();

            // The copy runs before FillBaseLogFields, so any log field the mapping happens to set
            // is overwritten by the stamped values.
            _baseLogEntityMappingHelper.CopyMappedProperties(source, log);

            FillBaseLogFields(log, source, userName, baseLogEntityAction);

            return log;
        }

        private void FillBaseLogFields<TLog, TSource>(TLog log, TSource source, string userName, BaseLogEntityAction baseLogEntityAction)
            where TLog : class, IBaseLogEntity
        {
            var baseId = _baseLogEntityMappingHelper.GetBaseIdFromEntity(source);

            log.BaseIdLog = baseId;
            // Example: if the last stored log for this base id has InstanceLog 3, the new log gets
            // 4; if none exists, it gets 1.
            log.InstanceLog = GetNextSeqInstanceLog<TLog>(baseId);
            log.DateAddLog = _serverDate.GetServerDate();
            log.UserNameLog = userName;
            log.MachineLog = Environment.MachineName;
            // Only the Removed action marks the log as deleted; the default CreatedOrUpdated
            // leaves the flag false.
            log.WasDeletedLog = baseLogEntityAction == BaseLogEntityAction.Removed;
        }

        private int GetNextSeqInstanceLog<TLog>(string baseId)
            where TLog : class, IBaseLogEntity
        {
            var lastInstance = _baseLogEntityRepository.GetLastInstanceLog<TLog>(baseId);
            if (lastInstance == null)
                return 1;

            return lastInstance.InstanceLog + 1;
        }
    }
}
