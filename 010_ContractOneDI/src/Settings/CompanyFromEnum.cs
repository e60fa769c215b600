/*
 * Source of a company record; None is 0, the value of an unset field.
 */
namespace ContractOne.DI.Settings
{
    public enum CompanyFromEnum
    {
        None = 0,
        SboCompany = 1,
        TaxOne = 2
    }
}
