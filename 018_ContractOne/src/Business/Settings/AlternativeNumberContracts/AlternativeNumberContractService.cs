/*
 * Brings the stored alternative contract numbers into line with a list from the caller, and
 * reports each outcome as a message instead of throwing. SaveFromList matches records by Id, then
 * removes, updates and adds them in that order. Each per-item step rereads the repository, applies
 * its own checks, and appends Error or Information ResultResponse entries tagged with the Prefix
 * to one response field. That field is only assigned in the constructor, so messages from every
 * call on the same instance pile up in the object that is returned.
 */
using ContractOne.Domain;
using ContractOne.Domain.Business_Settings.Exceptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.AlternativeNumberContracts;
using ContractOne.Domain.Services.AlternativeNumberContracts;

namespace ContractOne.Business.Settings.AlternativeNumberContracts
{
    public class AlternativeNumberContractService : IAlternativeNumberContractService
    {
        /// <summary>
        /// This accumulator is shared by every per-item step and returned by SaveFromList. It lives
        /// as long as the service instance.
        /// </summary>
        private ContractOneResultResponse _contractOneResultResponse;
        private IAlternativeNumberContractRepository _alternativeNumberContractRepository;

        public AlternativeNumberContractService(IAlternativeNumberContractRepository alternativeNumberContractRepository)
        {
            _contractOneResultResponse = new ContractOneResultResponse();
            _alternativeNumberContractRepository = alternativeNumberContractRepository;
        }

        public List<AlternativeNumberContract> GetAllAlternativeNumberContracts()
        {
            return _alternativeNumberContractRepository.GetAllAlternativeNumberContracts();
        }

        public ContractOneResultResponse SaveFromList(List<AlternativeNumberContract> alternativeNumberContracts)
        {
            List<AlternativeNumberContract> alternativeNumbersInDb = GetAllAlternativeNumberContracts();

            // Example: stored Ids {1,2,3} and incoming Ids {2,4} give remove {1}, update {2} and
            // add {4}.
            List<AlternativeNumberContract> alternativeNumbersToRemove = alternativeNumbersInDb.Where(number => !alternativeNumberContracts.Any(u => u.Id.Equals(number.Id))).ToList();

            List<AlternativeNumberContract> alternativeNumbersToUpdate = alternativeNumberContracts.Where(number => alternativeNumbersInDb.Any(u => u.Id.Equals(number.Id))).ToList();

            List<AlternativeNumberContract> alternativeNumbersToAdd = alternativeNumberContracts.Where(number => !alternativeNumbersInDb.Any(u => u.Id.Equals(number.Id))).ToList();

            // Removal runs before addition, and Add rereads the repository. A prefix held only by
            // a removed record is therefore not counted as a duplicate, provided the repository
            // shows the removal at once.
            RemoveAlternativeNumbers(alternativeNumbersToRemove);

            UpdateAlternativeNumbers(alternativeNumbersToUpdate);

            AddAlternativeNumbers(alternativeNumbersToAdd);

            return _contractOneResultResponse;
        }

        private void AddAlternativeNumbers(List<AlternativeNumberContract> alternativeNumbersToAdd)
        {
            alternativeNumbersToAdd.ForEach(number =>
            {
                Add(number);
            });
        }

        /// <summary>
        /// Adds one number only when its local result is empty. Any entry at all, whether from
        /// validation or from the duplicate check, skips the insert.
        /// </summary>
        private void Add(AlternativeNumberContract number)
        {
            List<AlternativeNumberContract> alternativeNumberContracts = GetAllAlternativeNumberContracts();

            ContractOneResultResponse result = number.Validate();

            // The prefix check is a substring test. A stored "AB12" blocks a new "AB", but a
            // stored "AB" does not block a new "AB12". An equal Id also counts as taken.
            if (alternativeNumberContracts.Any(c => c.Prefix.Contains(number.Prefix) || c.Id == number.Id))
            {
                result.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    MessageService.Message(MessageSystem.AlternativeNumberExistInDataBase),
                    number.Prefix));
            }

            // Messages are copied into the shared response before the early return below, so the
            // caller can see why the item was skipped.
            if (result.result.Any())
            {
                _contractOneResultResponse.AddRange(result.result);
            }

            try
            {
                if (result.result.Any())
                {
                    return;
                }

                // A repository exception is caught and recorded as an Error entry with its
                // message. It does not escape, so the remaining items in SaveFromList are still
                // processed.
                _alternativeNumberContractRepository.Add(number);

                _contractOneResultResponse.result.Add(new ResultResponse(
                        nameof(MessageType.Information),
                        MessageService.Message(MessageSystem.AddSuccessFull),
                        number.Prefix));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    ex.Message,
                    number.Prefix));
            }

        }

        private void UpdateAlternativeNumbers(List<AlternativeNumberContract> alternativeNumbersToUpdate)
        {
            alternativeNumbersToUpdate.ForEach(number =>
            {
                Update(number);
            });
        }

        /// <summary>
        /// Validation messages are copied to the shared response first. Any entry in the local
        /// result then blocks the repository update.
        /// </summary>
        private void Update(AlternativeNumberContract number)
        {
            List<AlternativeNumberContract> alternativeNumberContracts = GetAllAlternativeNumberContracts();

            ContractOneResultResponse result = number.Validate();

            if (result.result.Any())
            {
                _contractOneResultResponse.AddRange(result.result);
            }

            // SaveFromList only passes Ids it has already found, so this check only fails if the
            // record disappears between the two reads.
            if (!alternativeNumberContracts.Any(c => c.Id == number.Id))
            {
                result.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    MessageService.Message(MessageSystem.AlternativeNumberNotFound),
                    number.Prefix));
            }

            try
            {
                if (result.result.Any())
                {
                    return;
                }

                // On success an UpdateSuccessFull Information entry is added. A thrown exception
                // becomes an Error entry, and the loop goes on.
                _alternativeNumberContractRepository.Update(number);

                _contractOneResultResponse.result.Add(new ResultResponse(
                        nameof(MessageType.Information),
                        MessageService.Message(MessageSystem.UpdateSuccessFull),
                        number.Prefix));

            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    ex.Message,
                    number.Prefix));
            }
        }

        private void RemoveAlternativeNumbers(List<AlternativeNumberContract> alternativeNumbersToRemove)
        {
            alternativeNumbersToRemove.ForEach(number =>
            {
                Remove(number);
            });
        }

        /// <summary>
        /// Uses a new, empty result and does not validate the entity. The only thing that can block
        /// removal is the Id missing from a fresh read.
        /// </summary>
        private void Remove(AlternativeNumberContract number)
        {
            List<AlternativeNumberContract> alternativeNumberContracts = GetAllAlternativeNumberContracts();

            ContractOneResultResponse result = new ContractOneResultResponse();

            if (!alternativeNumberContracts.Any(c => c.Id == number.Id))
            {
                result.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    MessageService.Message(MessageSystem.AlternativeNumberNotFound),
                    number.Prefix));
            }

            try
            {
                if (result.result.Any())
                {
                    return;
                }

                // On success a DeletedSuccesFull Information entry is added. A repository
                // exception becomes an Error entry carrying its message.
                _alternativeNumberContractRepository.Remove(number);

                _contractOneResultResponse.result.Add(new ResultResponse(
                        nameof(MessageType.Information),
                        MessageService.Message(MessageSystem.DeletedSuccesFull),
                        number.Prefix));
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    nameof(MessageType.Error),
                    ex.Message,
                    number.Prefix));
            }
        }

    }
}
