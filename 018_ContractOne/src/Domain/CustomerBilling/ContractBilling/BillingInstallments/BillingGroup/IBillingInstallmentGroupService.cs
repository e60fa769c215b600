/*
 * Declares grouped installment billing with two entry points, each billing a set of documents,
 * reporting progress through an int callback and configured by a group parameter builder and a
 * setting.
 */
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup;

public interface IBillingInstallmentGroupService : IBillingInstallmentBase
{
    void BillByContractParameter(Action<int> progressBarArgs, IEnumerable<DocumentToBillDto> msrApportionments, IBillingInstallmentGroupParamBuilder billingInstallmentParamBuilder, Setting setting);
    void BillByParams(Action<int> progressBarArgs, IEnumerable<DocumentToBillDto> msrApportionments, IBillingInstallmentGroupParamBuilder billingInstallmentParamBuilder, Setting setting);
}
