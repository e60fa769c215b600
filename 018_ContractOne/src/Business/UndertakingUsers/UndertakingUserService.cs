/*
 * Maintains links between users and projects, identified by PrjCode and UserName. Add, Update and
 * Remove do not throw for rule or repository errors; they collect validation, success and error
 * messages. These go into one ContractOneResultResponse held by the service instance, so messages
 * from every call on that instance accumulate. SaveFromList uses this to bring a user's stored
 * links in line with a submitted list. It sorts the links by Id into removals, updates and
 * additions, runs the three groups in that order, and returns the gathered response.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.UndertakingUsers;
using ContractOne.Domain.UndertakingUsers;
using MessageSystem = ContractOne.Domain.MessageSystem;
using MessageService = ContractOne.Domain.MessageService;

namespace ContractOne.Business.UndertakingUsers
{
    public class UndertakingUserService : IUndertakingUserService
    {
        private IUndertakingUserRepository _undertakingUserRepository;
        /// <summary>
        /// Created once per service instance and never cleared, so it keeps the messages of every
        /// earlier call on this instance.
        /// </summary>
        private ContractOneResultResponse _contractOneResultResponse;
        public UndertakingUserService(IUndertakingUserRepository undertakingUserRepository)
        {
            _undertakingUserRepository = undertakingUserRepository;
            _contractOneResultResponse = new ContractOneResultResponse();
        }
        public void Add(UndertakingUser undertakingUser)
        {
            // Validate returns the entity's own messages; more are appended below, and the whole
            // list decides whether the record is saved.
            var validate = undertakingUser.Validate();
            if (IsNullObject(undertakingUser))
            {
                validate.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidPrjCode), ""));
            }

            // A user may be linked to a project only once; a duplicate is reported into the
            // validation list.
            if (GetAllUndertakingUsers().Any(c => c.PrjCode == undertakingUser.PrjCode && c.UserName == undertakingUser.UserName))
            {
                validate.result.Add(new ResultResponse(MessageType.Error.ToString(),
                    MessageService.Message(MessageSystem.UndertakingUserExistInDataBase), undertakingUser.PrjCode));
            }

            // The duplicate message is part of this list, so a duplicate alone makes
            // hasErros true.
            var hasErros = validate.result.Any();
            if (hasErros)
            {
                // Validation messages join the shared response and the repository is not called.
                _contractOneResultResponse.AddRange(validate.result);
            }

            // Exceptions from the repository become an error message carrying the PrjCode instead
            // of reaching the caller.
            try
            {
                if (hasErros)
                {
                    return;
                }

                _undertakingUserRepository.Add(undertakingUser);

                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), MessageService.Message(MessageSystem.AddSuccessFull), undertakingUser.PrjCode));
            }
            catch (Exception error)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), error.Message, undertakingUser.PrjCode));
            }
        }

        private bool IsNullObject(Object obj)
        {
            return obj == null;
        }

        public List<UndertakingUser> GetAllByPrjCode(string prjCode)
        {
            return _undertakingUserRepository.GetByPrjCode(prjCode);
        }

        public List<UndertakingUser> GetAllUndertakingUsers()
        {
            return _undertakingUserRepository.GetAllUndetakingUsers();
        }

        public UndertakingUser GetByKey(int undertakingId)
        {
            return _undertakingUserRepository.GetByKey(undertakingId);
        }

        public void Remove(UndertakingUser undertakingUser)
        {
            if (IsNullObject(undertakingUser))
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(),
                    MessageService.Message(MessageSystem.InvalidPrjCode), ""));
            }

            // Loaded once and used both for the not-found message and for the early return below.
            var undertakingUsersInDataBase = GetAllUndertakingUsers();

            // The record must exist by Id among all stored links; otherwise a not-found message is
            // recorded and nothing is removed.
            if (!undertakingUsersInDataBase.Any(c => c.Id == undertakingUser.Id))
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(),
                    MessageService.Message(MessageSystem.UndertakingUseNotrExistInDataBase), undertakingUser.PrjCode));
            }

            try
            {
                if (!undertakingUsersInDataBase.Any(c => c.Id == undertakingUser.Id))
                {
                    return;
                }

                _undertakingUserRepository.Remove(undertakingUser);

                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), 
                    MessageService.Message(MessageSystem.DeletedSuccesFull), undertakingUser.PrjCode));
            }
            catch (Exception error)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), error.Message, undertakingUser.PrjCode));
            }
        }

        public ContractOneResultResponse SaveFromList(UndertakingUserModel undertakingUserModel)
        {
            // Only links of the given user code are loaded, so removals here touch only that
            // user's stored links.
            List<UndertakingUser> undertakingUsersInDataBase = _undertakingUserRepository.GetAllByUserCode(undertakingUserModel.UserCode);
            // Stored links whose Id is missing from the submitted list are removed, and submitted
            // links whose Id is stored are updated. The rest are added. For stored Ids 1 and 2 and
            // submitted Ids 2 and 0, link 1 is removed, link 2 updated and the one with Id 0
            // added.
            List<UndertakingUser> undertakingUsersToRemove = undertakingUsersInDataBase.Where(undertaking => !undertakingUserModel.UndertaingUsers.Any(u => u.Id.Equals(undertaking.Id))).ToList();
            List<UndertakingUser> undertakingUsersToUpdate = undertakingUserModel.UndertaingUsers.Where(undertaking => undertakingUsersInDataBase.Any(u => u.Id.Equals(undertaking.Id))).ToList();
            List<UndertakingUser> undertakingUsersToAdd = undertakingUserModel.UndertaingUsers.Where(undertaking => !undertakingUsersInDataBase.Any(u => u.Id.Equals(undertaking.Id))).ToList();

            // Removals run before additions, so a link re-submitted with a new Id for a dropped
            // project can pass Add's duplicate check once the stored one is gone.
            RemoveUndertakings(undertakingUsersToRemove);
            UpdateUndertakings(undertakingUsersToUpdate);
            AddUndertakings(undertakingUsersToAdd);
            return _contractOneResultResponse;
        }

        private void AddUndertakings(List<UndertakingUser> undertakingUsersToAdd)
        {
            foreach (var undertakingUser in undertakingUsersToAdd)
            {
                Add(undertakingUser);
            }
        }

        private void UpdateUndertakings(List<UndertakingUser> undertakingUsersToUpdate)
        {
            foreach (var undertakingUser in undertakingUsersToUpdate)
            {
                Update(undertakingUser);
            }
        }

        private void RemoveUndertakings(List<UndertakingUser> undertakingUsersToRemove)
        {
            foreach (var undertakingUser in undertakingUsersToRemove)
            {
                Remove(undertakingUser);
            }
        }

        public void Update(UndertakingUser undertakingUser)
        {
            var validate = undertakingUser.Validate();
            if (IsNullObject(undertakingUser))
            {
                validate.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidPrjCode), ""));
            }

            // Unlike Add, Update requires a stored link with the same PrjCode and UserName; the
            // match uses those fields, not the Id.
            if (!GetAllUndertakingUsers().Any(c => c.PrjCode == undertakingUser.PrjCode && c.UserName == undertakingUser.UserName))
            {
                validate.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.UndertakingUseNotrExistInDataBase), undertakingUser.PrjCode));
            }

            var hasErros = validate.result.Any();
            if (hasErros)
            {
                _contractOneResultResponse.AddRange(validate.result);
            }

            try
            {
                if (hasErros)
                {
                    return;
                }

                _undertakingUserRepository.Update(undertakingUser);

                // The success message also receives the PrjCode as an argument to Message.
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Information.ToString(), MessageService.Message(MessageSystem.UpdateSuccessFull, undertakingUser.PrjCode), undertakingUser.PrjCode));
            }
            catch (Exception error)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), error.Message, undertakingUser.PrjCode));
            }
        }

        public List<UndertakingUser> GetAllByUserCode(string userCode)
        {
            return _undertakingUserRepository.GetAllByUserCode(userCode);
        }
    }
}
