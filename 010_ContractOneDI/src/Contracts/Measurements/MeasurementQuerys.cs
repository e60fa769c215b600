/*
 * Reads measurements, measurement lines and their related rows from the database, and answers
 * yes/no status questions about a contract, a measurement or a measurement line. Each method
 * creates entity objects through DBContractOne and describes its SQL with TableQuery objects:
 * selected fields, joins, AND-ed Where conditions and OR-ed Wheres groups. It then runs the query
 * with FillCollection or GetData on one of those entities. Single-column reads alias the column to
 * a TableAdapterInt or TableAdapterDecimal field name so the value arrives in IntColumn or
 * DecimalColumn. The class holds no state between calls, so the methods can be called in any
 * order.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps;
using ContractOne.DI.Contracts.Measurements.MeasurementLinkeds;
using ContractOne.DI.Contracts.Measurements.ViewModels;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Helpers.AdapterHelper;

namespace ContractOne.DI.Contracts.Measurements
{
    /// <summary>
    /// Holds no fields; every method builds its own entity and query objects, and column aliases
    /// are set only on the objects created inside that same method.
    /// </summary>
    public class MeasurementQuerys
    {
        /// <summary>
        /// Método para selecionar somente uma Medição pelo seu id
        /// </summary>
        /// <param name="measurementId"></param>
        /// <returns></returns>
        public Measurement GetMeasurementById(int measurementId)
        {
            // Looks up the measurement by primary key through the generic GetAll filter;
            // FirstOrDefault yields null when no row matches, and the next check turns that into
            // an error.
            Measurement microSystemWithholdingTax = DBContractOne.GetAll<Measurement>([new KeyValuePair<string, object>(Measurement.FieldsName.Id, measurementId)])
                                                       .FirstOrDefault();
            // A missing measurement raises an exception rather than returning null, with the id
            // formatted into the localized message through i18n, so any value this method returns
            // is non-null.
            if (microSystemWithholdingTax == null)
                throw new Exception("Medição Nº [{0}] não encontrada".i18n(measurementId));

            return microSystemWithholdingTax;
        }

        /// <summary>
        /// Método para selecionar somente itens da Medição pelo seu id
        /// </summary>
        /// <param name="measurementId"></param>
        /// <returns></returns>
        public List<MeasurementLine> GetMrsLinesByMeasurementId(int measurementId)
        {
            // No existence check is made here, so an id with no lines gives whatever GetAll
            // returns for an empty match, and no exception is thrown.
            List<MeasurementLine> microSystemWithholdingTax = DBContractOne.GetAll<MeasurementLine>([new KeyValuePair<string, object>(MeasurementLine.FieldsName.MeasurementId, measurementId)]);
            return microSystemWithholdingTax;
        }

        /// <summary>
        /// Método que consulta o id de todas a parcelas que estão em uma medição
        /// </summary>
        /// <param name="measurementId">Identificador da medição</param>
        /// <returns>Um conjunto de id de parcelas</returns>
        public List<TableAdapterInt> GetInstallmentIdsByMeasurementId(int measurementId)
        {
            // Builds a single-column projection in which only InstallmentId is selected, renamed
            // so the rows can be filled into TableAdapterInt.
            MeasurementLine sqlQuerysProducts = DBContractOne.CreateObject<MeasurementLine>();

            TableQuery fieldBank = new TableQuery(sqlQuerysProducts, false, "T0");

            // The alias renames InstallmentId to the name of TableAdapterInt's field, which is how
            // the selected value is matched to IntColumn when FillCollection<TableAdapterInt>
            // reads the rows.
            sqlQuerysProducts.Collumns[MeasurementLine.FieldsName.InstallmentId].Alias = TableAdapterInt.FieldsName.IntColumn;
            fieldBank.Fields.Add(sqlQuerysProducts.Collumns[MeasurementLine.FieldsName.InstallmentId]);

            // Only lines of the given measurement are read; no distinct is requested, so each
            // matching line contributes its own entry.
            fieldBank.Where.Add(new QueryParam(sqlQuerysProducts.Collumns[MeasurementLine.FieldsName.MeasurementId], measurementId));

            return sqlQuerysProducts.FillCollection<TableAdapterInt>(fieldBank);
        }

        /// <summary>
        /// Método que busca a linha de medição pelo seu id
        /// </summary>
        /// <param name="id">Identificador da linha da medição</param>
        /// <returns>Uma linha de medição</returns>
        public MeasurementLine GetMeasurementLineById(int id)
        {
            // Unlike GetMeasurementById, there is no existence check: an unknown id returns null,
            // so callers must handle that case.
            MeasurementLine sqlQuerys = DBContractOne.GetAll<MeasurementLine>([new KeyValuePair<string, object>(MeasurementLine.FieldsName.Id, id)]).FirstOrDefault();

            return sqlQuerys;
        }

        /// <summary>
        /// Método que checa se a medição esta pendente de aprovação ou correção
        /// </summary>
        /// <param name="contractId">Identificador do contrato</param>
        /// <returns>True ou False</returns>
        public bool CheckThatMeasurementPendingApprovalOrCorrection(int contractId)
        {
            // Answers whether the contract has at least one measurement in PendingCorrection or
            // PendingApproved; only existence matters, so no fields are chosen and Any is applied
            // to the filled list.
            Measurement sqlQuerys = DBContractOne.CreateObject<Measurement>();

            TableQuery measurementQuery = new TableQuery(sqlQuerys, false);

            // Plain Where entries are combined with AND, so this contract filter applies to every
            // status alternative in the group below.
            measurementQuery.Where.Add(new QueryParam(sqlQuerys.Collumns[Measurement.FieldsName.ContractId], contractId));

            // The two status tests go into their own group so they are OR-ed with each other: the
            // OR relationship on the second entry joins it to the first, and the group's AND
            // relation joins the whole group to the contract filter. Example: contract 7 with one
            // Approved and one PendingCorrection measurement gives ContractId = 7 AND (StatusId =
            // PendingCorrection OR StatusId = PendingApproved), which matches the second
            // measurement, so the result is true.
            WhereCollection wheres = new WhereCollection();
            wheres.Add(new QueryParam(sqlQuerys.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingCorrection));
            wheres.Add(new QueryParam(sqlQuerys.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingApproved) { Relationship = eRelationship.OR });
            wheres.Relation = eRelationship.AND;
            measurementQuery.Wheres.Add(wheres);

            return sqlQuerys.FillCollection<Measurement>(measurementQuery).Any();
        }

        /// <summary>
        /// Método que busca as linhas de uma medição pela chave do contrato
        /// </summary>
        /// <param name="contractId">Identificador do contrato</param>
        /// <returns>Uma lista de medições</returns>
        public List<MeasurementLine> GetMeasurementLineByContract(int contractId)
        {
            // Returns the lines of the contract's measurements that are in PendingCorrection,
            // using lines as the root table T1 joined to their measurement T0 on MeasurementId =
            // Id.
            MeasurementLine lines = DBContractOne.CreateObject<MeasurementLine>();
            Measurement msr = DBContractOne.CreateObject<Measurement>();

            TableQuery measurmentLinesQuery = new TableQuery(lines, true, "T1");
            TableQuery measurmentQuery = new TableQuery(msr, true, "T0");

            measurmentLinesQuery.Joins.Add(new Join(measurmentQuery, new WhereCollection(new QueryParam(lines.Collumns[MeasurementLine.FieldsName.MeasurementId]) { Value1Column = new QueryParam(msr.Collumns[Measurement.FieldsName.Id]) })));

            // Both filters are attached to the joined measurement query and refer to its columns;
            // they restrict which measurements, and so which lines, are returned.
            measurmentQuery.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.ContractId], contractId));
            // The status test sits in a group of its own with a single entry, so it acts as one
            // more condition: only lines of measurements awaiting correction come back.
            measurmentQuery.Wheres.Add(new WhereCollection() { new QueryParam(msr.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingCorrection) });

            return lines.FillCollection<MeasurementLine>(measurmentLinesQuery);
        }

        /// <summary>
        /// Método que checa se existe mais de uma medição pendente de aprovação
        /// </summary>
        /// <param name="contractId">Identificador do contrato</param>
        /// <returns>Se existe mais de uma medição</returns>
        public bool IsExistMeasurementPendingApproveding(int contractId)
        {
            // Reads the contract's measurements in PendingApproved and returns true only when
            // there are two or more. Example: no pending measurement gives false, one gives Count
            // 1 and false, and two give Count 2 and true.
            Measurement measurement = DBContractOne.CreateObject<Measurement>();

            TableQuery measurementQuery = new TableQuery(measurement, false);

            measurementQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId], contractId));
            // Both conditions are AND-ed plain Where entries: ContractId = contractId AND StatusId
            // = PendingApproved.
            measurementQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingApproved));

            return measurement.FillCollection<Measurement>(measurementQuery).ToList().Count > 1;
        }

        /// <summary>
        /// Método que checa se existe alguma medição pendente de correção
        /// </summary>
        /// <param name="contractId">Identificador do contrato</param>
        /// <returns>Se existe uma ou mais medição</returns>
        public bool IsExistCorrectionPendingMeasurement(int contractId)
        {
            // Same shape as IsExistMeasurementPendingApproveding, but it tests PendingCorrection
            // and returns true as soon as one such measurement exists.
            Measurement measurement = DBContractOne.CreateObject<Measurement>();

            TableQuery measurementQuery = new TableQuery(measurement, false);

            measurementQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId], contractId));
            measurementQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingCorrection));

            return measurement.FillCollection<Measurement>(measurementQuery).Any();
        }

        /// <summary>
        /// Método que busca o sequenceNumber da medição
        /// </summary>
        /// <param name="measurementId">Identificador da medição</param>
        /// <returns>Retorna o sequenceNumber</returns>
        public int GetSequenceNumber(int measurementId)
        {
            // Reads only the SequenceNumber of one measurement, aliased onto
            // TableAdapterInt.IntColumn so the value arrives as an int.
            Measurement measurement = DBContractOne.CreateObject<Measurement>();

            TableQuery tableQuery = new TableQuery(measurement, false, "T0");

            measurement.Collumns[Measurement.FieldsName.SequenceNumber].Alias = TableAdapterInt.FieldsName.IntColumn;

            tableQuery.Fields.Add(measurement.Collumns[Measurement.FieldsName.SequenceNumber]);

            tableQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id], measurementId));

            // FirstOrDefault gives null when the id matches no measurement; that case raises the
            // same localized not-found message as GetMeasurementById instead of returning a
            // number.
            TableAdapterInt? measurementInt = measurement.FillCollection<TableAdapterInt>(tableQuery).FirstOrDefault();

            if (measurementInt == null)
                throw new Exception("Medição Nº [{0}] não encontrada".i18n(measurementId));

            return measurementInt.IntColumn;
        }

        /// <summary>
        /// Método busca as linhas sa medição por adiantamento
        /// </summary>
        /// <param name="measurementId">Identificador da medição</param>
        /// <returns>Uma lista da medição por adiantamento</returns>
        public List<MeasurementDownPayment> GetMeasurementDownPayments(int measurementId)
        {
            // Returns the down-payment rows recorded for a measurement, keeping only those whose
            // stored measurement id and sequence number both match the measurement row.
            MeasurementDownPayment measurementDownPayment = DBContractOne.CreateObject<MeasurementDownPayment>();
            Measurement msr = DBContractOne.CreateObject<Measurement>();

            TableQuery tableMeasurementDownPayment = new TableQuery(measurementDownPayment, true, "T0");
            TableQuery sqlTableMeasurement = new TableQuery(msr, false, "T1");

            // The join uses two equalities, MeasurId = Id and SequenceNumberMeasur =
            // SequenceNumber, so a down-payment row stored with a sequence number other than the
            // measurement's current one is left out. Example: measurement 12 with SequenceNumber 3
            // keeps rows (12, 3) and drops rows (12, 2).
            tableMeasurementDownPayment.Joins.Add(new Join(sqlTableMeasurement,
                           new WhereCollection()
                           {   new QueryParam(measurementDownPayment.Collumns[MeasurementDownPayment.FieldsName.MeasurId]) { Value1Column = new QueryParam(msr.Collumns[Measurement.FieldsName.Id])},
                               new QueryParam(measurementDownPayment.Collumns[MeasurementDownPayment.FieldsName.SequenceNumberMeasur]) { Value1Column = new QueryParam(msr.Collumns[Measurement.FieldsName.SequenceNumber])},

                           }));

            // The filter is on the down-payment's own MeasurId column in T0.
            tableMeasurementDownPayment.Where.Add(new QueryParam(measurementDownPayment.Collumns[MeasurementDownPayment.FieldsName.MeasurId], measurementId));

            return measurementDownPayment.FillCollection<MeasurementDownPayment>(tableMeasurementDownPayment);
        }

        /// <summary>
        /// Método busca as vendas nas linhas de medição
        /// </summary>
        /// <param name="msrLineId">Identificador da linha de medição</param>
        /// <returns>Uma lista de vendas nas linhas de medição</returns>
        public List<MsrLineSaleReportViewModel> GetMsrLineSaleReportViewModes(int msrLineId)
        {
            // The view-model object is used only to run the fill. Rows come from
            // MeasurementLineSaleReport T0 joined to ProductSaleReport T1, with SaleDate taken
            // from the joined table so each result also carries the date of its sale report.
            MsrLineSaleReportViewModel viewModel = DBContractOne.CreateObject<MsrLineSaleReportViewModel>();

            MeasurementLineSaleReport lineSaleReport = DBContractOne.CreateObject<MeasurementLineSaleReport>();
            ProductSaleReport saleReport = DBContractOne.CreateObject<ProductSaleReport>();

            TableQuery lineSaleReportQuery = new TableQuery(lineSaleReport, true, "T0");
            TableQuery productSaleReportQuery = new TableQuery(saleReport, false, "T1");

            lineSaleReportQuery.Fields.Add(saleReport.Collumns[ProductSaleReport.FieldsName.SaleDate]);
            // Join condition: the link row's SaleReportId equals the ProductSaleReport Id.
            lineSaleReportQuery.Joins.Add(new Join(productSaleReportQuery,
                new WhereCollection(new QueryParam(lineSaleReport.Collumns[MeasurementLineSaleReport.FieldsName.SaleReportId]) { Value1Column = new QueryParam(saleReport.Collumns[ProductSaleReport.FieldsName.Id]) })));

            // Restricts the result to the sale-report links of the given measurement line.
            lineSaleReportQuery.Where.Add(new QueryParam(lineSaleReport.Collumns[MeasurementLineSaleReport.FieldsName.MeasurementLineId], msrLineId));

            return viewModel.FillCollection<MsrLineSaleReportViewModel>(lineSaleReportQuery);
        }

        /// <summary>
        /// Método que busca os dados de garantia em uma linha de medição
        /// </summary>
        /// <param name="msrLineId">Identificador da linha de medição</param>
        /// <param name="guaranteedTypeEnum"><see cref="GuaranteedTypeEnum"/> Enumerador que define o tipo de garantia</param>
        /// <returns>Uma lista de informações sobre garantia em uma linha de medição</returns>
        public List<MsrLineGuaranteedViewModel> GetMsrLineGuaranteedViewModel(int msrLineId, GuaranteedTypeEnum guaranteedTypeEnum)
        {
            // Returns the guarantee rows of a measurement line, each extended with the measurement
            // id, item code and item name of the line it references.
            MsrLineGuaranteedViewModel viewModel = DBContractOne.CreateObject<MsrLineGuaranteedViewModel>();
            MeasurementLineGuaranteed lineG = DBContractOne.CreateObject<MeasurementLineGuaranteed>();
            MeasurementLine line = DBContractOne.CreateObject<MeasurementLine>();

            TableQuery measurementGuaranteedquery = new TableQuery(lineG, true, "T0");
            TableQuery measurementLinequery = new TableQuery(line, false, "T1");

            // MeasurementId is renamed to MeasurementRefId so the selected value fills that
            // property of the view model; the item code and name keep their own names.
            line.Collumns[MeasurementLine.FieldsName.MeasurementId].Alias = MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId;

            measurementGuaranteedquery.Fields.Add(line.Collumns[MeasurementLine.FieldsName.MeasurementId]);
            measurementGuaranteedquery.Fields.Add(line.Collumns[MeasurementLine.FieldsName.ItemCode]);
            measurementGuaranteedquery.Fields.Add(line.Collumns[MeasurementLine.FieldsName.ItemName]);

            // The join follows MeasurementLineRefId to a measurement line, while the filter below
            // uses MeasurementLineId. The item code, item name and measurement id therefore come
            // from the line named by MeasurementLineRefId.
            measurementGuaranteedquery.Joins.Add(new Join(measurementLinequery,
                new WhereCollection(new QueryParam(lineG.Collumns[MeasurementLineGuaranteed.FieldsName.MeasurementLineRefId]) { Value1Column = new QueryParam(line.Collumns[MeasurementLine.FieldsName.Id]) })));
                                
            measurementGuaranteedquery.Where.Add(new QueryParam(lineG.Collumns[MeasurementLineGuaranteed.FieldsName.MeasurementLineId], msrLineId));

            // GuaranteedTypeEnum.None adds no type filter, so every guarantee row of the line is
            // returned; any other value adds Type = that value.
            if (!GuaranteedTypeEnum.None.Equals(guaranteedTypeEnum))
                measurementGuaranteedquery.Where.Add(new QueryParam(lineG.Collumns[MeasurementLineGuaranteed.FieldsName.Type], guaranteedTypeEnum));

            return viewModel.FillCollection<MsrLineGuaranteedViewModel>(measurementGuaranteedquery);
        }

        /// <summary>
        /// Método que busca as linhas de medição de aplicação de despeza
        /// </summary>
        /// <param name="msrLineId">Identificador da linha de medição</param>
        /// <returns>Uma lista da linha de medição de aplicação de despeza</returns>
        public List<MeasurementLineExpAppItemLine> GetMsrLineExpAppItemLines(int msrLineId)
        {
            // Returns the item lines of the expense applications attached to a measurement line by
            // walking three tables: item line T0 to item T1 by MsrLineExpAppItemId, then item to
            // application T2 by MsrLineExpAppId.
            MeasurementLineExpAppItemLine expAppItemLine = DBContractOne.CreateObject<MeasurementLineExpAppItemLine>();
            MeasurementLineExpAppItem expAppItem = DBContractOne.CreateObject<MeasurementLineExpAppItem>();
            MeasurementLineExpApp lineExpApp = DBContractOne.CreateObject<MeasurementLineExpApp>();

            TableQuery expItemLineQuery = new TableQuery(expAppItemLine, true, "T0");
            TableQuery expItemQuery = new TableQuery(expAppItem, false, "T1");
            TableQuery expLineAppQuery = new TableQuery(lineExpApp, false, "T2");

            expItemLineQuery.Joins.Add(new Join(expItemQuery,
                new WhereCollection(new QueryParam(expAppItemLine.Collumns[MeasurementLineExpAppItemLine.FieldsName.MsrLineExpAppItemId]) 
                               { Value1Column = new QueryParam(expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.Id]) })));

            // This join's condition starts from a column of T1, not of the root, so it chains from
            // the item to its application.
            expItemLineQuery.Joins.Add(new Join(expLineAppQuery,
               new WhereCollection(new QueryParam(expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.MsrLineExpAppId])
                               { Value1Column = new QueryParam(lineExpApp.Collumns[MeasurementLineExpApp.FieldsName.Id]) })));

            // The measurement-line filter is on the application table T2; item lines are reached
            // only through their item and application.
            expItemLineQuery.Where.Add(new QueryParam(lineExpApp.Collumns[MeasurementLineExpApp.FieldsName.MeasurementLineId], msrLineId));

            return expAppItemLine.FillCollection<MeasurementLineExpAppItemLine>(expItemLineQuery);
        }

        /// <summary>
        /// Método que busca as linhas de medição de aplicação de despeza
        /// </summary>
        /// <param name="msrLineId">Identificador da linha de medição</param>
        /// <returns>Uma lista da linha de medição de aplicação de despeza</returns>
        public List<MsrLineExpAppViewModel> GetMsrLineExpAppViewModels(int msrLineId)
        {
            // Builds one flat row per expense item line of the measurement line. The tables are
            // application T0, item T1 and item line T2: item code, name and transfer total come
            // from T1, and the item-line reference, percentage and value come from T2.
            MsrLineExpAppViewModel expAppViewModel = DBContractOne.CreateObject<MsrLineExpAppViewModel>();

            MeasurementLineExpAppItemLine expAppItemLine = DBContractOne.CreateObject<MeasurementLineExpAppItemLine>();
            MeasurementLineExpAppItem expAppItem = DBContractOne.CreateObject<MeasurementLineExpAppItem>();
            MeasurementLineExpApp lineExpApp = DBContractOne.CreateObject<MeasurementLineExpApp>();

            TableQuery queryLineExpApp = new TableQuery(lineExpApp, true, "T0");
            TableQuery queryLineExpAppItem = new TableQuery(expAppItem, false, "T1");
            TableQuery queryLineExpAppItemLine = new TableQuery(expAppItemLine, false, "T2");

            // All three tables have a column named Id, so each is aliased to a distinct view-model
            // field (MsrLineExpAppId, MsrLineAppItemId, MsrLineItemLineId); without the aliases
            // the three ids would share one column name in the result.
            lineExpApp.Collumns[MeasurementLineExpApp.FieldsName.Id].Alias = MsrLineExpAppViewModel.FieldsName.MsrLineExpAppId;
            expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.Id].Alias = MsrLineExpAppViewModel.FieldsName.MsrLineAppItemId;
            expAppItemLine.Collumns[MeasurementLineExpAppItemLine.FieldsName.Id].Alias = MsrLineExpAppViewModel.FieldsName.MsrLineItemLineId;

            queryLineExpApp.Fields.Add(expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.Id]);
            queryLineExpApp.Fields.Add(expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.ItemCode]);
            queryLineExpApp.Fields.Add(expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.ItemName]);
            queryLineExpApp.Fields.Add(expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.TransferTotal]);
           
            queryLineExpApp.Fields.Add(expAppItemLine.Collumns[MeasurementLineExpAppItemLine.FieldsName.Id]);
            queryLineExpApp.Fields.Add(expAppItemLine.Collumns[MeasurementLineExpAppItemLine.FieldsName.ExpAppItemLineId]);
            queryLineExpApp.Fields.Add(expAppItemLine.Collumns[MeasurementLineExpAppItemLine.FieldsName.TransferPercent]);
            queryLineExpApp.Fields.Add(expAppItemLine.Collumns[MeasurementLineExpAppItemLine.FieldsName.TransferValue]);

            // Joins run from application to item (Id = MsrLineExpAppId) and then from item to item
            // line (Id = MsrLineExpAppItemId), the reverse direction of GetMsrLineExpAppItemLines.
            queryLineExpApp.Joins.Add(new Join(queryLineExpAppItem,
                new WhereCollection(new QueryParam(lineExpApp.Collumns[MeasurementLineExpApp.FieldsName.Id])
                               { Value1Column = new QueryParam(expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.MsrLineExpAppId]) })));

            queryLineExpApp.Joins.Add(new Join(queryLineExpAppItemLine,
               new WhereCollection(new QueryParam(expAppItem.Collumns[MeasurementLineExpAppItem.FieldsName.Id])
                               { Value1Column = new QueryParam(expAppItemLine.Collumns[MeasurementLineExpAppItemLine.FieldsName.MsrLineExpAppItemId]) })));

            // Filters on the application's MeasurementLineId.
            queryLineExpApp.Where.Add(new QueryParam(lineExpApp.Collumns[MeasurementLineExpApp.FieldsName.MeasurementLineId], msrLineId));

            return expAppViewModel.FillCollection<MsrLineExpAppViewModel>(queryLineExpApp);
        }

        /// <summary>
        /// Método que busca uma linha de medição de negociação (dono da obra e fornecedor)
        /// </summary>
        /// <param name="measurementLineId">Identificador da Medição de negocição</param>
        /// <returns>Uma negociação</returns>
        public MsrOwnerViewModel GetMsrOwnerViewModels(int measurementLineId)
        {
            // Reads the negotiation row of a measurement line together with the card code and name
            // of the measurement it points to as owner, then builds a display name from them.
            MsrOwnerViewModel msrowner = DBContractOne.CreateObject<MsrOwnerViewModel>();
            MeasurementLineNegotiation line = DBContractOne.CreateObject<MeasurementLineNegotiation>();
            Measurement msr = DBContractOne.CreateObject<Measurement>();

            TableQuery measurementLineNegotiationquery = new TableQuery(line, true, "T0");
            TableQuery measurementquery = new TableQuery(msr, false, "T1");

            measurementLineNegotiationquery.Fields.Add(msr.Collumns[Measurement.FieldsName.CardCode]);
            measurementLineNegotiationquery.Fields.Add(msr.Collumns[Measurement.FieldsName.CardName]);
            
            // Adds a custom column named PartnerName with a fixed literal value, so the selected
            // row includes that field; its value is set in code below when an owner exists.
            measurementLineNegotiationquery.Fields.Add(new TableAdapterField(MsrOwnerViewModel.FieldsName.PartnerName, MsrOwnerViewModel.FieldsDescription.PartnerName, DbType.String)
            {
                FieldType = eFieldType.Custom, Value = "''''"
            });

            // This is a left join on MeasurementToOwnerId = Id, so a negotiation with no matching
            // owner measurement is still returned, only without card data.
            measurementLineNegotiationquery.Joins.Add(new Join(measurementquery,
                new WhereCollection(new QueryParam(line.Collumns[MeasurementLineNegotiation.FieldsName.MeasurementToOwnerId])
                               { Value1Column = new QueryParam(msr.Collumns[Measurement.FieldsName.Id]) })){RelationShip = eJoinRelationShip.Left});

            measurementLineNegotiationquery.Where.Add(new QueryParam(line.Collumns[MeasurementLineNegotiation.FieldsName.MeasurementLineId], measurementLineId));

            // Only the first negotiation row is used; when the line has none, the result is null
            // and null is returned as is.
            MsrOwnerViewModel measurementNegotiation = line.FillCollection<MsrOwnerViewModel>(measurementLineNegotiationquery).FirstOrDefault();

            // PartnerName is composed only when a row exists and MeasurementToOwnerId is not zero.
            // Example: CardCode "X1" and CardName "Y" give "X1-Y", while an owner id of 0 leaves
            // the value read by the query.
            if (measurementNegotiation != null && !decimal.Zero.Equals((decimal)measurementNegotiation.MeasurementToOwnerId))
            {
                measurementNegotiation.PartnerName = $"{measurementNegotiation.CardCode}-{measurementNegotiation.CardName}";
            }

            return measurementNegotiation;

        }

        /// <summary>
        /// Método que busca a medição pela chave da linha
        /// </summary>
        /// <param name="msrLineId">Identificador da linha de medição</param>
        /// <returns>Uma medição </returns>
        public Measurement GetMeasurementByMsrLineId(int msrLineId)
        {
            // Finds the measurement that owns a line: measurement T0 is joined to line T1 on Id =
            // MeasurementId and filtered by the line's Id. It returns null when the line id is
            // unknown.
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
            MeasurementLine line = DBContractOne.CreateObject<MeasurementLine>();

            TableQuery measurementQuery = new TableQuery(measurement, true, "T0");
            TableQuery measurementLineQuery = new TableQuery(line, false, "T1");

            measurementQuery.Joins.Add(new Join(measurementLineQuery,
                                        new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id])
                                                       { Value1Column = new QueryParam(line.Collumns[MeasurementLine.FieldsName.MeasurementId]) })));


            measurementQuery.Where.Add(new QueryParam(line.Collumns[MeasurementLine.FieldsName.Id], msrLineId));


            return measurement.FillCollection<Measurement>(measurementQuery).FirstOrDefault();
        }

        /// <summary>
        /// Método que checa se existe medição preliminar, pendente de aprovação ou correção, ou aprovada
        /// </summary>
        /// <param name="contractId">Identificador do contrato</param>
        /// <returns>True ou False</returns>
        public bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId)
        {
            // Works like CheckThatMeasurementPendingApprovalOrCorrection, with the OR group
            // widened to PreliminaryMeasurment, PendingCorrection, PendingApproved and Approved;
            // it returns true when the contract has any measurement in one of those four statuses.
            Measurement sqlQuerys = DBContractOne.CreateObject<Measurement>();

            TableQuery measurementQuery = new TableQuery(sqlQuerys, false);

            measurementQuery.Where.Add(new QueryParam(sqlQuerys.Collumns[Measurement.FieldsName.ContractId], contractId));

            // Example: a contract whose only measurements are in BillingAllowed gives false,
            // because BillingAllowed is not in this group.
            WhereCollection wheres = new WhereCollection();
            wheres.Add(new QueryParam(sqlQuerys.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PreliminaryMeasurment));
            wheres.Add(new QueryParam(sqlQuerys.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingCorrection) { Relationship = eRelationship.OR });
            wheres.Add(new QueryParam(sqlQuerys.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingApproved) { Relationship = eRelationship.OR });
            wheres.Add(new QueryParam(sqlQuerys.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.Approved) { Relationship = eRelationship.OR });
            wheres.Relation = eRelationship.AND;
            measurementQuery.Wheres.Add(wheres);

            return sqlQuerys.FillCollection<Measurement>(measurementQuery).Any();
        }

        /// <summary>
        /// Método que busca as linhas da medição pelas linhas do contrato
        /// </summary>
        /// <param name="contractLineIds">Identificador das linhas do contrato</param>
        /// <param name="contractId">Identificador do contrato</param>
        /// <returns>Uma lista de linhas da medição</returns>
        public List<MeasurementLine> GetMeasurementLinesByContractLineIds(IEnumerable<int> contractLineIds, int contractId)
        {
            // Returns the lines of the given contract lines whose measurement belongs to the
            // contract and is in one of four statuses.
            MeasurementLine line = DBContractOne.CreateObject<MeasurementLine>();
            Measurement msr = DBContractOne.CreateObject<Measurement>();

            TableQuery measurementLineQuery = new TableQuery(line, true, "T0");
            TableQuery measurementQuery = new TableQuery(msr, false, "T1");

            measurementLineQuery.Joins.Add(new Join(measurementQuery,
                                 new WhereCollection(new QueryParam(line.Collumns[MeasurementLine.FieldsName.MeasurementId])
                                                { Value1Column = new QueryParam(msr.Collumns[Measurement.FieldsName.Id]) })));


            measurementLineQuery.Where.Add(new QueryParam(line.Collumns[MeasurementLine.FieldsName.ContractLineId], eCondition.In, contractLineIds));

            measurementLineQuery.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.ContractId], contractId));

            // Uses the same four-status OR group as
            // CheckThatMeasurementPendingApprovalOrCorrectionOrApproved, applied to the joined
            // measurement.
            WhereCollection wheres = new WhereCollection();
            wheres.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PreliminaryMeasurment));
            wheres.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingCorrection) { Relationship = eRelationship.OR });
            wheres.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingApproved) { Relationship = eRelationship.OR });
            wheres.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.Approved) { Relationship = eRelationship.OR });
            measurementLineQuery.Wheres.Add(wheres);

            return line.FillCollection<MeasurementLine>(measurementLineQuery);
        }

        /// <summary>
        /// Método que busca o valor total nas linhas de medição
        /// </summary>
        /// <param name="measurementId">Identificador da medição</param>
        /// <returns>Valor total nas linhas de medição</returns>
        public decimal GetTotalToNotDeduceFromMsrLines(int measurementId)
        {
            // Sums MeasurementTotal over the lines of a measurement that either have BillingType
            // Calculation or come from a linked measurement
            // (MeasurementLineSourceEnum.MeasurementLineLinked).
            MeasurementLine sqlQuerys = DBContractOne.CreateObject<MeasurementLine>();

            TableQuery tableQuery = new TableQuery(sqlQuerys, false, "T0");

            tableQuery.Fields.Add(sqlQuerys.Collumns[MeasurementLine.FieldsName.MeasurementTotal]);

            // The alias lets each selected total fill TableAdapterDecimal.DecimalColumn.
            sqlQuerys.Collumns[MeasurementLine.FieldsName.MeasurementTotal].Alias = TableAdapterDecimal.FieldsName.DecimalColumn;

            tableQuery.Where.Add(new QueryParam(sqlQuerys.Collumns[MeasurementLine.FieldsName.MeasurementId], measurementId));

            // The two conditions form an OR group that is AND-ed to the measurement filter.
            // Example: lines of 100 (Calculation), 50 (linked source) and 30 (neither) give 150; a
            // line that matches both conditions is one row and is counted once.
            WhereCollection wheres = new WhereCollection();
            wheres.Add(new QueryParam(sqlQuerys.Collumns[MeasurementLine.FieldsName.BillingType], BillingTypeEnum.Calculation));
            wheres.Add(new QueryParam(sqlQuerys.Collumns[MeasurementLine.FieldsName.MeasurementLineSource], MeasurementLineSourceEnum.MeasurementLineLinked) { Relationship = eRelationship.OR });
            tableQuery.Wheres.Add(wheres);

            List<TableAdapterDecimal>? deductionTypeEnum = sqlQuerys.FillCollection<TableAdapterDecimal>(tableQuery);

            // If the filled list is empty, Sum gives 0, so a measurement with no matching lines
            // yields 0.
            return deductionTypeEnum.Sum(c => c.DecimalColumn);

        }

        /// <summary>
        /// Método valida se existe algum vínculo em medições com status aprovadas, com faturamento liberado ou com pagamento provisionado.
        /// </summary>
        /// <param name="sourceMeasurementId">Identificador da medição</param>
        /// <returns>Um boolean</returns>
        public bool IsLinkedToTheMeasurementValid(int sourceMeasurementId)
        {
            // Checks the source measurement itself. T0 is joined to MeasurementLinked T1 on Id =
            // SourceMeasurementId and filtered by that same SourceMeasurementId, so the
            // measurement row examined is the one whose Id equals sourceMeasurementId.
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
            MeasurementLinked linked = DBContractOne.CreateObject<MeasurementLinked>();

            TableQuery measurementQuery = new TableQuery(measurement, true, "T0");
            TableQuery linkedQuery = new TableQuery(linked, false, "T1");

            measurementQuery.Joins.Add(new Join(linkedQuery,
                                        new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id])
                                                       { Value1Column = new QueryParam(linked.Collumns[MeasurementLinked.FieldsName.SourceMeasurementId]) })));


            measurementQuery.Where.Add(new QueryParam(linked.Collumns[MeasurementLinked.FieldsName.SourceMeasurementId], sourceMeasurementId));


            // The status group is Approved, BillingAllowed or PaymentProvisioned, and the result
            // is true when at least one joined row matches. Example: source 15 in BillingAllowed
            // with two link rows gives two rows and true; the same source in PendingApproved gives
            // false.
            WhereCollection wheres = new WhereCollection();
            wheres.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.Approved));
            wheres.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.BillingAllowed) { Relationship = eRelationship.OR });
            wheres.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PaymentProvisioned) { Relationship = eRelationship.OR });
            measurementQuery.Wheres.Add(wheres);

            return measurement.FillCollection<Measurement>(measurementQuery).Any();
        }

        /// <summary>
        /// Método que verifica se a medição respeita determinado status
        /// </summary>
        /// <param name="measurementId">Identificador da medição</param>
        /// <param name="status"><see cref="MeasurementStatusEnum"/> Status da medição</param>
        /// <returns>True caso respeite e False caso nao</returns>
        /// <exception cref="Exception"></exception>
        public bool IsMeasurementStatus(int measurementId, MeasurementStatusEnum status)
        {
            // Reads only the StatusId of the measurement, aliased to IntColumn, and compares it
            // with the requested status.
            Measurement measurement = DBContractOne.CreateObject<Measurement>();

            TableQuery queryMeasurement = new TableQuery(measurement, false, "T0");

            measurement.Collumns[Measurement.FieldsName.StatusId].Alias = TableAdapterInt.FieldsName.IntColumn;

            queryMeasurement.Fields.Add(measurement.Collumns[Measurement.FieldsName.StatusId]);

            queryMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id], measurementId));

            TableAdapterInt? measurementInt = measurement.FillCollection<TableAdapterInt>(queryMeasurement).FirstOrDefault();

            // An unknown id throws with a localized message instead of returning false, so false
            // always means the measurement exists with another status.
            if(measurementInt == null)
                throw new Exception("Medição número {0} não encontrada".i18n(measurementId));

            // The enum is compared through its integer value. Example: when StatusId holds the
            // value of Approved, IsMeasurementStatus(id, Approved) is true, and asking for any
            // other status gives false.
            return (int)status == measurementInt.IntColumn;
        }

        /// <summary>
        /// Etapa 1) Verifica se existe medição no contrato com status igual a 'Faturamento liberado'.
        /// Etapa 2) Verifica se a classificação do contrato tem a flag 'Faturar pela contract1' igual a True.
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns>booleano</returns>
        public bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId)
        {
            // Builds a three-table chain, measurement T0 to contract T1 (ContractId = Id) to
            // classification T2 (ClassificationId = Id), with only the measurement Id selected.
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
            Contract contract = DBContractOne.CreateObject<Contract>();
            Classification classification = DBContractOne.CreateObject<Classification>();

            TableQuery queryMeasurement = new TableQuery(measurement, false, "T0");
            TableQuery queryContract = new TableQuery(contract, false, "T1");
            TableQuery queryClassification = new TableQuery(classification, false, "T2");

            queryMeasurement.Fields.Add(measurement.Collumns[Measurement.FieldsName.Id]);

            queryMeasurement.Joins.Add(new Join(queryContract,
                                        new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId])
                                                       { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));

            queryMeasurement.Joins.Add(new Join(queryClassification,
                                        new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                                                       { Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id]) })));

            // All three conditions are AND-ed: the contract, BillingAllowed status and
            // AllowBillingByC1 = true on the classification, so both steps in the summary are
            // checked in one query.
            queryMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.ContractId], contractId));
            queryMeasurement.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.BillingAllowed));
            queryMeasurement.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.AllowBillingByC1], true));

            // GetData returns the raw DataTable instead of mapped objects; only its row count
            // decides the result.
            DataTable dt = measurement.GetData(queryMeasurement);

            string sql = SqlDialectFactory.Generator.GetSelectStatment(queryMeasurement).Item1; //query usda para a buscar das informações

            // Returns true only when the table is neither null nor DBNull and holds at least one
            // row.
            return !dt.IsNullOrDbNull() && dt.Rows.Count > 0;
        }

        /// <summary>
        /// Método que busca as linhas da medição com faturamento liberado cuja classificação do contrato permite faturar pela contract1.
        /// </summary>
        /// <param name="contractLineIds">Identificadores das linhas do contrato</param>
        /// <param name="contractId">Identificador do contrato</param>
        /// <returns>Uma lista linhas da medição</returns>
        public List<MeasurementLine> GetMeasurementLinesBillingAllowedByContractLineIds(IEnumerable<int> contractLineIds, int contractId)
        {
            // Uses the same chain as HasMsrBillingAllowedWithAllowBillingByC1 but rooted on
            // measurement lines T0, adding the IN filter on contract lines.
            MeasurementLine line = DBContractOne.CreateObject<MeasurementLine>();
            Measurement msr = DBContractOne.CreateObject<Measurement>();
            Contract contract = DBContractOne.CreateObject<Contract>();
            Classification classification = DBContractOne.CreateObject<Classification>();

            TableQuery measurementLineQuery = new TableQuery(line, true, "T0");
            TableQuery measurementQuery = new TableQuery(msr, false, "T1");
            TableQuery contractQuery = new TableQuery(contract, false, "T2");
            TableQuery classificationQuery = new TableQuery(classification, false, "T3");

            measurementLineQuery.Fields.Add(line.Collumns[MeasurementLine.FieldsName.Id]);

            measurementLineQuery.Joins.Add(new Join(measurementQuery,
                                 new WhereCollection(new QueryParam(line.Collumns[MeasurementLine.FieldsName.MeasurementId])
                                                { Value1Column = new QueryParam(msr.Collumns[Measurement.FieldsName.Id]) })));

            measurementLineQuery.Joins.Add(new Join(contractQuery,
                                 new WhereCollection(new QueryParam(msr.Collumns[Measurement.FieldsName.ContractId])
                                                { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));

            measurementLineQuery.Joins.Add(new Join(classificationQuery,
                                 new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                                                { Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id]) })));

            // Applies four AND-ed conditions: ContractLineId in contractLineIds, measurement of
            // contractId, status BillingAllowed, and a classification allowing billing by C1.
            // Example: ids {4, 9} return the lines of those contract lines only when their
            // measurement is BillingAllowed and the contract's classification has AllowBillingByC1
            // set to true.
            measurementLineQuery.Where.Add(new QueryParam(line.Collumns[MeasurementLine.FieldsName.ContractLineId], eCondition.In, contractLineIds));
            measurementLineQuery.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.ContractId], contractId));
            measurementLineQuery.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.BillingAllowed));
            measurementLineQuery.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.AllowBillingByC1], true));
            return line.FillCollection<MeasurementLine>(measurementLineQuery);
        }

        /// <summary>
        /// Método que verifica se a medição do contrato foi cancelada pela aprovação da medição, medição provisão ou pagamento provisão
        /// </summary>
        /// <param name="measurementId">Identificador da medição</param>
        /// <returns>True caso tenha cancelado abatimento, caso contrário será False</returns>
        public bool MeasurementFromBillingWasCancelled(int measurementId)
        {
            // Looks for contract line balance rows of base type Billing, based on this
            // measurement, with a non-zero AmountIn; finding any is reported as the measurement's
            // billing having been cancelled.
            ContractLineBalance balanceLine = DBContractOne.CreateObject<ContractLineBalance>();

            TableQuery unapprovedQuery = new TableQuery(balanceLine, false, "T0");

            balanceLine.Collumns[ContractLineBalance.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

            unapprovedQuery.Fields.Add(balanceLine.Collumns[ContractLineBalance.FieldsName.Id]);
            // BaseTypeId = Billing together with BaseId = measurementId ties each balance row to
            // the measurement, and eCondition.Different adds AmountIn <> 0, so rows with zero
            // AmountIn do not count.
            unapprovedQuery.Where.Add(new QueryParam(balanceLine.Collumns[ContractLineBalance.FieldsName.BaseTypeId], BalanceLineTypeEnum.Billing));
            unapprovedQuery.Where.Add(new QueryParam(balanceLine.Collumns[ContractLineBalance.FieldsName.AmountIn], eCondition.Different, 0));
            unapprovedQuery.Where.Add(new QueryParam(balanceLine.Collumns[ContractLineBalance.FieldsName.BaseId], measurementId));

            // Only existence matters; the selected Id is aliased to IntColumn just to give each
            // row a typed target.
            return balanceLine.FillCollection<TableAdapterInt>(unapprovedQuery).Any();
        }
    }
}
