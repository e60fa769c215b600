/*
 * Manages discount groups through a repository using two error styles. A null argument, an unknown
 * Id and a duplicate description throw exceptions, while validation results, successes and
 * repository failures come back as ResultResponse messages. Add, Update and Remove append to one
 * response field created in the constructor and return it, so messages from earlier calls on the
 * same instance remain in it. SaveFromList compares the incoming list with the stored groups by Id
 * and runs removals, updates and additions in that order. An exception thrown by any of them ends
 * the sync, and the steps already done stay applied.
 */
using ContractOne.Domain.Security.Settings.DiscountGroups;
using ContractOne.Domain.Services.Settings.DiscountGroups;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Settings.DiscountGroups;
using ContractOne.Domain.Business_Settings.Exceptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain;

namespace ContractOne.Business.Settings.DiscountGroups
{
    public class DiscountGroupService : IDiscountGroupService
    {
        private IDiscountGroupRepository _discountGroupRepository;
        /// <summary>
        /// This accumulator is shared by Add, Update, Remove and SaveFromList, and is returned by
        /// each of them.
        /// </summary>
        private ContractOneResultResponse _contractOneResultResponse;

        public DiscountGroupService(IDiscountGroupRepository discountGroupRepository)
        {
            _discountGroupRepository = discountGroupRepository;
            _contractOneResultResponse = new ContractOneResultResponse();
        }

        public ContractOneResultResponse Add(DiscountGroup discountGroup)
        {
            if (discountGroup == null)
            {
                throw new NullDiscountGroupException();
            }
            ContractOneResultResponse result = discountGroup.Validate();

            // Descriptions are compared with ==, an exact, case-sensitive match. A duplicate
            // throws before any validation messages are copied into the response.
            if (_discountGroupRepository.GetAll().Any(c => c.Description == discountGroup.Description))
            {
                throw new DiscountNameAlreadyExistsException();
            }

            if (result.result.Any())
            {
                _contractOneResultResponse.AddRange(result.result);
            }

            try
            {
                // The insert is skipped only when HasError reports true, not merely because the
                // validation result holds entries. Those entries are still returned alongside the
                // success entry.
                if (result.HasError())
                {
                    return _contractOneResultResponse;
                }
                _discountGroupRepository.Add(discountGroup);
                _contractOneResultResponse.result.Add(new ResultResponse(
                        nameof(MessageType.Information),
                        MessageService.Message(MessageSystem.AddSuccessFull),
                        discountGroup.Description));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    ex.Message,
                    discountGroup.Description));
            }
            return _contractOneResultResponse;
        }

        public ContractOneResultResponse Remove(DiscountGroup discountGroup)
        {
            if (discountGroup == null)
            {
                throw new NullDiscountGroupException();
            }
            List<DiscountGroup> discountGroupDb = _discountGroupRepository.GetAll();
            // An unknown Id throws here, before the try block, so it is not turned into a message.
            // Inside SaveFromList this happens only if the group vanished after the first read.
            if (!discountGroupDb.Any(c => c.Id == discountGroup.Id))
            {
                throw new NoDiscountGroupException();
            }
            try
            {
                if (discountGroupDb.Any(c => c.Id == discountGroup.Id))
                {
                    _discountGroupRepository.Delete(discountGroup);
                }
                // The Information entry records the Description of the argument passed in, not the
                // stored group's.
                _contractOneResultResponse.result.Add(new ResultResponse(
                        nameof(MessageType.Information),
                        MessageService.Message(MessageSystem.DeletedSuccesFull),
                        discountGroup.Description));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    ex.Message,
                    discountGroup.Description));
            }
            return _contractOneResultResponse;
        }

        public List<DiscountGroup> GetAll()
        {
            return _discountGroupRepository.GetAll();
        }

        public DiscountGroup GetByKey(int id)
        {
            // A missing group is turned into a plain Exception carrying the NoDiscountGroup
            // message, so callers never get null back.
            DiscountGroup? result = _discountGroupRepository.GetByKey(id);
            if (result == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoDiscountGroup));
            }
            else
            {
                return result;
            }
        }

        public ContractOneResultResponse SaveFromList(List<DiscountGroup> discountGroups)
        {
            List<DiscountGroup> discountGroupsInDb = GetAll();

            // Example: stored Ids {5,6} and incoming Ids {6,7} give remove {5}, update {6} and add
            // {7}.
            List<DiscountGroup> discountGroupsToRemove = discountGroupsInDb.Where(unit => !discountGroups.Any(u => u.Id.Equals(unit.Id))).ToList();

            List<DiscountGroup> discountGroupsToUpdate = discountGroups.Where(unit => discountGroupsInDb.Any(u => u.Id.Equals(unit.Id))).ToList();

            List<DiscountGroup> discountGroupsToAdd = discountGroups.Where(unit => !discountGroupsInDb.Any(u => u.Id.Equals(unit.Id))).ToList();

            // The foreach loops catch nothing. An exception from Remove, Update or Add stops the
            // sync, so later groups, and any later phases, are not processed.
            foreach (DiscountGroup discountGroup in discountGroupsToRemove)
            {
                Remove(discountGroup);
            }

            foreach (DiscountGroup discountGroup in discountGroupsToUpdate)
            {
                Update(discountGroup);
            }

            foreach (DiscountGroup discountGroup in discountGroupsToAdd)
            {
                Add(discountGroup);
            }

            return _contractOneResultResponse;
        }

        /// <summary>
        /// Checks that the group exists with a fresh GetAll before validating, and throws for an
        /// unknown Id. The duplicate-description check that Add applies is not run here.
        /// </summary>
        public ContractOneResultResponse Update(DiscountGroup discountGroup)
        {
            if (discountGroup == null)
            {
                throw new NullDiscountGroupException();
            }
            if (!_discountGroupRepository.GetAll().Any(c => c.Id == discountGroup.Id))
            {
                throw new NoDiscountGroupException();
            }

            ContractOneResultResponse result = discountGroup.Validate();

            if (result.result.Any())
            {
                _contractOneResultResponse.AddRange(result.result);
            }

            try
            {
                // As in Add, only HasError decides whether the repository update is skipped. Other
                // validation entries stay in the returned response.
                if (result.HasError())
                {
                    return _contractOneResultResponse;
                }
                _discountGroupRepository.Update(discountGroup);
                _contractOneResultResponse.result.Add(new ResultResponse(
                        nameof(MessageType.Information),
                        MessageService.Message(MessageSystem.UpdateSuccessFull),
                        discountGroup.Description));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    ex.Message,
                    discountGroup.Description));
            }
            return _contractOneResultResponse;
        }

        /// <summary>
        /// Filtering is left wholly to the repository, which decides how a description matches.
        /// </summary>
        public List<DiscountGroup> FilterByDescription(string description)
        {
            return _discountGroupRepository.FilterByDescription(description);
        }
    }
}
