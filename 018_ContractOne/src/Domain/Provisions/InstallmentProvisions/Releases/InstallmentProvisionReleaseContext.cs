/*
 * Carries the data of one installment provision release between the services. Provisions and
 * Installments are read by the same index, so they must stay parallel; both start empty.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public class InstallmentProvisionReleaseContext
{
    public Contract Contract { get; set; }
    public Setting Setting { get; set; }
    public InstallmentProvisionReleaseParams ReleaseParams { get; set; }
    public DateTime ServerDate { get; set; }
    public string Comments { get; set; }
    public int InstallmentId { get; set; }
    public List<InstallmentProvisionDto> Provisions { get; set; } = new();
    public List<Installment> Installments { get; set; } = new();
    
}
