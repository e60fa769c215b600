/*
 * Manages TaxModelUser records through single-record Add, Update and Remove, a list sync
 * (AddFromList) that diffs by Id, and a lookup by company source and usage. Add, Update and Remove
 * validate before touching the repository. Their errors and successes go into one
 * ContractOneResultResponse made in the constructor, which each write method returns. Every call
 * on the same instance therefore adds to, and returns, the same growing collection. A TaxModelUser
 * counts as a duplicate when another record with a different Id has the same SeqCode and SapUseId.
 * When the lookup finds nothing it falls back to an empty model, and throws
 * UsageNotDefineInTaxModelUserException naming the company fetched through ICompanySourceService
 * when isBrCompany is set.
 */
using ContractOne.Domain;
using ContractOne.Domain.Business_Settings.TaxModelUsers.Exceptions;
using ContractOne.Domain.Company;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using ContractOne.Domain.Services.Settings.TaxModelUsers;

namespace ContractOne.Business.Settings.TaxModelUsers
{
    public class TaxModelUserService : ITaxModelUserService
    {
        private ITaxModelUserRepository _taxModelUserRepository;
        private readonly ICompanySourceService _companySourceService;
        /// <summary>
        /// Shared by Add, Update, Remove and AddFromList and never cleared; each returns this same
        /// object rather than a per-call result.
        /// </summary>
        private ContractOneResultResponse _contractOneResultResponse;

        public TaxModelUserService(ITaxModelUserRepository taxModelUserRepository, ICompanySourceService companySourceService)
        {
            _taxModelUserRepository = taxModelUserRepository;
            _companySourceService = companySourceService;
            _contractOneResultResponse = new ContractOneResultResponse();
        }

        public ContractOneResultResponse Add(TaxModelUser taxModelUser)
        {
            if (taxModelUser == null)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullTaxModelUser, new string[] { "" }), ""));
                return _contractOneResultResponse;
            }

            ContractOneResultResponse validate = taxModelUser.validate();

            // The Id inequality lets a record match itself without counting as a duplicate.
            // Example: with stored {Id 4, SeqCode 1, SapUseId 7}, adding {Id 0, SeqCode 1,
            // SapUseId 7} fails, while {Id 4, SeqCode 1, SapUseId 7} passes this check.
            if (this._taxModelUserRepository.GetAll().Any(c => c.SeqCode == taxModelUser.SeqCode && c.SapUseId == taxModelUser.SapUseId && c.Id != taxModelUser.Id))
                validate.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.ExistentTaxModelUser, new string[] { $"{taxModelUser.SeqCode.ToString()}" }), taxModelUser.SapUsageDescription));


            // Every message from validate is merged once there is at least one; whether to stop is
            // then decided by HasError alone.
            if (validate.result.Count() > 0)
                _contractOneResultResponse.AddRange(validate.result);

            try
            {
                if (validate.HasError())
                    return _contractOneResultResponse;

                _taxModelUserRepository.Add(taxModelUser);
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), MessageService.Message(MessageSystem.UpdateSuccessFull, new string[] { $"{taxModelUser.SeqCode.ToString()}" }), taxModelUser.SapUsageDescription));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), ex.Message, taxModelUser.SeqCode.ToString()));
            }

            return _contractOneResultResponse;
        }

        /// <summary>
        /// Example: stored Ids {1, 2} and incoming {2, 3} lead to Remove 1, Update 2, Add 3. Each
        /// call writes into the shared response, which is returned after the three loops finish.
        /// </summary>
        public ContractOneResultResponse AddFromList(List<TaxModelUser> taxModelUsers)
        {
            List<TaxModelUser> taxModelUsersInDb = GetAll();

            List<TaxModelUser> taxModelUsersToRemove = taxModelUsersInDb.Where(tax => !taxModelUsers.Any(u => u.Id.Equals(tax.Id))).ToList();
            List<TaxModelUser> taxModelUsersToUpdate = taxModelUsers.Where(tax => taxModelUsersInDb.Any(u => u.Id.Equals(tax.Id))).ToList();
            List<TaxModelUser> taxModelUsersToInsert = taxModelUsers.Where(tax => !taxModelUsersInDb.Any(u => u.Id.Equals(tax.Id))).ToList();

            // Removals run before inserts, and Add checks duplicates against the repository when
            // it is called. A SeqCode and SapUseId pair freed here can therefore be reused by an
            // inserted record once the repository reflects the removal.
            foreach (TaxModelUser taxDTO in taxModelUsersToRemove)
            {
                Remove(taxDTO);
            }

            foreach (TaxModelUser taxDTO in taxModelUsersToUpdate)
            {
                Update(taxDTO);
            }

            foreach (TaxModelUser taxDTO in taxModelUsersToInsert)
            {
                Add(taxDTO);
            }

            return this._contractOneResultResponse;
        }

        public List<TaxModelUser> GetAll()
        {
            return _taxModelUserRepository.GetAll();
        }

        /// <summary>
        /// Throws instead of returning null when the repository has no record for the id.
        /// </summary>
        public TaxModelUser GetById(int id)
        {
            TaxModelUser taxModelUser = _taxModelUserRepository.GetById(id);
            if (taxModelUser == null)
            {

                throw new Exception(MessageService.Message(MessageSystem.NoUndertakingWarehouse));
            }

            return taxModelUser;
        }

        public ContractOneResultResponse Remove(TaxModelUser taxModelUser)
        {
            if (taxModelUser == null)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullTaxModelUser, new string[] { "" }), ""));
                return this._contractOneResultResponse;
            }
            List<TaxModelUser> taxModelUsersInDb = _taxModelUserRepository.GetAll();

            // A local response holds the existence error, so only an error result is merged into
            // the shared one; Remove runs no validate.
            ContractOneResultResponse existTaxModelUser = new ContractOneResultResponse();

            if (!taxModelUsersInDb.Any(c => c.Id == taxModelUser.Id))
            {
                existTaxModelUser.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NoUndertakingWarehouse, new string[] { taxModelUser.ToString() }), taxModelUser.SapUsageDescription));
            }

            if (existTaxModelUser.HasError())
                this._contractOneResultResponse.result.AddRange(existTaxModelUser.result);

             try
            {
                if (existTaxModelUser.HasError())
                    return this._contractOneResultResponse;

                _taxModelUserRepository.Remove(taxModelUser);
                this._contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), MessageService.Message(MessageSystem.DeletedSuccesFull, new string[] { $"{taxModelUser.SeqCode.ToString()}" }), taxModelUser.SapUsageDescription));
            }
            catch (Exception ex)
            {
                this._contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), ex.Message, taxModelUser.SapUsageDescription));
            }

            return _contractOneResultResponse;
        }

        public ContractOneResultResponse Update(TaxModelUser taxModelUser)
        {
            if (taxModelUser == null)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NullTaxModelUser, new string[] { "" }), ""));
                return _contractOneResultResponse;
            }


            ContractOneResultResponse validate = taxModelUser.validate();
            List<TaxModelUser> taxModelUsersInDb = _taxModelUserRepository.GetAll();

            // id records whether the record exists; the duplicate check below runs only when it
            // does, so a missing record reports one error, not two.
            Boolean id = taxModelUsersInDb.Any(c => c.Id == taxModelUser.Id);
            if (!id)
            {
                validate.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.NoUndertakingWarehouse, new string[] { taxModelUser.ToString() }), taxModelUser.SapUsageDescription));
            }

            if (id && taxModelUsersInDb.Any(model => model.SeqCode == taxModelUser.SeqCode && model.SapUseId == taxModelUser.SapUseId && model.Id != taxModelUser.Id))
                validate.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.ExistentTaxModelUser, new string[] { taxModelUser.ToString() }), taxModelUser.SapUsageDescription));


            if (validate.result.Count() > 0)
                _contractOneResultResponse.AddRange(validate.result);

            try
            {
                if (validate.HasError())
                    return _contractOneResultResponse;

                _taxModelUserRepository.Update(taxModelUser);
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), MessageService.Message(MessageSystem.UpdateSuccessFull, new string[] { $"{taxModelUser.SeqCode.ToString()}" }), taxModelUser.SapUsageDescription));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), ex.Message, taxModelUser.SapUsageDescription));
            }

            return _contractOneResultResponse;
        }

        /// <summary>
        /// The result is never null: a missing repository row is replaced by a new TaxModelUser
        /// after AsserUsageIsNotEmpty has had the chance to throw.
        /// </summary>
        public TaxModelUser? GetByCompanySourceIdAndUsageId(int companySouceId, int usageId, bool isBrCompany)
        {
            TaxModelUser modelByUsage = this._taxModelUserRepository.GetByCompanySourceIdAndUsageId(companySouceId, usageId);

            if (modelByUsage == null)
            {
                modelByUsage = new TaxModelUser();
                this.AsserUsageIsNotEmpty(modelByUsage, companySouceId, isBrCompany);
            }

            return modelByUsage;
        }
        public void AsserUsageIsNotEmpty(TaxModelUser modelByUsage, int companyId, bool isBrCompany)
        {
            // Throws only when Id is 0 and isBrCompany is true; a record with a non-zero Id, or
            // any call with isBrCompany false, passes. The non-short-circuit & evaluates both
            // sides, which has no side effect here.
            if (modelByUsage.Id == 0 & isBrCompany)
                throw new UsageNotDefineInTaxModelUserException(this._companySourceService.Get(companyId).CompanyName);
        }
    }
}
