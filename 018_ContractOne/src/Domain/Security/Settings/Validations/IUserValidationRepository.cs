/*
 * Declares persistence for user validations, with filtering by validation place, plus running a
 * query without a result or reading one UserValidationDto from a query.
 */
using ContractOne.Domain.Business_Settings.Validation;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Security.Settings.Validations;

public interface IUserValidationRepository
{
    void Add(UserValidation userValidation);

    void Remove(UserValidation userValidation);

    void Update(UserValidation userValidation);

    UserValidation GetByKey(int id);

    List<UserValidation> GetAll();

    List<UserValidation> GetByValidationPlace(ValidationPlaceEnum validationPlace);

    void Execute(string query);

    UserValidationDto Get(string query);
}
