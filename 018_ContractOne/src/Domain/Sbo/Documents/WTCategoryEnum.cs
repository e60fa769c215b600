/*
 * Two categories with implicit values: Payment is 0 and Invoice is 1.
 */
namespace ContractOne.Domain.Sbo.Documents;

public enum WTCategoryEnum
{
    Payment,
    Invoice
}
