/*
 * Reads one contract's balance totals, one per balance line type, into a BalanceData object. The
 * query sums every balance row of every line of the contract per type, using either in minus out
 * or out minus in depending on the type. The loop then copies each sum into the matching property.
 * Types without rows keep BalanceData's default values.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.BalanceDatas;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.Contracts;
using LinqToDB.Data;

namespace ContractOne.Business.Contracts;

public class BalanceDatasService : IBalanceService
{
	private readonly IConnectionControl _connectionControl;

	public BalanceDatasService(IConnectionControl connectionControl)
	{
		_connectionControl = connectionControl;
	}

	public BalanceData GetBalanceData(int contractId)
    {
	    // The connection and transaction from StartTrans are held only for this read and are
	    // disposed when the using block ends.
	    using (var statement = _connectionControl.StartTrans())
	    {
		    var context = statement.DataConnection();
			
		    // Types 1 and 3 count AmountIn minus AmountOut, and types 2, 4, 5 and 6 count
		    // AmountOut minus AmountIn. Any other type id matches no WHEN branch and yields NULL,
		    // which SUM skips. For example, a type 1 row with AmountIn 1000 and AmountOut 200 adds
		    // 800.
		    var sql = $@"SELECT
                        T0.[Id]
                        ,T2.[BaseTypeId]
                        ,T3.[Description]
                        ,SUM((CASE
                             -- Contrato
                            WHEN [BaseTypeId] = 1 THEN
                               T2.[AmountIn] - T2.[AmountOut] 
                             -- Saldo Inicial Medicao       
                            WHEN [BaseTypeId] = 2 THEN
                               T2.[AmountOut] - T2.[AmountIn]
                             -- Aditivo
                            WHEN [BaseTypeId] = 3 THEN
                               T2.[AmountIn] - T2.[AmountOut]
                             -- Distrato
                            WHEN [BaseTypeId] = 4 THEN      
                                T2.[AmountOut] - T2.[AmountIn]
                             -- Medicao
                            WHEN [BaseTypeId] = 5 THEN      
                                T2.[AmountOut] - T2.[AmountIn]       
                             -- Faturamento
                            WHEN [BaseTypeId] = 6 THEN      
                                T2.[AmountOut] - T2.[AmountIn]
                            END)) AS [Amount]
                        FROM [IV_C1_Contract] AS T0
                             INNER JOIN
                             [IV_C1_ContractLine] AS T1 ON T0.[Id] = [ContractId]
                             INNER JOIN
                             [IV_C1_ContractLineBalance] AS T2 ON T2.[ContractLineId] = T1.[Id]
                             INNER JOIN
                             [IV_C1_BalanceLineType] AS T3 ON T3.[ID] = T2.[BaseTypeId]
                        WHERE T0.[Id] = {contractId} 
                           GROUP BY T0.[Id], T2.[BaseTypeId], T3.[Description]";

		    IEnumerable<BalanceResult> balanceResults = context.Query<BalanceResult>(sql.ToSQLAnsi()).ToList();

		    BalanceData balanceData = new BalanceData();
		    
		    // With no rows, the loop is skipped and a BalanceData with its default values is
		    // returned.
		    if (balanceResults.Count() > 0)
		    {
			    foreach (BalanceResult balanceResult in balanceResults)
			    {
				    // BaseTypeId is converted to int and cast to the enum. Ids with no matching
				    // case are ignored.
				    switch ((BalanceLineTypeEnum)balanceResult.BaseTypeId.To<int>())
				    {
					    case BalanceLineTypeEnum.Contract:
						    balanceData.Contract = balanceResult.Amount.To<decimal>();
						    break;
					    case BalanceLineTypeEnum.InitialMeasurement:
						    balanceData.InitialMeasurement = balanceResult.Amount.To<decimal>();
						    break;
					    case BalanceLineTypeEnum.Additive:
						    balanceData.Additive = balanceResult.Amount.To<decimal>();
						    break;
					    case BalanceLineTypeEnum.Dissolution:
						    balanceData.Disagreement = balanceResult.Amount.To<decimal>();
						    break;
					    // Measurement and Billing both write to Measurement, so when both types
					    // have sums, the one read later is what remains. The query has no ORDER
					    // BY, so nothing fixes which one that is.
					    case BalanceLineTypeEnum.Measurement:
					    case BalanceLineTypeEnum.Billing:
						    balanceData.Measurement = balanceResult.Amount.To<decimal>();
						    break;
				    }
			    }
		    }

		    return balanceData;
	    }
    }
}
