/*
 * Has no explicit values, so None is 0 and ExtraCost is 4; inserting a member shifts every later
 * number.
 */
namespace ContractOne.Domain.CustomerBilling.BillingCalculations;

public enum AllowBillTypeEnum
{
    None,
    Measurement,
    Installment,
    Calculation,
    ExtraCost
}
