/*
 * How a user field value is validated. none is 0, the default.
 */
namespace ContractOne.DI.UserFieldsDoc
{
    public enum UserFieldValidationEnum
    {
        none = 0,
        ValidValues = 1,
        EntitiesLinked = 2,
        SqlCommand = 3
    }
}
