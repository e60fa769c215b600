/*
 * Records a log entry for a source object. The factory builds the log with the connected user's
 * name, the required log fields are checked, and only then is the log handed to the repository. A
 * missing or invalid field throws a specific domain exception before Add is reached.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.BaseLogEntities.Enums;
using ContractOne.Domain.BaseLogEntities.Exceptions;
using System;

namespace ContractOne.Domain.BaseLogEntities.Services
{
    public sealed class BaseLogEntityService : IBaseLogEntityService
    {
        public BaseLogEntityService(
            IBaseLogEntityRepository baseLogEntityRepository,
            IBaseLogEntityFactory baseLogEntityFactory,
            IConnectedUser connectedUser)
        {
            _baseLogEntityRepository = baseLogEntityRepository;
            _baseLogEntityFactory = baseLogEntityFactory;
            _connectedUser = connectedUser;
        }

        private readonly IBaseLogEntityRepository _baseLogEntityRepository;

        private readonly IBaseLogEntityFactory _baseLogEntityFactory;

        private readonly IConnectedUser _connectedUser;

        public void Add<TLog, TSource>(TSource source, BaseLogEntityAction baseLogEntityAction = BaseLogEntityAction.CreatedOrUpdated)
            where TLog : class, IBaseLogEntity, new()
            where TSource : class
        {
            var log = _baseLogEntityFactory.CreateLog<TLog, TSource>(source, _connectedUser.UserName, baseLogEntityAction);

            // Validation runs after the factory, so it checks the final stamped values, including
            // a blank name coming from the connected user.
            ValidateBaseLogFields(log);

            _baseLogEntityRepository.Add(log);
        }

        /// <summary>
        /// The checks run in a fixed order and throw on the first failure: base id, instance, user
        /// name, add date, then machine. For example, a log missing both base id and user name
        /// reports only InvalidBaseIdLogException.
        /// </summary>
        private static void ValidateBaseLogFields(IBaseLogEntity log)
        {
            if (string.IsNullOrWhiteSpace(log.BaseIdLog))
                throw new InvalidBaseIdLogException();

            if (log.InstanceLog <= 0)
                throw new InvalidInstanceLogException();

            if (string.IsNullOrWhiteSpace(log.UserNameLog))
                throw new InvalidUserNameLogException();

            // default(DateTime) is DateTime.MinValue, so an unset date and a server date source
            // returning MinValue are both rejected.
            if (log.DateAddLog == default(DateTime))
                throw new InvalidDateAddLogException();

            if (string.IsNullOrWhiteSpace(log.MachineLog))
                throw new InvalidMachineLogException();
        }
    }
}
