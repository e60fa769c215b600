/*
 * Carries plain settable criteria (company, contract and classification ids plus start and end
 * dates), which the readjustment service passes unchanged to the repository query.
 */
namespace ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;

public class DistributionValueReadjustmentFilter : IDistributionValueReadjustmentFilter
{
    public int CompanyId { get; set; }

    public int ContractId { get; set; }

    public int ClassificationId { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }
}
