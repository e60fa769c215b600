/*
 * Declares listing all Dimension objects for a company database.
 */
using Obberel.DI.B1.CenterCosts;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IDimensionSboRepository
    {
        List<Dimension> GetAll(string companyDb);
    }
}
