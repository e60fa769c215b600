/*
 * Reads and writes beneficiary provision order records through the DBContractOne query layer.
 * GetProvisionOrders builds one joined query over orders (T0), provisions (T1), contracts (T2) and
 * company sources (T3). It renames columns by alias so each row fills a
 * BeneficiaryProvisionDocMarketing object, and two private helpers add constant placeholder
 * columns for data no joined table supplies. It then applies the IProvisionFilter values and sorts
 * by provision Id, highest first. The remaining methods fetch orders by key, by invoice id or by
 * provision id, and they persist an order and then reset its StateRecord to NONE.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Settings;
using Obberel.DI;
using System;
using System.Collections.Generic;

namespace ContractOne.Infra.Provisions
{
    /// <summary>
    /// Holds no fields, so calls share no state: every method creates its own adapter objects and
    /// query from DBContractOne.CreateObject.
    /// </summary>
    public class BeneficiaryProvisionOrderRepository : IBeneficiaryProvisionOrderRepository
    {

        /// <summary>
        /// Reads filters and dateType without null checks, and calls dateType.ToString(), so both
        /// must be non-null. Each optional filter is skipped when it holds its empty value: zero, a
        /// null or empty string, or DateTime.MinValue. The contract-type, order-status and
        /// provision-status conditions are always added.
        /// </summary>
        public List<BeneficiaryProvisionDocMarketing> GetProvisionOrders(IProvisionFilter filters, string dateType)
        {
            // viewModel is both the target type for FillCollection and the source of the computed
            // and placeholder columns. The other four objects describe the joined tables.
            var viewModel = DBContractOne.CreateObject<BeneficiaryProvisionDocMarketing>();
            var beneficiaryProvisionOrder = DBContractOne.CreateObject<BeneficiaryProvisionOrder>();
            var beneficiaryProvision = DBContractOne.CreateObject<DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision>();
            var contract = DBContractOne.CreateObject<Contract>();
            var companySource = DBContractOne.CreateObject<CompanySource>();

            // The aliases T0 to T3 name the tables in the generated SQL. The raw expression added
            // to query.Fields for DocTotal depends on query.Alias being T0.
            TableQuery query = new TableQuery(beneficiaryProvisionOrder, false, "T0");
            TableQuery beneficiaryQuery = new TableQuery(beneficiaryProvision, false, "T1");
            TableQuery contractQuery = new TableQuery(contract, false, "T2");
            TableQuery companySourceQuery = new TableQuery(companySource, false, "T3");

            // The alias renames each provision column to the matching
            // BeneficiaryProvisionDocMarketing field, so the filled objects receive the values
            // under those names. Provision, contract and company source columns that are added
            // later without an alias keep their own column names.
            beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.Id].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionId;
            beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.ContractId].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractId;
            beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.DueDate].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionDueDate;
            beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.DocTotal].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionDocTotal;
            beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.Status].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionStatus;


            // The order's own Id, card, date, entry, status and total columns are renamed to the
            // BeneficiaryProvisionOrder-prefixed view fields. This lets them sit beside the
            // provision columns without name clashes.
            beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.Id].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderId;
            beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.CardCode].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardCode;
            beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.CardName].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardName;
            beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.DateAdd].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDateAdd;
            beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.DocEntry].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocEntry;
            beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.Status].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocStatus;
            beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.DocTotal].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocTotal;

            contract.Collumns[Contract.FieldsName.AlternateNumber].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractAlternateNumber;
            contract.Collumns[Contract.FieldsName.ClassificationId].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractClassificationId;
            contract.Collumns[Contract.FieldsName.ProjectId].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractProjectId;
            contract.Collumns[Contract.FieldsName.PaymentMethod].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractPaymentMethod;
            contract.Collumns[Contract.FieldsName.GroupNum].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractGroupNum;

            // Adds a computed column that fills the view's DocTotal from a raw SQL expression
            // rather than a table column. With alias T0 the expression is T0."DocTotal". The
            // order's DocTotal is also selected again below under the alias
            // BeneficiaryProvisionOrderDocTotal.
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.DocTotal]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = $"{query.Alias}.\"{BeneficiaryProvisionOrder.FieldsName.DocTotal}\"" });

            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.Id]);
            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.ContractId]);

            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.ClassificationProvisionType]);
            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.MeasurementId]);
            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.CompanyId]);
            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.ReferenceDateInitial]);
            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.ReferenceDateFinal]);
            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.DueDate]);
            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.DocTotal]);
            query.Fields.Add(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.Status]);

            query.Fields.Add(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.Id]);
            query.Fields.Add(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.CardCode]);
            query.Fields.Add(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.CardName]);
            query.Fields.Add(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.DateAdd]);
            query.Fields.Add(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.DocEntry]);
            query.Fields.Add(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.Status]);
            query.Fields.Add(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.DocTotal]);

            query.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            query.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            query.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            query.Fields.Add(contract.Collumns[Contract.FieldsName.GroupNum]);

            query.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
            query.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceName]);

            // These helpers append constant-valued columns to the same query, so the select list
            // also covers the view's invoice, contact and bank fields.
            AddInvoiceFields(query, viewModel);
            AddBeneficiaryFields(query, viewModel);

            // Links each order to its provision through order.BeneficiaryProvisionId =
            // provision.Id. The two joins that follow use provision columns (ContractId,
            // CompanyId) in their conditions, so they are added after this one.
            query.Joins.Add(new Join(beneficiaryQuery, new WhereCollection(new QueryParam(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.BeneficiaryProvisionId])
            {
                Value1Column = new QueryParam(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.Id])
            })));

            query.Joins.Add(new Join(contractQuery, new WhereCollection(new QueryParam(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.ContractId])
            {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
            })));

            query.Joins.Add(new Join(companySourceQuery, new WhereCollection(new QueryParam(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.CompanyId])
            {
                Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
            })));

            // Only contracts whose type is ContractTypeEnum.PAY are returned, whatever the filters
            // hold.
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.PAY));
            if (!decimal.Zero.Equals(filters.ClassificationId))
                query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            // A null or empty PaymentMethodCode, ProjectId or CardCode leaves that column
            // unfiltered.
            if (!String.IsNullOrEmpty(filters.PaymentMethodCode))
                query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            if (!string.IsNullOrEmpty(filters.ProjectId))
                query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equal, filters.ProjectId));

            if (!decimal.Zero.Equals(filters.BplId))
                query.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));

            if (!String.IsNullOrEmpty(filters.CardCode))
                query.Where.Add(new QueryParam(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.CardCode], filters.CardCode));

            // Only orders with status CONFIRMADO are included.
            query.Where.Add(new QueryParam(beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.Status], BeneficiaryProvisionDocStatusEnum.CONFIRMADO));

            // Both provision-status conditions sit in their own collection, added to query.Wheres.
            // The second condition has an OR relationship to the first, so a provision matches
            // when it is either CLOSED or PARTIALY_CLOSED.
            var where = new WhereCollection();
            where.Add(new QueryParam(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.Status], BeneficiaryProvisionStatusEnum.CLOSED));
            where.Add(new QueryParam(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.Status], BeneficiaryProvisionStatusEnum.PARTIALY_CLOSED) { Relationship = eRelationship.OR });
            query.Wheres.Add(where);

            // A ContractId of zero or less adds no contract restriction.
            if (filters.ContractId > decimal.Zero)
                query.Where.Add(new QueryParam(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.ContractId], filters.ContractId));

            // dateType is compared by name with DateType.DUE_DATE. A match puts the date range on
            // the order's DateAdd column, and any other value, including an empty string, puts it
            // on the provision's DueDate column.
            var column = DateType.DUE_DATE.ToString().Equals(dateType.ToString())
                ? beneficiaryProvisionOrder.Collumns[BeneficiaryProvisionOrder.FieldsName.DateAdd]
                : beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.DueDate];

            // DateTime.MinValue marks an unset bound, so at most one of these three conditions
            // applies, and none applies when both bounds are unset. The end bound is moved to
            // 23:59:59 of its own day. For example, an EndDate at midnight still admits rows
            // stamped during that afternoon, which a plain midnight bound would exclude.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                query.Where.Add(new QueryParam(column, eCondition.Between, filters.StartDate, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                query.Where.Add(new QueryParam(column, eCondition.MajorEqual, filters.StartDate));

            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                query.Where.Add(new QueryParam(column, eCondition.MinorEqual, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            // Sorts by provision Id in descending order, so higher provision ids come first.
            query.OrderBy.Add(new OrderBy(new QueryParam(beneficiaryProvision.Collumns[DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvision.FieldsName.Id]), eOrder.Descending));

            // Runs the assembled query and reads the result rows into
            // BeneficiaryProvisionDocMarketing objects, using the aliased column names.
            return viewModel.FillCollection<BeneficiaryProvisionDocMarketing>(query);
        }

        /// <summary>
        /// Fills every invoice-related view field with a fixed SQL literal: zero for ids, entries,
        /// status and totals, an empty string for card code and name, and the current date for the
        /// add date. Each field is marked NOT_TABLE_FIELD, so its Value is written into the select
        /// list as an expression rather than read from a table.
        /// </summary>
        private void AddInvoiceFields(TableQuery query, TableAdapter viewModel)
        {
            // Chooses the current-date expression by database: on HANA a subquery on DUMMY,
            // otherwise the GetDate() function.
            var currentDate = SqlFormat.IsHana() ? "(SELECT CURRENT_DATE FROM DUMMY)" : "GetDate()";
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceId]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = decimal.Zero });
            // The value "''" is a quoted SQL empty-string literal, so the column comes back as an
            // empty string rather than NULL.
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardCode]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = "''" });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardName]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = "''" });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDateAdd]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = currentDate });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocEntry]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = decimal.Zero });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocStatus]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = 0 });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocTotal]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = decimal.Zero });
        }

        /// <summary>
        /// Fills the contact person and bank fields with constants in the same way: zero for the
        /// numeric codes and entries, an empty SQL string for the names, codes, account and branch.
        /// This keeps every view field present in the select list even though no joined table
        /// provides these values.
        /// </summary>
        private void AddBeneficiaryFields(TableQuery query, TableAdapter viewModel)
        {
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.CntctPrsnCode]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = decimal.Zero });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.CntctPrsnName]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = "''" });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankAbsEntry]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = decimal.Zero });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankCode]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = "''" });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankAccount]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = "''" });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankAccountName]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = "''" });
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankBranch]) { FieldType = eFieldType.NOT_TABLE_FIELD, Value = "''" });
        }

        /// <summary>
        /// Returns every order whose BeneficiaryProvisionInvoiceId equals the argument. Several
        /// orders can share one invoice id, so the result is a list.
        /// </summary>
        public List<BeneficiaryProvisionOrder> GetByProvisionInvoiceId(int provisionInvoiceId)
        {
            var viewModel = DBContractOne.CreateObject<BeneficiaryProvisionOrder>();
            TableQuery query = new TableQuery(viewModel, false);

            query.Where.Add(new QueryParam(viewModel.Collumns[BeneficiaryProvisionOrder.FieldsName.BeneficiaryProvisionInvoiceId], provisionInvoiceId));

            return viewModel.FillCollection<BeneficiaryProvisionOrder>(query);
        }

        /// <summary>
        /// Loads a single order by primary key. The second argument is a descriptive label passed
        /// to GetByKey along with the id.
        /// </summary>
        public BeneficiaryProvisionOrder Get(int id)
        {
            return DBContractOne.GetByKey<BeneficiaryProvisionOrder>(id, "nota da distribuição");
        }

        /// <summary>
        /// Returns every order linked to the given provision id, so one provision can yield several
        /// orders.
        /// </summary>
        public List<BeneficiaryProvisionOrder> GetByBeneficiaryProvisionId(int beneficiaryProvisionId)
        {
            var viewModel = DBContractOne.CreateObject<BeneficiaryProvisionOrder>();
            TableQuery query = new TableQuery(viewModel, false);

            query.Where.Add(new QueryParam(viewModel.Collumns[BeneficiaryProvisionOrder.FieldsName.BeneficiaryProvisionId], beneficiaryProvisionId));

            return viewModel.FillCollection<BeneficiaryProvisionOrder>(query);
        }

        /// <summary>
        /// Inserts the order through the entity's own Add method, then sets StateRecord to NONE so
        /// the object no longer shows a pending change. If Add throws, the state reset is skipped.
        /// </summary>
        public void Add(BeneficiaryProvisionOrder beneficiaryProvisionOrder)
        {
            beneficiaryProvisionOrder.Add();
            beneficiaryProvisionOrder.StateRecord = eState.NONE;
        }

        /// <summary>
        /// Saves changes through the entity's own Update method, then clears StateRecord to NONE in
        /// the same way as Add. If Update throws, the state keeps its previous value.
        /// </summary>
        public void Update(BeneficiaryProvisionOrder beneficiaryProvisionOrder)
        {
            beneficiaryProvisionOrder.Update();
            beneficiaryProvisionOrder.StateRecord = eState.NONE;
        }
    }
}
