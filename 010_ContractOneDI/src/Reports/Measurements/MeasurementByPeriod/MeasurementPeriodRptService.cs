/*
 * Builds a measurement-by-period report for one contract. FillReports checks the parameter, then
 * GetMeasurementPeriodByData reads one row per measurement line of the contract with a
 * cross-database SQL query and maps each row to a MeasurementPeriodRpt. It keeps the rows of the
 * chosen measurement plus, for each contract line measured before, its latest earlier row.
 * SetValuesOfRpt then fills previous, period and accumulated figures. The first kept row receives
 * header balances built from additive and disagreement sums. Last, rows are merged by contract
 * line and item code. The order is fixed: the header reads ValueAccumulated, which exists only
 * after SetValuesOfRpt has run.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Reports.Interfaces;
using ContractOne.DI.Measurements;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    /// <summary>
    /// Report service whose single public entry point is FillReports. Every other member is a
    /// private step that either queries the company database or shapes the report rows in memory.
    /// </summary>
    public class MeasurementPeriodRptService : IReportService
    {

        /// PARAMETROS: Empresa DB, filial da medição, id do contrato e data de referencia final da medição o/
        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            // The `is` test is false for null too, so both a missing parameter and a parameter of
            // another report type raise the exception before any query runs.
            if (!(parameter is MeasurementPeriodRptParam))
                throw new Exception("Parâmetro não é do tipo de relatório de medição");

            // The `as` cast cannot yield null here, because the type test above has already
            // passed.
            var msrParam = parameter as MeasurementPeriodRptParam;

            // Objeto de Saida de dados para o usuario o/
            var listMeasurementsRpt = GetMeasurementPeriodByData(msrParam);

            // The list is built as List<MeasurementPeriodRpt>, and generic lists are invariant.
            // This cast therefore returns the list only when TT is exactly MeasurementPeriodRpt.
            // For any other TT it returns null rather than throwing.
            return listMeasurementsRpt as IList<TT>;

        }

        #region [ Methods ]

        #region [ Query Methods ]

        /// <summary>
        /// Builds the main report query. The company database name is spliced into each
        /// [db]..[table] reference, and the contract id and measurement id are interpolated
        /// straight into the text. The join to the measurement-line table matches both the
        /// measurement and the contract line, so each result row is one measurement line paired
        /// with its own contract line. Only measurements whose Id is at most the chosen one and
        /// whose status is in the fixed list are returned. Rows come back ordered by measurement
        /// Id.
        /// </summary>
        private string GetQuery(MeasurementPeriodRptParam msrParam)
        {
            // Definindo cross-database
            var companyDb = msrParam.CompanyDb;
            // ISNULL turns a null IsListItemOrigin into 0, so the int or bool read in
            // GetMeasurementPeriodByData always finds a value. The outer FunctionFormat call is
            // handed the ISNULL/IFNULL pair for the target database.
            var strQuery = SqlFormat.FunctionFormat(SqlFormat.FormatQuery($@"SELECT 
                    T0.[Id] AS [ContractId]
                    , T0.[AlternateNumber]
					, T0.[ObjectOfTheContract]
					, T0.[DocTotal] AS [ContractDocTotal]
                    , T1.[Id] AS [ContractLineId]
                    , T1.[MeasureUnitId]
                    --Preço unitário
                    , T1.[PriceUnit]
                    , T1.[ItemCode] AS [ContractLineItemCode]
					, T1.[ItemName] AS [ContractLineItemName]
                    , T2.[Id] AS [MeasurementId]
                    , T2.[SequenceNumber] AS [MeasurementSequenceNumber]
                    , T2.[DateAdd] AS [MeasurementDateAdd]
                    , T2.[DueDate] AS [MeasurementDueDate]
                    , T2.[CardCode] AS [MeasurementCardCode]
                    , T2.[CardName] AS [MeasurementCardName]
                    , T2.[Comments] AS [MeasurementComments]
                    , T2.[ReferenceDateInitial] AS [MeasurementRefDateInitial]
                    , T2.[ReferenceDateFinal] AS [MeasurementRefDateFinal]
                    , T2.[TX_CodCei]
                    , T3.[ItemCode]
                    , T3.[ItemName]
                    , T3.[Notes]
                    --Tipo de Medição
                    , T3.[MeasurementById]
                    --Origem Item de Lista
                    , ISNULL(T3.[IsListItemOrigin], 0) AS [IsListItemOrigin]
                    , T3.[PriceUnit] AS [MeasurementLinePriceUnit]
                    --Saldo (Qtd)
                    , T3.[QuantityBalance]
                    --Saldo (R$)
                    , T3.[LineTotalBalance]
                    --Quantidade medida
                    , T3.[MeasurementQuantityTotal]
                    --Total medido
                    , T3.[MeasurementTotal]
                    --Valor da Medição
                    , T3.[MeasurementValue]
                    , T4.[Description] AS [MeasurementStatusDesc]
                    FROM [{companyDb}]..[{Contract.Definition.TableName}] T0
                    INNER JOIN [{companyDb}]..[{ContractLine.Definition.TableName}] T1 ON T0.[Id] = T1.[ContractId]
                    INNER JOIN [{companyDb}]..[{Measurement.Definition.TableName}] T2 ON T0.[Id] = T2.[ContractId]
                    INNER JOIN [{companyDb}]..[{MeasurementLine.Definition.TableName}] T3 ON T2.[Id] = T3.[MeasurementId] AND T1.[Id] = T3.[ContractLineId]
                    INNER JOIN [{companyDb}]..[{MeasurementStatus.Definition.TableName}] T4 ON T2.[StatusId] = T4.[ID]
                    WHERE T0.[Id] = {msrParam.ContractId}
                    AND T2.[Id] <= {msrParam.MeasurementId}
                    AND T2.[StatusId] IN (2, 4, 5, 8)
                    ORDER BY T2.[Id];
            "), "ISNULL", "IFNULL"); // Substituição do ISNULL e IFNULL

            // The string is returned unexecuted; GetMeasurementsRpt runs it.
            return strQuery;
        }

        /// <summary>
        /// Builds the query for the earlier history of one contract line. It selects that line's
        /// measurement-line figures from measurements with a lower sequence number than the chosen
        /// one, excluding the chosen measurement itself. Its status list omits 2, which the main
        /// query includes. GetMeasurementPeriodPrevious sums the rows it returns.
        /// </summary>
        private string GetMeasurementPeriodPreviousQuery(MeasurementPeriodRptParam msrParam, int contractLineId)
        {
            // Definindo cross-database
            var companyDb = msrParam.CompanyDb;
            // A null MeasurementQuantityTotal comes back as 0, so the decimal read of that column
            // does not meet a null. The other columns are returned as stored.
            var strQuery = SqlFormat.FunctionFormat(SqlFormat.FormatQuery($@"SELECT 
                    [T1].[PriceUnit]
                    , [T1].[MeasurementValue]
                    , [T1].[MeasurementTotal]
                    , ISNULL([T1].[MeasurementQuantityTotal], 0) AS [MeasurementQuantityTotal]
                    , [T1].[LineTotalBalance]
                    , [T1].[QuantityBalance]
                    , [T1].[MeasurementById]
	               FROM [{companyDb}]..[{MeasurementLine.Definition.TableName}] T1
	               INNER JOIN [{companyDb}]..[{Measurement.Definition.TableName}] T2 ON T1.[MeasurementId] = T2.[Id]
	               WHERE T1.[ContractLineId] = {contractLineId}
	               AND T2.[StatusId] IN (4, 5, 8)
	               AND T2.[SequenceNumber] < {msrParam.SequenceNumber}
	               AND T2.[Id] != {msrParam.MeasurementId}"), "ISNULL", "IFNULL");

            // Returned unexecuted; GetMeasurementPeriodPrevious runs it once per contract line.
            return strQuery;
        }

        #endregion


        /// <summary>
        /// Lists the contract lines of this contract that already appear in an earlier measurement.
        /// Such a measurement must have both a lower sequence number and a lower Id than the chosen
        /// one, and a status in the list. GROUP BY makes each contract line id appear once. An
        /// empty list means nothing was measured before.
        /// </summary>
        private List<int> GetContractLineIdsWithLinkedMeasurement(MeasurementPeriodRptParam msrParam)
        {
            var lstContractLineIds = new List<int>();
            var companyDb = msrParam.CompanyDb;
            var strQuery = SqlFormat.FormatQuery($@"SELECT T1.[Id] 
                            FROM [{companyDb}]..[{ContractLine.Definition.TableName}] T1 
                            INNER JOIN [{companyDb}]..[{MeasurementLine.Definition.TableName}] T2 ON T1.[Id] = T2.[ContractLineId]
                            INNER JOIN [{companyDb}]..[{Measurement.Definition.TableName}] T3 ON T2.[MeasurementId] = T3.[Id]
                            WHERE T1.[ContractId] = {msrParam.ContractId} 
                            AND T3.[SequenceNumber] < {msrParam.SequenceNumber}
                            AND T3.[Id] < {msrParam.MeasurementId}
                            AND T3.[StatusId] IN (4, 5, 8)
                            GROUP BY T1.[Id]");

            // The query runs on SQL Server through the shared connection instance. Each row holds
            // only the contract line Id column.
            var result = Connection.Instance.SqlServerQuery(strQuery);
            foreach (DataRow row in result.Rows)
            {
                var helper = new DataRowHelper(row);
                // The column is read by the ContractLineAbstract Id field name, which matches the
                // selected T1.[Id].
                lstContractLineIds.Add(helper.GetValue<int>(ContractLineAbstract.FieldsName.Id));
            }
            return lstContractLineIds;
        }

        /// <summary>
        /// Thin wrapper that runs GetQuery's text and hands back the raw DataTable.
        /// GetMeasurementPeriodByData maps that table to report objects.
        /// </summary>
        private DataTable GetMeasurementsRpt(MeasurementPeriodRptParam msrParam)
        {
            // Obtendo query pronta
            var query = GetQuery(msrParam);

            // Result da query
            var result = Obberel.DI.Connection.Instance.SqlServerQuery(query);

            return result;
        }

        /// <summary>
        /// Collapses the earlier measurement lines of one contract line into three sums. The first
        /// is a calculated quantity, the second a measurement total, the third a readjustment
        /// value. When the query returns no rows, LINQ Sum over an empty sequence gives 0 for each
        /// sum, so a line with no history gets zero previous figures.
        /// </summary>
        private MeasurementPeriodLineValue GetMeasurementPeriodPrevious(MeasurementPeriodRptParam msrParam, int contractLineId)
        {

            var query = GetMeasurementPeriodPreviousQuery(msrParam, contractLineId);
            var result = Obberel.DI.Connection.Instance.SqlServerQuery(query);
            var lstMeasurementPrevious = new List<MeasurementPeriodPrevious>();

            foreach (DataRow row in result.Rows)
            {
                // DataRowHelper reads each column by the field names of MeasurementPeriodPrevious,
                // which must match the aliases in GetMeasurementPeriodPreviousQuery.
                var helper = new DataRowHelper(row);
                var msrPrevious = new MeasurementPeriodPrevious();
                msrPrevious.PriceUnit = helper.GetValue<decimal>(MeasurementPeriodPrevious.FieldsName.PriceUnit);
                msrPrevious.MeasurementValue = helper.GetValue<decimal>(MeasurementPeriodPrevious.FieldsName.MeasurementValue);
                msrPrevious.MeasurementTotal = helper.GetValue<decimal>(MeasurementPeriodPrevious.FieldsName.MeasurementTotal);
                msrPrevious.MeasurementQuantityTotal = helper.GetValue<decimal>(MeasurementPeriodPrevious.FieldsName.MeasurementQuantityTotal);
                msrPrevious.LineTotalBalance = helper.GetValue<decimal>(MeasurementPeriodPrevious.FieldsName.LineTotalBalance);
                msrPrevious.QuantityBalance = helper.GetValue<decimal>(MeasurementPeriodPrevious.FieldsName.QuantityBalance);
                msrPrevious.MeasurementById = helper.GetValue<int>(MeasurementPeriodPrevious.FieldsName.MeasurementById);
                // The two derived values are computed only after all seven columns have been
                // copied into the object, so these methods see the populated row.
                msrPrevious.QuantityTotalCalculated = msrPrevious.GetQuantityTotalCalculated();
                msrPrevious.ReadjustmentValue = msrPrevious.CalcReadjustmentValue();

                lstMeasurementPrevious.Add(msrPrevious);
            }

            // Summing happens after the loop over the stored derived values. SetValuesOfRpt reads
            // SumMeasurementQuantityTotal and SumReadjustmentValue from this result.
            var sumMsrPeriodValues = new MeasurementPeriodLineValue
            {
                SumMeasurementQuantityTotal = lstMeasurementPrevious.Sum(c=>c.QuantityTotalCalculated),
                SumMeasurementTotal = lstMeasurementPrevious.Sum(c => c.MeasurementTotal),
                SumReadjustmentValue = lstMeasurementPrevious.Sum(c=>c.ReadjustmentValue)
            };

            return sumMsrPeriodValues;
        }

        /// <summary>
        /// Orchestrates the report. It maps the query rows, selects the lines to show and computes
        /// their figures. It then fills the header on the first line and finally merges lines by
        /// item. The helpers modify the same MeasurementPeriodRpt instances in place, so their call
        /// order carries the data from one step to the next.
        /// </summary>
        private List<MeasurementPeriodRpt> GetMeasurementPeriodByData(MeasurementPeriodRptParam msrParam)
        {
            // Obtendo o resultado no Banco de Dados & Estruturando o objeto
            var measurements = GetMeasurementsRpt(msrParam);
            var listMeasurementsRpt = new List<MeasurementPeriodRpt>();
            var balanceMeasurement = GetBalanceAfterByMeasurement(msrParam.MeasurementId);
            // The additive and disagreement totals are each read once, before the row loop, with
            // the parameter's DateRef as an inclusive cutoff. They are used only in the header
            // block below.
            var additiveServiceLineTotal = GetAdditiveLinesServiceTotal(msrParam.ContractId, msrParam.DateRef);
            var additiveReadjustmentLineTotal = GetAdditiveLinesReadjustmentTotal(msrParam.ContractId, msrParam.DateRef);
            var disagreementValueByBalance = GetDisagreementValueByBalance(msrParam.ContractId, msrParam.DateRef);
            var disagreementValueWithoutReadjust = GetDisagreementValueWithoutReadjust(msrParam.ContractId, msrParam.DateRef);

            // One MeasurementPeriodRpt is created per DataRow. Because the query orders by
            // measurement Id, the list is also in measurement Id order.
            foreach (DataRow row in measurements.Rows)
            {
                var helper = new DataRowHelper(row);

                var rowReport = new MeasurementPeriodRpt();
                rowReport.ContractId = helper.GetValue<int>(MeasurementPeriodRpt.FieldsName.ContractId);
                rowReport.AlternateNumber = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.AlternateNumber);
                rowReport.ObjectOfTheContract = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.ObjectOfTheContract);
                rowReport.ContractDocTotal = helper.GetValue<decimal>(MeasurementPeriodRpt.FieldsName.ContractDocTotal);
                rowReport.ContractLineId = helper.GetValue<int>(MeasurementPeriodRpt.FieldsName.ContractLineId);
                rowReport.ItemCode = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.ItemCode);
                rowReport.ItemName = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.ItemName);
                rowReport.Notes = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.Notes);
                // ItemCodeAndNotes is derived right after ItemCode and Notes are set, so it is
                // built from this row's values.
                rowReport.ItemCodeAndNotes = rowReport.GetItemCodeAndNotes();
                rowReport.MeasureUnitId = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.MeasureUnitId);
                rowReport.PriceUnit = helper.GetValue<decimal>(MeasurementPeriodRpt.FieldsName.PriceUnit);
                rowReport.ContractLineItemCode = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.ContractLineItemCode);
                rowReport.ContractLineItemName = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.ContractLineItemName);
                rowReport.MeasurementId = helper.GetValue<int>(MeasurementPeriodRpt.FieldsName.MeasurementId);
                rowReport.MeasurementSequenceNumber = helper.GetValue<int>(MeasurementPeriodRpt.FieldsName.MeasurementSequenceNumber);
                rowReport.MeasurementCardCode = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.MeasurementCardCode);
                rowReport.MeasurementCardName = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.MeasurementCardName);
                rowReport.MeasurementComments = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.MeasurementComments);
                rowReport.MeasurementDateAdd = helper.GetValue<DateTime>(MeasurementPeriodRpt.FieldsName.MeasurementDateAdd);
                rowReport.MeasurementDueDate = helper.GetValue<DateTime>(MeasurementPeriodRpt.FieldsName.MeasurementDueDate);
                rowReport.MeasurementRefDateInitial = helper.GetValue<DateTime>(MeasurementPeriodRpt.FieldsName.MeasurementRefDateInitial);
                rowReport.MeasurementRefDateFinal = helper.GetValue<DateTime>(MeasurementPeriodRpt.FieldsName.MeasurementRefDateFinal);
                rowReport.TX_CodCei = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.TX_CodCei);
                rowReport.MeasurementById = helper.GetValue<int>(MeasurementPeriodRpt.FieldsName.MeasurementById);
                rowReport.MeasurementStatusDesc = helper.GetValue<string>(MeasurementPeriodRpt.FieldsName.MeasurementStatusDesc);
                rowReport.MeasurementLinePriceUnit = helper.GetValue<decimal>(MeasurementPeriodRpt.FieldsName.MeasurementLinePriceUnit);
                rowReport.QuantityBalance = helper.GetValue<decimal>(MeasurementPeriodRpt.FieldsName.QuantityBalance);
                rowReport.LineTotalBalance = helper.GetValue<decimal>(MeasurementPeriodRpt.FieldsName.LineTotalBalance);
                // The flag is read as an int compared with 1 when SqlFormat reports a HANA
                // database, and as a bool otherwise. The ISNULL in the query guarantees a 0
                // instead of null in both cases.
                rowReport.IsListItemOrigin = (SqlFormat.IsHana() ? helper.GetValue<int>(MeasurementPeriodRpt.FieldsName.IsListItemOrigin) == 1 : helper.GetValue<bool>(MeasurementPeriodRpt.FieldsName.IsListItemOrigin));
                rowReport.MeasurementQuantityTotal = helper.GetValue<decimal>(MeasurementPeriodRpt.FieldsName.MeasurementQuantityTotal);
                rowReport.MeasurementTotal = helper.GetValue<decimal>(MeasurementPeriodRpt.FieldsName.MeasurementTotal);
                rowReport.MeasurementValue = helper.GetValue<decimal>(MeasurementPeriodRpt.FieldsName.MeasurementValue);
                // The calculated quantity is derived last, after every quantity and value column
                // of the row has been assigned.
                rowReport.MeasurementQuantityTotalCalculated = rowReport.GetMeasurementQuantityTotalCalculated();

                listMeasurementsRpt.Add(rowReport);
            }

            // Narrows the full history to the current measurement's rows plus one earlier row per
            // contract line measured before. Only these objects get figures and can become the
            // header.
            var measurementLines = GetLinesToReport(listMeasurementsRpt, msrParam);
            // Fills the previous, period and accumulated fields on the narrowed objects in place.
            // The header sums below depend on those fields.
            SetValuesOfRpt(msrParam, measurementLines);

            // The first narrowed line is a current-measurement row whenever the chosen measurement
            // has any, because GetLinesToReport adds those rows first. With no rows at all the
            // header is skipped and the report is empty.
            var headMeasurement = measurementLines.FirstOrDefault();
            if (headMeasurement != null)
            {
                headMeasurement.HeadContractId = headMeasurement.ContractId;
                headMeasurement.HeadContractIdAndNumber = headMeasurement.GetContractIdAndNumber();
                headMeasurement.HeadContractObject = headMeasurement.ObjectOfTheContract;
                // Initial contract balance plus approved service and reactivation additives up to
                // DateRef. For example, a DocTotal of 10000 plus additives of 2000 gives 12000.
                headMeasurement.HeadContractBalanceInitialAndAditivesService = (headMeasurement.ContractDocTotal + additiveServiceLineTotal);
                // The disagreement balance uses the unit-price times quantity total, not the
                // AmountOut sum from the balance table.
                headMeasurement.HeadDisagreementBalance = (disagreementValueWithoutReadjust);
                headMeasurement.HeadCurrentBalancePi = headMeasurement.HeadCurrentBalancePi;
                headMeasurement.HeadCurrentBalancePiAndReadjustment = headMeasurement.HeadCurrentBalancePiAndReadjustment;
                // The Get* helpers of the model build combined display texts from fields already
                // copied from this row.
                headMeasurement.HeadMeasurementCardCodeAndName = headMeasurement.GetMeasurementFullName();
                headMeasurement.HeadMeasurementComments = headMeasurement.MeasurementComments;
                headMeasurement.HeadMeasurementId = headMeasurement.MeasurementId;
                headMeasurement.HeadMeasurementSequenceNumber = headMeasurement.MeasurementSequenceNumber;
                headMeasurement.HeadMeasurementStatusDesc = headMeasurement.MeasurementStatusDesc;
                headMeasurement.HeadContractLineItemCodeAndName = headMeasurement.GetContractLineItemFull();
                headMeasurement.HeadMeasurementTX_CodCei = headMeasurement.TX_CodCei;
                headMeasurement.HeadMeasurementDateAdd = headMeasurement.MeasurementDateAdd;
                headMeasurement.HeadMeasurementDueDate = headMeasurement.MeasurementDueDate;
                headMeasurement.HeadMeasurementRefDateInitial = headMeasurement.MeasurementRefDateInitial;
                headMeasurement.HeadMeasurementRefDateFinal = headMeasurement.MeasurementRefDateFinal;

                // These two lines derive the readjustment part of the header. For example, a
                // balance-table disagreement of 1200 and a price-times-quantity disagreement of
                // 1000 give 200. Readjustment additives of 500 then leave 300.
                var valueWithoutReadjust = disagreementValueByBalance - disagreementValueWithoutReadjust;
                var valueAdditiveWithoutReadjust = additiveReadjustmentLineTotal - valueWithoutReadjust;

                // These sums run over all narrowed lines, including earlier rows kept for contract
                // lines absent from the current measurement. It happens before any grouping.
                var valueAccumulated = measurementLines.Sum(c => c.ValueAccumulated);
                var readjustmentAccumulated = measurementLines.Sum(c => c.ReadjustmentAccumulated);
                // Remaining balance without readjustment. For example, 12000 in header balance,
                // minus 4000 accumulated value, minus a 1000 disagreement, gives 7000.
                headMeasurement.HeadCurrentBalancePi = (headMeasurement.HeadContractBalanceInitialAndAditivesService - valueAccumulated - headMeasurement.HeadDisagreementBalance);
                // Adds the net readjustment additives and takes off the accumulated readjustment.
                // Continuing the example, 7000 + 300 - 150 gives 7150.
                headMeasurement.HeadCurrentBalancePiAndReadjustment = (headMeasurement.HeadCurrentBalancePi + valueAdditiveWithoutReadjust - readjustmentAccumulated);
            }

            // Grouping copies the header fields from the first row of each group. The header
            // computed above therefore survives only in the group that starts with
            // headMeasurement.
            var groupedByItemList = GetGroupedByItem(measurementLines);

            return groupedByItemList;
        }

        /// <summary>
        /// Picks the rows that appear in the report. All rows of the chosen measurement come first.
        /// Then each contract line with an earlier measurement adds its row with the highest
        /// measurement Id other than the chosen one. Such a row is added even when the same
        /// contract line also has a row in the current measurement. The row order set here decides
        /// which row is first in each group later on.
        /// </summary>
        private List<MeasurementPeriodRpt> GetLinesToReport(List<MeasurementPeriodRpt> listMeasurementsRpt, MeasurementPeriodRptParam msrParam)
        {
            var lineAux = new List<MeasurementPeriodRpt>();
            // Issues a separate query, whose filter compares both sequence number and Id with the
            // chosen measurement.
            var lstContractLineIdsWithMsr = GetContractLineIdsWithLinkedMeasurement(msrParam);

            // Adding the current measurement's rows first places them ahead of earlier rows for
            // the same contract line. SetValuesOfRpt then gives the previous figures to the
            // current row.
            lineAux.AddRange(listMeasurementsRpt.Where(c => c.MeasurementId == msrParam.MeasurementId));
            foreach (var item in lstContractLineIdsWithMsr)
            {
                // The search covers only rows of the main query, so an earlier measurement outside
                // that query's status list finds nothing. In that case lastLine is null and the
                // line is skipped.
                var lastLine = listMeasurementsRpt.Where(c => c.ContractLineId == item && c.MeasurementId != msrParam.MeasurementId).OrderByDescending(c => c.MeasurementId).FirstOrDefault();

                if (lastLine != null)
                {
                    // The flag is set on the shared object, and it makes SetValuesOfRpt zero every
                    // period figure for the row. For example, a line last measured in measurement
                    // 7 and missing from measurement 9 shows only its previous totals.
                    lastLine.DoNotExistOnCurrentMeasurement = true;
                    lineAux.Add(lastLine);
                }
            }

            return lineAux;
        }

        /// <summary>
        /// Computes the figures of each narrowed line, grouped by contract line. GroupBy keeps the
        /// source order, both of the groups and of the rows inside each group.
        /// </summary>
        private void SetValuesOfRpt(MeasurementPeriodRptParam msrParam, List<MeasurementPeriodRpt> listMeasurementsRpt)
        {
            var grpLinesByContractLineId = listMeasurementsRpt.GroupBy(c => c.ContractLineId);
            foreach (var line in grpLinesByContractLineId)
            {
                // Marks the first row of each group, which is the only one to receive the previous
                // figures. This keeps the previous amount from being counted twice when the group
                // is summed later.
                bool isLastMsrLine = true;
                // GroupBy never yields an empty group, so firstLine is never null here.
                var firstLine = line.FirstOrDefault();

                // Primeiro obtemos os campos de "Previous"
                var valuesPrevious = GetMeasurementPeriodPrevious(msrParam, firstLine.ContractLineId);

                // Em seguida executamos suas respectivas validações, para seus respectivos "Accumulated"
                foreach (var msrLine in line)
                {
                    // Any later row in the group never has its previous fields set here. Its
                    // accumulated figures are therefore built from whatever previous values the
                    // object already holds.
                    if (isLastMsrLine)
                    {
                        msrLine.QuantityPrevious = valuesPrevious.SumMeasurementQuantityTotal;
                        // The previous value is re-priced with this row's unit price instead of
                        // summing past values. For example, 30 units at 12.50 give 375.
                        msrLine.ValuePrevious = msrLine.QuantityPrevious * (msrLine.MeasurementLinePriceUnit);
                        // A summed readjustment of 0.1 or less is shown as zero. For example, 0.08
                        // becomes 0, while 0.25 is kept.
                        msrLine.ReadjustmentPrevious = valuesPrevious.SumReadjustmentValue > 0.1M ? valuesPrevious.SumReadjustmentValue : decimal.Zero;
                        msrLine.TotalPrevious = msrLine.ValuePrevious + msrLine.ReadjustmentPrevious;
                        isLastMsrLine = false;
                    }

                    // A row carried over from an earlier measurement contributes nothing to the
                    // period, so its accumulated values equal its previous ones.
                    msrLine.QuantityPeriod = (msrLine.DoNotExistOnCurrentMeasurement) ? decimal.Zero : msrLine.MeasurementQuantityTotalCalculated;
                    // Accumulated quantity is previous plus period. For example, 30 previous units
                    // and 10 measured now give 40.
                    msrLine.QuantityAccumulated = msrLine.QuantityPrevious + msrLine.QuantityPeriod;
                    // The period value before readjustment comes from the model's own calculation
                    // on the row's measurement fields.
                    msrLine.ValuePeriod = (msrLine.DoNotExistOnCurrentMeasurement) ? decimal.Zero : msrLine.CalcTotalBeforeReadjustment();
                    msrLine.ValueAccumulated = msrLine.ValuePrevious + msrLine.ValuePeriod;
                    msrLine.ReadjustmentPeriod = (msrLine.DoNotExistOnCurrentMeasurement) ? decimal.Zero : msrLine.CalcReadjustmentValue();
                    msrLine.ReadjustmentAccumulated = msrLine.ReadjustmentPrevious + msrLine.ReadjustmentPeriod;
                    msrLine.TotalPeriod = msrLine.ValuePeriod + msrLine.ReadjustmentPeriod;
                    // The totals repeat the same pattern. Period is value plus readjustment for
                    // the period, and accumulated is both accumulated parts added together.
                    msrLine.TotalAccumulated = msrLine.ValueAccumulated + msrLine.ReadjustmentAccumulated;
                }
            }
        }

        /// <summary>
        /// Sums, over the contract lines, the latest balance entry recorded for one measurement.
        /// Only entries whose base is the given measurement and whose base type is Measurement or
        /// Billing are read. For each contract line the entry with the highest Id is taken, and its
        /// Quantity and Amount are added to the result. With no entries the result keeps its
        /// initial values.
        /// </summary>
        private MeasurementPeriodBalance GetBalanceAfterByMeasurement(int measurementId)
        {
            var balanceLine = DBContractOne.CreateObject<ContractLineBalance>();
            var tableQuery = new TableQuery(balanceLine, true, aliasTB: "T0");
            tableQuery.Where.Add(new Obberel.DI.QueryParam(balanceLine.Collumns[ContractLineBalance.FieldsName.BaseId], measurementId));
            // This second where collection puts the two type conditions in one group joined by Or.
            // A match on either type is accepted, together with the BaseId condition.
            tableQuery.Wheres.Add(new WhereCollection
            {
                        new QueryParam(balanceLine.Collumns[ContractLineBalance.FieldsName.BaseTypeId], BalanceLineTypeEnum.Measurement),
                        new QueryParam(balanceLine.Collumns[ContractLineBalance.FieldsName.BaseTypeId], BalanceLineTypeEnum.Billing) { Relationship = eRelationship.Or }
            });

            var contracLineBalances = balanceLine.FillCollection<ContractLineBalance>(tableQuery);
            var measurementBalances = contracLineBalances.GroupBy(c => c.ContractLineId);
            var ballanceResult = new MeasurementPeriodBalance();

            foreach (var line in measurementBalances)
            {
                // Groups are never empty, so ordering by Id and taking the last entry always
                // returns a row. That row is the one with the highest Id.
                var balanceAfterByMeasurement = line.OrderBy(c => c.Id).LastOrDefault();
                ballanceResult.QuantityBalance += balanceAfterByMeasurement.Quantity;
                ballanceResult.LineTotalBalance += balanceAfterByMeasurement.Amount;
            }

            return ballanceResult;
        }

        /// <summary>
        /// Sums the AmountIn of balance entries that come from additives of this contract. The
        /// additive must be approved, be of the Service or ReactivationAdditive type, and be added
        /// on or before the given date. With no matching entries LINQ Sum returns 0.
        /// </summary>
        private decimal GetAdditiveLinesServiceTotal(int contractId, DateTime measurementCreateDate)
        {
            var contractLineBalanceAdp = DBContractOne.CreateObject<ContractLineBalance>();
            var contractAdditiveAdp = DBContractOne.CreateObject<ContractAdditive>();
            var tableQuery = new TableQuery(contractLineBalanceAdp, aliasTB: "T0");
            var contractAdditiveAdpQuery = new TableQuery(contractAdditiveAdp, aliasTB: "T1");

            contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.AmountIn].Alias = TableAdapterDecimal.FieldsName.DecimalColumn; //Alias devido ao objeto de retorno do fill ser TableAdapterDecimal
            // Only the aliased AmountIn column is selected, so each filled TableAdapterDecimal
            // holds just that amount.
            tableQuery.Fields.Add(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.AmountIn]);


            // The join pairs each balance entry's BaseId with the additive Id, which lets the
            // filters below use additive columns.
            tableQuery.Joins.Add(new Join(contractAdditiveAdpQuery, new WhereCollection(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseId])
            {
                // Como join trata-se de Banco traduzido, antes deve obter mapeamento correto do SQL para HANA e vice-versa.
                Value1Column = new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.Id])
            })));

            tableQuery.Where.Add(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseTypeId], BalanceLineTypeEnum.Additive));
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.Approved));
            // LessEquals makes the date limit inclusive, so an additive dated exactly on the
            // cutoff is counted.
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.DateAdd], eCondition.LessEquals, measurementCreateDate));
            // The two type conditions are grouped with Or, so either additive type passes, while
            // the filters above still all apply.
            tableQuery.Wheres.Add(new WhereCollection
            {
                new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.TypeId], ContractAdditiveTypeEnum.Service),
                new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.TypeId], ContractAdditiveTypeEnum.ReactivationAdditive) { Relationship = eRelationship.Or }
            });

            var additiveLines = contractLineBalanceAdp.FillCollection<TableAdapterDecimal>(tableQuery);
            var result = additiveLines.Sum(c => c.DecimalColumn);

            return result;
        }

        /// <summary>
        /// Same query as GetAdditiveLinesServiceTotal except for the type filter, which accepts
        /// only Readjust additives. GetMeasurementPeriodByData nets this total against the
        /// disagreement figures.
        /// </summary>
        private decimal GetAdditiveLinesReadjustmentTotal(int contractId, DateTime measurementCreateDate)
        {
            var contractLineBalanceAdp = DBContractOne.CreateObject<ContractLineBalance>();
            var contractAdditiveAdp = DBContractOne.CreateObject<ContractAdditive>();
            var tableQuery = new TableQuery(contractLineBalanceAdp, aliasTB: "T0");
            var contractAdditiveAdpQuery = new TableQuery(contractAdditiveAdp, aliasTB: "T1");

            contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.AmountIn].Alias = TableAdapterDecimal.FieldsName.DecimalColumn; //Alias devido ao objeto de retorno do fill ser TableAdapterDecimal
            tableQuery.Fields.Add(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.AmountIn]);


            tableQuery.Joins.Add(new Join(contractAdditiveAdpQuery, new WhereCollection(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseId])
            {
                // Como join trata-se de Banco traduzido, antes deve obter mapeamento correto do SQL para HANA e vice-versa.
                Value1Column = new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.Id])
            })));

            tableQuery.Where.Add(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseTypeId], BalanceLineTypeEnum.Additive));
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.Approved));
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.TypeId], ContractAdditiveTypeEnum.Readjust));
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.DateAdd], eCondition.LessEquals, measurementCreateDate));

            var additiveLines = contractLineBalanceAdp.FillCollection<TableAdapterDecimal>(tableQuery);
            var result = additiveLines.Sum(c => c.DecimalColumn);

            return result;
        }

        /// <summary>
        /// Sums AmountOut over balance entries of base type Dissolution that belong to approved
        /// disagreement contracts of this contract, created on or before the given date. The join
        /// links BaseId to the disagreement contract Id. An empty result gives 0.
        /// </summary>
        private decimal GetDisagreementValueByBalance(int contractId, DateTime measurementCreateDate)
        {
            var contractLineBalanceAdp = DBContractOne.CreateObject<ContractLineBalance>();
            var disagreementContractAdp = DBContractOne.CreateObject<DisagreementContract>();
            var tableQuery = new TableQuery(contractLineBalanceAdp, true, aliasTB: "T0");
            var disagreementContractQuery = new TableQuery(disagreementContractAdp, aliasTB: "T1");

            tableQuery.Joins.Add(new Join(disagreementContractQuery, new WhereCollection(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseId])
            {
                // Como join trata-se de Banco traduzido, antes deve obter mapeamento correto do SQL para HANA e vice-versa.
                Value1Column = new QueryParam(disagreementContractAdp.Collumns[DisagreementContract.FieldsName.Id])
            })));

            tableQuery.Where.Add(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseTypeId], BalanceLineTypeEnum.Dissolution));
            tableQuery.Where.Add(new QueryParam(disagreementContractAdp.Collumns[DisagreementContract.FieldsName.ContractId], contractId));
            tableQuery.Where.Add(new QueryParam(disagreementContractAdp.Collumns[DisagreementContract.FieldsName.StatusId], ContractStatusEnum.Approved));
            tableQuery.Where.Add(new QueryParam(disagreementContractAdp.Collumns[DisagreementContract.FieldsName.DateCreate], eCondition.LessEquals, measurementCreateDate));

            var disagreementsLine = contractLineBalanceAdp.FillCollection<ContractLineBalance>(tableQuery);
            var disagreementValue = disagreementsLine.Sum(c => c.AmountOut);


            return disagreementValue;
        }

        /// <summary>
        /// Loads every line of the approved disagreement contracts of this contract with a creation
        /// date on or before the cutoff. The join matches each line's DisagreementContractId to the
        /// contract Id. GetDisagreementValueWithoutReadjust prices these lines.
        /// </summary>
        private List<DisagreementContractLine> GetDisagreementLinesByContractIdAndMsrCreateDate(int contractId, DateTime measurementCreateDate)
        {
            var disagreementLines = DBContractOne.CreateObject<DisagreementContractLine>();
            var disagreementContractAdp = DBContractOne.CreateObject<DisagreementContract>();
            var tableQuery = new TableQuery(disagreementLines, true, aliasTB: "T0");
            var disagreementContractQuery = new TableQuery(disagreementContractAdp, aliasTB: "T1");


            tableQuery.Joins.Add(new Join(disagreementContractQuery, new WhereCollection(new QueryParam(disagreementLines.Collumns[DisagreementContractLine.FieldsName.DisagreementContractId])
            {
                // Como join trata-se de Banco traduzido, antes deve obter mapeamento correto do SQL para HANA e vice-versa.
                Value1Column = new QueryParam(disagreementContractAdp.Collumns[DisagreementContract.FieldsName.Id])
            })));

            tableQuery.Where.Add(new QueryParam(disagreementContractAdp.Collumns[DisagreementContract.FieldsName.ContractId], contractId));
            tableQuery.Where.Add(new QueryParam(disagreementContractAdp.Collumns[DisagreementContract.FieldsName.StatusId], ContractStatusEnum.Approved));
            tableQuery.Where.Add(new QueryParam(disagreementContractAdp.Collumns[DisagreementContract.FieldsName.DateCreate], eCondition.LessEquals, measurementCreateDate));

            return disagreementLines.FillCollection<DisagreementContractLine>(tableQuery);
        }

        /// <summary>
        /// Prices each disagreement line at unit price times remaining quantity and adds them up.
        /// For example, 10 units at 5 plus 4 units at 2.50 give 60. With no lines the total stays
        /// 0.
        /// </summary>
        private decimal GetDisagreementValueWithoutReadjust(int contractId, DateTime measurementCreateDate)
        {
            var disagreementLines = GetDisagreementLinesByContractIdAndMsrCreateDate(contractId, measurementCreateDate);
            decimal totalDisagreementWithoutReadjust;
            totalDisagreementWithoutReadjust = 0;

            foreach (var disagreementLine in disagreementLines)
            {
                var totalLine = disagreementLine.PriceUnit * disagreementLine.BalanceDisContQuantity;
                totalDisagreementWithoutReadjust += totalLine;
            }

            return totalDisagreementWithoutReadjust;
        }

        /// <summary>
        /// Adds the contracted balance of the contract to its additive balance for type ids 3 and
        /// 4. Neither part has a date or status filter.
        /// </summary>
        private decimal GetContractedValuesAndAdditivesService(int contractId)
        {
            var contractedValuesByContract = GetContractedValueByContract(contractId);
            var contractedValuesByAdditvieService = GetContractedValueByAdditiveService(contractId);

            var result = contractedValuesByContract + contractedValuesByAdditvieService;

            return result;
        }

        /// <summary>
        /// Sums Amount over balance entries whose base is the contract itself, selected by BaseId
        /// equal to the contract id and base type Contract.
        /// </summary>
        private decimal GetContractedValueByContract(int contractId)
        {
            var contractLineBalanceAdp = DBContractOne.CreateObject<ContractLineBalance>();
            var tableQuery = new TableQuery(contractLineBalanceAdp, true, aliasTB: "T0");

            tableQuery.Where.Add(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseId], contractId));
            tableQuery.Where.Add(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseTypeId], BalanceLineTypeEnum.Contract));
            var contractLinesBalance = contractLineBalanceAdp.FillCollection<ContractLineBalance>(tableQuery);



            var contractedValue = contractLinesBalance.Sum(c => c.Amount);

            return contractedValue;
        }

        private decimal GetContractedValueByAdditiveService(int contractId)
        {
            // The additive type ids are passed as raw numbers to an In condition, not as enum
            // values.
            var typeIds = new List<int> { 3, 4 };

            var contractLineBalanceAdp = DBContractOne.CreateObject<ContractLineBalance>();
            var contractAdditiveAdp = DBContractOne.CreateObject<ContractAdditive>();
            var tableQuery = new TableQuery(contractLineBalanceAdp, true, aliasTB: "T0");
            var contractAdditiveAdpQuery = new TableQuery(contractAdditiveAdp, true, aliasTB: "T1");

            tableQuery.Joins.Add(new Join(contractAdditiveAdpQuery, new WhereCollection(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseId])
            {
                // Como join trata-se de Banco traduzido, antes deve obter mapeamento correto do SQL para HANA e vice-versa.
                Value1Column = new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.Id])
            })));

            tableQuery.Where.Add(new QueryParam(contractLineBalanceAdp.Collumns[ContractLineBalance.FieldsName.BaseTypeId], BalanceLineTypeEnum.Additive));
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.ContractId], contractId));
            // The In condition matches either listed type id. Unlike GetAdditiveLinesServiceTotal,
            // this query has no status or date filter.
            tableQuery.Where.Add(new QueryParam(contractAdditiveAdp.Collumns[ContractAdditive.FieldsName.TypeId], eCondition.In, typeIds));


            var contractLinesBalanceAdditiveService = contractLineBalanceAdp.FillCollection<ContractLineBalance>(tableQuery);

            var result = contractLinesBalanceAdditiveService.Sum(c => c.Amount);

            return result;
        }

        /// <summary>
        /// Merges rows that share the same contract line and item code into one output row.
        /// Descriptive and header fields come from the first row of each group. Every previous,
        /// period and accumulated figure is summed. For example, a current row with 10 period units
        /// and an earlier row with 0 give 10.
        /// </summary>
        private List<MeasurementPeriodRpt> GetGroupedByItem(List<MeasurementPeriodRpt> measurementPeriods)
        {
            var measurementParam = new List<MeasurementPeriodRpt>();
            var gruopByMeasurement = measurementPeriods.GroupBy(c => new { c.ContractLineId, c.ItemCode });

            foreach (var line in gruopByMeasurement)
            {
                // Groups are non-empty, so First does not throw. Since current-measurement rows
                // were added first, the copied flag and descriptive fields belong to the current
                // row when one exists.
                var firsLine = line.First();

                var group = new MeasurementPeriodRpt
                {
                    ContractId = firsLine.ContractId,
                    AlternateNumber = firsLine.AlternateNumber,
                    ObjectOfTheContract = firsLine.ObjectOfTheContract,
                    ContractDocTotal = firsLine.ContractDocTotal,
                    ContractLineId = firsLine.ContractLineId,
                    ItemCode = firsLine.ItemCode,
                    ItemName = firsLine.ItemName,
                    Notes = firsLine.Notes,
                    ItemCodeAndNotes = firsLine.ItemCodeAndNotes,
                    MeasureUnitId = firsLine.MeasureUnitId,
                    PriceUnit = firsLine.PriceUnit,
                    ContractLineItemCode = firsLine.ContractLineItemCode,
                    ContractLineItemName = firsLine.ContractLineItemName,
                    MeasurementId = firsLine.MeasurementId,
                    MeasurementSequenceNumber = firsLine.MeasurementSequenceNumber,
                    MeasurementCardCode = firsLine.MeasurementCardCode,
                    MeasurementCardName = firsLine.MeasurementCardName,
                    MeasurementComments = firsLine.MeasurementComments,
                    MeasurementDateAdd = firsLine.MeasurementDateAdd,
                    MeasurementDueDate = firsLine.MeasurementDueDate,
                    MeasurementRefDateInitial = firsLine.MeasurementRefDateInitial,
                    MeasurementRefDateFinal = firsLine.MeasurementRefDateFinal,
                    TX_CodCei = firsLine.TX_CodCei,
                    MeasurementById = firsLine.MeasurementById,
                    MeasurementStatusDesc = firsLine.MeasurementStatusDesc,
                    MeasurementLinePriceUnit = firsLine.MeasurementLinePriceUnit,
                    QuantityBalance = firsLine.QuantityBalance,
                    LineTotalBalance = firsLine.LineTotalBalance,
                    IsListItemOrigin = firsLine.IsListItemOrigin,
                    MeasurementQuantityTotal = firsLine.MeasurementQuantityTotal,
                    MeasurementTotal = firsLine.MeasurementTotal,
                    MeasurementValue = firsLine.MeasurementValue,
                    MeasurementQuantityTotalCalculated = firsLine.MeasurementQuantityTotalCalculated,
                    HeadContractId = firsLine.HeadContractId,
                    HeadContractIdAndNumber = firsLine.HeadContractIdAndNumber,
                    HeadContractObject = firsLine.HeadContractObject,
                    HeadContractBalanceInitialAndAditivesService = firsLine.HeadContractBalanceInitialAndAditivesService,
                    HeadDisagreementBalance = firsLine.HeadDisagreementBalance,
                    HeadMeasurementCardCodeAndName = firsLine.HeadMeasurementCardCodeAndName,
                    HeadMeasurementComments = firsLine.HeadMeasurementComments,
                    HeadMeasurementId = firsLine.HeadMeasurementId,
                    HeadMeasurementSequenceNumber = firsLine.HeadMeasurementSequenceNumber,
                    HeadMeasurementStatusDesc = firsLine.HeadMeasurementStatusDesc,
                    HeadContractLineItemCodeAndName = firsLine.HeadContractLineItemCodeAndName,
                    HeadMeasurementTX_CodCei = firsLine.HeadMeasurementTX_CodCei,
                    HeadMeasurementDateAdd = firsLine.HeadMeasurementDateAdd,
                    HeadMeasurementDueDate = firsLine.HeadMeasurementDueDate,
                    HeadMeasurementRefDateInitial = firsLine.HeadMeasurementRefDateInitial,
                    HeadMeasurementRefDateFinal = firsLine.HeadMeasurementRefDateFinal,
                    HeadCurrentBalancePi = firsLine.HeadCurrentBalancePi,
                    HeadCurrentBalancePiAndReadjustment = firsLine.HeadCurrentBalancePiAndReadjustment,
                    DoNotExistOnCurrentMeasurement = firsLine.DoNotExistOnCurrentMeasurement,
                    QuantityPrevious = line.Sum(c => c.QuantityPrevious),
                    ValuePrevious = line.Sum(c => c.ValuePrevious),
                    ReadjustmentPrevious = line.Sum(c => c.ReadjustmentPrevious),
                    TotalPrevious = line.Sum(c => c.TotalPrevious),
                    QuantityPeriod = line.Sum(c => c.QuantityPeriod),
                    QuantityAccumulated = line.Sum(c => c.QuantityAccumulated),
                    ValuePeriod = line.Sum(c => c.ValuePeriod),
                    ValueAccumulated = line.Sum(c => c.ValueAccumulated),
                    ReadjustmentPeriod = line.Sum(c => c.ReadjustmentPeriod),
                    ReadjustmentAccumulated = line.Sum(c => c.ReadjustmentAccumulated),
                    TotalPeriod = line.Sum(c => c.TotalPeriod),
                    TotalAccumulated = line.Sum(c => c.TotalAccumulated)
                };

                // Drops groups whose first row is a carried-over earlier row and whose summed
                // accumulated total is exactly zero. For example, a line measured before but never
                // with any value does not appear.
                if (group.DoNotExistOnCurrentMeasurement && group.TotalAccumulated == decimal.Zero)
                    continue;

                measurementParam.Add(group);
            }

            return measurementParam;
        }

        #endregion
    }
}
