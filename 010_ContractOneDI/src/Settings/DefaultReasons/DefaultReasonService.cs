/*
 * Performs the lifecycle operations on default reasons through the injected repository. Add and
 * Update reject null and invalid reasons. Update and Remove also refuse a reason that is already
 * linked to a document of its place. After a successful save, the reason's StateRecord is reset to
 * Unchanged, and before removal it is set to Deleted.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Settings.DefaultReasons
{
    public class DefaultReasonService : IDefaultReasonService
    {
        private readonly IDefaultReasonRepository _defaultReasonRepository;

        public DefaultReasonService(IDefaultReasonRepository defaultReasonRepository)
        {
            _defaultReasonRepository = defaultReasonRepository;
        }

        /// <summary>
        /// Unlike the repository, this never returns null. A missing id becomes an exception that
        /// names the id.
        /// </summary>
        public DefaultReason Get(int id)
        {
            var defaultReason = _defaultReasonRepository.Get(id);
            if (null == defaultReason) throw new Exception("Motivo padrão com código [{0}] não encontrado.".i18n(id));

            return defaultReason;
        }

        public List<DefaultReason> Get(List<DefaultReasonPlaceEnum> places)
        {
            return _defaultReasonRepository.Get(places);
        }

        public TableQuery GetDefaultReasonsQuery(List<DefaultReasonPlaceEnum> places)
        {
            return _defaultReasonRepository.GetDefaultReasonsQuery(places);
        }

        public List<DefaultReason> All()
        {
            return _defaultReasonRepository.All();
        }

        /// <summary>
        /// Runs the null check before Validate, since Validate would otherwise dereference a null.
        /// The state is marked Unchanged only after the repository call returns.
        /// </summary>
        public void Add(DefaultReason defaultReason)
        {
            ValidIfNull(defaultReason);
            defaultReason.Validate();

            _defaultReasonRepository.Add(defaultReason);
            defaultReason.StateRecord = Obberel.DI.eState.Unchanged;
        }

        public void Update(DefaultReason defaultReason)
        {
            ValidIfNull(defaultReason);
            defaultReason.Validate();
            // The link check uses the incoming Id and PlaceEnum, so it looks for documents under
            // the place being saved.
            ValidIfCanUpdateOrCancel(defaultReason);

            _defaultReasonRepository.Update(defaultReason);
            defaultReason.StateRecord = Obberel.DI.eState.Unchanged;
        }

        public void Remove(int id)
        {
            // Loads the stored copy through Get, so a missing id throws before any link check. The
            // link test uses the stored place.
            var defaultReasonInDb = Get(id);
            ValidIfCanUpdateOrCancel(defaultReasonInDb);

            defaultReasonInDb.StateRecord = Obberel.DI.eState.Deleted;
            _defaultReasonRepository.Remove(defaultReasonInDb);
        }

        /// <summary>
        /// Sends each place to its own repository existence query. None, or any value outside the
        /// three handled places, throws instead of returning false.
        /// </summary>
        public bool ExistDocumentLinked(int defaultReasonId, DefaultReasonPlaceEnum place)
        {
            switch (place)
            {
                case DefaultReasonPlaceEnum.MeasurementCancel:      return _defaultReasonRepository.ExistMeasurementWithDefaultReason(defaultReasonId);
                case DefaultReasonPlaceEnum.DisagreementCreate:     return _defaultReasonRepository.ExistDisagreementWithDefaultReason(defaultReasonId);
                case DefaultReasonPlaceEnum.DiscountContractInstallments: return _defaultReasonRepository.ExistInstallmentWithDefaultReason(defaultReasonId);
                case DefaultReasonPlaceEnum.None:
                default: throw new Exception("Local não informado no motivo padrão.".i18n());
            }
        }

        public void ValidIfCanUpdateOrCancel(DefaultReason defaultReason)
        {
            if (ExistDocumentLinked(defaultReason.Id, defaultReason.PlaceEnum))
                throw new Exception("Motivo padrão possui vínculo com medição/distrato.".i18n());
        }

        public void ValidIfNull(DefaultReason defaultReason)
        {
            if (null == defaultReason) throw new Exception("Motivo padrão inválido.".i18n());
        }
    }
}
