/*
 * Maintains UserValidation records and declares ExecuteValidation, which takes a
 * ValidationPlaceEnum, a document id and a transaction type string and returns nothing.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Security.Settings.Validations;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.Validation
{
    public interface IUserValidationService
    {
        void Add(UserValidation userValidation);
        void Remove(UserValidation userValidation);
        void Update(UserValidation userValidation);
        UserValidation GetByKey(int id);
        List<UserValidation> GetAll();
        void ExecuteValidation(ValidationPlaceEnum validationPlace, int documentId, string transactionType);
    }
}
