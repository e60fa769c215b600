/*
 * Reads, checks, creates and changes the status of product sale reports for contracts and revenue
 * types, building every database query as a TableQuery with optional filters where a zero or
 * DateTime.MinValue means "not given". The query methods feed the write paths: Save splits reports
 * by their record state into Add, Update and Remove, and each of those runs existence or status
 * checks before writing. Status changes form a small cycle: Close moves Active to Closed, Reactive
 * moves Closed back to Active, Provisione moves Closed to Provisioned and links a measurement
 * line, and the measurement-line Close moves Provisioned back to Closed. Failures surface as
 * exceptions with localized Portuguese messages.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Services
{
    /// <summary>
    /// Holds no state of its own; each method creates fresh domain objects and queries through
    /// DBContractOne, so calls can be made in any order.
    /// </summary>
    public class ProductSaleReportService : IProductSaleReportService
    {
        /// <summary>
        /// Returns the matching sale reports projected onto BillingCalculationSaleReport rows with
        /// only four columns, applying the same filters as GetSaleReportsBy.
        /// </summary>
        public List<BillingCalculationSaleReport> GetSaleReportsFieldValueBy(ProductSaleReportFilter filter)
        {
            var BillingSaleReportDomain = DBContractOne.CreateObject<BillingCalculationSaleReport>();
            var prodSaleReport = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prodSaleReport, false, "T0");

            // The aliases rename Id and SaleValue in the result set to the DocId and DocValue
            // field names of BillingCalculationSaleReport, so FillCollection can map them into
            // that type.
            prodSaleReport.Collumns[ProductSaleReport.FieldsName.Id].Alias = BillingCalculationSaleReport.FieldsName.DocId;
            prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleValue].Alias = BillingCalculationSaleReport.FieldsName.DocValue;

            tabQuery.Fields.Add(prodSaleReport.Collumns[ProductSaleReport.FieldsName.Id]);
            tabQuery.Fields.Add(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleValue]);
            tabQuery.Fields.Add(prodSaleReport.Collumns[ProductSaleReport.FieldsName.RevenueTypeId]);
            tabQuery.Fields.Add(prodSaleReport.Collumns[ProductSaleReport.FieldsName.TransactionsNumber]);

            // A zero contract id means no contract filter; decimal.Zero.Equals takes the int
            // through its implicit conversion to decimal, so 0 compares as equal.
            if (!decimal.Zero.Equals(filter.ContractId))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.ContractId], filter.ContractId));

            if (!decimal.Zero.Equals(filter.ContractLineId))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.ContractLineId], filter.ContractLineId));

            // Status None means every status is returned.
            if (!ProductSaleReportStatusEnum.None.Equals(filter.Status))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.Status], filter.Status));

            // The three date checks cover each combination of the period ends: both set gives
            // Between, only the start gives SaleDate >= start, only the end gives SaleDate <= end,
            // and neither adds no date filter.
            if (filter.PeriodInitial > DateTime.MinValue && filter.PeriodFinal > DateTime.MinValue)
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleDate], eCondition.Between, filter.PeriodInitial, filter.PeriodFinal));

            if (filter.PeriodInitial > DateTime.MinValue && DateTime.MinValue.Equals(filter.PeriodFinal))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleDate], eCondition.GreaterOrEqual, filter.PeriodInitial));

            if (filter.PeriodFinal > DateTime.MinValue && DateTime.MinValue.Equals(filter.PeriodInitial))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleDate], eCondition.LessOrEqual, filter.PeriodFinal));

            return prodSaleReport.FillCollection<BillingCalculationSaleReport>(tabQuery);
        }

        /// <summary>
        /// Same filters as GetSaleReportsFieldValueBy but returns full ProductSaleReport objects
        /// with no column aliases.
        /// </summary>
        public List<ProductSaleReport> GetSaleReportsBy(ProductSaleReportFilter filter)
        {
            var prodSaleReport = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prodSaleReport, false);

            if (!decimal.Zero.Equals(filter.ContractId))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.ContractId], filter.ContractId));

            if (!decimal.Zero.Equals(filter.ContractLineId))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.ContractLineId], filter.ContractLineId));

            if (!ProductSaleReportStatusEnum.None.Equals(filter.Status))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.Status], filter.Status));

            if (filter.PeriodInitial > DateTime.MinValue && filter.PeriodFinal > DateTime.MinValue)
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleDate], eCondition.Between, filter.PeriodInitial, filter.PeriodFinal));

            if (filter.PeriodInitial > DateTime.MinValue && DateTime.MinValue.Equals(filter.PeriodFinal))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleDate], eCondition.GreaterOrEqual, filter.PeriodInitial));

            if (filter.PeriodFinal > DateTime.MinValue && DateTime.MinValue.Equals(filter.PeriodInitial))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleDate], eCondition.LessOrEqual, filter.PeriodFinal));

            return prodSaleReport.FillCollection<ProductSaleReport>(tabQuery);
        }

        /// <summary>
        /// Looks up one report by exact contract, source, sale date and document entry id,
        /// returning null when nothing matches and the first row when several do.
        /// </summary>
        public ProductSaleReport GetSaleReport(int contractId, int docEntryId, DateTime date, ProductSaleReportSourceEnum source)
        {
            var prodSaleReport = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prodSaleReport, false);

            tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.ContractId], contractId));
            tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.Source], source));
            // The date is compared for equality, so a time of day on the argument must match the
            // stored value exactly.
            tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleDate], date));
            tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.DocEntryId], docEntryId));

            return prodSaleReport.FillCollection<ProductSaleReport>(tabQuery).FirstOrDefault();
        }

        /// <summary>
        /// Finds the report for a contract, date and revenue type; with contractLineId 0 any line
        /// matches and the first row returned is taken. CreateProductSaleReport relies on this to
        /// reuse stored reports.
        /// </summary>
        public ProductSaleReport GetSaleReport(int contractId, DateTime date, int revenueTypeId, int contractLineId = 0)
        {
            var prodSaleReport = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prodSaleReport, false);

            tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.ContractId], contractId));
            tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.SaleDate], date));
            tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.RevenueTypeId], revenueTypeId));

            if (!decimal.Zero.Equals(contractLineId))
                tabQuery.Where.Add(new QueryParam(prodSaleReport.Collumns[ProductSaleReport.FieldsName.ContractLineId], contractLineId));

            return prodSaleReport.FillCollection<ProductSaleReport>(tabQuery).FirstOrDefault();
        }

        /// <summary>
        /// Builds but does not run a query for the lines of one contract whose calculation type is
        /// Report or DistributionInvestor and whose disagreement status is empty, None or Parcial.
        /// </summary>
        public TableQuery GetContractLineQuery(int contractId)
        {
            var itemCont = DBContractOne.CreateObject<ContractLine>();
            var tabQuery = new TableQuery(itemCont, false);

            tabQuery.Where.Add(new QueryParam(itemCont.Collumns[ContractLineAbstract.FieldsName.ContractId], contractId));

            // Each WhereCollection groups its own conditions; the Or relationship on the later
            // entries joins them to the first entry inside the group, so any of the listed
            // calculation types matches.
            tabQuery.Wheres.Add(new WhereCollection
            {
                new QueryParam(itemCont.Collumns[Contracts.ContractLine.FieldsName.CalculationTypeId], CalculationTypeEnum.Report),
                new QueryParam(itemCont.Collumns[Contracts.ContractLine.FieldsName.CalculationTypeId], eCondition.Equal, CalculationTypeEnum.DistributionInvestor) { Relationship = eRelationship.Or }
            });

            // A line with no disagreement status stored (IS NULL) is kept as well as lines
            // explicitly marked None or Parcial.
            tabQuery.Wheres.Add(new WhereCollection
            {
                new QueryParam(itemCont.Collumns[Contracts.ContractLine.FieldsName.DisagreedStatusId], eCondition.IsNull),
                new QueryParam(itemCont.Collumns[Contracts.ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None) { Relationship = eRelationship.Or },
                new QueryParam(itemCont.Collumns[Contracts.ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Parcial) { Relationship = eRelationship.Or }
            });

            return tabQuery;
        }

        /// <summary>
        /// Builds a query linking revenue types to the contract lines that carry a sale report
        /// range for them: T0 revenue types, joined to T1 ranges on revenue type id, joined to T2
        /// contract lines on line id. Zero for revenueTypeId or contractLineId drops that filter.
        /// </summary>
        private TableQuery GetRevenueTypesTableQueryByContractId(int contractId, int revenueTypeId = 0, int contractLineId = 0)
        {
            var productRevenueTypeObj = DBContractOne.CreateObject<ProductRevenueType>();
            var contractLineSaleReportRange = DBContractOne.CreateObject<Contracts.ContractLineSaleRepRanges.ContractLineSaleRepRange>();
            var contractLineObj = DBContractOne.CreateObject<ContractLine>();

            var tabQuery = new TableQuery(productRevenueTypeObj, true, "T0");
            var tabQuery1 = new TableQuery(contractLineSaleReportRange, false, "T1");
            var tabQuery2 = new TableQuery(contractLineObj, false, "T2");

            // Adds the line's SaleReportValueSource to the selected columns so callers can tell,
            // per row, how that line sources its sale report value.
            tabQuery.Fields.Add(contractLineObj.Collumns[Contracts.ContractLine.FieldsName.SaleReportValueSource]);
            tabQuery.Joins.Add(new Join(tabQuery1, new WhereCollection(
                new QueryParam(productRevenueTypeObj.Collumns[ProductRevenueType.FieldsName.Id])
                {
                     Value1Column = new QueryParam(contractLineSaleReportRange.Collumns[Contracts.ContractLineSaleRepRanges.ContractLineSaleRepRange.FieldsName.RevenueTypeId])
                })));
            tabQuery.Joins.Add(new Join(tabQuery2, new WhereCollection(
                new QueryParam(contractLineSaleReportRange.Collumns[Contracts.ContractLineSaleRepRanges.ContractLineSaleRepRange.FieldsName.ContractLineId])
                {
                     Value1Column = new QueryParam(contractLineObj.Collumns[Contracts.ContractLine.FieldsName.Id])
                })));

            tabQuery.Where.Add(new QueryParam(contractLineObj.Collumns[Contracts.ContractLine.FieldsName.ContractId], contractId));

            if (!decimal.Zero.Equals(revenueTypeId))
                tabQuery.Where.Add(new QueryParam(productRevenueTypeObj.Collumns[ProductRevenueType.FieldsName.Id], revenueTypeId));

            if (!decimal.Zero.Equals(contractLineId))
                tabQuery.Where.Add(new QueryParam(contractLineObj.Collumns[Contracts.ContractLine.FieldsName.Id], contractLineId));

            return tabQuery;
        }

        /// <summary>
        /// Lists the revenue types of a contract (optionally of one line) that need sale reports,
        /// leaving out any revenue type used by at least one line whose value source is fixed.
        /// </summary>
        public List<ProductRevenueType> GetRevenueTypesByContractId(int contractId, int contractLineId = 0)
        {
            var revTypes = new List<ProductRevenueType>();
            var tabQuery = GetRevenueTypesTableQueryByContractId(contractId, 0, contractLineId);

            // One row comes back per revenue type per matching range and line, so a revenue type
            // can appear several times.
            var result = new TableAdapter().FillCollection<ProductRevenueTypeViewModel>(tabQuery);

            var grouping = from c in result
                           group c by c.Id into g
                           select g;

            foreach (var item in grouping)
            {
                if (item.Any(c => c.IsSaleRepValueSourceFixedValue()))
                    continue;

                // The joined view row is only used for its id; the full ProductRevenueType is then
                // loaded by key, one load per kept revenue type.
                var lineSaleReport = item.FirstOrDefault();
                var revType = DBContractOne.GetByKey<ProductRevenueType>(lineSaleReport.Id);

                revTypes.Add(revType);
            }

            return revTypes;
        }

        /// <summary>
        /// Reports whether any report exists for the contract, date and revenue type, and also the
        /// line when contractLineId is nonzero.
        /// </summary>
        public bool ExistSaleReport(int contractId, DateTime date, int revenueTypeId, int contractLineId = 0)
        {
            var prod = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prod, false, "T0");
            tabQuery.Fields.Add(prod.Collumns[ProductSaleReport.FieldsName.Id]);
            // Only the id is selected, returned under the IntColumn name so rows fill
            // TableAdapterInt; only the row count matters.
            prod.Collumns[ProductSaleReport.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.ContractId], contractId));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.SaleDate], date));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.RevenueTypeId], revenueTypeId));

            if (!decimal.Zero.Equals(contractLineId))
                tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.ContractLineId], contractLineId));

            var results = prod.FillCollection<TableAdapterInt>(tabQuery);
            return results.Count > decimal.Zero;
        }

        /// <summary>
        /// Same check as the previous overload but excludes the report with the given id, so an
        /// update does not collide with its own stored row.
        /// </summary>
        public bool ExistSaleReport(int id, int contractId, DateTime date, int revenueTypeId, int contractLineId = 0)
        {
            var prod = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prod, false, "T0");
            tabQuery.Fields.Add(prod.Collumns[ProductSaleReport.FieldsName.Id]);
            prod.Collumns[ProductSaleReport.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.Id], eCondition.Different, id));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.ContractId], contractId));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.SaleDate], date));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.RevenueTypeId], revenueTypeId));

            if (!decimal.Zero.Equals(contractLineId))
                tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.ContractLineId], contractLineId));

            var results = prod.FillCollection<TableAdapterInt>(tabQuery);
            return results.Count > decimal.Zero;
        }

        /// <summary>
        /// Checks for any report on the contract and date with the given source, regardless of
        /// revenue type or line.
        /// </summary>
        public bool ExistSaleReport(int contractId, DateTime date, ProductSaleReportSourceEnum source)
        {
            var prod = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prod, false, "T0");
            tabQuery.Fields.Add(prod.Collumns[ProductSaleReport.FieldsName.Id]);
            prod.Collumns[ProductSaleReport.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.ContractId], contractId));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.SaleDate], date));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.Source], source));

            var results = prod.FillCollection<TableAdapterInt>(tabQuery);
            return results.Count > decimal.Zero;
        }

        /// <summary>
        /// Source-based check that excludes the given report id, used when updating.
        /// </summary>
        public bool ExistSaleReport(int id, int contractId, DateTime date, ProductSaleReportSourceEnum source)
        {
            var prod = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prod, false, "T0");
            tabQuery.Fields.Add(prod.Collumns[ProductSaleReport.FieldsName.Id]);
            prod.Collumns[ProductSaleReport.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.Id], eCondition.Different, id));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.ContractId], contractId));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.SaleDate], date));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.Source], source));

            var results = prod.FillCollection<TableAdapterInt>(tabQuery);
            return results.Count > decimal.Zero;
        }

        /// <summary>
        /// Reads the stored status from the database, not from any in-memory object, and returns
        /// true only if the record with this id currently has that status.
        /// </summary>
        public bool IsStatus(int id, ProductSaleReportStatusEnum status)
        {
            var prod = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prod, false, "T0");
            tabQuery.Fields.Add(prod.Collumns[ProductSaleReport.FieldsName.Id]);
            prod.Collumns[ProductSaleReport.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.Id], id));
            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.Status], status));

            var results = prod.FillCollection<TableAdapterInt>(tabQuery);
            return results.Count > decimal.Zero;
        }

        /// <summary>
        /// Checks across all contracts for any report using the revenue type.
        /// </summary>
        public bool ExistSaleReportByRevenueType(int revenueTypeId)
        {
            var prod = DBContractOne.CreateObject<ProductSaleReport>();
            var tabQuery = new TableQuery(prod, false, "T0");
            tabQuery.Fields.Add(prod.Collumns[ProductSaleReport.FieldsName.Id]);
            prod.Collumns[ProductSaleReport.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;

            tabQuery.Where.Add(new QueryParam(prod.Collumns[ProductSaleReport.FieldsName.RevenueTypeId], revenueTypeId));

            var results = prod.FillCollection<TableAdapterInt>(tabQuery);
            return results.Count > decimal.Zero;
        }

        /// <summary>
        /// Reuses the revenue type join query with both optional filters; true when the revenue
        /// type has a sale report range on any matching line of the contract.
        /// </summary>
        public bool ExistRevenueTypeInContract(int contractId, int revenueTypeId, int contractLineId = 0)
        {
            var tabQuery = GetRevenueTypesTableQueryByContractId(contractId, revenueTypeId, contractLineId);

            return new TableAdapter().FillCollection<ProductRevenueType>(tabQuery).Any();
        }

        /// <summary>
        /// Validation runs first and throws on a bad filter, so reports are only built for a
        /// complete, ordered period.
        /// </summary>
        public List<ProductSaleReport> GenerateProdSaleReports(ProductSaleReportFilter filter, ProductSaleReportTypeEnum saleReportTypeEnum)
        {
            ValidSaleReport(filter, saleReportTypeEnum);

            var saleReports = CreateSaleReportsByDates(filter);

            return saleReports;
        }

        /// <summary>
        /// Produces one report per day per revenue type, inclusive of both ends; e.g. a three-day
        /// period with two revenue type ids yields six reports. An empty RevenueTypeIds list yields
        /// an empty result.
        /// </summary>
        private List<ProductSaleReport> CreateSaleReportsByDates(ProductSaleReportFilter filter)
        {
            DateTime firstDate = filter.PeriodInitial;
            DateTime lastDate = filter.PeriodFinal;

            var saleReports = new List<ProductSaleReport>();

            // The comparison includes time of day: AddDays keeps the starting time, so if
            // PeriodFinal has an earlier time than PeriodInitial the final day is not reached.
            for (; firstDate <= lastDate; firstDate = firstDate.AddDays(1))
            {
                foreach (var revenueTypeId in filter.RevenueTypeIds)
                    saleReports.Add(CreateProductSaleReport(filter.ContractId, firstDate, revenueTypeId, filter.ContractLineId));
            }

            return saleReports;
        }

        /// <summary>
        /// Returns the stored report when one matches, so regenerating a period keeps existing
        /// reports; otherwise returns a new unsaved object.
        /// </summary>
        private ProductSaleReport CreateProductSaleReport(int contractId, DateTime date, int revenueTypeId, int contractLineId = 0)
        {
            ProductSaleReport saleReport = GetSaleReport(contractId, date, revenueTypeId, contractLineId);

            if (saleReport != null)
                return saleReport;

            // The new report gets only the date, the ContractOne source and the revenue type here;
            // other fields keep what CreateObject gives them.
            saleReport = DBContractOne.CreateObject<ProductSaleReport>();
            saleReport.SaleDate = date;
            saleReport.SourceEnum = ProductSaleReportSourceEnum.ContractOne;
            saleReport.RevenueTypeId = revenueTypeId;

            return saleReport;
        }

        /// <summary>
        /// Marks as Removed every report whose SaleDate is not in the list; matching is exact
        /// DateTime equality, so a differing time of day also counts as missing.
        /// </summary>
        private void SetStateRemove(List<ProductSaleReport> saleReports, List<DateTime> dates)
        {
            var saleReportsRemove = saleReports
               .Where(l => !dates.Any(d => d.Equals(l.SaleDate)))
               .ToList();

            saleReportsRemove.ForEach(l => l.StateRecord = eState.Removed);
        }

        /// <summary>
        /// Lists every day from firstDate to lastDate inclusive, keeping firstDate's time of day;
        /// an empty list results when firstDate is after lastDate.
        /// </summary>
        private List<DateTime> GetDates(DateTime firstDate, DateTime lastDate)
        {
            var dates = new List<DateTime>();

            for (; firstDate <= lastDate; firstDate = firstDate.AddDays(1))
            {
                dates.Add(firstDate);
            }

            return dates;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws, so only one message is
        /// reported at a time.
        /// </summary>
        public void ValidSaleReport(ProductSaleReportFilter filter, ProductSaleReportTypeEnum saleReportTypeEnum)
        {
            if (decimal.Zero.Equals(filter.ContractId))
                throw new Exception(LanguageExtension.i18n("Código do contrato não informado."));

            if (DateTime.MinValue.Equals(filter.PeriodInitial))
                throw new Exception(LanguageExtension.i18n("Período inicial não informado."));

            if (DateTime.MinValue.Equals(filter.PeriodFinal))
                throw new Exception(LanguageExtension.i18n("Período final não informado."));

            if (filter.PeriodInitial > filter.PeriodFinal)
                throw new Exception(LanguageExtension.i18n("Período inicial não pode ser maior que período final"));

            // Item-level reports require a contract line; other report types accept a zero line
            // id.
            if (ProductSaleReportTypeEnum.Item.Equals(saleReportTypeEnum) && decimal.Zero.Equals(filter.ContractLineId))
                throw new Exception(LanguageExtension.i18n("Item/Linha do contrato não informado."));
        }

        /// <summary>
        /// Each report is reloaded and updated separately, so if one in the middle is not closed
        /// the earlier ones stay reactivated when the exception is thrown.
        /// </summary>
        public void Reactive(List<ProductSaleReport> saleReports)
        {
            foreach (var item in saleReports)
                Reactive(item.Id);
        }

        /// <summary>
        /// Only a Closed report can go back to Active; the report is reloaded by key, so changes on
        /// the caller's object are not used.
        /// </summary>
        public void Reactive(int saleReportId)
        {
            var saleReport = DBContractOne.GetByKey<ProductSaleReport>(saleReportId);

            if (!saleReport.IsClosed())
                throw new Exception(LanguageExtension.i18n("Não é possível reativar informativo de venda Nº [{0}]. Somente informativo encerrado pode ser reativado", saleReport.Id));

            saleReport.StatusEnum = ProductSaleReportStatusEnum.Active;
            saleReport.SetModifyState();
            saleReport.Update();
        }

        /// <summary>
        /// As with Reactive, reports before a failing one are already closed when the exception
        /// propagates.
        /// </summary>
        public void Close(List<ProductSaleReport> saleReports)
        {
            foreach (var item in saleReports)
                Close(item.Id);
        }

        /// <summary>
        /// Only an Active report can be closed.
        /// </summary>
        public void Close(int saleReportId)
        {
            var saleReport = DBContractOne.GetByKey<ProductSaleReport>(saleReportId);

            if (!saleReport.IsActive())
                throw new Exception(LanguageExtension.i18n("Não é possível encerrar informativo de venda Nº [{0}]. Somente informativo ativo pode ser encerrado", saleReport.Id));

            saleReport.StatusEnum = ProductSaleReportStatusEnum.Closed;
            saleReport.SetModifyState();
            saleReport.Update();
        }

        public void Close(List<MeasurementLineSaleReport> msrLineSaleReports)
        {
            foreach (var item in msrLineSaleReports)
                Close(item);
        }

        /// <summary>
        /// Undoes Provisione: clears the measurement links and returns the report to Closed. A
        /// report that is not Provisioned is skipped silently instead of throwing.
        /// </summary>
        public void Close(MeasurementLineSaleReport msrLineSaleReport)
        {
            var saleReport = DBContractOne.GetByKey<ProductSaleReport>(msrLineSaleReport.SaleReportId);

            if (!saleReport.IsProvisioned())
                return;

            saleReport.MeasurementId = 0;
            saleReport.MeasurementLineId = 0;
            saleReport.StatusEnum = ProductSaleReportStatusEnum.Closed;
            saleReport.SetModifyState();
            saleReport.Update();
        }

        public void Provisione(MeasurementLine measurementLine)
        {
            foreach (var saleReport in measurementLine.SaleReports)
                Provisione(saleReport.SaleReportId, measurementLine);
        }

        /// <summary>
        /// Moves a Closed report to Provisioned and records the measurement and measurement line it
        /// belongs to.
        /// </summary>
        public void Provisione(int saleReportId, MeasurementLine measurementLine)
        {
            var saleReport = DBContractOne.GetByKey<ProductSaleReport>(saleReportId);
            // Auto logging is turned off on this object before the update, unlike the other status
            // changes in this class.
            saleReport.SetAutoLog(false);

            if (!saleReport.IsClosed())
                throw new Exception(LanguageExtension.i18n("Não é possível alterar status de informativo de venda Nº [{0}] para provisionado. Somente informativo encerrado pode ser provisionado.", saleReport.Id));

            saleReport.MeasurementId = measurementLine.MeasurementId;
            saleReport.MeasurementLineId = measurementLine.Id;
            saleReport.StatusEnum = ProductSaleReportStatusEnum.Provisioned;
            saleReport.SetModifyState();
            saleReport.Update();
        }

        /// <summary>
        /// Only reports with the ContractOne source are written; reports in any state other than
        /// New, Modified or Removed are ignored. Adds run before updates and updates before
        /// removals.
        /// </summary>
        public void Save(IList<ProductSaleReport> saleReports)
        {
            var saleReportFiltered = saleReports.Where(c => c.IsSourceContractOne());

            var saleReportAdds = saleReportFiltered.Where(c => eState.New.Equals(c.StateRecord)).ToList();
            var saleReportUpdates = saleReportFiltered.Where(c => eState.Modified.Equals(c.StateRecord)).ToList();
            var saleReportRemoves = saleReportFiltered.Where(c => eState.Removed.Equals(c.StateRecord)).ToList();

            Add(saleReportAdds);
            Update(saleReportUpdates);
            Remove(saleReportRemoves);
        }

        public void Add(IList<ProductSaleReport> saleReports)
        {
            foreach (var item in saleReports)
                AddSaleReport(item);
        }

        /// <summary>
        /// Rejects a report that duplicates a stored one for the same contract, date and revenue
        /// type (and line when set), then adds it and marks it Saved.
        /// </summary>
        public void AddSaleReport(ProductSaleReport saleReport)
        {
            int contractId = saleReport.ContractId;
            DateTime date = saleReport.SaleDate;
            var existSaleReport = ExistSaleReport(contractId, date, saleReport.RevenueTypeId, saleReport.ContractLineId);

            // A ControlShop report is also rejected when any report with that source already
            // exists for the contract and date. Save passes only ContractOne reports, so this
            // branch applies only when AddSaleReport or Add is called directly.
            if (!existSaleReport && saleReport.IsSourceControlShop())
                existSaleReport = ExistSaleReport(contractId, date, saleReport.SourceEnum);

            if (existSaleReport)
                throw new Exception(GetMessageToAddOrUpdate(saleReport, LanguageExtension.i18n("adicionar")));

            saleReport.Add();
            saleReport.StateRecord = eState.Saved;
        }

        public void Update(IList<ProductSaleReport> saleReports)
        {
            foreach (var item in saleReports)
                UpdateSaleReport(item);
        }

        /// <summary>
        /// The stored record must be Active before any duplicate check; the duplicate checks then
        /// exclude this report's own id.
        /// </summary>
        public void UpdateSaleReport(ProductSaleReport saleReport)
        {
            bool statusActive = IsStatus(saleReport.Id, ProductSaleReportStatusEnum.Active);

            if (!statusActive)
                throw new Exception(GetMessageByActiveStatus(saleReport, LanguageExtension.i18n("atualizar")));

            int id = saleReport.Id;
            int contractId = saleReport.ContractId;
            DateTime date = saleReport.SaleDate;
            var existSaleReport = ExistSaleReport(id, contractId, date, saleReport.RevenueTypeId, saleReport.ContractLineId);

            if (!existSaleReport && saleReport.IsSourceControlShop())
                existSaleReport = ExistSaleReport(id, contractId, date, saleReport.SourceEnum);

            if (existSaleReport)
                throw new Exception(GetMessageToAddOrUpdate(saleReport, LanguageExtension.i18n("atualizar")));

            saleReport.Update();
            saleReport.StateRecord = eState.Saved;
        }

        /// <summary>
        /// Every report is checked before anything is written, so one inactive report stops the
        /// whole batch and nothing reaches SaveLines. The objects keep the record state set by the
        /// caller; from Save they arrive as Removed.
        /// </summary>
        public void Remove(IList<ProductSaleReport> saleReports)
        {
            var saleReportRemoves = new List<ProductSaleReport>();

            foreach (ProductSaleReport saleReport in saleReports)
            {
                bool statusActive = IsStatus(saleReport.Id, ProductSaleReportStatusEnum.Active);

                if (!statusActive)
                    throw new Exception(LanguageExtension.i18n("Não é possível remover informativo de venda com data [{0}]. Informativo não está ativo.", $"{saleReport.SaleDate:dd-MM-yyyy}"));

                saleReportRemoves.Add(saleReport);
            }

            DBContractOne.SaveLines(saleReportRemoves);
        }

        /// <summary>
        /// Single-report removal applies the same Active check, then sets the Removed state itself
        /// before calling Remove.
        /// </summary>
        public void Remove(ProductSaleReport saleReport)
        {
            bool statusActive = IsStatus(saleReport.Id, ProductSaleReportStatusEnum.Active);

            if (!statusActive)
                throw new Exception(LanguageExtension.i18n("Não é possível remover informativo de venda com data [{0}]. Informativo não está ativo.", $"{saleReport.SaleDate:dd-MM-yyyy}"));

            saleReport.StateRecord = eState.Removed;
            saleReport.Remove();
        }

        /// <summary>
        /// Builds a two-line message: the failed action (itself already localized by the caller)
        /// followed by the date of the existing report, formatted dd-MM-yyyy.
        /// </summary>
        private string GetMessageToAddOrUpdate(ProductSaleReport saleReport, string processDesc)
        {
            var sbMessage = LanguageExtension.i18n("Não foi possível {0} inf. d venda.{1}", processDesc, Environment.NewLine);
            sbMessage += LanguageExtension.i18n("Já existe informativo de venda cadastrado para a data [{0}]", $"{saleReport.SaleDate:dd-MM-yyyy}");

            return sbMessage;
        }

        /// <summary>
        /// The action text and the report's date, formatted dd-MM-yyyy, fill the two placeholders
        /// of the localized message.
        /// </summary>
        private string GetMessageByActiveStatus(ProductSaleReport saleReport, string processDesc)
        {
            return LanguageExtension.i18n("Não foi possível {0} informativo de venda com data [{1}]. Informativo não está ativo.", processDesc, $"{saleReport.SaleDate:dd-MM-yyyy}");
        }
    }
}
