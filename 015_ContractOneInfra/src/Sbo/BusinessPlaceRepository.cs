/*
 * Reads business place records of a company database through TableQuery objects built on a
 * BusinessPlace adapter. Records can be filtered by id, by the disabled flag, by tax id or by a
 * linked CompanySource row. The single-record lookups take the first row of FillCollection and
 * return null when nothing matches, or 0 for the id lookup. AddBusinessPlaceFields instead extends
 * a query the caller supplies, choosing a join or scalar subqueries by whether the installation is
 * multi-branch.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using System.Data;
using BusinessPlace = Obberel.DI.B1.BusinessPlaces.BusinessPlace;

namespace ContractOne.Infra.Sbo;

public class BusinessPlaceRepository : IBusinessPlaceRepository
{
	public BusinessPlace GetBusinessPlace(string companyDb, int bplId)
	{
		var bPlace = new BusinessPlace(companyDb);
		var mainTbQry = new TableQuery(bPlace);
		mainTbQry.Where.Add(new QueryParam(bPlace.Collumns[BusinessPlace.FieldsName.BPLId], bplId));
		// FirstOrDefault yields null when no row has this BPLId.
		return bPlace.FillCollection(mainTbQry).FirstOrDefault();
	}

	public List<BusinessPlace> GetBusinessPlaceActives()
	{
		var bPlace = DBContractOne.CreateObject<BusinessPlace>();
		var mainTbQry = new TableQuery(bPlace);
		// Only rows whose Disabled column is "N" are returned; the adapter comes from
		// DBContractOne.CreateObject rather than from a companyDb parameter.
		mainTbQry.Where.Add(new QueryParam(bPlace.Collumns[BusinessPlace.FieldsName.Disabled], "N"));
		return bPlace.FillCollection(mainTbQry);
	}

	public BusinessPlace GetBusinessPlaceByCompSourceId(string companyDb, int companySourceId)
	{
		var bPlace = new BusinessPlace(companyDb);
		var companySrce = DBContractOne.CreateObject<CompanySource>();
		var mainTbQry = new TableQuery(bPlace);
		var companySrceTblQry = new TableQuery(companySrce, false);
		// Links each business place to the CompanySource rows whose BusinessPlaceId equals its
		// BPLId, so the Id filter below selects the place that belongs to one company source.
		var join = new Join(companySrceTblQry, new WhereCollection
		{
			new(bPlace.Collumns[BusinessPlace.FieldsName.BPLId])
			{
				Value1Column = new QueryParam(companySrce.Collumns[CompanySource.FieldsName.BusinessPlaceId])
			}
		});
		mainTbQry.Joins.Add(join);
		mainTbQry.Where.Add(new QueryParam(companySrce.Collumns[CompanySource.FieldsName.Id], companySourceId));
		return bPlace.FillCollection(mainTbQry).FirstOrDefault();
	}

	public int GetBplIdByTaxIdNum(string companyDb, string taxIdNum)
	{
		var bPlace = new BusinessPlace(companyDb);
		var mainTbQry = new TableQuery(bPlace, false);
		// Renaming the column to TableAdapterInt's IntColumn lets FillCollection<TableAdapterInt>
		// map the single selected value; when no tax id matches, the method returns 0.
		bPlace.Collumns[BusinessPlace.FieldsName.BPLId].Alias =
			TableAdapterInt.FieldsName.IntColumn;
		mainTbQry.Fields.Add(bPlace.Collumns[BusinessPlace.FieldsName.BPLId]);
		mainTbQry.Where.Add(new QueryParam(bPlace.Collumns[BusinessPlace.FieldsName.TaxIdNum], taxIdNum));
		return bPlace.FillCollection<TableAdapterInt>(mainTbQry).FirstOrDefault()?.IntColumn ?? 0;
	}

	public void AddBusinessPlaceFields(TableQuery mainTbQry, CompanySource companySrc, string companyDb)
	{
		if (Common.Verifications.Verify.IsMultiBranch())
		{
			var bPlace = new BusinessPlace(companyDb);
			var bPlaceTblQry = new TableQuery(bPlace, false, "BUS_PLACE");

			// The id and name are read from companySrc's columns, and the join below ties them to
			// the business place whose BPLId equals that id.
			mainTbQry.Fields.Add(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
			mainTbQry.Fields.Add(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceName]);

			var joinBPlace = new Join(bPlaceTblQry, new WhereCollection
			{
				new(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceId])
				{
					Value1Column = new QueryParam(bPlace.Collumns[BusinessPlace.FieldsName.BPLId])
				}
			});
			mainTbQry.Joins.Add(joinBPlace);
		}
		else
		{
			// Without multiple branches, the id and name are uncorrelated SQL subqueries over the
			// whole business place table, so every row of mainTbQry gets the same MAX values, or
			// NULL if that table is empty. These columns take CondominiumDistribution's field
			// names, and the id is declared as DbType.String.
			mainTbQry.Fields.Add(new TableAdapterField(
				CondominiumDistribution.FieldsName.BusinessPlaceId,
				CondominiumDistribution.FieldsDescription.BusinessPlaceId, DbType.String)
			{
				FieldType = eFieldType.Command,
				Value =
					$"(SELECT MAX(\"{BusinessPlace.FieldsName.BPLId}\") FROM \"{BusinessPlace.Definition.TableName}\")"
			});
			mainTbQry.Fields.Add(new TableAdapterField(
				CondominiumDistribution.FieldsName.BusinessPlaceName,
				CondominiumDistribution.FieldsDescription.BusinessPlaceName, DbType.String)
			{
				FieldType = eFieldType.Command,
				Value =
					$"(SELECT MAX(\"{BusinessPlace.FieldsName.BPLName}\") FROM \"{BusinessPlace.Definition.TableName}\")"
			});
		}
	}
}
