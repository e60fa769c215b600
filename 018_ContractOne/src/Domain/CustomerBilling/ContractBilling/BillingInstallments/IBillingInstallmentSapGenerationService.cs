/*
 * Declares the asynchronous step that processes a billing by the SAP generation rule, taking
 * installment parameters, the billing, and a context record bundling what generation needs.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.ServiceLayer.ValueObjects;





namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

public interface IBillingInstallmentSapGenerationService
{
    /// <summary>
    /// Proceesa o faturamento de acordo com a regra de processamento.
    /// </summary>
    Task ProcessBillingBySapGenerationRule(Params.IBillingInstallmentParams billingInstallmentParams, Billing billing, SapBillingContext sapBillingContext);

    /// <summary>
    /// Sealed positional record carrying setting, contract, business place Id, calculation
    /// parameters, apportionments, payload storage config, Service Layer credentials and
    /// measurement Ids; as a record it compares by value.
    /// </summary>
    public sealed record SapBillingContext(
        ContractOne.Domain.Settings.Setting Setting,
        ContractOne.Domain.Contracts.Contract Contract,
        int BusinessPlaceId,
        ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingCalcParams BillingCalcParams,
        List<ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionment> MeasurementApportionments,
        PayloadStorageConfig PayloadStorageConfig,
        ServiceLayerUserCredentials ServiceLayerUserCredentials,
        IEnumerable<int> MeasurementIds);
}
