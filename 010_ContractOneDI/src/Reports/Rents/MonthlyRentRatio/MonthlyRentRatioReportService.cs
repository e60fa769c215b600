/*
 * Builds a yearly report for one contract that shows distribution values per release type, spread
 * across twelve month columns. FillReports checks the parameter's type and values, then
 * GetRentMonthlyPayments picks a SQL Server or HANA query text, runs it and returns a DataTable.
 * Each row of that table is copied into a MonthlyRentRatioResult by column name. Both query
 * builders return the same shape: one general row per release type, with unit name 'Geral' and
 * unit code '0', plus one row per release type and product, joined with UNION ALL. Nothing is kept
 * between calls, so each call queries the database again.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Reports.Interfaces;
using Obberel.DI;
using System.Data;
using System.Text;

namespace ContractOne.DI.Reports.Rents.MonthlyRentRatio
{
	/// <summary>
	/// Report service reached through IReportService; it has no fields, so one instance carries no
	/// data from one call to the next.
	/// </summary>
	public class MonthlyRentRatioReportService : IReportService
	{
		/// <summary>
		/// Returns the rows for the contract and year in the parameter. A null parameter fails the
		/// type test below and throws, and so does any IReportParameter that is not a
		/// RentParameter.
		/// </summary>
		public IList<TT> FillReports<TT>(IReportParameter? parameter = null) where TT : IReportModel, new()
		{
			// The type test runs first so that the direct cast below cannot fail; the message goes
			// through i18n for translation.
			if (parameter is not RentParameter)
				throw new Exception("Tipo de parâmetro incorreto.".i18n());

			// After the type test this cast always succeeds, and parameters is known to be
			// non-null.
			RentParameter parameters = (RentParameter)parameter;

			// Validation runs before any query text is built, because both query builders put the
			// contract id and year straight into the SQL.
			Validate(parameters);

			// Holds one row per release type for the whole contract plus one row per release type
			// and product; an empty table gives an empty list, not an error.
			var dataResult = GetRentMonthlyPayments(parameters);

			var list = new List<MonthlyRentRatioResult>();
			// Rows are mapped in the order the database returns them. Neither query has an ORDER
			// BY, so the list is not sorted by ReleaseTypeOrder or by unit here.
			foreach (DataRow row in dataResult.Rows)
			{
				// Wraps the row so each column is read by name into a target type. The names used
				// here must match the aliases that both query builders produce.
				var helper = new DataRowHelper(row);
				// The month columns arrive already summed for the year. A month with no
				// calculation date in that year comes out as 0 through the CASE expressions' else
				// branch.
				var item = new MonthlyRentRatioResult
				{
					RefYear = helper.GetValue<int>("RefYear"),

					ContractId = helper.GetValue<int>("ContractId"),
					ContractDescription = helper.GetValue<string>("ContractDescription"),

					UnitCode = helper.GetValue<string>("UnitCode"),
					UnitName = helper.GetValue<string>("UnitName"),
					ReleaseDescription = helper.GetValue<string>("ReleaseDescription"),
					ReleaseTypeId = helper.GetValue<int>("ReleaseTypeId"),
					ReleaseTypeOrder = helper.GetValue<int>("ReleaseTypeOrder"),

					January = helper.GetValue<decimal>("January"),
					February = helper.GetValue<decimal>("February"),
					March = helper.GetValue<decimal>("March"),
					April = helper.GetValue<decimal>("April"),
					May = helper.GetValue<decimal>("May"),
					June = helper.GetValue<decimal>("June"),
					July = helper.GetValue<decimal>("July"),
					August = helper.GetValue<decimal>("August"),
					September = helper.GetValue<decimal>("September"),
					October = helper.GetValue<decimal>("October"),
					November = helper.GetValue<decimal>("November"),
					December = helper.GetValue<decimal>("December"),
				};

				list.Add(item);
			}

			// The list is built as List<MonthlyRentRatioResult>, and IList<T> is invariant. The as
			// operator therefore yields this list only when TT is MonthlyRentRatioResult; for any
			// other TT it returns null instead of throwing.
			return list as IList<TT>;
		}

		/// <summary>
		/// Rejects zero and negative contract ids and years. It does not check that the contract
		/// exists or that the year has data, so those cases simply return no rows.
		/// </summary>
		private static void Validate(RentParameter parameters)
		{
			if (parameters.ContractId <= 0)
			{
				throw new Exception("É necessário informar o contrato.".i18n());
			}

			// Any positive year passes, including years with no calculations at all.
			if (parameters.RefYear <= 0)
			{
				throw new Exception("É necessário informar um ano de referência.".i18n());
			}
		}

		/// <summary>
		/// Runs the query for the current database type and returns the raw table; the month pivot
		/// and all totals are computed in SQL, not in C#.
		/// </summary>
		private DataTable GetRentMonthlyPayments(RentParameter parameters)
		{
			// SqlFormat.IsHana() picks the dialect: the HANA text double-quotes every identifier,
			// and the SQL Server text leaves them bare. Both texts must produce the same column
			// aliases for the name mapping in FillReports to work.
			var query = SqlFormat.IsHana() ? GetHanaQuery(parameters) : GetSqlServerQuery(parameters);

			// Both dialects run through the same Connection.Instance.SqlServerQuery call, and the
			// DataTable it returns is passed on unchanged.
			var result = Connection.Instance.SqlServerQuery(query);

			return result;
		}

		/// <summary>
		/// Builds a two-part SQL Server query. In each part the inner select groups by
		/// calc.ReferenceDate, so each inner row covers one reference date. Its CASE expressions
		/// put that date's summed DistributionValue into the matching month column and 0 into the
		/// other eleven. The outer select then sums those rows per release type, and per product in
		/// the second part, folding every date of the year into one row. For example, two
		/// calculations dated in March with unit sums 100 and 50, plus one in April with 200, give
		/// inner rows march=100, march=50 and april=200. These fold into one outer row with
		/// march=150, april=200 and 0 in every other month.
		/// </summary>
		private string GetSqlServerQuery(RentParameter parameters)
		{
			// The first branch gives contract-wide totals per release type. Its constant unit name
			// 'Geral' and unit code '0' line its columns up with the second branch for UNION ALL.
			// The unit join requires the unit's release type to equal the release's type, so a
			// release sums only the units of its own type. The second branch adds the product join
			// and groups by product name and code. There the release-type match sits in the
			// product join's ON clause, and with only inner joins it filters the same way. Unit
			// rows whose product code has no match in IV_C1_UndertakingProduct still count in the
			// general row but get no product row.
			var text = new StringBuilder
			(
				@$"
					
					select 
						a.contractId,
						a.ContractDescription,
						'Geral' as unitName,
						a.refYear,
						'0' as unitCode,
						a.releaseTypeId,
						a.releaseDescription,
						a.ReleaseTypeOrder,
						Sum(a.january) as january,
						Sum(a.february) as february,
						Sum(a.march) as march,
						Sum(a.april) as april,
						Sum(a.may) as may,
						Sum(a.june) as june,
						Sum(a.july) as july,
						Sum(a.august) as august,
						Sum(a.september) as september,
						Sum(a.october) as october,
						Sum(a.november) as november,
						Sum(a.december) as december
							from (
						select 
							YEAR(calc.ReferenceDate) as refYear,
							contract.Id as contractId,
							contract.CardName as contractDescription,
	                        release.DistributionReleaseTypeId as releaseTypeId,
							release.ReleaseTypeDescription as releaseDescription,
							release.ReleaseTypeOrder,
							case 
								when MONTH(calc.ReferenceDate) = 1 
								then Sum(unit.DistributionValue) else 0 
							end as january,
							case 
								when MONTH(calc.ReferenceDate) = 2 
								then Sum(unit.DistributionValue) else 0 
							end as february,
							case 
								when MONTH(calc.ReferenceDate) = 3 
								then Sum(unit.DistributionValue) else 0 
							end as march,
							case 
								when MONTH(calc.ReferenceDate) = 4 
								then Sum(unit.DistributionValue) else 0 
							end as april,
							case 
								when MONTH(calc.ReferenceDate) = 5 
								then Sum(unit.DistributionValue) else 0 
							end as may,
							case 
								when MONTH(calc.ReferenceDate) = 6 
								then Sum(unit.DistributionValue) else 0 
							end as june,
							case 
								when MONTH(calc.ReferenceDate) = 7 
								then Sum(unit.DistributionValue) else 0 
							end as july,
							case 
								when MONTH(calc.ReferenceDate) = 8 
								then Sum(unit.DistributionValue) else 0 
							end as august,
							case 
								when MONTH(calc.ReferenceDate) = 9 
								then Sum(unit.DistributionValue) else 0 
							end as september,
							case 
								when MONTH(calc.ReferenceDate) = 10 
								then Sum(unit.DistributionValue) else 0 
							end as october,
							case 
								when MONTH(calc.ReferenceDate) = 11 
								then Sum(unit.DistributionValue) else 0 
							end as november,
							case 
								when MONTH(calc.ReferenceDate) = 12 
								then Sum(unit.DistributionValue) else 0 
							end as december
                        from 
	                        IV_C1_DistributionCalculationRelease as release
	                        inner join IV_C1_DistributionCalculation as calc on calc.Id = release.DistributionCalculationId
	                        inner join IV_C1_Contract as contract on contract.Id = calc.ContractId
	                        inner join IV_C1_DistributionCalculationUnit as unit on unit.DistributionCalculationReleaseId = release.Id
	                        and unit.DistributionReleaseTypeId = release.DistributionReleaseTypeId
                        where 
	                        calc.ContractId = {parameters.ContractId} 
							and YEAR(calc.ReferenceDate) = {parameters.RefYear}
						group by 
							release.ReleaseTypeDescription,
							calc.ReferenceDate,
							release.DistributionReleaseTypeId,
							contract.Id,
							contract.CardName,
							release.ReleaseTypeOrder
						) as a
						group by 
							a.releaseTypeId, 
							a.refYear,
							a.releaseDescription,
							a.contractId,
							a.contractDescription,
							a.ReleaseTypeOrder
					UNION ALL
					select 
						a.contractId,
						a.ContractDescription,
						a.unitName,
						a.refYear,
						a.unitCode,
						a.releaseTypeId,
						a.releaseDescription,
						a.ReleaseTypeOrder,
						Sum(a.january) as january,
						Sum(a.february) as february,
						Sum(a.march) as march,
						Sum(a.april) as april,
						Sum(a.may) as may,
						Sum(a.june) as june,
						Sum(a.july) as july,
						Sum(a.august) as august,
						Sum(a.september) as september,
						Sum(a.october) as october,
						Sum(a.november) as november,
						Sum(a.december) as december
							from (
						select 
							contract.Id as contractId,
							contract.CardName as contractDescription,
	                        product.Name as unitName,
							unit.UndertakingProductCode as unitCode,
							YEAR(calc.ReferenceDate) as refYear,
	                        release.DistributionReleaseTypeId as releaseTypeId,
							release.ReleaseTypeDescription as releaseDescription,
							release.ReleaseTypeOrder,
							case 
								when MONTH(calc.ReferenceDate) = 1 
								then Sum(unit.DistributionValue) else 0 
							end as january,
							case 
								when MONTH(calc.ReferenceDate) = 2 
								then Sum(unit.DistributionValue) else 0 
							end as february,
							case 
								when MONTH(calc.ReferenceDate) = 3 
								then Sum(unit.DistributionValue) else 0 
							end as march,
							case 
								when MONTH(calc.ReferenceDate) = 4 
								then Sum(unit.DistributionValue) else 0 
							end as april,
							case 
								when MONTH(calc.ReferenceDate) = 5 
								then Sum(unit.DistributionValue) else 0 
							end as may,
							case 
								when MONTH(calc.ReferenceDate) = 6 
								then Sum(unit.DistributionValue) else 0 
							end as june,
							case 
								when MONTH(calc.ReferenceDate) = 7 
								then Sum(unit.DistributionValue) else 0 
							end as july,
							case 
								when MONTH(calc.ReferenceDate) = 8 
								then Sum(unit.DistributionValue) else 0 
							end as august,
							case 
								when MONTH(calc.ReferenceDate) = 9 
								then Sum(unit.DistributionValue) else 0 
							end as september,
							case 
								when MONTH(calc.ReferenceDate) = 10 
								then Sum(unit.DistributionValue) else 0 
							end as october,
							case 
								when MONTH(calc.ReferenceDate) = 11 
								then Sum(unit.DistributionValue) else 0 
							end as november,
							case 
								when MONTH(calc.ReferenceDate) = 12 
								then Sum(unit.DistributionValue) else 0 
							end as december
                        from 
	                        IV_C1_DistributionCalculationRelease as release
	                        inner join IV_C1_DistributionCalculation as calc on calc.Id = release.DistributionCalculationId
	                        inner join IV_C1_Contract as contract on contract.Id = calc.ContractId
	                        inner join IV_C1_DistributionCalculationUnit as unit on unit.DistributionCalculationReleaseId = release.Id
	                        inner join IV_C1_UndertakingProduct as product on product.Code = unit.UndertakingProductCode
							and unit.DistributionReleaseTypeId = release.DistributionReleaseTypeId
                        where 
	                        calc.ContractId = {parameters.ContractId} 
							and YEAR(calc.ReferenceDate) = {parameters.RefYear}
						group by 
							product.Name,
							unit.UndertakingProductCode,
							release.ReleaseTypeDescription,
							calc.ReferenceDate,
							release.DistributionReleaseTypeId,
							contract.Id,
							contract.CardName,
							release.ReleaseTypeOrder
						) as a
						group by 
							a.releaseTypeId, 
							a.refYear,
							a.unitCode,
							a.releaseDescription,
							a.unitName,
							a.contractId,
							a.contractDescription,
						    a.ReleaseTypeOrder ");

			// The StringBuilder holds only this one interpolated string, with the contract id and
			// year already written in as numbers.
			return text.ToString();
		}

		/// <summary>
		/// Builds the same two-branch query and month pivot as GetSqlServerQuery, written for HANA.
		/// Every identifier is double-quoted, and HANA keeps the exact case of quoted names. Each
		/// alias read in an outer select, such as "contractDescription" or "ReleaseTypeOrder", must
		/// therefore match the case used in its inner select.
		/// </summary>
		private string GetHanaQuery(RentParameter parameters)
		{
			// In this verbatim interpolated string each doubled quote becomes one double quote in
			// the SQL. The braces around parameters.ContractId and parameters.RefYear are the only
			// interpolated parts. Any column added here must also be added to the SQL Server text,
			// because FillReports reads the same names from either result.
			var text = new StringBuilder
			(
				@$"
					select
						""a"".""contractId"",
						""a"".""contractDescription"",
						'Geral' as ""unitName"",
						""a"".""refYear"",
						'0' as ""unitCode"",
						""a"".""releaseTypeId"",
						""a"".""releaseDescription"",
						""a"".""ReleaseTypeOrder"",
						Sum(""a"".""january"") as ""january"",
						Sum(""a"".""february"") as ""february"",
						Sum(""a"".""march"") as ""march"",
						Sum(""a"".""april"") as ""april"",
						Sum(""a"".""may"") as ""may"",
						Sum(""a"".""june"") as ""june"",
						Sum(""a"".""july"") as ""july"",
						Sum(""a"".""august"") as ""august"",
						Sum(""a"".""september"") as ""september"",
						Sum(""a"".""october"") as ""october"",
						Sum(""a"".""november"") as ""november"",
						Sum(""a"".""december"") as ""december""
							from(
						select
							YEAR(""calc"".""ReferenceDate"") as ""refYear"",
							""contract"".""Id"" as ""contractId"",
							""contract"".""CardName"" as ""contractDescription"",
							""release"".""DistributionReleaseTypeId"" as ""releaseTypeId"",
							""release"".""ReleaseTypeDescription"" as ""releaseDescription"",
							""release"".""ReleaseTypeOrder"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 1
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""january"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 2
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""february"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 3
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""march"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 4
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""april"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 5
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""may"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 6
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""june"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 7
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""july"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 8
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""august"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 9
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""september"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 10
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""october"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 11
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""november"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 12
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""december""

						from

							""IV_C1_DistributionCalculationRelease"" as ""release""

							inner join ""IV_C1_DistributionCalculation"" as ""calc"" on ""calc"".""Id"" = ""release"".""DistributionCalculationId""

							inner join ""IV_C1_Contract"" as ""contract"" on ""contract"".""Id"" = ""calc"".""ContractId""

							inner join ""IV_C1_DistributionCalculationUnit"" as ""unit"" on ""unit"".""DistributionCalculationReleaseId"" = ""release"".""Id""

							and ""unit"".""DistributionReleaseTypeId"" = ""release"".""DistributionReleaseTypeId""

						where

							""calc"".""ContractId"" = {parameters.ContractId}
							and YEAR(""calc"".""ReferenceDate"") = {parameters.RefYear}
						group by
							""release"".""ReleaseTypeDescription"",
							""calc"".""ReferenceDate"",
							""release"".""DistributionReleaseTypeId"",
							""contract"".""Id"",
							""contract"".""CardName"",
							""release"".""ReleaseTypeOrder""
						) as ""a""
						group by
							""a"".""releaseTypeId"", 
							""a"".""refYear"",
							""a"".""releaseDescription"",
							""a"".""contractId"",
							""a"".""contractDescription"",
							""a"".""ReleaseTypeOrder""
					UNION ALL
					select
						""a"".""contractId"",
						""a"".""contractDescription"",
						""a"".""unitName"",
						""a"".""refYear"",
						""a"".""unitCode"",
						""a"".""releaseTypeId"",
						""a"".""releaseDescription"",
						""a"".""ReleaseTypeOrder"",
						Sum(""a"".""january"") as ""january"",
						Sum(""a"".""february"") as ""february"",
						Sum(""a"".""march"") as ""march"",
						Sum(""a"".""april"") as ""april"",
						Sum(""a"".""may"") as ""may"",
						Sum(""a"".""june"") as ""june"",
						Sum(""a"".""july"") as ""july"",
						Sum(""a"".""august"") as ""august"",
						Sum(""a"".""september"") as ""september"",
						Sum(""a"".""october"") as ""october"",
						Sum(""a"".""november"") as ""november"",
						Sum(""a"".""december"") as ""december""
							from(
						select
							""contract"".""Id"" as ""contractId"",
							""contract"".""CardName"" as ""contractDescription"",
							""product"".""Name"" as ""unitName"",
							""unit"".""UndertakingProductCode"" as ""unitCode"",
							YEAR(""calc"".""ReferenceDate"") as ""refYear"",
							""release"".""DistributionReleaseTypeId"" as ""releaseTypeId"",
							""release"".""ReleaseTypeDescription"" as ""releaseDescription"",
							""release"".""ReleaseTypeOrder"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 1
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""january"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 2
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""february"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 3
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""march"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 4
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""april"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 5
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""may"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 6
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""june"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 7
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""july"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 8
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""august"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 9
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""september"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 10
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""october"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 11
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""november"",
							case 
								when MONTH(""calc"".""ReferenceDate"") = 12
								then Sum(""unit"".""DistributionValue"") else 0
							end as ""december""

						from

							""IV_C1_DistributionCalculationRelease"" as ""release""

							inner join ""IV_C1_DistributionCalculation"" as ""calc"" on ""calc"".""Id"" = ""release"".""DistributionCalculationId""

							inner join ""IV_C1_Contract"" as ""contract"" on ""contract"".""Id"" = ""calc"".""ContractId""

							inner join ""IV_C1_DistributionCalculationUnit"" as ""unit"" on ""unit"".""DistributionCalculationReleaseId"" = ""release"".""Id""

							inner join ""IV_C1_UndertakingProduct"" as ""product"" on ""product"".""Code"" = ""unit"".""UndertakingProductCode""

							and ""unit"".""DistributionReleaseTypeId"" = ""release"".""DistributionReleaseTypeId""

						where

							""calc"".""ContractId"" = {parameters.ContractId}
							and YEAR(""calc"".""ReferenceDate"") = {parameters.RefYear}
						group by
							""product"".""Name"",
							""unit"".""UndertakingProductCode"",
							""release"".""ReleaseTypeDescription"",
							""calc"".""ReferenceDate"",
							""release"".""DistributionReleaseTypeId"",
							""contract"".""Id"",
							""contract"".""CardName"",
							""release"".""ReleaseTypeOrder""
						) as ""a""
						group by
							""a"".""releaseTypeId"", 
							""a"".""refYear"",
							""a"".""unitCode"",
							""a"".""releaseDescription"",
							""a"".""unitName"",
							""a"".""contractId"",
							""a"".""contractDescription"",
							""a"".""ReleaseTypeOrder"" ");

			// Returns the finished HANA text to GetRentMonthlyPayments, which runs it.
			return text.ToString();
		}
	}
}
