namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;

public interface IBillingInstallmentSimpleService : IBillingInstallmentBase
{
    /// <summary>
    /// Callers must group documents by an int key before calling.
    /// </summary>
    void BillInstallments(Action<int> progressBarArgs, IEnumerable<IGrouping<int, DocumentToBillDto>> msrAppViewModelGroupeds, IBillingInstallmentSimpleParamBuilder billingInstallmentParamBuilder);

    /// <summary>
    /// Bills the documents of one released installment that wait for billing (its measurement's
    /// apportionments allowed for billing; measurementId null takes the installment's). The
    /// response holds an entry per document, none when nothing waits; billedIds receives the ids
    /// billed. normalBilling false bills without generating the ERP document.
    /// </summary>
    Task<ContractOne.Domain.Exceptions.ContractOneResultResponse> GenerateBillingAccounts(int contractId, int installmentId, int? measurementId, bool normalBilling, List<int> billedIds);
}
