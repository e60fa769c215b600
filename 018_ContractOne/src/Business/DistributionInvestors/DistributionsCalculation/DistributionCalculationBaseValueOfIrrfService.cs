/*
 * Loads, for a set of distribution calculations, the per-beneficiary figures needed to build the
 * IRRF base. GetListBy opens a transaction through the injected connection control, builds one SQL
 * statement as text, and maps each result row to DistributionCalculationBaseValueOfIrrf. Each row
 * starts from a beneficiary in the distribution-base release of a calculation. Three correlated
 * subqueries then sum that same beneficiary's values from other releases of the same calculation.
 */
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using LinqToDB;
using LinqToDB.Data;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationBaseValueOfIrrfService : IDistributionCalculationBaseValueOfIrrfService
    {
		private readonly IConnectionControl _connectionControl;
		
		public DistributionCalculationBaseValueOfIrrfService(IConnectionControl conn)
		{
			_connectionControl = conn;
		}

		public List<DistributionCalculationBaseValueOfIrrf> GetListBy(List<int> distributionCalculationIds)
		{
			// The object from StartTrans is disposed when the method leaves this block, including
			// when the query throws.
			using (var conn = _connectionControl.StartTrans())
			{
				// The statement below runs on this one data connection, inside the transaction
				// opened above.
				var db = conn.DataConnection();

				// Joins the ids into a comma-separated list that goes straight into the IN clause;
				// for example, ids 4, 7 and 9 give "4,7,9". The list must hold at least one id,
				// because an empty list leaves the IN clause with nothing between its parentheses.
				var lstDistributionCalculationIds = String.Join(",", distributionCalculationIds.Select(x => x).ToList());

				// Each ISNULL subquery sums BeneficiaryValue for the same BeneficiaryId within the
				// same calculation and gives 0.00 when nothing matches. ReserveFundValue takes
				// releases whose Bundler equals the base release's ReleaseTypeOrder and whose type
				// has the reserve-fund subtype. DeductionsValue uses the same bundle but takes
				// types that are not reserve fund and use the ShootDown calc method.
				// FixedMinimumRent uses the bundle of the highest ReleaseTypeOrder among the
				// calculation's AccountingProfitOrLoss releases and takes fixed or minimum rent
				// types. If no such release exists, the MAX is NULL, nothing matches and the value
				// is 0.00.
				var sql = $@"SELECT 
								  T4.[DistributionCalculationId],
								  T4.[Id] As [DistributionCalculationReleaseId],
								  T4.[DistributionReleaseTypeId],
								  T0.[ReferenceDate],
								  T0.[ContractId], 
								  T0.[ClassificationId],
								  CL.[AddReserveFundToIrrfBase],
								  T3.[TaxIdNum] As [RootCnpj], 
								  T4.[ReleaseTypeDescription],
								  T4.[ReleaseTypeOrder],
								  T6.[Id] As [CalculationBeneficiaryId],
								  T6.[DistributionCalculationUnitId],
								  T6.[BeneficiaryId], 
								  T6.[BeneficiaryCode], 
								  T6.[BeneficiaryName],
								  T6.[BenefIsPhysicalPerson],
								  T6.[BeneficiaryValue], 
								  ISNULL((SELECT 
											SUM(TB.[BeneficiaryValue])
										   FROM 
											 [IV_C1_DistributionCalculationRelease] TR WITH (NOLOCK)
											 INNER JOIN [IV_C1_DistributionCalculationUnit] TU WITH (NOLOCK) ON TU.[DistributionCalculationReleaseId] = TR.[Id]
											 INNER JOIN [IV_C1_DistributionCalculationBeneficiary] TB WITH (NOLOCK) ON TB.[DistributionCalculationUnitId] = TU.[Id]
										   WHERE TR.[Bundler] = T4.[ReleaseTypeOrder] 
                                           AND   TR.[DistributionCalculationId] = T0.[Id]
										   AND   TR.[DistributionReleaseTypeId] IN (SELECT 
																						    TY.[Id] 
																					       FROM [IV_C1_DistributionReleaseType] TY WITH (NOLOCK) WHERE TY.[SubType]={ReleaseSubTypeEnum.ReserveFund.To<int>()})
										   AND  TB.[BeneficiaryId] =T6.[BeneficiaryId]),0.00) AS [ReserveFundValue],
									ISNULL((SELECT 
									SUM(TB.[BeneficiaryValue])
									FROM 
										[IV_C1_DistributionCalculationRelease] TR WITH (NOLOCK)
										INNER JOIN [IV_C1_DistributionCalculationUnit] TU WITH (NOLOCK) ON TU.[DistributionCalculationReleaseId]     = TR.[Id]
										INNER JOIN [IV_C1_DistributionCalculationBeneficiary] TB WITH (NOLOCK) ON TB.[DistributionCalculationUnitId] = TU.[Id]
									WHERE TR.[Bundler] = T4.[ReleaseTypeOrder]
                                    AND   TR.[DistributionCalculationId] = T0.[Id]
									AND   TR.[DistributionReleaseTypeId] IN (SELECT 
																			     TY.[Id]
																		       FROM [IV_C1_DistributionReleaseType] TY WITH (NOLOCK) WHERE TY.[SubType] !={ReleaseSubTypeEnum.ReserveFund.To<int>()} AND TY.[CalcMethod] ={ReleaseCalcMethodEnum.ShootDown.To<int>()})
									AND  TB.[BeneficiaryId] =T6.[BeneficiaryId]),0.00) AS [DeductionsValue],

                                    ISNULL((SELECT 
									SUM(TB.[BeneficiaryValue])
									FROM 
										[IV_C1_DistributionCalculationRelease] TR WITH (NOLOCK) 
										INNER JOIN [IV_C1_DistributionCalculationUnit] TU WITH (NOLOCK) ON TU.[DistributionCalculationReleaseId]     = TR.[Id]
										INNER JOIN [IV_C1_DistributionCalculationBeneficiary] TB WITH (NOLOCK) ON TB.[DistributionCalculationUnitId] = TU.[Id]
									WHERE TR.[DistributionCalculationId] = T0.[Id] 
                                    AND   TR.[Bundler] = (SELECT 
															MAX(TR1.[ReleaseTypeOrder])
														  FROM 							   
			 [IV_C1_DistributionCalculationRelease] TR1 WITH (NOLOCK)
															INNER JOIN   [IV_C1_DistributionReleaseType] TY1 WITH (NOLOCK) ON TY1.[Id] = TR1.[DistributionReleaseTypeId]
														  WHERE 					   
															TY1.[Type] IN ({ReleaseTypeEnum.AccountingProfitOrLoss.To<int>()})
														  AND TR1.[DistributionCalculationId] = T0.[Id])

									AND   TR.[DistributionReleaseTypeId] IN (SELECT 
																			     TY.[Id]
																		       FROM [IV_C1_DistributionReleaseType] TY WITH (NOLOCK) WHERE TY.[Type] IN ({ReleaseTypeEnum.FixedRent.To<int>()},{ReleaseTypeEnum.MinimumRent.To<int>()}))
									AND  TB.[BeneficiaryId] =T6.[BeneficiaryId]),0.00) AS [FixedMinimumRent]

								 
								FROM 
								  [IV_C1_DistributionCalculation] T0 WITH (NOLOCK)
									INNER JOIN [IV_C1_Contract] T2 WITH (NOLOCK) ON T2.[Id]    = T0.[ContractId]
									INNER JOIN [OBPL] T3  WITH (NOLOCK)  ON T3.[BPLId] = T2.[CompanyId]
									INNER JOIN [IV_C1_DistributionCalculationRelease] T4  WITH (NOLOCK) ON (T4.[DistributionCalculationId] = T0.[Id] AND T4.[DistributionReleaseTypeId]={BaseReleaseTypeEnum.DistributionBase.To<int>()})
									INNER JOIN [IV_C1_DistributionCalculationUnit] T5 WITH (NOLOCK) ON T5.[DistributionCalculationReleaseId] = T4.[Id]
									INNER JOIN [IV_C1_DistributionCalculationBeneficiary] T6 WITH (NOLOCK) ON T6.[DistributionCalculationUnitId] = T5.[Id] 
									INNER JOIN [IV_C1_ContractLine] CL ON CL.[Id] = T0.[ContractLineId]
								WHERE T0.[Id] IN ({lstDistributionCalculationIds})	";
								

				// The base rows come from joining each calculation to its contract and to the OBPL
				// row for the contract's company, whose TaxIdNum becomes RootCnpj. They also join
				// the release whose type id equals DistributionBase, that release's units and
				// beneficiaries, and the contract line. This gives one row per beneficiary record
				// in the base release, and a calculation without that release yields no rows.
				// ToSQLAnsi is applied to the whole text before the columns are mapped to
				// properties by name.
				return db.Query<DistributionCalculationBaseValueOfIrrf>(sql.ToSQLAnsi()).ToList();
			}
		}
	}
}
