/*
 * Keeps center cost periods in step with a repository and reports each write's outcome as messages
 * rather than exceptions. Each period is matched on its DimCode and OcrCode pair and carries
 * inactivity start and end dates. Add and Remove check the input against every stored period and
 * write through the repository when the checks pass. Both then append an error or information
 * entry to one response object created in the constructor. SaveFromList sorts an incoming model
 * into removals, edits and additions, replays them through Remove and Add, and returns that same
 * response. Nothing in this class clears the response, so messages from earlier calls on the same
 * instance stay in it.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.CenterCostPeriods;
using ContractOne.Domain.Services.CenterCostPeriods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Business.CenterCostPeriods
{
    public class CenterCostPeriodService : ICenterCostPeriodService
    {
        private ICenterCostPeriodRepository _centerCostPeriodRepository;
        /// <summary>
        /// Shared by Add, Remove and SaveFromList; every result message this instance produces is
        /// appended here.
        /// </summary>
        private ContractOneResultResponse _contractOneResultResponse;
        public CenterCostPeriodService(ICenterCostPeriodRepository CenterCostPeriodRepository)
        {
            _centerCostPeriodRepository = CenterCostPeriodRepository;
            _contractOneResultResponse = new ContractOneResultResponse();
        }

        public void Add(CenterCostPeriod centerCostPeriod)
        {
            // The entity's own validation messages come first, and the null and duplicate checks
            // add to the same list, so this one list decides whether the insert runs.
            var validateCenterCost = centerCostPeriod.Validate();
            if (IsNullObject(centerCostPeriod))
            {
                validateCenterCost.result.Add(new ResultResponse(Domain.Enums.MessageType.Error.ToString(), Domain.MessageService.Message(Domain.MessageSystem.InvalidCenterCostCode), ""));
            }
            // Every stored period is loaded on each call, so a batch of adds reads the whole set
            // once per item.
            var centerCostPeriodsInDataBase = GetAllCenterCostPeriods();
            // A duplicate DimCode and OcrCode pair is reported into the validation result, so on
            // its own it stops the insert below.
            if (centerCostPeriodsInDataBase.Any(c => c.DimCode == centerCostPeriod.DimCode && c.OcrCode == centerCostPeriod.OcrCode))
            {
                validateCenterCost.result.Add(new ResultResponse(Domain.Enums.MessageType.Error.ToString(), Domain.MessageService.Message(Domain.MessageSystem.CenterCostUserExistInDataBase), centerCostPeriod.DimCode));
            }
            // Any entry in the list blocks the insert, whatever its message type.
            bool haveErrors = validateCenterCost.result.Any();

            if (haveErrors)
            {
                // The messages are copied into the shared response before returning, so callers of
                // SaveFromList see why an item was skipped.
                _contractOneResultResponse.AddRange(validateCenterCost.result);
            }
            try
            {
                if (haveErrors)
                {
                    return;
                }
                _centerCostPeriodRepository.Add(centerCostPeriod);
                _contractOneResultResponse.result.Add(new ResultResponse(Domain.Enums.MessageType.Information.ToString(), Domain.MessageService.Message(Domain.MessageSystem.AddSuccessFull), centerCostPeriod.DimCode));
            }
            catch (Exception error)
            {
                // A repository failure becomes an error entry carrying the exception text and the
                // DimCode, so the exception does not propagate out of Add.
                _contractOneResultResponse.result.Add(new ResultResponse(Domain.Enums.MessageType.Error.ToString(), error.Message, centerCostPeriod.DimCode));
            }

        }

        private bool IsNullObject(object obj)
        {
            return obj == null;
        }

        public List<CenterCostPeriod> GetAllByCenterCostCode(string DimCode)
        {
            return _centerCostPeriodRepository.GetByCenterCostCode(DimCode);
        }

        public List<CenterCostPeriod> GetAllCenterCostPeriods()
        {
            return _centerCostPeriodRepository.GetAllCenterCostPeriods();
        }
        public List<CenterCostPeriod> GetAllCenterCostPeriodInnerOcr()
        {
            return _centerCostPeriodRepository.GetAllCenterCostPeriodInnerOcr();
        }

        public CenterCostPeriod GetByKey(int centerCostId)
        {
            return _centerCostPeriodRepository.GetByKey(centerCostId);
        }

        public CenterCostPeriod GetByCenterCostAndDimCode(string ocrCode, string dimCode)
        {
            return _centerCostPeriodRepository.GetByCenterCostAndDimCode(ocrCode, dimCode);
        }


        public CenterCostPeriod GetByCenterCost(string ocrCode)
        {
            return _centerCostPeriodRepository.GetByCenterCost(ocrCode);
        }

        public void Remove(CenterCostPeriod centerCostUser)
        {
            if (IsNullObject(centerCostUser))
            {
                _contractOneResultResponse.result.Add(new ResultResponse(Domain.Enums.MessageType.Error.ToString(), Domain.MessageService.Message(Domain.MessageSystem.InvalidCenterCostCode), ""));
            }
            var centerCostPeriodsInDataBase = GetAllCenterCostPeriods();
            // The stored OcrCode is trimmed before comparing but the incoming one is not, so a
            // stored "A1 " matches an incoming "A1".
            if (!centerCostPeriodsInDataBase.Any(c => c.DimCode == centerCostUser.DimCode && c.OcrCode.Trim() == centerCostUser.OcrCode))
            {
                _contractOneResultResponse.result.Add(new ResultResponse(Domain.Enums.MessageType.Error.ToString(), Domain.MessageService.Message(Domain.MessageSystem.CenterCostUserNotExistInDataBase), centerCostUser.DimCode));
            }
            try
            {
                // The same existence test runs again to decide whether to skip the delete; the
                // not-found message was already added above.
                if (!centerCostPeriodsInDataBase.Any(c => c.DimCode == centerCostUser.DimCode && c.OcrCode.Trim() == centerCostUser.OcrCode))
                {
                    return;
                }
                // The repository receives the incoming entity as passed in, not an instance looked
                // up from the stored list.
                _centerCostPeriodRepository.Remove(centerCostUser);
                _contractOneResultResponse.result.Add(new ResultResponse(Domain.Enums.MessageType.Information.ToString(), Domain.MessageService.Message(Domain.MessageSystem.DeletedSuccesFull), centerCostUser.DimCode));
            }
            catch (Exception error)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(Domain.Enums.MessageType.Error.ToString(), error.Message, centerCostUser.DimCode));
            }

        }

        /// <summary>
        /// Splits the model's periods against the stored ones by trimmed OcrCode and DimCode. An
        /// item matching a stored period on both codes and both dates goes to the removal list. An
        /// item matching on both codes but differing in a date goes to both the edit list and the
        /// changes list. An item with no stored match on the codes is added.
        /// </summary>
        public ContractOneResultResponse SaveFromList(CenterCostPeriodModel centerCostUserModel)
        {
            var centerCostUsersInDataBase = _centerCostPeriodRepository.GetAllCenterCostPeriods();
            var centerCostRemove = (centerCostUserModel.centerCostPeriods.Where(centerCost => centerCostUsersInDataBase.Any(u => u.OcrCode.Trim().Equals(centerCost.OcrCode) && u.DimCode.Equals(centerCost.DimCode) && u.DateInactivityInitial.Equals(centerCost.DateInactivityInitial) && u.DateInactivityFinal.Equals(centerCost.DateInactivityFinal)))).ToList();
            // Edits need at least one date to differ; a change to only one date is also an edit.
            var centerCostEdit = (centerCostUserModel.centerCostPeriods.Where(centerCost => centerCostUsersInDataBase.Any(u => u.OcrCode.Trim().Equals(centerCost.OcrCode) && u.DimCode.Equals(centerCost.DimCode) && !(u.DateInactivityInitial.Equals(centerCost.DateInactivityInitial) && u.DateInactivityFinal.Equals(centerCost.DateInactivityFinal))))).ToList();
            var centerCostAdd = (centerCostUserModel.centerCostPeriods.Where(centerCost => !centerCostUsersInDataBase.Any(u => u.OcrCode.Trim().Equals(centerCost.OcrCode) && u.DimCode.Equals(centerCost.DimCode)))).ToList();
            // Built with the same predicate as the edit list, so it holds the same items. For a
            // stored D1/O1 with dates Jan–Feb and an incoming D1/O1 with Jan–Mar, the item is
            // removed in the second step and added back in the last.
            var centerCostWithChanges = (centerCostUserModel.centerCostPeriods.Where(centerCost => centerCostUsersInDataBase.Any(u => u.OcrCode.Trim().Equals(centerCost.OcrCode) && u.DimCode.Equals(centerCost.DimCode) && !(u.DateInactivityInitial.Equals(centerCost.DateInactivityInitial) && u.DateInactivityFinal.Equals(centerCost.DateInactivityFinal))))).ToList();

            // Removals run before adds, so an edited period is deleted first and then inserted
            // with its new dates. Reversing the order would make Add report the edit as a
            // duplicate DimCode and OcrCode pair.
            RemoveCenterCosts(centerCostRemove);
            RemoveCenterCosts(centerCostEdit);
            AddCenterCosts(centerCostAdd);
            AddCenterCosts(centerCostWithChanges);

            // Returns the instance-wide response, which may also hold messages from earlier calls.
            return _contractOneResultResponse;
        }

        private void AddCenterCosts(List<CenterCostPeriod> centerCostUsersToAdd)
        {
            foreach (var centerCostUser in centerCostUsersToAdd)
            {
                Add(centerCostUser);
            }
        }

        private void RemoveCenterCosts(List<CenterCostPeriod> centerCostUsersToRemove)
        {
            foreach (var centerCostUser in centerCostUsersToRemove)
            {
                Remove(centerCostUser);
            }
        }

        public List<CenterCostPeriod> GetAllByUserCode(string userCode)
        {
            return _centerCostPeriodRepository.GetAllByUserCode(userCode);
        }

        public List<CenterCostPeriod> GetAllNotContainsCenterCostUser(string userCode)
        {
            return _centerCostPeriodRepository.GetAllNotContainsCenterCostPeriod(userCode);
        }
    }
}
