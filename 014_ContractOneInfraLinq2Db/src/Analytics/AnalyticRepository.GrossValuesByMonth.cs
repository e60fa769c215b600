/*
 * Computes gross totals per month of each contract's DateAdd, returned as dictionaries keyed
 * "MM/yyyy". Both methods run inside _rescueDb.Use and take contracts from
 * GetEligibleContractsQuery: revenue totals sum contract lines, expense totals sum CurrentValue.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Analytics;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using MeldeVel.Infra.Tipos.Extensoes;

namespace ContractOne.Infra.Linq2Db.Analytics;

public partial class AnalyticRepository : BaseRepository<Contract>, IAnalyticRepository
{
	public Dictionary<string, decimal> GetGrossContractValueByCompetencyMonth(AnalyticsFilter filter)
	{
		return _rescueDb.Use(db =>
		{
			var query = from line in GetTable<ContractLine>(db)
				join contract in GetEligibleContractsQuery(db, filter, ContractTypeEnum.Receita)
					on line.ContractId equals contract.Id
				select new { Line = line, Contract = contract }
				into x
				group x by new
				{
					// Grouping uses the contract's DateAdd, so every line counts in the month its
					// contract was added.
					x.Contract.DateAdd.Year,
					x.Contract.DateAdd.Month,
				}
				into grp
				select new
				{
					// Month is zero-padded, so month 3 gives a key beginning "03/".
					Period = grp.Key.Month.ToString("00") + "/" + grp.Key.Year,
					Value = grp.Sum(y => y.Line.BillingType == BillingTypeEnum.Parcela_Unica.Code()
						|| y.Line.BillingType == BillingTypeEnum.Multiplicacao.Code()
							? y.Line.LineTotal
							: y.Line.BillingType == BillingTypeEnum.Max_x_Real_por_Item.Code()
								|| y.Line.BillingType == BillingTypeEnum.Nao_Faturar.Code()
									? y.Line.LineTotal * y.Line.InstallmentsTotal
									: 0),
				};

			// Keys are unique because each group is one year-month; months without contracts are
			// absent.
			return query.ToDictionary(x => x.Period, x => x.Value);
		});
	}

	public Dictionary<string, decimal> GetGrossExpenseValueByCompetencyMonth(AnalyticsFilter filter)
	{
		return _rescueDb.Use(db =>
		{
			var query = from contract in GetEligibleContractsQuery(db, filter, ContractTypeEnum.Despesa)
				group contract by new
				{
					contract.DateAdd.Year,
					contract.DateAdd.Month,
				}
				into grp
				select new
				{
					Period = grp.Key.Month.ToString("00") + "/" + grp.Key.Year,
					Value = grp.Sum(y => y.CurrentValue),
				};

			return query.ToDictionary(x => x.Period, x => x.Value);
		});
	}
}
