/*
 * Manages the links between users and cost-center codes (DimCode and OcrCode pairs) by checking
 * each link against the rows the repository already holds before inserting, updating or deleting
 * it. Add, Update and Remove do not throw on validation or repository failure. Instead they append
 * error or success messages to one response object, which the constructor creates and the instance
 * keeps for its whole lifetime. Messages from every call on the same instance therefore pile up.
 * SaveFromList and CopyProFileUserFromList work out which rows to drop and which to create, run
 * the removals through Remove and then the inserts through Add, and return that shared response.
 */
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.CenterCostUsers;
using ContractOne.Domain.Services.CenterCostUsers;
using ContractOne.Domain.Users;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ContractOne.Business.CenterCostUsers
{
    public class CenterCostUserService : ICenterCostUserService
    {

        /// <summary>
        /// Repository that does all reads and writes; the service builds its own existence checks
        /// on top of it by loading full lists.
        /// </summary>
        private ICenterCostUserRepository _centerCostUserRepository;

        /// <summary>
        /// Shared message collector; nothing in this class clears it, so a caller that reuses the
        /// instance also sees the results of earlier calls.
        /// </summary>
        private ContractOneResultResponse _contractOneResultResponse;

        public CenterCostUserService(ICenterCostUserRepository CenterCostUserRepository)
        {
            _centerCostUserRepository = CenterCostUserRepository;
            _contractOneResultResponse = new ContractOneResultResponse();
        }

        /// <summary>
        /// Errors are recorded in the response, not thrown; the row is stored only when validation
        /// found nothing. A duplicate is recorded with the validation errors and stops the
        /// insert.
        /// </summary>
        public void Add(CenterCostUser centerCostUser)
        {

            // Domain validation runs first, and its result object is reused to collect the extra
            // errors below, so everything found is reported together.
            var resultValidation = centerCostUser.Validate();

            if (IsNullObject(centerCostUser))
            {
                resultValidation.result.Add(new ResultResponse(MessageType.Error.ToString(),
                                                                     MessageService.Message(
                                                                         MessageSystem.InvalidCenterCostCode),
                                                                                 ""));
            }

            // A link counts as a duplicate only when DimCode, OcrCode and UserName all match a
            // stored row; the same code pair for a different user is allowed. This check loads
            // every stored link.
            if (GetAllCenterCostUsers().Any(c => c.DimCode == centerCostUser.DimCode    && c.OcrCode == centerCostUser.OcrCode && c.UserName == centerCostUser.UserName))
            {
                resultValidation.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.CenterCostUserExistInDataBase)
                                                                 , centerCostUser.DimCode));
            }

            // Decided once here, so an exception caught below can only come from the insert
            // itself.
            bool existsError = resultValidation.result.Any();
            if (existsError)
            {
                _contractOneResultResponse.AddRange(resultValidation.result);
            }

            try
            {
                if (existsError)
                    return;

                // Reached only when the error list is empty; the success message carries the
                // DimCode as its reference.
                _centerCostUserRepository.Add(centerCostUser);
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), MessageService.Message(
                    MessageSystem.AddSuccessFull), centerCostUser.DimCode));


            }
            catch (Exception e)
            {
                // A repository failure becomes an error entry instead of propagating, so a batch
                // caller goes on to the next item.
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), e.Message, centerCostUser.DimCode));
            }
        }

        private bool IsNullObject(object obj)
        {
            return obj == null;
        }

        public List<CenterCostUser> GetAllByCenterCostUserCode(string DimCode)
        {
            return _centerCostUserRepository.GetAllByCenterCostUserCode(DimCode);
        }

        public List<CenterCostUser> GetAllCenterCostUsers()
        {
            return _centerCostUserRepository.GetAllCenterCostUsers();
        }

        public CenterCostUser GetByKey(int centerCostId)
        {
            return _centerCostUserRepository.GetByKey(centerCostId);
        }

        /// <summary>
        /// Deletes a link identified by Id; an Id that is absent from the stored rows yields a
        /// not-found error and no delete.
        /// </summary>
        public void Remove(CenterCostUser centerCostUser)
        {

            if (IsNullObject(centerCostUser))
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(),
                                                                           MessageService.Message(
                                                                               MessageSystem.InvalidCenterCostCode),
                                                                                       ""));
            }


            // Loaded once and used both for the not-found message and for the guard before
            // deleting.
            var centercosts = GetAllCenterCostUsers();

            if (!centercosts.Any(c => c.Id == centerCostUser.Id))
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(),
                                                                           MessageService.Message(
                                                                               MessageSystem.CenterCostUserNotExistInDataBase),
                                                                                       centerCostUser.DimCode));
            }

            try
            {
                // Same Id test as above, so the delete runs only for a row that exists.
                if (centercosts.Any(c => c.Id == centerCostUser.Id))
                {
                    _centerCostUserRepository.Remove(centerCostUser);
                    _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), MessageService.Message(
                   MessageSystem.DeletedSuccesFull),
                   centerCostUser.DimCode));
                }
                else
                    return;
            }
            catch (Exception e)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), e.Message, centerCostUser.DimCode));
            }
        }

        /// <summary>
        /// Synchronises one user's links with the list in the model. Rows stored under UserCode but
        /// absent from the model are removed, model rows absent from storage are added, and rows
        /// present in both are left untouched.
        /// </summary>
        public ContractOneResultResponse SaveFromList(CenterCostUserModel centerCostUserModel)
        {
            List<CenterCostUser> centerCostUsersInDataBase = _centerCostUserRepository.
                    GetAllByCenterCostUserCode(centerCostUserModel.UserCode);

            // Rows are matched by OcrCode and DimCode, and the Any also requires the stored row's
            // Id not to equal a boxed decimal zero. Example: stored (A,1) and (A,2), model (A,2)
            // and (A,3): only (A,1) is removed.
            List<CenterCostUser> centerCostsToRemove = centerCostUsersInDataBase
                                                     .Where(centerCost => !centerCostUserModel.centerCostUsers
                                                     .Any(u => u.OcrCode.Equals(centerCost.OcrCode) && u.DimCode.Equals(centerCost.DimCode) && !centerCost.Id.Equals((object)decimal.Zero))).ToList();

            // Continuing the example, only (A,3) is new; this match ignores Id and UserName.
            List<CenterCostUser> centerCostsToAdd = centerCostUserModel.centerCostUsers
                .Where(centerCost => !centerCostUsersInDataBase
                                                     .Any(u => u.OcrCode.Equals(centerCost.OcrCode) && u.DimCode.Equals(centerCost.DimCode))).ToList();



            // Removals run before inserts, and each item goes through Remove or Add, so a failure
            // becomes a message and does not stop the rest.
            RemoveCenterCosts(centerCostsToRemove);
            AddCenterCosts(centerCostsToAdd);
            return _contractOneResultResponse;
        }

        /// <summary>
        /// Copies one user's cost-center links onto each user in the model. Every target user's
        /// current links are removed, then the source user's links are added under the target's
        /// user code.
        /// </summary>
        public ContractOneResultResponse CopyProFileUserFromList(CenterCostCopyProFileUserModel centerCostCopyProFileUserModel)
        {

            if (IsNullObject(centerCostCopyProFileUserModel))
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(),
                                                                           MessageService.Message(
                                                                               MessageSystem.CenterCostIsMandatory),
                                                                                       ""));
            }

            // Source links are read once, before the loop, and the same objects are reused for
            // every target user.
            var userCenterCostToCopy = _centerCostUserRepository.
                   GetAllByCenterCostUserCode(centerCostCopyProFileUserModel.UserCode);
            foreach (User user in centerCostCopyProFileUserModel.Users)
            {
                List<CenterCostUser> UserToRemoveCenterCos = _centerCostUserRepository.
                   GetAllByCenterCostUserCode(user.USER_CODE);

                // Clearing the target first keeps the duplicate check in Add from rejecting links
                // the target already had.
                RemoveCenterCosts(UserToRemoveCenterCos);
                List<CenterCostUser> centerCostsToAdd = userCenterCostToCopy;
                foreach (CenterCostUser c in centerCostsToAdd)
                {
                    // Rewrites UserName on the shared source objects, so after each pass they
                    // carry the code of the latest target.
                    c.UserName = user.USER_CODE;
                }

                AddCenterCosts(centerCostsToAdd);
            }

            return _contractOneResultResponse;
        }

        /// <summary>
        /// Calls Add for each item; errors collect in the shared response rather than ending the
        /// loop.
        /// </summary>
        private void AddCenterCosts(List<CenterCostUser> centerCostUsersToAdd)
        {

            foreach (var centerCosts in centerCostUsersToAdd)
            {
                Add(centerCosts);
            }

        }

        /// <summary>
        /// Calls Update for each item; outcomes are recorded as messages, not thrown.
        /// </summary>
        private void UpdateCenterCosts(List<CenterCostUser> centerCostUsersToUpdate)
        {
            foreach (var centerCosts in centerCostUsersToUpdate)
            {
                Update(centerCosts);
            }
        }

        /// <summary>
        /// Calls Remove for each item in list order, recording each outcome in the shared response.
        /// </summary>
        private void RemoveCenterCosts(List<CenterCostUser> centerCostUsersToRemove)
        {
            foreach (var centerCosts in centerCostUsersToRemove)
            {
                Remove(centerCosts);
            }
        }

        /// <summary>
        /// Changes an existing link. A row with the same DimCode, OcrCode and UserName must already
        /// be stored; otherwise a not-found error is recorded and nothing is written.
        /// </summary>
        public void Update(CenterCostUser centerCostUser)
        {

            var resultValidation = centerCostUser.Validate();

            if (IsNullObject(centerCostUser))
            {
                resultValidation.result.Add(new ResultResponse(MessageType.Error.ToString(),
                                                                     MessageService.Message(
                                                                         MessageSystem.InvalidCenterCostCode),
                                                                                 ""));
            }

            var centercosts = GetAllCenterCostUsers();

            // The lookup uses the three codes, not the Id.
            if (!centercosts.Any(c => c.DimCode == centerCostUser.DimCode && c.OcrCode == centerCostUser.OcrCode && c.UserName == centerCostUser.UserName))
            {
                resultValidation.result.Add(new ResultResponse(MessageType.Error.ToString(), 
                    MessageService.Message(MessageSystem.CenterCostUserNotExistInDataBase), centerCostUser.DimCode));
            }
            bool existsError = resultValidation.result.Any();

            if (existsError)
            {
                _contractOneResultResponse.AddRange(resultValidation.result);
            }

            try
            {
                if (existsError)
                    return;

                    _centerCostUserRepository.Update(centerCostUser);
                    _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(),
                    MessageService.Message(MessageSystem.UpdateSuccessFull),
                    centerCostUser.DimCode));
                
            }
            catch (Exception e)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), e.Message, centerCostUser.DimCode));
            }
        }

        /// <summary>
        /// Passes the user code straight to the repository, which does the filtering.
        /// </summary>
        public List<CenterCostUser> GetAllByNotCenterCostUserCode(string userCode)
        {
            return _centerCostUserRepository.GetAllByNotCenterCostUserCode(userCode);
        }
    }
}
