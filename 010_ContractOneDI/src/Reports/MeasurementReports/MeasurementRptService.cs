/*
 * Builds the measurement report for one contract and one measurement. GetMeasurementsRpt picks the
 * T-SQL or HANA text through SqlFormat.IsHana() and runs it. FillReports maps each returned row
 * into a MeasurementRpt through DataRowHelper. SetBalanceIfIsListItemOrigin then rewrites the
 * balances of contract lines flagged as list-item origin with running totals. Both query texts
 * must return the same column aliases, because one mapping loop serves both dialects. The service
 * keeps no state between calls.
 */
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Reports.Interfaces;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Reports.MeasurementReports
{
    /// <summary>
    /// Implements IReportService for measurement reports. It has no fields, so every call builds
    /// and runs a fresh query from the parameter it is given.
    /// </summary>
    public class MeasurementRptService : IReportService
    {
        /// <summary>
        /// Builds a T-SQL batch with the contract and measurement ids written straight into the
        /// text as numbers. CompanyDb has each single quote doubled so it stays inside one string
        /// literal. Inside the batch that name is wrapped with QUOTENAME and used in dynamic SQL,
        /// because a database name cannot be supplied as a variable in a plain query.
        /// </summary>
        private string GetQuerySqlServer(MeasurementRptParam msrParam)
        {
            // First the batch reads Serial and DocDueDate from the company database's OPCH rows
            // whose DocEntry belongs to the measurement, storing them in @Documents. It then
            // copies them into @Serial and @DueDate, which stay NULL if no invoice matches. The
            // main select returns one row per measurement line, joined to its contract line. T4
            // sums In minus Out over base types 0, 1, 3 and 4. Ad covers type 3 only, Dist takes
            // Out minus In for type 4, and T6 takes Out minus In for types 2, 5 and 6 with BaseId
            // below the current measurement id.
            string query =
                $@"Declare
                 @Sql          nvarchar(max),
                 @DtBase       nvarchar(max),
                 @ContractID   integer,
                 @MesurimentId integer,
                 @Serial       integer,
                 @DueDate      DateTime
                 
                  Declare @Documents Table
                  (MeasurementID integer,
                   Serial   integer,
                   DueDate  DateTime
                   )
                   
                 Begin
                 
                  Set @ContractID    = {msrParam.ContractID}
                  Set @MesurimentId  = {msrParam.MeasurementID}
                 
                  -- Busca DataBase do Empreendimento
                 Set @DtBase = '{msrParam.CompanyDb?.Replace("'", "''")}'
                    
                    Set @Sql= 
                    'Select  
                     '+Convert(nvarchar(max),@MesurimentId)+', 
                     D.Serial,
                     D.DocDueDate
                    From '+QUOTENAME(@DtBase)+'..OPCH AS D
                    Where D.DocEntry in (Select M.DocEntry from [IV_C1_Measurement] AS M Where M.Id='+Convert(nvarchar(max),@MesurimentId)+')
                   ' 
                 
                    Insert @Documents
                    exec(@Sql)
                    
                    Select
                     @Serial=D.Serial,
                     @DueDate=D.DueDate
                    from @Documents AS D
                    Where D.MeasurementID=@MesurimentId
                 
                   
                 Select
                    --Empresa
                    Company=T11.CompanyName,
                    --Projeto
                    Project=T12.PrjName,
                     -- Numero Contrato
                    T1.ContractId,
                    -- Numero Linha do Contrato
                    T1.Id AS ContractLineId,
                    -- Numero Alternativo Contrato
                    T0.AlternateNumber,
                    -- Classicacao do Contrato
                    Classification=T16.Name,
                    -- Total Contrato
                    DocTotal=T0.DocTotal,
                    -- Data Inicio Contrato
                    T0.DateStart,
                    -- Data de Conclusao do Contrato
                    DateEnd,
                    -- Origem da Linha Contrato
                    lineSource=T10.Description,
                    -- Item do Contrato
                    T1.ItemCode,
                    -- Nome do Item Contrato
                    T1.ItemName,
                    -- Nome Unidade da Medicao
                    [Description]='',
                    -- ID da Medicao
                    T8.MeasurementeID,
                    -- Parceiro 
					T8.CardName,
                    -- Sequencia Medição
                    T8.SequenceNumber, 
                    -- Status da Medicao
                    Status=T8.MeasurementStatus, 
                    -- Data Medicao
                    T8.MeasurementeDate,
                    -- Tipo de Medicao
                    T8.MeasurementBy,
                    -- Unidade Medida  
                    MeasureUnitId=T1.MeasureUnitId,
                    -- Quantide Contrato
                    T4.Quantity,
                    -- Unitario Contrato
                    PriceUnit,
                    -- Total Saldo Contrato
                    T4.LineTotal,
                    -- Quantidade aditivada
                    Ad.AdQuantity,
                    -- Total aditivo
                    Ad.AdLineTotal,
                    --Qtd. Distrato 
                    Dist.DistQuantity,
                    --Valor distrato
                    Dist.DistLineTotal,
                    -- Quantidade Medicao Atual
                    CurrentQtyMedition = CASE WHEN ISNULL(T8.MeasurementQuantityTotal, 0) > 0 THEN T8.MeasurementQuantityTotal ELSE T8.MeasurementValue END,
                    -- Valor Medicao Atual
                    CurrentValueMedition=T8.MeasurementTotal,
                    -- Quantidade Medicoes Anteriores
                    AcumulateQtyPrev =ISNULL(T6.AcumulateQtyPrev,0), 
                    -- Valor Medicoes Efetuadas Anteriores
                    AcumulateValuePrev=ISNULL(T6.AcumulateValuePrev,0),
                    -- Desconto
                    Discount =T8.Discount,
                    --Quantidade Medida
					T8.MeasurementQuantityTotal,
                    -- Quantidade Saldo Final da Medicao 
                    QuantityBalance = T4.Quantity - (ISNULL(T6.AcumulateQtyPrev,0) + T8.MeasurementValue),
                    -- Valor Saldo Final da Medicao 
                    LineTotalBalance = T4.LineTotal - (ISNULL(T6.AcumulateValuePrev,0) + T8.MeasurementTotal),
                    -- Origem Item de Lista
                    T8.IsListItemOrigin,
                    -- Total Impostos
                    TaxTotal=T8.TaxTotal,
                    -- Total Documento
                    MesuarementTotal=T8.DocTotal,
                    -- Total Descontos
                    T8.DiscTotal,
                    -- Total Provisionar
                    T8.ValueProvision,
                    -- Total a Pagar
                    T8.PayTotal,
                    -- Numero Serial Fatura 
                    Serial=@Serial,
                    -- Vencimento da Fatura
                    DocDueDate=@DueDate,
                    -- Observações da Medição
                    T8.Comments,
                    T8.DownPaymentTotal,
                    T8.MeasurementLineId,
                    T8.DueDate
                 From [IV_C1_Contract] AS T0
                      Inner Join
                      [IV_C1_ContractLine] AS T1 ON T1.ContractId=T0.Id
                      Inner Join
                      [IV_C1_LineSource] AS T10 ON T1.SourceId=T10.ID 
                 	 Inner Join
                 	 [IV_C1_CompanySource] AS T11 ON T11.ID = T0.CompanyId
                 	 Left Join
                 	 [OPRJ] AS T12 ON T12.PrjCode = T0.ProjectId
                      Left Join
                      [IV_C1_Classification] AS T16 ON T0.ClassificationId=T16.Id
                      Inner Join
                      (Select
                 		 T3.ContractLineId, 
                 		 ISNULL((SUM(T3.QuantityIn)-SUM(T3.QuantityOut)),0) AS Quantity,
                 		 ISNULL((SUM(T3.AmountIn)-SUM(T3.AmountOut)),0) AS LineTotal
                 		from [IV_C1_ContractLineBalance] AS T3
                 		Where T3.BaseTypeId in (0,1,3,4)
                 		Group by T3.ContractLineId) AS T4 ON T4.ContractLineId=T1.Id
                 	left join
                 	(Select
                 		T3.ContractLineId, 
                 		ISNULL((SUM(T3.QuantityIn)-SUM(T3.QuantityOut)),0) AS AdQuantity,
                 		ISNULL((SUM(T3.AmountIn)-SUM(T3.AmountOut)),0) AS AdLineTotal
                 	from [IV_C1_ContractLineBalance] AS T3
                 	Where T3.BaseTypeId in (3)
                 	Group by T3.ContractLineId) AS Ad ON Ad.ContractLineId=T1.Id
                 	left join
                 (Select
                 		T3.ContractLineId, 
                 		ISNULL(SUM(T3.QuantityOut)-(SUM(T3.QuantityIn)),0) AS DistQuantity,
                 		ISNULL(SUM(T3.AmountOut)-(SUM(T3.AmountIn)),0) AS DistLineTotal
                 	from [IV_C1_ContractLineBalance] AS T3
                 	Where T3.BaseTypeId in (4)
                 	Group by T3.ContractLineId) AS Dist ON Dist.ContractLineId=T1.Id
                 		Left Join
                 		(Select
                 		   T5.ContractLineId, 
                 		   ISNULL(SUM(T5.QuantityOut)-SUM(T5.QuantityIn),0) AS AcumulateQtyPrev,
                 		   ISNULL(SUM(T5.AmountOut)-SUM(T5.AmountIn),0) AS AcumulateValuePrev
                 		from [IV_C1_ContractLineBalance] AS T5
                 		Where T5.BaseTypeId in (2,5,6)
                            and T5.BaseId<@MesurimentId
                 		Group by T5.ContractLineId) AS T6 ON T6.ContractLineId=T1.Id
                 		Inner Join
                 		(Select
                 		    MeasurementeID=T13.ID,
                            T13.CardName,
                 		    T13.SequenceNumber,
                 		    MeasurementeDate=T13.DATEADD,
                 		    T13.DocTotal,
                 		    T13.DiscTotal,
                 		    T13.TaxTotal,
                 		    T13.ValueProvision,
                 		    T13.PayTotal,
                            ISNULL(T13.DownPaymentTotal, 0) AS DownPaymentTotal,
                 			T7.ContractLineId,
                 			MeasurementStatus=T14.Description,
                 			CASE 
								WHEN ISNULL(T20.QuantityOut, 0) > 0 THEN ISNULL(T20.QuantityOut, 0)
								ELSE ISNULL(T18.QuantityOut, 0) 
							END AS MeasurementValue,
                            ISNULL(T7.[MeasurementQuantityTotal], 0) AS [MeasurementQuantityTotal],
                 			ISNULL(T7.MeasurementTotal, 0) AS MeasurementTotal,	
                 			ISNULL(T7.QuantityBalance, 0) AS QuantityBalance,
                 			ISNULL(T7.LineTotalBalance,0) AS LineTotalBalance,
                            ISNULL(T7.IsListItemOrigin, 0) AS IsListItemOrigin,
                 			MeasurementBy=T19.Description,
                 			T7.Discount,
                 			T13.Comments,
                            T13.DueDate,
                            T7.Id AS MeasurementLineId
                 			From [IV_C1_Measurement] AS T13 
                 			     Inner Join
                 			     [IV_C1_MeasurementLine] AS T7 ON T7.MeasurementId=T13.Id
                 			     Left Join
                 			     [IV_C1_MeasurementStatus] AS T14 ON T14.ID=T13.StatusId
                 			     Left Join
                 			     [IV_C1_MeasurementBy] AS T19 ON T7.MeasurementById=T19.ID
                 				 INNER JOIN
                 				 (SELECT MAX(Id) BalanceId, ContractLineId 
                 				  FROM [IV_C1_ContractLineBalance]
                 
                                   WHERE BaseId = @MesurimentId
                 
                                   GROUP BY ContractLineId) AS T17 ON T7.ContractLineId = T17.ContractLineId
                 
                                  LEFT JOIN
                                  [IV_C1_ContractLineBalance] AS T18 ON T17.BalanceId = T18.Id
                                  LEFT JOIN
                                  (SELECT TOP 1 *
                                  FROM [IV_C1_ContractLineBalance]
								  WHERE (BaseTypeId = 5 OR BaseTypeId = 6)
								  AND BaseId = @MesurimentId
								  ORDER BY Id DESC) AS T20 ON T7.ContractLineId = T20.ContractLineId AND T7.Id = T20.BaseLineId AND T20.BaseId = @MesurimentId
                 
                             Where T13.Id = @MesurimentId) AS T8 ON T8.ContractLineId = T1.Id
                 
                         Where T0.Id = @ContractID

                 end";

            // In the batch, only the final report select sends rows to the client. The Insert…exec
            // and the variable-assigning Select produce no result set. QuantityBalance is Quantity
            // − (previous + MeasurementValue), so Quantity 100, previous 30 and MeasurementValue
            // 20 give 50. CurrentQtyMedition uses MeasurementQuantityTotal when it is above zero,
            // and MeasurementValue otherwise.
            return query;
        }

        /// <summary>
        /// Builds the HANA version as an anonymous DO block with the same joins, aliases and
        /// arithmetic as the T-SQL batch, using IFNULL in place of ISNULL. OPCH is read without
        /// naming a company database. Serial and DueDate are taken with MAX, so if several invoices
        /// match, each value is the highest of its column on its own. If none match, both are NULL.
        /// </summary>
        private string GetQueryHana(MeasurementRptParam msrParam)
        {
            // The text goes through SqlFormat.FormatQuery, and that result is what runs. The
            // #Documents local temporary table is created and dropped inside the block, so a later
            // call on the same session can create it again.
            var formatSql = SqlFormat.FormatQuery($@"DO
                   BEGIN
                   
                     DECLARE vContractID   integer;
                     DECLARE vMesurimentId integer;
                     DECLARE vSerial       integer;
                     DECLARE vDueDate      Date;
                   
                     CREATE local temporary TABLE #Documents (MeasurementID integer,
                                                              Serial        integer,
                                                              DueDate       Date);
                   
                     vContractID    :={msrParam.ContractID};
                     vMesurimentId  :={msrParam.MeasurementID};
                   
                     INSERT INTO #Documents 
                     Select :vMesurimentId, 
                            D.[Serial],
                            D.[DocDueDate]
                     From [OPCH] AS D
                     Where D.[DocEntry] in (Select M.[DocEntry] 
                                            from [IV_C1_Measurement] AS M 
                                            Where M.[Id] = :vMesurimentId);
                     
                     SELECT MAX(D.Serial),
                            MAX(D.DueDate)
                     INTO   vSerial,
                            vDueDate
                     FROM #Documents AS D
                     WHERE D.MeasurementID = :vMesurimentId;
                      
                     SELECT
                       --Empresa
                       T11.[CompanyName] AS [Company],
                       --Projeto
                       T12.[PrjName] AS [Project],
                        -- Numero Contrato
                       T1.[ContractId],
                       -- Numero Linha do Contrato
                       T1.[Id] AS [ContractLineId],
                       -- Numero Alternativo Contrato
                       T0.[AlternateNumber],
                       -- Classicacao do Contrato
                       T16.[Name] AS [Classification],
                       -- Total Contrato
                       T0.[DocTotal] AS [DocTotal],
                       -- Data Inicio Contrato
                       T0.[DateStart],
                       -- Data de Conclusao do Contrato
                       [DateEnd],
                       -- Origem da Linha Contrato
                       T10.[Description] AS [lineSource],
                       -- Item do Contrato
                       T1.[ItemCode],
                       -- Nome do Item Contrato
                       T1.[ItemName],
                       -- Nome Unidade da Medicao
                       '' AS [Description],
                       -- ID da Medicao
                       T8.[MeasurementeID],
                       -- Parceiro 
					   T8.[CardName],
                       -- Sequencia Medição
                       T8.[SequenceNumber], 
                       -- Status da Medicao
                       T8.[MeasurementStatus] AS [Status], 
                       -- Data Medicao
                       T8.[MeasurementeDate],
                       -- Tipo de Medicao
                       T8.[MeasurementBy],
                       -- Unidade Medida  
                       T1.[MeasureUnitId] AS [MeasureUnitId],
                       -- Quantide Contrato
                       T4.[Quantity],
                       -- Unitario Contrato
                       [PriceUnit],
                       -- Total Saldo Contrato
                       T4.[LineTotal],
                       -- Quantidade aditivada
                       [Ad].[AdQuantity],
                       -- Total aditivo
                       [Ad].[AdLineTotal],
                       --Qtd. Distrato 
                       [Dist].[DistQuantity],
                       --Valor distrato
                       [Dist].[DistLineTotal],
                       -- Quantidade Medicao Atual
                       CASE WHEN IFNULL(T8.[MeasurementQuantityTotal], 0) > 0 THEN T8.[MeasurementQuantityTotal] ELSE T8.[MeasurementValue] END AS [CurrentQtyMedition],
                       -- Valor Medicao Atual
                       T8.[MeasurementTotal] AS [CurrentValueMedition],
                       -- Quantidade Medicoes Anteriores
                       IFNULL(T6.[AcumulateQtyPrev],0) AS [AcumulateQtyPrev], 
                       -- Valor Medicoes Efetuadas Anteriores
                       IFNULL(T6.[AcumulateValuePrev],0) AS [AcumulateValuePrev],
                       -- Desconto
                       T8.[Discount] AS [Discount],
                       --Quantidade Medida
					   T8.[MeasurementQuantityTotal],
                       -- Quantidade Saldo Final da Medicao 
                       T4.[Quantity] - (IFNULL(T6.[AcumulateQtyPrev],0) + T8.[MeasurementValue]) AS [QuantityBalance],
                       -- Valor Saldo Final da Medicao 
                       T4.[LineTotal] - (IFNULL(T6.[AcumulateValuePrev],0) + T8.[MeasurementTotal]) AS [LineTotalBalance],
                       -- Origem Item de Lista
                       T8.[IsListItemOrigin],
                       -- Total Impostos
                       T8.[TaxTotal] AS [TaxTotal],
                       -- Total Documento
                       T8.[DocTotal] AS [MesuarementTotal],
                       -- Total Descontos
                       T8.[DiscTotal],
                       -- Total Provisionar
                       T8.[ValueProvision],
                       -- Total a Pagar
                       T8.[PayTotal],
                       -- Numero Serial Fatura 
                       :vSerial AS [Serial],
                       -- Vencimento da Fatura
                       :vDueDate AS [DocDueDate],
                       -- Observações da Medição
                       T8.[Comments],
                       T8.[DownPaymentTotal],
                       T8.[MeasurementLineId],
                       T8.[DueDate]
                     From [IV_C1_Contract] AS T0
                        Inner Join
                        [IV_C1_ContractLine] AS T1 ON T1.[ContractId]=T0.[Id]
                        Inner Join
                        [IV_C1_LineSource] AS T10 ON T1.[SourceId]=T10.[ID] 
                   	 Inner Join
                   	 [IV_C1_CompanySource] AS T11 ON T11.[Id] = T0.[CompanyId]
                   	 Left Join
                   	 [OPRJ] AS T12 ON T12.[PrjCode] = T0.[ProjectId]
                        Left Join
                        [IV_C1_Classification] AS T16 ON T0.[ClassificationId]=T16.[Id]
                        Inner Join
                        (Select
                   		 T3.[ContractLineId], 
                   		 IFNULL((SUM(T3.[QuantityIn])-SUM(T3.[QuantityOut])),0) AS [Quantity],
                   		 IFNULL((SUM(T3.[AmountIn])-SUM(T3.[AmountOut])),0) AS [LineTotal]
                   		from [IV_C1_ContractLineBalance] AS T3
                   		Where T3.[BaseTypeId] in (0,1,3,4)
                   		Group by T3.[ContractLineId]) AS T4 ON T4.[ContractLineId]=T1.[Id]
                   	  LEFT JOIN
                   	  (Select
                   	  	T3.[ContractLineId], 
                   	  	IFNULL((SUM(T3.[QuantityIn])-SUM(T3.[QuantityOut])),0) AS [AdQuantity],
                   	  	IFNULL((SUM(T3.[AmountIn])-SUM(T3.[AmountOut])),0) AS [AdLineTotal]
                   	  from [IV_C1_ContractLineBalance] AS T3
                   	  Where T3.[BaseTypeId] in (3)
                   	  Group by T3.[ContractLineId]) AS [Ad] ON [Ad].[ContractLineId]=T1.[Id]
                   	  LEFT JOIN
                         (Select
                   		T3.[ContractLineId], 
                   		IFNULL(SUM(T3.[QuantityOut])-(SUM(T3.[QuantityIn])),0) AS [DistQuantity],
                   		IFNULL(SUM(T3.[AmountOut])-(SUM(T3.[AmountIn])),0) AS [DistLineTotal]
                   	   from [IV_C1_ContractLineBalance] AS T3
                   	   Where T3.[BaseTypeId] in (4)
                   	   Group by T3.[ContractLineId]) AS [Dist] ON [Dist].[ContractLineId]=T1.[Id]
                   	   Left Join
                   	   (Select
                   		   T5.[ContractLineId], 
                   		   IFNULL(SUM(T5.[QuantityOut])-SUM(T5.[QuantityIn]),0) AS [AcumulateQtyPrev],
                   		   IFNULL(SUM(T5.[AmountOut])-SUM(T5.[AmountIn]),0) AS [AcumulateValuePrev]
                   		from [IV_C1_ContractLineBalance] AS T5
                   		Where T5.[BaseTypeId] in (2,5,6)
                              and T5.[BaseId]<:vMesurimentId
                   		Group by T5.[ContractLineId]) AS T6 ON T6.[ContractLineId]=T1.[Id]
                   		Inner Join
                   		(Select
                   		    T13.[Id] as [MeasurementeID],
                            T13.[CardName],
                   		    T13.[SequenceNumber],
                   		    T13.[DateAdd] as [MeasurementeDate],
                   		    T13.[DocTotal],
                   		    T13.[DiscTotal],
                   		    T13.[TaxTotal],
                   		    T13.[ValueProvision],
                   		    T13.[PayTotal],
                               IFNULL(T13.[DownPaymentTotal], 0) AS [DownPaymentTotal],
                   			T7.[ContractLineId],
                   			T14.[Description] as [MeasurementStatus],
                   			CASE 
								WHEN IFNULL(T20.[QuantityOut], 0) > 0 THEN IFNULL(T20.[QuantityOut], 0)
								ELSE IFNULL(T18.[QuantityOut], 0) 
							END AS [MeasurementValue],
                            IFNULL(T7.[MeasurementQuantityTotal], 0) AS [MeasurementQuantityTotal],
                   			IFNULL(T7.[MeasurementTotal], 0) AS [MeasurementTotal],	
                   			IFNULL(T7.[QuantityBalance], 0) AS [QuantityBalance],
                   			IFNULL(T7.[LineTotalBalance],0) AS [LineTotalBalance],
                            IFNULL(T7.[IsListItemOrigin], 0) AS [IsListItemOrigin],
                   			T19.[Description[ as [MeasurementBy],
                   			T7.[Discount],
                   			T13.[Comments],
                            T13.[DueDate],
                            T7.[Id] AS [MeasurementLineId]
                   			From [IV_C1_Measurement] AS T13 
                   			     Inner Join
                   			     [IV_C1_MeasurementLine] AS T7 ON T7.[MeasurementId]=T13.[Id]
                   			     Left Join
                   			     [IV_C1_MeasurementStatus] AS T14 ON T14.[ID]=T13.[StatusId]
                   			     Left Join
                   			     [IV_C1_MeasurementBy] AS T19 ON T7.[MeasurementById]=T19.[ID]
                   				 INNER JOIN
                   				 (SELECT MAX([Id]) AS [BalanceId], [ContractLineId] 
                   				  FROM [IV_C1_ContractLineBalance]
                   				  WHERE [BaseId] = :vMesurimentId
                   				  GROUP BY [ContractLineId]) AS T17 ON T7.[ContractLineId] = T17.[ContractLineId]
                   				 LEFT JOIN
                   				 [IV_C1_ContractLineBalance] AS T18 ON T17.[BalanceId] = T18.[Id]
                                 LEFT JOIN
                                 (SELECT TOP 1 *
                                  FROM [IV_C1_ContractLineBalance]
								  WHERE ([BaseTypeId] = 5 OR [BaseTypeId] = 6)
								  AND [BaseId] = :vMesurimentId
								  ORDER BY [Id] DESC) AS T20 ON T7.[ContractLineId] = T20.[ContractLineId] AND T7.[Id] = T20.[BaseLineId] AND T20.[BaseId] = :vMesurimentId
                   		    Where T13.[Id]=:vMesurimentId) AS T8 ON T8.[ContractLineId]=T1.[Id]
                   		Where T0.[Id]=:vContractID;
                           
                     DROP TABLE #Documents;        
                   END;");

            // Returns the formatted text, not the raw interpolated string.
            return formatSql;
        }

        /// <summary>
        /// Runs whichever dialect the connection uses and returns the raw rows. Their column names
        /// are the aliases that FillReports reads through MeasurementRpt.FieldsName.
        /// </summary>
        private DataTable GetMeasurementsRpt(MeasurementRptParam msrParam)
        {
            // The dialect is decided on each call, and FillReports asks SqlFormat.IsHana() again
            // later to read IsListItemOrigin. Both answers must agree, or the flag is read with
            // the wrong type.
            string query = SqlFormat.IsHana() ? GetQueryHana(msrParam) : GetQuerySqlServer(msrParam); 
            // The same Connection.Instance.SqlServerQuery call runs the text for both dialects.
            var allItemsTable = Connection.Instance.SqlServerQuery(query, null);
            // Holds one row per measurement line of the requested measurement that belongs to the
            // requested contract.
            return allItemsTable;
        }

        /// <summary>
        /// Entry point. Although the parameter defaults to null, a missing or null parameter fails
        /// the type check and throws, so callers must pass a MeasurementRptParam. The returned list
        /// is non-null only when TT is MeasurementRpt itself, because IList&lt;TT&gt; is invariant
        /// and the final as cast yields null for any other TT.
        /// </summary>
        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            // The is test is false for null as well as for other parameter types, so both end up
            // here.
            if (!(parameter is MeasurementRptParam))
                throw new Exception("Parâmetro não é do tipo de relatório de medição");

            // Cannot fail after the check above.
            var msrParam = (MeasurementRptParam)parameter;

            // Runs the query once; everything below works in memory on the returned table.
            var reportResult = GetMeasurementsRpt(msrParam);

            // Typed as MeasurementRpt rather than TT, because SetBalanceIfIsListItemOrigin needs
            // the concrete properties.
            var msrReportList = new List<MeasurementRpt>();
            // Several rows can share one ContractLineId when a measurement has more than one line
            // for the same contract line. The balance pass below relies on that grouping.
            foreach (DataRow row in reportResult.Rows)
            {
                // Reads each column by name, converted to the type argument given.
                var rowHelper = new DataRowHelper(row);

                var msrReport = new MeasurementRpt();

                // Each FieldsName constant must match an alias produced by both queries. A renamed
                // alias in only one query breaks the mapping for that dialect only.
                msrReport.Company = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.Company);
                msrReport.CardName = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.CardName);
                msrReport.Project = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.Project);
                msrReport.ContractId = rowHelper.GetValue<int>(MeasurementRpt.FieldsName.ContractId);
                msrReport.ContractLineId = rowHelper.GetValue<int>(MeasurementRpt.FieldsName.ContractLineId);
                msrReport.AlternateNumber = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.AlternateNumber);
                msrReport.Classification = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.Classification);
                msrReport.DocTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.DocTotal);
                // Dates are read as nullable, except DueDate below.
                msrReport.DateStart = rowHelper.GetValue<DateTime?>(MeasurementRpt.FieldsName.DateStart);
                msrReport.DateEnd = rowHelper.GetValue<DateTime?>(MeasurementRpt.FieldsName.DateEnd);
                msrReport.lineSource = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.lineSource);
                msrReport.ItemCode = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.ItemCode);
                msrReport.ItemName = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.ItemName);
                // Both queries return an empty string for this column.
                msrReport.Description = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.Description);
                // MeasurementeID keeps the spelling of the query alias it reads.
                msrReport.MeasurementeID = rowHelper.GetValue<int>(MeasurementRpt.FieldsName.MeasurementeID);
                msrReport.SequenceNumber = rowHelper.GetValue<int>(MeasurementRpt.FieldsName.SequenceNumber);
                msrReport.Status = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.Status);
                msrReport.MeasurementeDate = rowHelper.GetValue<DateTime?>(MeasurementRpt.FieldsName.MeasurementeDate);
                msrReport.MeasurementBy = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.MeasurementBy);
                // MeasureUnitId is read as a string.
                msrReport.MeasureUnitId = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.MeasureUnitId);
                msrReport.Quantity = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.Quantity);
                msrReport.PriceUnit = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.PriceUnit);
                msrReport.LineTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.LineTotal);
                msrReport.AdQuantity = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.AdQuantity);
                msrReport.AdLineTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.AdLineTotal);
                msrReport.DistQuantity = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.DistQuantity);
                msrReport.DistLineTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.DistLineTotal);
                // The choice between MeasurementQuantityTotal and MeasurementValue was already
                // made in SQL.
                msrReport.CurrentQtyMedition = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.CurrentQtyMedition);
                msrReport.CurrentValueMedition = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.CurrentValueMedition);
                msrReport.AcumulateQtyPrev = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.AcumulateQtyPrev);
                msrReport.AcumulateValuePrev = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.AcumulateValuePrev);
                msrReport.Discount = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.Discount);
                // QuantityBalance and LineTotalBalance hold the per-row SQL figures. For
                // list-item-origin contract lines they are overwritten after the loop.
                msrReport.QuantityBalance = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.QuantityBalance);
                msrReport.LineTotalBalance = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.LineTotalBalance);
                msrReport.TaxTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.TaxTotal);
                msrReport.MesuarementTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.MesuarementTotal);
                msrReport.DiscTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.DiscTotal);
                msrReport.ValueProvision = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.ValueProvision);
                msrReport.PayTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.PayTotal);
                // Serial and DocDueDate come from single batch variables, so every row of one
                // report carries the same pair.
                msrReport.Serial = rowHelper.GetValue<int>(MeasurementRpt.FieldsName.Serial);
                msrReport.DocDueDate = rowHelper.GetValue<DateTime?>(MeasurementRpt.FieldsName.DocDueDate);
                msrReport.Comments = rowHelper.GetValue<string>(MeasurementRpt.FieldsName.Comments);
                // DueDate is read as a non-nullable DateTime, unlike the other dates.
                msrReport.DueDate = rowHelper.GetValue<DateTime>(MeasurementRpt.FieldsName.DueDate);
                msrReport.DownPaymentTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.DownPaymentTotal);
                msrReport.MeasurementQuantityTotal = rowHelper.GetValue<decimal>(MeasurementRpt.FieldsName.MeasurementQuantityTotal);

                // HANA returns the flag as an integer, true only when it equals 1. SQL Server
                // returns it as a bit read as bool. Both queries replace a NULL flag with 0, so a
                // missing flag reads as false.
                msrReport.IsListItemOrigin = SqlFormat.IsHana() ? rowHelper.GetValue<int>(MeasurementRpt.FieldsName.IsListItemOrigin) == 1 ? true : false : rowHelper.GetValue<bool>(MeasurementRpt.FieldsName.IsListItemOrigin);

                // Rows keep the order the database returned them in, which the running balance
                // below depends on.
                msrReportList.Add(msrReport);
            }

            // Must run after every row is mapped, because it works across all rows of a contract
            // line at once.
            SetBalanceIfIsListItemOrigin(msrReportList);
            // Gives null unless TT is MeasurementRpt.
            return msrReportList as IList<TT>;
        }

        /// <summary>
        /// For list-item-origin contract lines, replaces each row's SQL balance with a running
        /// balance. The SQL figure subtracts only that row's own measurement, so several lines on
        /// one contract line would each look as if they were alone. Example: LineTotal 1000 and
        /// AcumulateValuePrev 200 start the balance at 800. Rows with CurrentValueMedition 100 and
        /// 300 then get LineTotalBalance 700 and 400.
        /// </summary>
        private void SetBalanceIfIsListItemOrigin(List<MeasurementRpt> msrReportList)
        {
            // LINQ GroupBy keeps keys in first-appearance order and rows in their original order
            // within each group. The running balance therefore follows the query's row order, and
            // neither query sets an ORDER BY.
            IEnumerable<IGrouping<int, MeasurementRpt>> queryReportGroup = msrReportList.GroupBy(c => c.ContractLineId);

            // Each contract line's group is handled on its own; balances never carry from one
            // contract line to another.
            foreach (var group in queryReportGroup)
            {
                // A group from GroupBy always has at least one element, so FirstOrDefault returns
                // a row here.
                var firstItem = group.FirstOrDefault();
                // Only the first row's flag decides for the whole group. If it is false, every row
                // of that contract line keeps the balance computed in SQL.
                if (!firstItem.IsListItemOrigin)
                    continue;

                // LineTotal and AcumulateValuePrev come from per-contract-line aggregates, so they
                // are the same on every row of the group and the first row is enough.
                var balanceValue = firstItem.LineTotal - firstItem.AcumulateValuePrev;
                // The quantity starts the same way, from Quantity minus previously measured
                // quantity.
                var balanceQuantity = firstItem.Quantity - firstItem.AcumulateQtyPrev;
                // Walks the rows in list order, so the first row's balance subtracts only its own
                // measurement and the last subtracts all of them.
                foreach(var msrReport in group)
                {
                    // The subtraction comes before the assignment, so each row's balance already
                    // includes its own measurement. The quantity uses CurrentQtyMedition, while
                    // the SQL balance used MeasurementValue.
                    balanceValue = balanceValue - msrReport.CurrentValueMedition;
                    balanceQuantity = balanceQuantity - msrReport.CurrentQtyMedition;

                    // Overwrites the value read from the query for this row only.
                    msrReport.LineTotalBalance = balanceValue;
                    // With Quantity 50, AcumulateQtyPrev 10 and current quantities 5 then 15, the
                    // rows get 35 and then 20.
                    msrReport.QuantityBalance = balanceQuantity;
                }
            }
        }
    }
}
