/*
 * Gathers filter values for condominium distributions: contract line, company database, provision
 * type, contract, an effective date range, a measurement id, an extra-cost product id and a
 * measurement status. All of these are set through the constructor and stay settable afterwards.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;

public class CondominiumDistributionFilter
{
    /// <summary>
    /// Parameter names differ from the properties they fill. rentMeasurementId goes to
    /// CondominiumMeasurementId, and extraCostId goes to ProductExtraCostId. When
    /// rentMeasurementStatus is omitted, it defaults to None.
    /// </summary>
    public CondominiumDistributionFilter(int contractLineId, string companyDb,
        ClassificationProvisionTypeEnum classificationProvisionTypeEnum, 
        int contractId, System.DateTime effDateInitial, System.DateTime effDateFinal,
        int rentMeasurementId, int extraCostId,
        CondominiumMeasurementStatusEnum rentMeasurementStatus = CondominiumMeasurementStatusEnum.None)
    {
        ContractLineId = contractLineId;
        CompanyDb = companyDb;
        ClassificationProvisionTypeEnum = classificationProvisionTypeEnum;
        ContractId = contractId;
        EffDateInitial = effDateInitial;
        EffDateFinal = effDateFinal;
        CondominiumMeasurementId = rentMeasurementId;
        ProductExtraCostId = extraCostId;
        CondominiumMeasurementStatusEnum = rentMeasurementStatus;
    }

    public int ContractLineId { get; set; }
    public string CompanyDb { get; set; }
    public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get; set; }
    public int ContractId { get; set; }
    public System.DateTime EffDateInitial { get; set; }
    public System.DateTime EffDateFinal { get; set; }
    public int CondominiumMeasurementId { get; set; }
    public int ProductExtraCostId { get; set; }
    public CondominiumMeasurementStatusEnum CondominiumMeasurementStatusEnum { get; set; }

    /// <summary>
    /// True only when the status is PartialAllowedProvisioned, so a filter built with the default
    /// None status returns false.
    /// </summary>
    public bool IsMsrPartialAllowedProvisioned() => CondominiumMeasurementStatusEnum.PartialAllowedProvisioned
        .Equals(CondominiumMeasurementStatusEnum);
}
