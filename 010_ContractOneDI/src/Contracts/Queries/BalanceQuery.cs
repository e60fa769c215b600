/*
 * Sums a contract's balance entries per base type in one SQL query and maps the grouped rows onto
 * a BalanceData. GetBalanceDataBy joins the contract, its lines, their balance entries and the
 * balance line types, then groups by type, so each type yields one row. Each row's Amount is
 * copied into the matching BalanceData property.
 */
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using System.Data;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Queries
{
    /// <summary>
    /// Holds one signed total per balance category for a single contract. A category with no rows
    /// stays at the decimal default of 0.
    /// </summary>
    public class BalanceData
    {
        public decimal Contract { get; set; }
        public decimal InitialMeasurement { get; set; }
        public decimal Measurement { get; set; }
        public decimal Additive { get; set; }   
        public decimal Disagreement { get; set; }
    }

    public class BalanceQuery
    {              
        /// <summary>
        /// Returns a new BalanceData on each call. If the contract has no balance entries, the
        /// query returns no rows and every total stays 0.
        /// </summary>
        public BalanceData GetBalanceDataBy(int contractId)
        {
            // Types 1 and 3 add AmountIn minus AmountOut, while types 2, 4, 5 and 6 add AmountOut
            // minus AmountIn. For example, an entry with AmountIn 100 and AmountOut 30 adds 70
            // under type 1 but -70 under type 5. Only the int contractId is placed into the WHERE
            // clause.
            var query = string.Format(SqlFormat.FormatQuery($@"SELECT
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
                            END))Amount
                        FROM [{Contract.Definition.TableName}] AS T0
                             INNER JOIN
                             [{ContractLine.Definition.TableName}] AS T1 ON T0.[Id] = [ContractId]
                             INNER JOIN
                             [{ContractLineBalance.Definition.TableName}] AS T2 ON T2.[ContractLineId] = T1.[Id]
                             INNER JOIN
                             [{BalanceLineType.Definition.TableName}] AS T3 ON T3.[ID] = T2.[BaseTypeId]
                        WHERE T0.[Id] = {contractId} 
                           GROUP BY T0.[Id], T2.[BaseTypeId], T3.[Description]"));
            var table = Connection.Instance.SqlServerQuery(query);
            var balance = new BalanceData();
            foreach (DataRow item in table.Rows)
            {
                // The type is read through the BaseTypeId field name and cast to the enum, so its
                // value has to line up with the BaseTypeId values used in the SQL.
                BalanceLineTypeEnum typeValue = (BalanceLineTypeEnum)item[ContractLineBalance.FieldsName.BaseTypeId].To<int>();

                if (typeValue == BalanceLineTypeEnum.None)
                    continue;
                // Because of the GROUP BY, each row fills one property. Dissolution rows go to
                // Disagreement, and Billing rows, like Measurement rows, are written into
                // Measurement.
                if (typeValue == BalanceLineTypeEnum.Contract)
                    balance.Contract = item["Amount"].To<decimal>();

                else if (typeValue == BalanceLineTypeEnum.InitialMeasurement)
                    balance.InitialMeasurement = item["Amount"].To<decimal>();

                else if (typeValue == BalanceLineTypeEnum.Additive)
                    balance.Additive = item["Amount"].To<decimal>();

                else if (typeValue == BalanceLineTypeEnum.Dissolution)
                    balance.Disagreement = item["Amount"].To<decimal>();

                else if (typeValue == BalanceLineTypeEnum.Measurement)
                    balance.Measurement = item["Amount"].To<decimal>();
                else if (typeValue == BalanceLineTypeEnum.Measurement || typeValue == BalanceLineTypeEnum.Billing)
                    balance.Measurement = item["Amount"].To<decimal>();
            }
            return balance;        
        }

    }
}
