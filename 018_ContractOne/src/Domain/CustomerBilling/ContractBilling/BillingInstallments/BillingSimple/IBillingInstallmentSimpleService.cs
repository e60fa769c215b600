namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;

public interface IBillingInstallmentSimpleService : IBillingInstallmentBase
{
    /// <summary>
    /// Callers must group documents by an int key before calling.
    /// </summary>
    void BillInstallments(Action<int> progressBarArgs, IEnumerable<IGrouping<int, DocumentToBillDto>> msrAppViewModelGroupeds, IBillingInstallmentSimpleParamBuilder billingInstallmentParamBuilder);
}
