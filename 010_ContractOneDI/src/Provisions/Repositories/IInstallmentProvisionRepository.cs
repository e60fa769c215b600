/*
 * Declares reading installment provisions for a provision filter, either directly or from a lines
 * calculation, each as a list. It also declares loading one Installment by its int id.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Provisions.ContractProvisions;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.Repositories
{
    public interface IInstallmentProvisionRepository
    {
        List<InstallmentProvision> GetInstallmentProvisions(ContractOne.DI.Provisions.ContractProvisions.Services.IProvisionFilter filters);

        Installment GetInstallment(int id);

        List<InstallmentProvision> GetInstallmentProvisionsFromLinesCalculation(ContractOne.DI.Provisions.ContractProvisions.Services.IProvisionFilter filters);
    }
}
