/*
 * Service contract for installments, together with InstallmentStatusEnum, which the repository's
 * bulk status update takes. Removal, contract-level reads and bulk updates stay on the repository.
 */
using ContractOne.Domain.Contracts.ContractLines.Installments;
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines.Installments;

public interface IInstallmentService
{
    Installment Get(int id);
    DateTime GetDateBillingFromInstallment(int id);
    List<Installment> GetInstalmentsByMeasurement(int measurementId);
    List<Installment> GetInstallmentsByMeasurementIds(IEnumerable<int> measurementIds);
    List<Installment> GetInstalmentsByContractLine(int contractLine);
    List<Installment> GetByIds(IEnumerable<int> ids);
    void Add(Installment installment);
    void Update(Installment installment);
}

/// <summary>
/// Installment status, numbered 0 to 3: not defined, open, closed, canceled.
/// </summary>
public enum InstallmentStatusEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Aberta")]
    Open = 1,

    [Description("Fechada")]
    Closed = 2,

    [Description("Cancelada")]
    Canceled = 3
}
