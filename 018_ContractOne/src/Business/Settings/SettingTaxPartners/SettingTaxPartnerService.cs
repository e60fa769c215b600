/*
 * Keeps the stored SettingTaxPartner records in step with a list the caller sends, and reports
 * each outcome as a message rather than through return values or exceptions. Add, Update and
 * Delete check their input (null, the entity's Validate, Id existence, a repeated WtCode) before
 * calling the repository. They turn repository exceptions into error messages. All of them write
 * into one ContractOneResultResponse made in the constructor, so messages from every call on the
 * same instance pile up. SaveFromList splits the incoming list against the stored rows by Id, runs
 * deletes, then updates, then adds, and returns that collected response.
 */
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.SettingTaxPartners;
using ContractOne.Domain.Services.Settings.SettingTaxPartners;

namespace ContractOne.Business.Settings.SettingTaxPartners
{
    public class SettingTaxPartnerService : ISettingTaxPartnerService
    {
        private ISettingTaxPartnerRepository _settingTaxPartnerRepository;
        /// <summary>
        /// Single message collector for the instance's lifetime; it is never cleared, so a reader
        /// sees the messages of all earlier calls, in order.
        /// </summary>
        private ContractOneResultResponse _contractOneResultResponse;

        public SettingTaxPartnerService(ISettingTaxPartnerRepository settingTaxPartnerRepository)
        {
            _contractOneResultResponse = new ContractOneResultResponse();
            _settingTaxPartnerRepository = settingTaxPartnerRepository;
        }
        /// <summary>
        /// A null argument yields one error with an empty third field and no repository call.
        /// </summary>
        public void Add(SettingTaxPartner settingTaxPartner)
        {
            if (settingTaxPartner == null)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullSettingTaxPartner), ""));
                return;
            }
            // Validate runs before the WtCode check, but its messages are appended after the
            // WtCode error, so a duplicate's error appears first in the response.
            ContractOneResultResponse validate = settingTaxPartner.Validate();
            // A second record with the same WtCode adds an error message to the shared response
            // and stops the insert through the return below.
            bool wtCodeExists = this._settingTaxPartnerRepository.GetAll().Any(c => c.WtCode == settingTaxPartner.WtCode);
            if (wtCodeExists)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.ExistentWtCode), settingTaxPartner.TaxName));
            }
            _contractOneResultResponse.AddRange(validate.result);

            // Add stops on errors from the entity's own Validate and on an existing WtCode.
            if (validate.HasError() || wtCodeExists) return;

            // Repository failures do not propagate; the exception text becomes an error message
            // tagged with the TaxName.
            try
            {
                _settingTaxPartnerRepository.Add(settingTaxPartner);
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Success.ToString(), MessageService.Message(MessageSystem.AddSuccessFull), settingTaxPartner.TaxName));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), ex.Message, settingTaxPartner.TaxName));
            }

        }

        /// <summary>
        /// Delete runs no Validate; only the Id must match a stored record. Example: stored Ids {1,
        /// 2} and an argument with Id 5 give a NoSettingTaxPartner error and no repository call.
        /// </summary>
        public void Delete(SettingTaxPartner settingTaxPartner)
        {
            if (settingTaxPartner == null)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullSettingTaxPartner), ""));
                return;
            }
            var idCheck = !this.GetAll().Any(c => c.Id == settingTaxPartner.Id);
            if (idCheck)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NoSettingTaxPartner), settingTaxPartner.TaxName));
            }
            if (idCheck) return;

            try
            {
                _settingTaxPartnerRepository.Delete(settingTaxPartner);
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), MessageService.Message(MessageSystem.DeletedSuccesFull), settingTaxPartner.TaxName));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), ex.Message, settingTaxPartner.TaxName));
            }
        }

        /// <summary>
        /// Checks the entity's Validate and that its Id is stored; unlike Add it does not look for
        /// a repeated WtCode.
        /// </summary>
        public void Update(SettingTaxPartner settingTaxPartner)
        {
            if (settingTaxPartner == null)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullSettingTaxPartner), ""));
                return;
            }
            ContractOneResultResponse validate = settingTaxPartner.Validate();
            if (!this.GetAll().Any(c => c.Id == settingTaxPartner.Id))
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NoSettingTaxPartner), settingTaxPartner.TaxName));
            }
            _contractOneResultResponse.AddRange(validate.result);

            if (validate.HasError()) return;

            try
            {
                _settingTaxPartnerRepository.Update(settingTaxPartner);
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Success.ToString(), MessageService.Message(MessageSystem.UpdateSuccessFull), settingTaxPartner.TaxName));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), ex.Message, settingTaxPartner.TaxName));
            }
        }

        public List<SettingTaxPartner> GetAll()
        {
            return _settingTaxPartnerRepository.GetAll();
        }

        /// <summary>
        /// Unlike the other members, this throws rather than writing to the response when the
        /// repository returns null.
        /// </summary>
        public SettingTaxPartner GetByKey(int key)
        {
            SettingTaxPartner settingTaxPartner = _settingTaxPartnerRepository.GetByKey(key);

            if (settingTaxPartner == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoSettingTaxPartner));
            }

            return settingTaxPartner;
        }

        /// <summary>
        /// Example: stored Ids {1, 2} and incoming Ids {2, 3} give remove {1}, update {2}, add {3}.
        /// Matching is by Id alone, so several incoming items whose Id is absent from storage all
        /// land in the add list.
        /// </summary>
        public ContractOneResultResponse SaveFromList(List<SettingTaxPartner> settingTaxPartners)
        {
            List<SettingTaxPartner> taxPartnersInDb = GetAll();

            List<SettingTaxPartner> taxPartnersToRemove = taxPartnersInDb
                .Where(unit => !settingTaxPartners.Any(u => u.Id.Equals(unit.Id)))
                .ToList();

            List<SettingTaxPartner> taxPartnersToUpdate = settingTaxPartners
                .Where(unit => taxPartnersInDb.Any(u => u.Id.Equals(unit.Id)))
                .ToList();

            List<SettingTaxPartner> taxPartnersToAdd = settingTaxPartners
                .Where(unit => !taxPartnersInDb.Any(u => u.Id.Equals(unit.Id)))
                .ToList();

            // Deletes run first, and Add queries the repository when it is called, so a WtCode
            // held only by a record removed here stops blocking an incoming record once the
            // repository reflects the delete.
            RemoveTaxPartners(taxPartnersToRemove);
            UpdateTaxPartners(taxPartnersToUpdate);
            AddTaxPartners(taxPartnersToAdd);
            // The returned response also holds messages from any earlier calls on this instance,
            // not only this save.
            return _contractOneResultResponse;
        }

        private void AddTaxPartners(List<SettingTaxPartner> taxPartnersToAdd)
        {
            foreach (var taxPartnerToAdd in taxPartnersToAdd)
            {
                Add(taxPartnerToAdd);
            }
        }

        private void UpdateTaxPartners(List<SettingTaxPartner> taxPartnersToUpdate)
        {
            foreach (var taxPartnerToUpdate in taxPartnersToUpdate)
            {
                Update(taxPartnerToUpdate);
            }
        }

        private void RemoveTaxPartners(List<SettingTaxPartner> taxPartnersToRemove)
        {
            foreach (var taxPartnerToRemove in taxPartnersToRemove)
            {
                Delete(taxPartnerToRemove);
            }
        }

    }
}
