/*
 * Declares reading measurement provisions for a provision filter, and a per-item-code bool check.
 */
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.Repositories
{
    public interface IMeasurementProvisionRepository
    {
        List<MeasurementProvision> GetMeasurementProvisions(IProvisionFilter filters);

        bool IsWTLiable(string itemCode);
    }
}
