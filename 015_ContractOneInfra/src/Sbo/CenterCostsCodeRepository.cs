/*
 * Looks up center cost codes of a company database by key, by active flag or by code, and builds
 * the query of codes valid for one dimension. GetValidCenterCosts fills its list from the
 * TableQuery that GetValidCenterCostsQuery returns.
 */
using System.Data;
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI.B1.ProfitCenters;
using Obberel.Framework;

namespace ContractOne.Infra.Sbo;

public class CenterCostsCodeRepository : ICenterCostsCodeRepository
{
	public CenterCostsCode GetCenterCost(string companyDb, string ocrCode)
	{
		var centerCosts = new CenterCostsCode(companyDb);
		// The object is returned whatever GetByKey found, because the result of that call is not
		// checked here.
		centerCosts.GetByKey(ocrCode);

		return centerCosts;
	}

	public List<CenterCostsCode> GetActivedCenterConsts()
	{
		// Only codes whose Active column is "Y" are returned.
		var centerCosts = DBContractOne.CreateObject<CenterCostsCode>();
		var centerCostsTbQry = new TableQuery(centerCosts, false);
		centerCostsTbQry.Where.Add(
			new QueryParam(centerCosts.Collumns[CenterCostsCode.FieldsName.Active], "Y"));
		var result = centerCosts.FillCollection(centerCostsTbQry);

		return result;
	}

	//SAP: Validação de Linha de Cód Centro de Custos
	public TableQuery GetValidCenterCostsQuery(string companyDb, short pDimCode)
	{
		// The cut-off date comes from the database server through DataBaseAdapter, not from the
		// local clock.
		var validTo = DataBaseAdapter.GetServerDate().FirstHour();
		var centerCosts = new CenterCostsCode(companyDb);
		var profitCenter = new ProfitCenter();
		var mainTbQry = new TableQuery(centerCosts);
		var profitCenterTblQry = new TableQuery(profitCenter, false)
		{
			DbName = companyDb
		};
		// ValidTo is addressed by name together with the profit center query's alias, so the
		// filter below reads the joined profit center's column.
		var validToField = new TableAdapterField("ValidTo", null, DbType.DateTime)
		{
			TableAlias = profitCenterTblQry.Alias
		};
		// The left join keeps codes that have no profit center whose PrcCode matches their
		// OcrCode; for those codes ValidTo is NULL, so they pass the IsNull test.
		mainTbQry.Joins.Add(new Join(profitCenterTblQry, new WhereCollection
		{
			new(centerCosts.Collumns[CenterCostsCode.FieldsName.OcrCode])
			{
				Value1Column = new QueryParam(profitCenter.Collumns[ProfitCenter.FieldsName.PrcCode])
			}
		})
		{
			RelationShip = eJoinRelationShip.Left
		});
		mainTbQry.Where.Add(
			new QueryParam(centerCosts.Collumns[CenterCostsCode.FieldsName.DimCode], pDimCode));
		mainTbQry.Where.Add(
			new QueryParam(centerCosts.Collumns[CenterCostsCode.FieldsName.Active], "Y"));
		// ValidTo must be NULL or on or after the cut-off: with the cut-off on the 10th, a ValidTo
		// of the 10th passes and one of the 9th is dropped.
		mainTbQry.Wheres.Add(new WhereCollection
		{
			new(validToField, eCondition.IsNull),
			new(validToField, eCondition.GreaterEqual, validTo)
			{
				Relationship = eRelationship.Or
			}
		});

		return mainTbQry;
	}

	public List<CenterCostsCode> GetValidCenterCosts(string companyDb, short pDimCode)
	{
		var centerCosts = new CenterCostsCode(companyDb);
		var mainTbQry = GetValidCenterCostsQuery(companyDb, pDimCode);

		return centerCosts.FillCollection(mainTbQry);
	}

	public CenterCostsCode ExistOcrCode(string ocrCode)
	{
		var centerCosts = DBContractOne.CreateObject<CenterCostsCode>();
		var mainTbQry = new TableQuery(centerCosts, false);
		mainTbQry.Where.Add(new QueryParam(centerCosts.Collumns[CenterCostsCode.FieldsName.OcrCode], ocrCode));
		// Returns null when no row has this code.
		return centerCosts.FillCollection(mainTbQry).FirstOrDefault();
	}
}
