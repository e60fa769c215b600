/*
 * Stores user-defined SQL validation queries and runs them through the repository, turning a
 * failed result into an exception. Add and Update test-run the query with sample placeholder
 * values before saving it. ExecuteValidation runs every non-empty query registered for a
 * validation place with the real document id and transaction type, and stops at the first one that
 * fails.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.Services.Settings.Validation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.Business.Settings.Validation
{
    public class UserValidationService : IUserValidationService
    {
        IUserValidationRepository _userValidationRepository;
        public UserValidationService(IUserValidationRepository userValidationRepository)
        {
            _userValidationRepository = userValidationRepository;
        }

        public void Add(UserValidation userValidation)
        {
            userValidation.Validate();

            // The placeholders are filled with 'A' and 0 only to check that the query runs; the
            // query is saved with its placeholders unchanged.
            var queryValue = userValidation.Query.Replace("@transactionType", "'A'").Replace("@documentId", "0");

            ValidateQuery(queryValue);

            _userValidationRepository.Add(userValidation);
        }

  

        public List<UserValidation> GetAll()
        {
            return _userValidationRepository.GetAll();
        }

        public UserValidation GetByKey(int id)
        {
            return _userValidationRepository.GetByKey(id);
        }

        public void Remove(UserValidation userValidation)
        {
            _userValidationRepository.Remove(userValidation);
        }

        public void Update(UserValidation userValidation)
        {
            userValidation.Validate();

            ValidateQuery(userValidation.Query.Replace("@transactionType", "'A'").Replace("@documentId", "0"));

            _userValidationRepository.Update(userValidation);
        }

        /// <summary>
        /// A null result counts as passing, and a result whose Retorno is 0 throws with its Error
        /// text. Any exception, including the one thrown here, is rethrown as a plain Exception
        /// that carries only the message.
        /// </summary>
        private void ValidateQuery(string queryValidation)
        {
            try
            {
                var result = _userValidationRepository.Get(queryValidation);

                if (result != null && result.Retorno == 0)
                {
                    throw new Exception(result.Error);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }


        }
        public void ExecuteValidation(ValidationPlaceEnum validationPlace, int documentId, string transactionType)
        {
            var userValidations = _userValidationRepository.GetByValidationPlace(validationPlace).Where(c => !string.IsNullOrEmpty(c.Query));

            foreach (UserValidation userValidation in userValidations)
            {

                // Single quotes inside transactionType are doubled and the value is wrapped in
                // quotes, so O'X becomes 'O''X' and a null transactionType becomes ''.
                var queryValidation = userValidation.Query.Replace("@transactionType", $"'{transactionType?.Replace("'", "''")}'").Replace("@documentId", documentId.ToString());

                ValidateQuery(queryValidation);

            }
        }
    }
}
