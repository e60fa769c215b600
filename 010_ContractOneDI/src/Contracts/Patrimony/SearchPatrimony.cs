/*
 * Runs raw SQL searches over serial-numbered items and returns the rows as DataTables. GetBy joins
 * two row sets with UNION ALL: serials on open delivery lines tied to a contract, and serials in
 * warehouses listed in StockPatrimony that appear on a return line. GetPatrimonies starts from
 * every serial's summed stock quantity and attaches any contract delivery that has no
 * non-cancelled return. Both methods append SearchPatrimonyFilter values to the SQL text, passing
 * strings through EscapeSql, then pass the text through SqlFormat before running it on
 * Connection.Instance. GetContractAndStatusDescription only builds a TableQuery and does not run
 * it.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using Obberel.DI.B1.Projects;
using System.Data;

namespace ContractOne.DI.Contracts.Patrimony
{
    public class SearchPatrimony
    {
        /// <summary>
        /// Builds two SELECTs with identical column lists, adds filter conditions to each, and
        /// concatenates them so the second begins with UNION ALL. DISTINCT works within each half
        /// only, and UNION ALL does not remove duplicates between the halves.
        /// </summary>
        public DataTable GetBy(SearchPatrimonyFilter patrimonyFilter)
        {
            // Each half labels its rows with one of these localized texts, written into the SQL as
            // quoted literals, so StatusStock depends on which half a row came from rather than on
            // any stock figure.
            var statusAvailable = LanguageExtension.i18n("Disponível");
            var statusAllocated = LanguageExtension.i18n("Alocado");

            // Path: contract to its status, to its delivery links, to delivery lines DLN1 whose
            // BaseEntry is the linked SalesOrderId with OpenQty above 0 and BaseType 17, then
            // through OITL and ITL1 to the OSRN serial. Project and warehouse are LEFT JOINs, so a
            // missing project or warehouse gives NULLs instead of dropping the row. The return
            // columns dvDocEntry and dvObjType are fixed at 0.
            var sqlQuery = @$"SELECT DISTINCT
			                        T8.[DistNumber], 
                                    T8.[MnfSerial],
								    T5.[ItemCode],
									T5.[Dscription] AS [ItemName],
			                        T4.[Id] AS [ContractID],
                                    T10.[Description] AS [ContractStatus],
									T4.[CardCode],
									T4.[CardName],
                                    T4.[Balance],
                                    T12.[PrjCode],
                                    T12.[PrjName],
			                        T2.[WhsCode],
			                        T2.[WhsName],
			                        T5.[BaseType] AS [pvObjType],
			                        T5.[BaseEntry] AS [pvDocEntry],
									T5.[ObjType] AS [dlObjType],
			                        T5.[DocEntry] AS [dlDocEntry],
                                    0 AS [dvDocEntry],
									0 AS [dvObjType],
									'{statusAllocated}' AS [StatusStock]
			                        FROM 
			                        [{Contract.Definition.TableName}] AS T4
                                    INNER JOIN 
									[{ContractStatus.Definition.TableName}] AS T10 ON T4.[ContractStatusId] = T10.[ID]
                                    INNER JOIN
                                    [{ContractLineDelivery.Definition.TableName}] AS T9 ON T9.[ContractId] = T4.[Id]
			                        LEFT JOIN 
                                    [{Obberel.DI.B1.Projects.ProjectCode.Definition.TableName}] AS T12 ON T4.[ProjectId] = T12.[PrjCode]
                                    INNER JOIN
			                        [DLN1] AS T5 ON T5.[BaseEntry] = T9.[SalesOrderId] AND T5.[OpenQty] > 0 AND T5.[BaseType] = 17
                                    LEFT JOIN 
			                        [OWHS] AS T2 ON T2.[WhsCode] = T5.[WhsCode]
									INNER JOIN 
									[OITL] AS T6 ON T6.[ApplyType] = T5.[ObjType] AND T6.[ApplyEntry] = T5.[DocEntry] AND T6.[ApplyLine] = T5.[LineNum]
									INNER JOIN 
									[ITL1] AS T7 ON T6.[LogEntry] = T7.[LogEntry] AND T6.[ItemCode] = T7.[ItemCode]
									INNER JOIN
									[OSRN] AS T8 ON T8.[ItemCode] = T7.[ItemCode] AND T8.[SysNumber] = T7.[SysNumber]";

            // The second half takes OSRI serials with Status 0 in a warehouse listed in the
            // StockPatrimony table, and only those matched through OITL and ITL1 to a RDN1 line on
            // item, system number and both serial columns. Contract, project and delivery columns
            // are filled with 0, 0.0 or '' so that the column count and order match the first
            // half, which UNION ALL requires. Any column added to one half needs a matching column
            // in the same position in the other.
            var secondQuery = @$"
                                UNION ALL
										SELECT DISTINCT
										    [IntrSerial] AS [DistNumber], 
                                            [MnfSerial],
										T0.[ItemCode],
										T0.[ItemName] AS [ItemName],
										0 AS [ContractID],
                                        '' AS [ContractStatus],
										'' AS [CardCode],
										'' AS [CardName],
                                        0.0 AS [Balance],
                                        '' AS [PrjCode],
                                        '' AS [PrjName],
										'' AS [WhsCode],
										'' AS [WhsName],
										0 AS [pvObjType],
										0 AS [pvDocEntry],
										0 AS [dlObjType],
										0 AS [dlDocEntry],
                                        T1.[DocEntry] AS [dvDocEntry],
										T1.[ObjType] AS [dvObjType],
										'{statusAvailable}' AS [StatusStock]
										FROM 
                                    [OSRI] AS T0
                                    INNER JOIN (SELECT 
                                                    T8.[DistNumber], 
                                                    T8.[ItemCode], 
                                                    T8.[SysNumber], 
                                                    T8.[MnfSerial],
                                                    T5.[DocEntry], 
                                                    T5.[ObjType] 
                                                FROM
                                                [OSRN] T8
                                                INNER JOIN 
                                                [ITL1] T7 ON T8.[ItemCode] = T7.[ItemCode] AND T7.[SysNumber] = T8.[SysNumber] 
                                                INNER JOIN 
                                                [OITL] T6 ON T7.[LogEntry] = T6.[LogEntry] AND T7.[ItemCode] = T6.[ItemCode]
                                                INNER JOIN
                                                [RDN1] T5 ON T6.[ApplyType] = T5.[ObjType] AND T6.[ApplyEntry] = T5.[DocEntry] AND T6.[ApplyLine] = T5.[LineNum]) AS [T1] 
                                                ON T0.[IntrSerial] = T1.[DistNumber] 
                                                AND T0.[ItemCode] = T1.[ItemCode] 
                                                AND T0.[SysSerial] = T1.[SysNumber] 
                                                AND T0.[SuppSerial] = T1.[MnfSerial]
										WHERE T0.[Status] = 0
										AND T0.[WhsCode] IN (SELECT [WhsCode] FROM [{StockPatrimony.Definiton.TableName}])";

            // The first half has no WHERE clause, so each appended AND becomes part of the ON
            // condition of the final INNER JOIN with OSRN, and it filters the joined rows.
            // Contract id and contract status are applied only to the first half, because
            // second-half rows have no contract.
            if (patrimonyFilter.ContractId != 0)
            {
                sqlQuery += $" AND T4.[Id] = {patrimonyFilter.ContractId} ";
            }

            if (!string.IsNullOrEmpty(patrimonyFilter.CardCode))
            {
                // The card code is matched against the contract in the first half and against
                // OSRI.CardCode in the second. EscapeSql doubles quotes so the value stays inside
                // its literal.
                sqlQuery += $" AND T4.[CardCode] = '{EscapeSql(patrimonyFilter.CardCode)}' ";
                secondQuery += $" AND T0.[CardCode] = '{EscapeSql(patrimonyFilter.CardCode)}' ";
            }

            if (!string.IsNullOrEmpty(patrimonyFilter.ItemCode))
            {
                sqlQuery += $@" AND T5.[ItemCode] = '{EscapeSql(patrimonyFilter.ItemCode)}' ";
                secondQuery += $" AND T0.[ItemCode] = '{EscapeSql(patrimonyFilter.ItemCode)}' ";
            }

            if (!string.IsNullOrEmpty(patrimonyFilter.DisNumber))
            {
                sqlQuery += $@" AND T8.[DistNumber] LIKE '%{EscapeSql(patrimonyFilter.DisNumber)}%' ";
                // Both use a contains match, for example "12" matches "A1234".
                secondQuery += $@" AND T0.[IntrSerial] LIKE '%{EscapeSql(patrimonyFilter.DisNumber)}%' ";
            }

            if (!string.IsNullOrEmpty(patrimonyFilter.MnfSerial))
            {
                sqlQuery += $" AND T8.[MnfSerial] LIKE '%{EscapeSql(patrimonyFilter.MnfSerial)}%' ";
                // In the second half, T1.MnfSerial equals T0.SuppSerial because of the join
                // condition, so this matches the OSRI supplier serial.
                secondQuery += $" AND T1.[MnfSerial] LIKE '%{EscapeSql(patrimonyFilter.MnfSerial)}%' ";
            }

            if (patrimonyFilter.ContractStatusId != 0)
            {
                sqlQuery += $" AND T4.[ContractStatusId] = {patrimonyFilter.ContractStatusId}";
            }

            // Choosing Allocated adds an empty-ItemCode condition to the second half, so that half
            // returns only rows with an empty item code. Available does the same to the first
            // half. Any other StatusStock value leaves both halves as they are.
            if (patrimonyFilter.StatusStock == (int)StatusStockEnum.Allocated)
                secondQuery += $" AND T0.[ItemCode] = '' ";

            if (patrimonyFilter.StatusStock == (int)StatusStockEnum.Available)
                sqlQuery += $" AND T5.[ItemCode] = '' ";

            // The project filter exists only in the first half, since second-half rows carry an
            // empty PrjCode.
            if (!string.IsNullOrEmpty(patrimonyFilter.PrjCode))
                sqlQuery += $" AND T4.[ProjectId] = '{EscapeSql(patrimonyFilter.PrjCode)}'";

            // All conditions must be added before this concatenation. After it, an appended AND
            // would land only in the second half's WHERE clause.
            var fullQuery = sqlQuery + secondQuery;

            var query = SqlFormat.FormatQuery(fullQuery);

            return Connection.Instance.SqlServerQuery(query, null);
        }

        /// <summary>
        /// Returns one row per serial that has a non-empty DistNumber, whatever its stock state.
        /// Unlike GetBy, StatusStock and WhsCode are computed in SQL from the stock balance and the
        /// contract link, and text filters are exact matches.
        /// </summary>
        public DataTable GetPatrimonies(SearchPatrimonyFilter patrimonyFilter)
        {
            var statusAvailable = LanguageExtension.i18n("Disponível");
            var statusAllocated = LanguageExtension.i18n("Alocado");

            // STOCK sums OSRQ quantities per serial, with ISNULL turning a serial with no OSRQ
            // rows into Saldo 0. CONTRATO keeps delivery transactions with BaseType '17' and
            // StockEff not 2 that are linked to a contract, and the WHERE on RdnEntry drops any
            // that have a matching non-cancelled return. Example: quantities +1 then -1 give Saldo
            // 0. With an unreturned delivery under contract 42, the row gets ContractId 42,
            // WhsCode from the delivery and the Allocated label. With Saldo 1 it is labelled
            // Available and takes the warehouse whose OSRQ sum is non-zero. With no link it is
            // labelled 'Indisponível', a literal that is not passed through i18n.
            var sqlQuery =
                $@"SELECT
	                                STOCK.[DistNumber], 
                                    STOCK.[MnfSerial],
	                                STOCK.[ItemCode],
	                                STOCK.[ItemName],
                                    STOCK.[ItmsGrpCod],
                                    STOCK.[SysNumber],
                                    STOCK.[AbsEntry],
                                    STOCK.[Saldo],
	                                ISNULL(CONTRATO.[ContractId], 0) AS [ContractId],
	                                CONTRATO.[ContractStatus],
	                                CONTRATO.[CardCode],
	                                CONTRATO.[CardName],
	                                (CASE 
                                        WHEN STOCK.[Saldo] > 0 THEN 
                                            (SELECT SERIAL.[WhsCode] 
                                             FROM [OSRQ] AS [SERIAL] 
                                             WHERE SERIAL.[ItemCode] = STOCK.[ItemCode] 
                                             AND SERIAL.[SysNumber] = STOCK.[SysNumber] 
                                             GROUP BY SERIAL.[ItemCode], 
                                                      SERIAL.[SysNumber], 
                                                      SERIAL.[WhsCode] 
                                             HAVING SUM(SERIAL.[Quantity]) <> 0)
										ELSE 
                                             CONTRATO.[WhsCode]
									END) AS [WhsCode],
	                                CONTRATO.[WhsName],
                                    CONTRATO.[PrjCode],
									CONTRATO.[PrjName],
	                                CONTRATO.[BaseType],
	                                CONTRATO.[BaseEntry] AS [pvDocEntry],
	                                CONTRATO.[ObjType] AS [dlObjType],
	                                CONTRATO.[DocEntry] AS [dlDocEntry],
	                                (CASE 
                                        WHEN STOCK.[Saldo] > 0 THEN '{statusAvailable}'
                                        WHEN ISNULL(CONTRATO.[ContractId], 0) != 0 THEN '{statusAllocated}'
	                                	ELSE 'Indisponível' 
                                    END) AS [StatusStock]
                                FROM
                                	(SELECT 
                                		T0.[ItemCode], 
                                		T2.[ItemName], 
                                		T0.[SysNumber], 
                                		T0.[DistNumber], 
                                		T0.[MnfSerial],
                                        T0.[AbsEntry],
                                        T2.[ItmsGrpCod],
                                        SUM(ISNULL(T1.[Quantity], 0)) AS [Saldo]			
                                	FROM [OSRN] AS T0   
                                    INNER JOIN 
                                    [OITM] AS T2 ON T2.[ItemCode] = T0.[ItemCode]
                                    LEFT OUTER JOIN [OSRQ] AS T1 ON T0.[ItemCode] = T1.[ItemCode] AND T0.[SysNumber] = T1.[SysNumber] 
                                	GROUP BY T0.[ItemCode], 
                                             T2.[ItemName], 
                                             T0.[SysNumber], 
                                             T0.[DistNumber], 
                                             T0.[MnfSerial], 
                                             T0.[AbsEntry], 
                                             T2.[ItmsGrpCod]
                                	) AS [STOCK]
                                	  LEFT JOIN
                                	  (SELECT 						         
                                	  		DLN.[ItemCode],
                                	  		DLN.[ItemName],
                                	  		DLN.[DistNumber],
                                	  		DLN.[Serial],
                                	  		DLN.[SysNumber],
                                	  		DLN.[WhsCode],
                                	  		DLN.[WhsName],
                                	  		DLN.[ApplyType] AS [ObjType],
                                	  		DLN.[ApplyEntry] AS [DocEntry],
                                	  		DLN.[BaseType],
                                	  		DLN.[BaseEntry],
                                	  		DLN.[CardCode],
                                	  		DLN.[CardName],
                                	  		DLN.[ContractStatus],
                                	  		DLN.[ContractId],
											DLN.[ContractStatusId],
                                            DLN.[PrjCode],
											DLN.[PrjName]
                                	  FROM
                                		(SELECT 
                                				T0.[ApplyType],
                                				T0.[ApplyEntry],
                                				T0.[ApplyLine],
                                				T5.[BaseType],
                                				T5.[BaseEntry],
                                				T0.[ItemCode],
                                				T0.[ItemName],
                                				T6.[WhsCode],
                                				T6.[WhsName],
                                				T2.[DistNumber],
                                				T3.[Serial],
                                				T10.[Id] AS [ContractId],
                                				T2.[SysNumber],
                                				T0.[CardCode],
                                				T0.[CardName],
                                				T11.[Description] AS [ContractStatus],
                                				T10.[ContractStatusId],
                                                T13.[PrjCode],
												T13.[PrjName]
                                		  FROM [OITL] AS T0
                                			INNER JOIN 
                                			[ITL1] AS T1 ON T0.[LogEntry] = T1.[LogEntry] AND T0.[ItemCode] = T1.[ItemCode]
                                			INNER JOIN
                                			OSRN AS T2 ON T2.[ItemCode] = T1.[ItemCode] AND T2.[SysNumber] = T1.[SysNumber]
                                			INNER JOIN
                                			[DLN1] AS T5 ON T0.[ApplyType] = T5.[ObjType] AND T0.[ApplyEntry] = T5.[DocEntry] AND T0.[ApplyLine] = T5.[LineNum]
                                			INNER JOIN 
                                			[ODLN] AS T3 ON T3.[DocEntry] = T5.[DocEntry]
                                			INNER JOIN 
                                			[OWHS] AS T6 ON T6.[WhsCode] = T5.[WhsCode]
                                			INNER JOIN 
                                			[IV_C1_ContractLineDelivery] AS T9 ON T9.[SalesOrderId] = T0.[BaseEntry]
                                			INNER JOIN 
                                			[IV_C1_Contract] AS T10 ON T9.[ContractId] = T10.[Id]
                                			INNER JOIN 
                                			[IV_C1_ContractStatus] AS T11 ON T10.[ContractStatusId] = T11.[ID]
                                            LEFT JOIN
											[IV_C1_ContractLine] AS T12 ON T12.[Id] = T5.[U_ContractLineId]
											LEFT JOIN
											[OPRJ] AS T13 ON T13.[PrjCode] = T12.[PrjCode]
                                			WHERE T0.[BaseType] = '17'
                                            AND T0.[StockEff] != 2) AS [DLN] 

                                                                LEFT JOIN
                                				          (SELECT 
                                                                   T0.[BaseType],
                                				           		   T0.[BaseEntry],
                                				           		   T0.[ApplyType] AS [RdnType],
                                                                   T0.[ApplyEntry] AS [RdnEntry],
                                                                   T0.[ApplyLine],
                                                                   T0.[ItemCode],
                                                                   T2.[DistNumber],
                                								   T2.[SysNumber],
                                				           		   T3.[Serial] AS [RdnSerial]
                                				          FROM [OITL] AS T0
                                				          INNER JOIN 
                                				          [ITL1] AS T1 ON T0.[LogEntry] = T1.[LogEntry] AND T0.[ItemCode] = T1.[ItemCode]
                                				          INNER JOIN
                                				          [OSRN] AS T2 ON T2.[ItemCode] = T1.[ItemCode] AND T2.[SysNumber] = T1.[SysNumber]
                                				          INNER JOIN
                                				          [ORDN] AS T3 ON T3.[ObjType] = T0.[ApplyType] AND T3.[DocEntry] = T0.[ApplyEntry] AND T3.[CANCELED] = 'N') AS [RDN] ON RDN.[BaseType] = DLN.[ApplyType] 
                                                                        AND RDN.[BaseEntry] = DLN.[ApplyEntry] 
                                                                        AND RDN.[ItemCode] = DLN.[ItemCode] 
                                                                        AND RDN.[DistNumber] = DLN.[DistNumber]
												WHERE ISNULL(RDN.[RdnEntry] ,0) = 0
                                	) AS [CONTRATO] ON STOCK.[ItemCode] = [CONTRATO].[ItemCode] AND Stock.[SysNumber] = [CONTRATO].[SysNumber]
                                    WHERE STOCK.[DistNumber] != ''";

            // These conditions extend the WHERE on STOCK.DistNumber. Contract, card, status and
            // project conditions compare CONTRATO columns, so serials without a linked contract,
            // whose columns are NULL, fall out when any of them is set.
            if (!Verify.IsNullOrZero(patrimonyFilter.ContractId))
                sqlQuery += $" AND CONTRATO.[ContractId] = {patrimonyFilter.ContractId}";

            if (!Verify.IsNullOrZero(patrimonyFilter.ContractStatusId))
                sqlQuery += $" AND CONTRATO.[ContractStatusId] = {patrimonyFilter.ContractStatusId}";

            if (!Verify.IsNullOrEmpty(patrimonyFilter.CardCode))
                sqlQuery += $" AND CONTRATO.[CardCode] = '{EscapeSql(patrimonyFilter.CardCode)}'";

            if (!Verify.IsNullOrEmpty(patrimonyFilter.ItemCode))
                sqlQuery += $" AND STOCK.[ItemCode] = '{EscapeSql(patrimonyFilter.ItemCode)}'";

            if (!Verify.IsNullOrZero(patrimonyFilter.ItemGroupCode))
                sqlQuery += $" AND STOCK.[ItmsGrpCod] = {patrimonyFilter.ItemGroupCode}";

            if (!Verify.IsNullOrEmpty(patrimonyFilter.DisNumber))
                sqlQuery += $" AND STOCK.[DistNumber] = '{EscapeSql(patrimonyFilter.DisNumber)}'";

            if (!Verify.IsNullOrEmpty(patrimonyFilter.MnfSerial))
                sqlQuery += $" AND STOCK.[MnfSerial] = '{EscapeSql(patrimonyFilter.MnfSerial)}'";

            // Allocated keeps rows with a non-zero contract id, which excludes NULLs. Available
            // keeps rows with positive Saldo. These are the same tests the StatusStock CASE uses,
            // but each filter uses only one of them.
            if (patrimonyFilter.StatusStock == (int)StatusStockEnum.Allocated)
                sqlQuery += " AND CONTRATO.[ContractId] != 0";

            if (patrimonyFilter.StatusStock == (int)StatusStockEnum.Available)
                sqlQuery += " AND STOCK.[Saldo] > 0";

            if (!string.IsNullOrEmpty(patrimonyFilter.PrjCode))
                sqlQuery += $" AND CONTRATO.[PrjCode] = '{EscapeSql(patrimonyFilter.PrjCode)}'";

            // ISNULL is written throughout the SQL; FunctionFormat is called with it and IFNULL
            // after FormatQuery.
            var query = SqlFormat.FunctionFormat(SqlFormat.FormatQuery(sqlQuery), "ISNULL", "IFNULL");

            return Connection.Instance.SqlServerQuery(query, null);
        }

        /// <summary>
        /// Returns an unexecuted query that selects contract Id, CardName and status Description
        /// from T0, joined to status table T1 on ContractStatusId = ID.
        /// </summary>
        public TableQuery GetContractAndStatusDescription()
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var t0 = new TableQuery(contract, false, "T0");
            var contractStatus = DBContractOne.CreateObject<ContractStatus>();
            var t1 = new TableQuery(contractStatus, false, "T1");

            // Changing the Description label here gives the status column the heading "Status" in
            // the field list built below.
            contractStatus.Collumns[ContractStatus.FieldsName.Description].Description = "Status";

            t0.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
            t0.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);
            t0.Fields.Add(contractStatus.Collumns[ContractStatus.FieldsName.Description]);

            // The join condition compares a column with another column: Value1Column holds the
            // ContractStatus ID column, not a literal.
            var joinColumn = new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId]);
            joinColumn.Value1Column =
                new QueryParam(contractStatus.Collumns[ContractStatus.FieldsName.ID]);

            t0.Joins.Add(new
                Join(t1, new WhereCollection(joinColumn)));

            return t0;
        }

        /// <summary>
        /// Doubles each single quote so the value cannot close the SQL literal it is placed in, for
        /// example A'B becomes A''B. Null stays null, and C# interpolation writes it as an empty
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
    }

    /// <summary>
    /// Holds the search criteria for both query methods. Zero ints and null or empty strings mean
    /// no filter. ItemGroupCode is read only by GetPatrimonies.
    /// </summary>
    public class SearchPatrimonyFilter
    {
        public SearchPatrimonyFilter(int contractId, int contractStatusId, string cardCode, string itemCode,
            int itemGroupCode, string disNumber, string mnfSerial, int statusStock, string prjCode)
        {
            ContractId = contractId;
            ContractStatusId = contractStatusId;
            CardCode = cardCode;
            ItemCode = itemCode;
            ItemGroupCode = itemGroupCode;
            DisNumber = disNumber;
            MnfSerial = mnfSerial;
            StatusStock = statusStock;
            PrjCode = prjCode;
        }

        public int ContractId { get; set; }
        public int ContractStatusId { get; set; }
        public string CardCode { get; set; }
        public string ItemCode { get; set; }
        public int ItemGroupCode { get; set; }
        public string DisNumber { get; set; }
        public string MnfSerial { get; set; }
        /// <summary>
        /// Compared with the int values of StatusStockEnum.Allocated and Available. Any other value
        /// adds no status condition.
        /// </summary>
        public int StatusStock { get; set; }
        public string PrjCode { get; set; }
    }
}
