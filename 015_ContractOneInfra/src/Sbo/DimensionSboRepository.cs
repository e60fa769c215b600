/*
 * Returns the Dimension list that B1Helper.GetAll yields for the given company database.
 */
using System.Collections.Generic;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Helpers;

namespace ContractOne.Infra.Sbo;

public class DimensionSboRepository : IDimensionSboRepository
{
	public List<Dimension> GetAll(string companyDb)
	{
		return B1Helper.GetAll<Dimension>(companyDb);
	}
}
