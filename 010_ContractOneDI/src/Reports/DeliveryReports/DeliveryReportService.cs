/*
 * Builds a delivery report per contract and item. FillReports checks that it got a DeliveryParam,
 * and GetDeliveries picks the HANA or SQL Server text of the same query and runs it through the
 * shared Connection instance. Each row that comes back is copied into a Delivery object. The query
 * starts from contract lines of stock items on contracts with status id 4, left-joins totals from
 * non-cancelled sales orders and from returns made against their deliveries, and derives a pending
 * quantity per item. No state is kept between calls, so every call queries the database again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Reports.Interfaces;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;

namespace ContractOne.DI.Reports.DeliveryReports
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of FillReports calls.
    /// </summary>
    public class DeliveryReportService : IReportService
    {
        /// <summary>
        /// Both query texts return the same eleven columns in the same order, so the row mapping in
        /// FillReports works whichever one IsHana selects. The same SqlServerQuery call runs either
        /// text, and its DataTable is returned unchanged.
        /// </summary>
        private DataTable GetDeliveries(int contractId)
        {
            var query = SqlFormat.IsHana() ? GetQueryHana(contractId) : GetQuerySqlServer(contractId);
            var deliveries = Connection.Instance.SqlServerQuery(query);
            return deliveries;
        }
        
        private string GetQuerySqlServer(int contractId)
        {
            // C0 sums contract-line quantity per contract and item, for status 4 and inventory
            // items only. C1 sums ordered and open quantities of non-cancelled sales order lines
            // linked to the contract. C2 sums returned quantities of non-cancelled returns based
            // on non-cancelled deliveries of those order lines. C1 and C2 are grouped by contract
            // and item before the join, so each C0 row meets at most one row of each. Items
            // without orders or returns get 0 through ISNULL. Pending is contract quantity minus
            // open quantity, e.g. 10 - 4 = 6. It is 0 if returns exceed the contract quantity (12
            // > 10) or if no C1 row exists.
            var query = $@"SET DATEFORMAT YMD;
                    DECLARE
                    @contractId INT
                    
                    SET @ContractId = {contractId}
                    
                    Select
                     C0.Contrato,
                     C0.Empresa,
                     C0.CardCode,
                     C0.CardName,
                     C0.ItemCode as Produto,
                     C0.ItemName as NomeProduto,
                     C0.QtdContrato,
                     ISNULL(C1.QtdPedido,0) as QtdPedido,
                     ISNULL(C1.QtdLiberar,0) as QtdLiberar,
                     ISNULL(C2.QtdPedidoDevolucao,0) as QtdDevolvida,
                     QtdPendenteDeDevolucao = case 
                    			when ISNULL(C0.QtdContrato - ISNULL(C2.QtdPedidoDevolucao, 0), 0) >= 0
                    				then ISNULL(C0.QtdContrato - C1.QtdLiberar, 0)
                    			else 0
                    		  end
                    From
                    (Select
                     T0.ID as Contrato,
                     T0.CompanyId as Empresa,
                     T0.CardCode,
                     T0.CardName,
                     T1.[Description] as Situacao,
                     T2.ItemCode,
                     T3.ItemName,
                     Sum(T2.Quantity) as QtdContrato
                    From IV_C1_Contract T0
                        INNER JOIN
                         IV_C1_ContractStatus T1 ON T0.ContractStatusId = T1.ID
                    
                        INNER JOIN
                    
                         IV_C1_ContractLine T2 ON T2.ContractId = T0.Id
                    
                        INNER JOIN
                    
                         OITM T3 ON T3.ItemCode = T2.ItemCode
                    Where T0.ContractStatusId = 4
                      AND T3.InvntItem = 'Y'
                    Group by T0.ID,
                    		 T0.CompanyId,
                    		 T0.CardCode,
                             T0.CardName,
                             T0.ContractStatusId,T1.[Description],T2.ItemCode,T3.ItemName
                    ) C0
                    LEFT JOIN
                     (
                     Select
                        P0.ContractId as Contrato,
                        P2.ItemCode,
                        Sum(P2.Quantity) as QtdPedido,
                        Sum(P2.OpenQty) as QtdLiberar
                       from
                       IV_C1_ContractLineDelivery P0
                       INNER JOIN
                       ORDR P1 ON P1.DocEntry = P0.SalesOrderId AND P1.CANCELED = 'N'
                       INNER JOIN
                       RDR1 P2 ON P2.DocEntry = P1.DocEntry
                     Group by P0.ContractId,
                              P2.ItemCode
                     ) C1 ON C0.Contrato = C1.Contrato AND C0.ItemCode = C1.ItemCode
                     LEFT JOIN
                     (Select
                        P0.ContractId as Contrato,
                        P2.ItemCode,
                        Sum(P3.Quantity) as QtdPedido,
                    	Sum(P3.OpenQty) as QtdDevolver,
                    	Sum(P5.Quantity) as QtdPedidoDevolucao
                       from
                       IV_C1_ContractLineDelivery P0
                       INNER JOIN
                       ORDR P1 ON P1.DocEntry = P0.SalesOrderId AND P1.CANCELED = 'N'
                       INNER JOIN
                       RDR1 P2 ON P2.DocEntry = P1.DocEntry
                       INNER JOIN
                       DLN1 P3 ON P3.BaseType = P2.ObjType AND P3.BaseEntry = P2.DocEntry AND P3.BaseLine = P2.LineNum
                       INNER JOIN
                       ODLN P4 ON P4.DocEntry = P3.DocEntry AND P4.CANCELED = 'N'
                       LEFT JOIN
                       RDN1 P5 ON P5.BaseType = P3.ObjType AND P5.BaseEntry = P3.DocEntry AND P5.BaseLine = P3.LineNum
                       INNER JOIN
                       ORDN P6 ON P6.DocEntry = P5.DocEntry AND P6.CANCELED = 'N'
                    
                     Group by P0.ContractId,
                    		  P2.ItemCode
                     ) C2 ON C0.Contrato = C2.Contrato AND C0.ItemCode = C2.ItemCode
                    
                     Where(C0.Contrato = @contractId OR @contractId IS NULL OR @contractId = 0)
                     ORDER BY C0.Contrato";

            return query;
        }

        /// <summary>
        /// Wraps the same query in a DO BEGIN ... END block and uses IFNULL in place of ISNULL.
        /// Unlike the SQL Server text, the contract filter is added here in C#: only a positive id
        /// adds a WHERE clause, so a zero or negative id lists every contract.
        /// </summary>
        private string GetQueryHana(int contractId)
        {
            var stringBuilder = new StringBuilder();

            // This fragment ends right after the C2 join with a trailing space. That lets the
            // optional WHERE or the ORDER BY be appended directly without gluing tokens together.
            stringBuilder.Append(@"DO
                    BEGIN
                    
                    SELECT C0.[Contrato],
                    	   C0.[Empresa],
                    	   C0.[CardCode],
                    	   C0.[CardName],
                           C0.[ItemCode]                     AS [Produto],
                    	   C0.[ItemName]                     AS [NomeProduto],
                    	   C0.[QtdContrato],
                           IFNULL(C1.[QtdPedido],0)          AS [QtdPedido],
                           IFNULL(C1.[QtdLiberar],0)         AS [QtdLiberar],
                           IFNULL(C2.[QtdPedidoDevolucao],0) AS [QtdDevolvida],
                           (CASE 
                              WHEN IFNULL(C0.[QtdContrato] - IFNULL(C2.[QtdPedidoDevolucao], 0), 0) >= 0 
                    	        THEN IFNULL(C0.[QtdContrato] - C1.[QtdLiberar], 0)
                              ELSE 0
                            END) AS [QtdPendenteDeDevolucao]
                    FROM (SELECT     T0.[Id]            AS [Contrato],
                                     T0.[CompanyId]     AS [Empresa],
                                     T0.[CardCode],
                                     T0.[CardName],
                                     T1.[Description]   AS [Situacao],
                                     T2.[ItemCode],
                                     T3.[ItemName],
                                     Sum(T2.[Quantity]) AS [QtdContrato]
                          FROM       [IV_C1_Contract] T0
                    	  INNER JOIN [IV_C1_ContractStatus]  AS T1 
                    	  ON         T0.[ContractStatusId] = T1.[ID]
                    	  INNER JOIN [IV_C1_ContractLine]    AS T2 
                    	  ON         T2.[ContractId] = T0.[Id]
                    	  INNER JOIN [OITM]                  AS T3 
                    	  ON         T3.[ItemCode] = T2.[ItemCode]
                          WHERE      T0.[ContractStatusId] = 4
                          AND        T3.[InvntItem] = 'Y'
                          GROUP BY T0.[Id],
                    		       T0.[CompanyId],
                    		       T0.[CardCode],
                                   T0.[CardName],
                                   T0.[ContractStatusId], 
                    			   T1.[Description], 
                    			   T2.[ItemCode], 
                    			   T3.[ItemName]) AS C0
                          LEFT JOIN (SELECT     P0.[ContractId]              AS [Contrato],
                                                P2.[ItemCode],	             
                                                Sum(P2.[Quantity])           AS [QtdPedido],
                    	                        Sum(P2.[OpenQty])            AS [QtdLiberar]
                                     FROM       [IV_C1_ContractLineDelivery] AS P0
                                     INNER JOIN [ORDR]                       AS P1 
                    				 ON         P1.[DocEntry] = P0.[SalesOrderId] AND P1.[CANCELED] = 'N' 
                                     INNER JOIN [RDR1] AS P2 
                    				 ON         P2.[DocEntry] = P1.[DocEntry]
                                     GROUP BY P0.[ContractId],
                    		                  P2.[ItemCode]
                           ) AS C1 
                           ON C0.[Contrato] = C1.[Contrato] 
                           AND C0.[ItemCode] = C1.[ItemCode]
                           LEFT JOIN (SELECT P0.[ContractId]    AS [Contrato],
                                             P2.[ItemCode],
                                             Sum(P3.[Quantity]) AS [QtdPedido],
                      	                     Sum(P3.[OpenQty])  AS [QtdDevolver],
                      	                     Sum(P5.[Quantity]) AS [QtdPedidoDevolucao]
                                      FROM [IV_C1_ContractLineDelivery] AS P0
                                      INNER JOIN [ORDR] AS P1 
                    				  ON         P1.[DocEntry]  = P0.[SalesOrderId] 
                    				  AND        P1.[CANCELED]  = 'N' 
                                      INNER JOIN [RDR1] AS P2 
                    				  ON         P2.[DocEntry]  = P1.[DocEntry]
                                      INNER JOIN [DLN1] AS P3 
                    				  ON         P3.[BaseType]  = P2.[ObjType] 
                    				  AND        P3.[BaseEntry] = P2.[DocEntry] 
                    				  AND        P3.[BaseLine]  = P2.[LineNum]
                                      INNER JOIN [ODLN] AS P4 
                    				  ON         P4.[DocEntry]  = P3.[DocEntry] 
                    				  AND        P4.[CANCELED]  = 'N'
                                      LEFT JOIN  [RDN1] AS P5 
                    				  ON         P5.[BaseType]  =  P3.[ObjType] 
                    				  AND        P5.[BaseEntry] = P3.[DocEntry] 
                    				  AND        P5.[BaseLine]  =  P3.[LineNum]
                                      INNER JOIN [ORDN] AS P6 ON P6.[DocEntry] = P5.[DocEntry] AND P6.[CANCELED] = 'N'
                                      GROUP BY P0.[ContractId],
                    		                   P2.[ItemCode]
                           ) AS C2 
                    	   ON  C0.[Contrato] = C2.[Contrato] 
                    	   AND C0.[ItemCode] = C2.[ItemCode] ");

            // Must come after the join block and before ORDER BY for the SQL to stay valid. Since
            // contractId is an int, only digits and a sign can enter the text here.
            if (contractId > 0) stringBuilder.Append($"WHERE C0.[Contrato] = {contractId} ");

            // Ordering by contract makes rows of the same contract arrive together in the list
            // FillReports builds.
            stringBuilder.Append(@"ORDER BY C0.[Contrato];
                     END;");

            // FormatQuery is applied on the HANA path only; the SQL Server text is returned as
            // written.
            return SqlFormat.FormatQuery(stringBuilder.ToString());
        }

        /// <summary>
        /// Reads every column by a key from Delivery.FieldsName. The queries name their output
        /// columns Contrato through QtdPendenteDeDevolucao, and these reads depend on those names.
        /// </summary>
        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            // The pattern test is false for null as well as for any other parameter type, so
            // calling with the default null argument always throws.
            if(!(parameter is DeliveryParam filter))
                throw new Exception("Tipo de parâmetro incorreto");

            // Passes ContractId on unchanged; what 0 or a negative value selects depends on which
            // query text GetDeliveries picks.
            var result = GetDeliveries(filter.ContractId);

            var deliveries = new List<Delivery>();

            // Rows keep the query's order by contract. An empty table yields an empty list, not
            // null.
            foreach (DataRow row in result.Rows)
            {
                // Wraps the current row so typed values can be read by column name.
                var dataRowHelper = new DataRowHelper(row);

                var newDelivery = new Delivery();

                // Contrato and Empresa are read as int. The quantity columns are read as decimal
                // because the query gives them as sums or differences that may be fractional.
                newDelivery.Contrato = dataRowHelper.GetValue<int>(Delivery.FieldsName.Contrato);
                newDelivery.Empresa = dataRowHelper.GetValue<int>(Delivery.FieldsName.Empresa);
                newDelivery.CardCode = dataRowHelper.GetValue<string>(Delivery.FieldsName.CardCode);
                newDelivery.CardName = dataRowHelper.GetValue<string>(Delivery.FieldsName.CardName);
                newDelivery.Produto = dataRowHelper.GetValue<string>(Delivery.FieldsName.Produto);
                newDelivery.NomeProduto = dataRowHelper.GetValue<string>(Delivery.FieldsName.NomeProduto);
                newDelivery.QtdContrato = dataRowHelper.GetValue<decimal>(Delivery.FieldsName.QtdContrato);
                newDelivery.QtdPedido = dataRowHelper.GetValue<decimal>(Delivery.FieldsName.QtdPedido);
                newDelivery.QtdLiberar = dataRowHelper.GetValue<decimal>(Delivery.FieldsName.QtdLiberar);
                newDelivery.QtdDevolvida = dataRowHelper.GetValue<decimal>(Delivery.FieldsName.QtdDevolvida);
                newDelivery.QtdPendenteDeDevolucao = dataRowHelper.GetValue<decimal>(Delivery.FieldsName.QtdPendenteDeDevolucao);

                deliveries.Add(newDelivery);
            }

            // The list is built as List<Delivery>, and IList<T> is invariant, so this cast gives a
            // usable list only when TT is Delivery. For any other TT, the as operator returns
            // null.
            return deliveries as IList<TT>;
        }
    }
}
