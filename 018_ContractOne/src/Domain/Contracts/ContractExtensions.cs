/*
 * Billing uses the system currency only when the contract's flag and the setting's flag are both
 * true.
 */
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.Contracts;

public static class ContractExtensions
{
    public static bool ShouldBillInSystemCurrency(this Contract contract, Setting setting)
    {
        return contract.BillinginSystemCurrency && setting.BillingSystemCurrency;
    }
}
