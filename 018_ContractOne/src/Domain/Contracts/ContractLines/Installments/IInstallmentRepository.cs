/*
 * Storage contract for installments: reads by id, measurement, measurement ids, line, id set or
 * contract, one installment's billing date, add, update and remove, plus two bulk updates that
 * return ints.
 */
using ContractOne.Domain.Contracts.ContractLines.Installments;
using System.Linq.Expressions;

namespace ContractOne.Domain.Contracts.ContractLines.Installments;

public interface IInstallmentRepository
{
    Installment Get(int id);
    DateTime GetDateBilling(int id);
    List<Installment> GetInstalmentsByMeasurement(int measurementId);
    List<Installment> GetInstalmentsByContractLine(int contractLine);
    List<Installment> GetInstallmentsByMeasurementIds(IEnumerable<int> measurementIds);
    List<Installment> GetByIds(IEnumerable<int> ids);
    /// <summary>
    /// The open installments of a contract.
    /// </summary>
    List<Installment> GetByContractId(int contractId);
    void Add(Installment installment);
    void Update(Installment installment);
    void Remove(Installment installment);
    /// <summary>
    /// Takes an expression tree rather than a delegate, so a LINQ provider can translate the
    /// filter.
    /// </summary>
    int UpdateOpenedInstallmentStatus(Expression<Func<Installment, bool>> expression, InstallmentStatusEnum newStatus);
    int UpdateInstallmentMeasurement(int installmentId, int measurementId);
}
