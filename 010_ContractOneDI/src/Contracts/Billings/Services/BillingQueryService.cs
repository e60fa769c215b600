/*
 * Builds the database queries behind the billing screens: open installments that may be billed,
 * stored billings with their invoice data, return billings, measurement apportionments,
 * measurements and participation contract lines. Each method creates its entity objects (through
 * DBContractOne, or with the company database name for the business partner, document and line
 * tables), wraps them in aliased TableQuery objects, and adds fields, joins, conditions and
 * ordering. Some methods return the TableQuery for the caller to run; others run it with GetData
 * and FillCollection. A second pass (the GetNew... helpers) then matches DataTable rows to
 * entities by Id and copies in the joined columns, relying on the column aliases set while
 * building the query.
 */
using ContractOne.Common.Sbo;
using ContractOne.Common.Verifications;

using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.SalesPersons;
using Obberel.Framework;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using Installment = ContractOne.DI.Contracts.Billings.Domain.Installment;


namespace ContractOne.DI.Contracts.Billings.Services {

    /// <summary>
    /// Holds no state: every member is static and creates its own entity objects on each call. The
    /// alias changes made on representative and invoice columns therefore apply only to objects
    /// created within that same call.
    /// </summary>
    public class BillingQueryService {
        /// <summary>
        /// Column alias under which the main representative's CardCode is selected. GetNewBilling,
        /// GetNewMeasurementApportionments and GetNewInstallments read the row by this same name,
        /// so a change here must be matched in both the query and the reader.
        /// </summary>
        private const string RepresentativeCardCode = "RepresentativeCardCode";
        /// <summary>
        /// Companion alias for the main representative's CardName, read back by the same GetNew...
        /// helpers as the CardCode alias above.
        /// </summary>
        private const string RepresentativeCardName = "RepresentativeCardName";
        /// <summary>
        /// Alias given to the invoice's DocTotal so it reaches the DataTable under its own name;
        /// GetNewBilling reads it by this alias into InvoiceDocTotal.
        /// </summary>
        private const string InvoiceDocTotalAlias = "InvoiceDocTotal";
        /// <summary>
        /// Raw name of the invoice header's update-date column, which is selected through a
        /// hand-built TableAdapterField rather than a predefined Document column.
        /// </summary>
        private const string DocumentUpdateDateColumn = "UpdateDate";
        /// <summary>
        /// Alias of that update-date column in the result; GetCancellationDate falls back to it
        /// when a canceled document has no CancelDate.
        /// </summary>
        private const string DocumentUpdateDateAlias = "DocumentUpdateDate";

        /// <summary>
        /// Returns a date only for a canceled document row and null otherwise. It checks that each
        /// column exists because it receives rows from differently shaped queries: the
        /// GetBillingByFilter table and the QueryInvoicesByDocEntries table.
        /// </summary>
        private static DateTime? GetCancellationDate(DataRow row) {
            // When the CANCELED column is absent, isCanceled becomes null. Null never equals the
            // yes string, so such rows count as not canceled and return null.
            var isCanceled = row.Table.Columns.Contains(Document.FieldsName.CANCELED)
                ? row.Field<string>(Document.FieldsName.CANCELED)
                : null;

            // The canceled flag is compared case-insensitively against the yes string that
            // YesNoClass produces for eYesNo.Yes. Any other value, including null or empty, means
            // the document is not canceled.
            if (!string.Equals(isCanceled, YesNoClass.ToYesNoString(eYesNo.Yes), StringComparison.OrdinalIgnoreCase))
                return null;

            // The explicit CancelDate wins whenever the column exists and holds a value.
            if (row.Table.Columns.Contains(Document.FieldsName.CancelDate) && !row.IsNull(Document.FieldsName.CancelDate))
                return row.Field<DateTime?>(Document.FieldsName.CancelDate);

            // Falls back to the update-date alias. Only queries that added the DocumentUpdateDate
            // field, as GetBillingByFilter and QueryInvoicesByDocEntries do, can supply it.
            if (row.Table.Columns.Contains(DocumentUpdateDateAlias) && !row.IsNull(DocumentUpdateDateAlias))
                return row.Field<DateTime?>(DocumentUpdateDateAlias);

            // A canceled row with neither date available yields null. Callers such as
            // GetNewBilling then leave CancellationDate untouched.
            return null;
        }


        /// <summary>
        /// Builds, without running, the query for open installments that may be billed, with
        /// contract, main representative, sales person, business partner and classification data.
        /// The contract TableQuery, the same instance joined as T1, is handed back through the ref
        /// parameter. dateType must be the name of an installment column, since it indexes
        /// installment.Collumns in the date conditions.
        /// </summary>
        public static TableQuery GetInstallmentsToAllowViewModel(BillingFilters filters, string dateType, string companyDb, ref TableQuery tableQueryContract) {
            // Runs before any date is copied into a condition, so whatever SetHourInDate does to
            // the filters object shows up in the StartDate and EndDate values used below.
            filters.SetHourInDate();

            var installment = DBContractOne.CreateObject<Installment>();
            var contract = DBContractOne.CreateObject<Contract>();
            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var salesPerson = new SalesPerson(companyDb);
            var businessPartner = new BusinessPartner(companyDb);
            var classification = DBContractOne.CreateObject<Classification>();

            // The installment table is the root (T0). Every join and condition below refers to the
            // joined tables through the aliases T1 to T6, and the computed DateCompetence field
            // builds its SQL from this query's alias.
            var installmentQuery = new TableQuery(installment, true, "T0");
            tableQueryContract = new TableQuery(contract, false, "T1");
            var contractRepresentativeQuery = new TableQuery(contractRepresentative, false, "T2");
            var contractLineQuery = new TableQuery(contractLine, false, "T3");
            var salesPersonQuery = new TableQuery(salesPerson, false, "T4");
            var businessPartnerQuery = new TableQuery(businessPartner, false, "T5");
            var classificationQuery = new TableQuery(classification, false, "T6");

            // These aliases come from InstallmentToAllowViewModel.ModelFieldsName rather than the
            // private constants, so the returned columns carry the names that view model expects.
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode].Alias = InstallmentToAllowViewModel.ModelFieldsName.RepresentativeCardCode;
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName].Alias = InstallmentToAllowViewModel.ModelFieldsName.RepresentativeCardName;

            // The selected columns come from joined tables; any table with no match in a left join
            // contributes nulls to these columns.
            installmentQuery.Fields.Add(salesPerson.Collumns[SalesPerson.FieldsName.SlpCode]);
            installmentQuery.Fields.Add(salesPerson.Collumns[SalesPerson.FieldsName.SlpName]);
            installmentQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode]);
            installmentQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName]);
            installmentQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            installmentQuery.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            installmentQuery.Fields.Add(contract.Collumns[Contract.FieldsName.DateStart]);
            installmentQuery.Fields.Add(contract.Collumns[Contract.FieldsName.DateEnd]);
            installmentQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            installmentQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.State1]);
            // Adds the business partner's ReleaseInstallment user field, bound to the T5 alias of
            // the business partner join defined below.
            installmentQuery.Fields.Add(GetReleaseInstallmentUserField(businessPartnerQuery.Alias));
            installmentQuery.Fields.Add(classification.Collumns[Classification.FieldsName.NotCreateSalesOrder]);
            // DateCompetence is computed rather than read. Its value is the raw SQL text
            // T0."<DateBilling column>", so each row's competence date is the installment's
            // billing date. The quotes are embedded because the string is emitted into the SQL as
            // written.
            installmentQuery.Fields.Add(new TableAdapterField(
                Installment.FieldsName.DateCompetence,
                Installment.FieldsDescription.DateCompetence,
                DbType.DateTime
            ) {
                FieldType = eFieldType.Computed,
                Value = installmentQuery.Alias + ".\"" + Installment.FieldsName.DateBilling + "\""
            });
            // Joins the contract on Contract.Id = Installment.ContractId. No relationship is set,
            // so the join keeps the Join default, and T1 must exist before the later joins that
            // reference contract columns.
            installmentQuery.Joins.Add(new Join(tableQueryContract, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(installment.Collumns[Installment.FieldsName.ContractId])
            })));
            // The Main = 1 test sits inside the left join's ON condition, not in the WHERE. An
            // installment whose contract has no main representative keeps its row with null
            // representative columns; moving the test to the WHERE would drop such installments.
            installmentQuery.Joins.Add(new Join(contractRepresentativeQuery, new WhereCollection() {
                new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId]) },
                new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.Equals, 1)
            }) { RelationShip = eJoinRelationShip.LeftJoin });
            installmentQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            // Joins the contract line by Installment.ContractLineId. Its ByParticipation and
            // AutomaticBilling columns are needed by the conditions below.
            installmentQuery.Joins.Add(new Join(contractLineQuery, new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id]) {
                Value1Column = new QueryParam(installment.Collumns[Installment.FieldsName.ContractLineId])
            })));
            // The sales person is matched on the contract's SlpCode and made a left join on the
            // next line, so contracts without a sales person still return their installments.
            installmentQuery.Joins.Add(new Join(salesPersonQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.SlpCode]) {
                Value1Column = new QueryParam(salesPerson.Collumns[SalesPerson.FieldsName.SlpCode])
            })));
            installmentQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            // A left join on the contract's CardCode supplies State1 and the ReleaseInstallment
            // user field; both are null when the partner is not found.
            installmentQuery.Joins.Add(new Join(businessPartnerQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]) {
                Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            })) { RelationShip = eJoinRelationShip.LeftJoin });
            // The classification join has no relationship set. Its TypeId, NotCreateSalesOrder and
            // AllowBillingByC1 columns feed the fields and conditions below.
            installmentQuery.Joins.Add(new Join(classificationQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId]) {
                Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id])
            })));

            // Contract type and status are always constrained to the filter values, even when
            // those are defaults, unlike the optional filters further down.
            installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equals, filters.ContractType));
            installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.Equals, filters.ContractStatus));
            // Installments billed by measurement are excluded, only Open installments are kept,
            // and classifications of the Condominium type are excluded.
            installmentQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.BillingTypeId], eCondition.NotIn, BillingTypeEnum.Measurement));
            installmentQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.InstallmentStatusId], eCondition.Equals, InstallmentStatusEnum.Open));
            installmentQuery.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], eCondition.NotIn, ClassificationTypeEnum.Condominium));
            // A separate condition group, ByParticipation = false OR ByParticipation IS NULL,
            // treats a line with no flag as not billed by participation. Lines with the flag set
            // are left to GetContractLines, which requires true.
            installmentQuery.Wheres.Add(new WhereCollection {
                new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ByParticipation], eCondition.Equals, false),
                new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ByParticipation], eCondition.IsNull)
                {
                    Relationship = eRelationship.Or
                }
            });

            // Each optional filter is applied only when set: ids above zero and non-empty strings;
            // zero or empty adds nothing.
            if (filters.CompanyId > 0) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            if (!string.IsNullOrEmpty(filters.ProjectId)) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equals, filters.ProjectId));
            // The three date branches are mutually exclusive. With both dates set the condition is
            // BETWEEN; with only StartDate it is >= StartDate; with only EndDate it is <= EndDate;
            // with both equal to DateTime.MinValue there is no date condition. Example: StartDate
            // 2000-01-01 and EndDate MinValue gives dateType >= 2000-01-01.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) installmentQuery.Where.Add(new QueryParam(installment.Collumns[dateType], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) installmentQuery.Where.Add(new QueryParam(installment.Collumns[dateType], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) installmentQuery.Where.Add(new QueryParam(installment.Collumns[dateType], eCondition.LessEqual, filters.EndDate));
            if (filters.ContractId > 0) installmentQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.ContractId], filters.ContractId));
            // The representative filter compares against the main representative's CardCode from
            // the left join, so it also drops installments whose contract has no main
            // representative.
            if (!string.IsNullOrEmpty(filters.Representative)) installmentQuery.Where.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative));
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode)) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));
            // ClassificationId is compared to the decimal 0m, so a zero id means no classification
            // filter.
            if (!0m.Equals(filters.ClassificationId)) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
            // The automatic-billing option narrows the result to installments of the Installment
            // billing type, on contract lines marked AutomaticBilling, under classifications with
            // AllowBillingByC1.
            if (filters.OnlyAutomaticInstallmentBilling) {
                installmentQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.BillingTypeId], eCondition.Equals, BillingTypeEnum.Installment));
                installmentQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.AutomaticBilling], eCondition.Equals, true));
                installmentQuery.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.AllowBillingByC1], eCondition.Equals, true));
            }

            // Rows are ordered by installment Id and then by Sequence.
            installmentQuery.OrderBy.Add(new OrderBy(new QueryParam(installment.Collumns[Installment.FieldsName.Id])));
            installmentQuery.OrderBy.Add(new OrderBy(new QueryParam(installment.Collumns[Installment.FieldsName.Sequence])));
            return installmentQuery;
        }


        /// <summary>
        /// Runs a query over return billings joined to their contract for AlternateNumber. Only
        /// ContractId and a closed date range are applied as filters. dateType names a return
        /// billing column.
        /// </summary>
        public static List<ReturnBilling> GetReturnBillingByFilter(BillingFilters filters, string dateType) {
            filters.SetHourInDate();
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var contract = DBContractOne.CreateObject<Contract>();
            var returnBilling = DBContractOne.CreateObject<ReturnBilling>();

            // Return billing is the root table (T0); the contract is joined as T1 on Contract.Id =
            // ReturnBilling.ContractId.
            var returnBillingTableQuery = new TableQuery(returnBilling, true, "T0");
            var contractQuery = new TableQuery(contract, false, "T1");

            returnBillingTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            returnBillingTableQuery.Joins.Add(new Join(contractQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(returnBilling.Collumns[ReturnBilling.FieldsName.ContractId])
            })));
            if (filters.ContractId > 0) returnBillingTableQuery.Where.Add(new QueryParam(returnBilling.Collumns[ReturnBilling.FieldsName.ContractId], filters.ContractId));
            // Unlike the other queries, a date range is applied here only when both dates are set.
            // A StartDate or EndDate given alone adds no date condition.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) returnBillingTableQuery.Where.Add(new QueryParam(returnBilling.Collumns[dateType.ToString()], eCondition.Between, filters.StartDate, filters.EndDate));

            // The DataTable keeps the joined AlternateNumber column. FillCollection builds the
            // entities from the same rows, and GetNewReturnBilling copies the contract column onto
            // them.
            DataTable dataTable = returnBilling.GetData(returnBillingTableQuery);
            List<ReturnBilling> returnBillings = returnBilling.FillCollection<ReturnBilling>(dataTable.Rows);
            return GetNewReturnBilling(dataTable, returnBillings);
        }


        /// <summary>
        /// Copies AlternateNumber from each row to every entity with the same Id. The nested loop
        /// costs rows × entities comparisons, and a row whose Id is DBNull makes Field&lt;int&gt;
        /// throw.
        /// </summary>
        public static List<ReturnBilling> GetNewReturnBilling(DataTable dataTable, List<ReturnBilling> returnBillings) {
            foreach (DataRow dataRow in dataTable.Rows) {
                foreach (ReturnBilling billing in returnBillings) {
                    // Entities with no matching row keep their existing AlternateNumber.
                    if (!billing.Id.Equals(dataRow.Field<int>(ReturnBilling.FieldsName.Id))) continue;
                    billing.AlternateNumber = dataRow.Field<string>(ReturnBilling.FieldsName.AlternateNumber);
                }
            }
            // Returns the same list instance that was passed in, changed in place.
            return returnBillings;
        }


        /// <summary>
        /// Runs an installment query shaped like GetInstallmentsToAllowViewModel and returns the
        /// filled Installment list. It differs in that it uses the private representative aliases,
        /// selects fewer contract columns, has no computed DateCompetence or ReleaseInstallment
        /// field, and has no automatic-billing option.
        /// </summary>
        public static List<Installment> GetInstallmentsToAllow(BillingFilters filters, string dateType, string companyDb) {
            // SetHourInDate runs first so the date conditions use the values it leaves on the
            // filters.
            filters.SetHourInDate();

            var installment = DBContractOne.CreateObject<Installment>();
            var installmentQuery = new TableQuery(installment, true, "T0");

            var contract = DBContractOne.CreateObject<Contract>();
            var contractQuery = new TableQuery(contract, false, "T1");

            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            var contractRepresentativeQuery = new TableQuery(contractRepresentative, false, "T2");

            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var contractLineQuery = new TableQuery(contractLine, false, "T3");

            var salesPerson = new SalesPerson(companyDb);
            var salesPersonQuery = new TableQuery(salesPerson, false, "T4");

            var businessPartner = new BusinessPartner(companyDb);
            var businessPartnerQuery = new TableQuery(businessPartner, false, "T5");

            var classification = DBContractOne.CreateObject<Classification>();
            var classificationQuery = new TableQuery(classification, false, "T6");

            // The representative columns are renamed to the private alias constants before they
            // are added as fields, so the result exposes them under those names.
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode].Alias = RepresentativeCardCode;
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName].Alias = RepresentativeCardName;

            installmentQuery.Fields.Add(salesPerson.Collumns[SalesPerson.FieldsName.SlpCode]);
            installmentQuery.Fields.Add(salesPerson.Collumns[SalesPerson.FieldsName.SlpName]);
            installmentQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode]);
            installmentQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName]);
            installmentQuery.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            installmentQuery.Fields.Add(contract.Collumns[Contract.FieldsName.DateStart]);
            installmentQuery.Fields.Add(contract.Collumns[Contract.FieldsName.DateEnd]);
            installmentQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.State1]);

            // The join layout mirrors the view-model query: contract inner, main representative
            // left with Main = 1 in the ON clause, contract line, sales person left, business
            // partner left, classification.
            installmentQuery.Joins.Add(new Join(contractQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(installment.Collumns[Installment.FieldsName.ContractId])
            })));
            installmentQuery.Joins.Add(new Join(contractRepresentativeQuery, new WhereCollection() {
                new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId]) },
                new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.Equals, 1)
            }) { RelationShip = eJoinRelationShip.LeftJoin });
            installmentQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            installmentQuery.Joins.Add(new Join(contractLineQuery, new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id]) {
                Value1Column = new QueryParam(installment.Collumns[Installment.FieldsName.ContractLineId])
            })));
            installmentQuery.Joins.Add(new Join(salesPersonQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.SlpCode]) {
                Value1Column = new QueryParam(salesPerson.Collumns[SalesPerson.FieldsName.SlpCode])
            })));
            installmentQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            installmentQuery.Joins.Add(new Join(businessPartnerQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]) {
                Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            })) { RelationShip = eJoinRelationShip.LeftJoin });
            installmentQuery.Joins.Add(new Join(classificationQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId]) {
                Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id])
            })));

            installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equals, filters.ContractType));
            installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.Equals, filters.ContractStatus));
            installmentQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.BillingTypeId], eCondition.NotIn, BillingTypeEnum.Measurement));
            installmentQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.InstallmentStatusId], eCondition.Equals, InstallmentStatusEnum.Open));
            installmentQuery.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], eCondition.NotIn, ClassificationTypeEnum.Condominium));
            var participationWhere = new WhereCollection {
                new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ByParticipation], eCondition.Equals, false),
                new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ByParticipation], eCondition.IsNull)
            };
            // Relationship is set on the IS NULL parameter only, which links it to the preceding =
            // false test with OR. The group reads ByParticipation = false OR IS NULL, the same as
            // the initializer form in the view-model query.
            participationWhere.Last().Relationship = eRelationship.Or;
            installmentQuery.Wheres.Add(participationWhere);

            // The optional filters and the three-way date branch follow the same rules as in the
            // view-model query: zero, empty or MinValue values add nothing.
            if (filters.CompanyId > 0) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            if (!string.IsNullOrEmpty(filters.ProjectId)) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equals, filters.ProjectId));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) installmentQuery.Where.Add(new QueryParam(installment.Collumns[dateType], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) installmentQuery.Where.Add(new QueryParam(installment.Collumns[dateType], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) installmentQuery.Where.Add(new QueryParam(installment.Collumns[dateType], eCondition.LessEqual, filters.EndDate));
            if (filters.ContractId > 0) installmentQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.ContractId], filters.ContractId));
            if (!string.IsNullOrEmpty(filters.Representative)) installmentQuery.Where.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative));
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode)) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));
            if (!0m.Equals(filters.ClassificationId)) installmentQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            installmentQuery.OrderBy.Add(new OrderBy(new QueryParam(installment.Collumns[Installment.FieldsName.Id])));
            installmentQuery.OrderBy.Add(new OrderBy(new QueryParam(installment.Collumns[Installment.FieldsName.Sequence])));

            // The query runs once; FillCollection turns the returned rows into Installment
            // objects.
            DataTable dataTable = installment.GetData(installmentQuery);
            List<Installment> installments = installment.FillCollection<Installment>(dataTable.Rows);

            return installments;
        }

        /// <summary>
        /// Runs the billing query (billings joined to invoice, contract, billing lines, main
        /// representative, business partner and, optionally, company source) and enriches the
        /// result. For a single ContractId it also appends invoices reached through measurement
        /// sales orders and fills return dates from credit notes. dateType names a billing line
        /// column.
        /// </summary>
        public static List<Billing> GetBillingByFilter(BillingFilters filters, string dateType) {
            filters.SetHourInDate();
            // The company database name is needed to build the business partner and invoice
            // Document objects, which live in the company database.
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var billing = DBContractOne.CreateObject<Billing>();
            var billingTableQuery = new TableQuery(billing, true, "T0");

            var billingLine = DBContractOne.CreateObject<BillingLine>();
            var billingLineQuery = new TableQuery(billingLine, false, "T1");

            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            var contractRepresentativeQuery = new TableQuery(contractRepresentative, false, "T2");

            var contract = DBContractOne.CreateObject<Contract>();
            var contractQuery = new TableQuery(contract, false, "T3");

            var businessPartner = new BusinessPartner(companyDb);
            var businessPartnerQuery = new TableQuery(businessPartner, false, "T4");

            var companySource = DBContractOne.CreateObject<CompanySource>();
            var companySourceQuery = new TableQuery(companySource, false, "T5");

            var document = new Document(companyDb, eDocumentObjectType.oInvoices);
            var documentQuery = new TableQuery(document, false, "T6");

            // Renaming the invoice DocTotal lets GetNewBilling read the invoice amount apart from
            // the billing row's own columns.
            document.Collumns[Document.FieldsName.DocTotal].Alias = InvoiceDocTotalAlias;
            // Hand-built field for the invoice header's update date, bound to the T6 alias and
            // exposed as DocumentUpdateDate. GetCancellationDate uses it when CancelDate is empty.
            var documentUpdateDateField = new TableAdapterField(
                DocumentUpdateDateColumn,
                "Data de Atualização",
                DbType.DateTime
            ) { TableAlias = documentQuery.Alias, Alias = DocumentUpdateDateAlias };

            // The invoice's due date, total, canceled flag and cancel date are selected so
            // GetNewBilling and GetCancellationDate can read them from the DataTable.
            billingTableQuery.Fields.Add(document.Collumns[Document.FieldsName.DocDueDate]);
            billingTableQuery.Fields.Add(document.Collumns[Document.FieldsName.DocTotal]);
            billingTableQuery.Fields.Add(document.Collumns[Document.FieldsName.CANCELED]);
            billingTableQuery.Fields.Add(document.Collumns[Document.FieldsName.CancelDate]);
            billingTableQuery.Fields.Add(documentUpdateDateField);
            // The invoice is left-joined on DocEntry, so billings without a matching invoice stay
            // in the result with null invoice columns.
            billingTableQuery.Joins.Add(new Join(documentQuery, new WhereCollection(new QueryParam(billing.Collumns[Billing.FieldsName.DocEntry]) {
                Value1Column = new QueryParam(document.Collumns[Document.FieldsName.DocEntry])
            })) { RelationShip = eJoinRelationShip.LeftJoin });

            billingTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            billingTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            // Joins the contract on Billing.ContractId. Here T3 must precede the business partner
            // join, whose ON clause uses the contract's CardCode.
            billingTableQuery.Joins.Add(new Join(contractQuery, new WhereCollection(new QueryParam(billing.Collumns[Billing.FieldsName.ContractId]) {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
            })));
            // The ProjectId condition is added between the join and the relationship change.
            // Where.Add does not touch Joins, so Joins.Last() on the next line is still the
            // contract join.
            if (!string.IsNullOrEmpty(filters.ProjectId)) billingTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], filters.ProjectId));
            billingTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;

            // Distinct is on because the billing line join can return one row per line for the
            // same billing.
            billingTableQuery.Distinct = true;

            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode].Alias = RepresentativeCardCode;
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName].Alias = RepresentativeCardName;

            billingTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode]);
            billingTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName]);
            billingTableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.State1]);
            // Billing lines are left-joined on BillingId. The date conditions below test a billing
            // line column, so with a date filter only billings with a line in range are kept.
            billingTableQuery.Joins.Add(new Join(billingLineQuery, new WhereCollection(new QueryParam(billingLine.Collumns[BillingLine.FieldsName.BillingId]) {
                Value1Column = new QueryParam(billing.Collumns[Billing.FieldsName.Id])
            })) { RelationShip = eJoinRelationShip.LeftJoin });
            // The main representative is matched through Billing.ContractId with Main = 1 in the
            // ON clause; the next line makes it a left join so billings without one remain.
            billingTableQuery.Joins.Add(new Join(contractRepresentativeQuery, new WhereCollection() {
                new QueryParam(billing.Collumns[Billing.FieldsName.ContractId]) { Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId]) },
                new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.Equals, 1)
            }));
            billingTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            // The business partner is found by the contract's CardCode and left-joined, so State1
            // is null when either the contract or the partner is missing.
            billingTableQuery.Joins.Add(new Join(businessPartnerQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]) {
                Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            })) { RelationShip = eJoinRelationShip.LeftJoin });

            // BplId is cast to decimal and compared to 0m. A non-zero value adds the company
            // source join through the contract's CompanyId, with the default relationship, and
            // restricts BusinessPlaceId to BplId.
            if (!0m.Equals((decimal)filters.BplId)) {
                billingTableQuery.Joins.Add(new Join(companySourceQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
                })));
                billingTableQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            // CompanyId and CardCode are tested on the billing's own columns, not the contract's.
            if (filters.CompanyId > 0) billingTableQuery.Where.Add(new QueryParam(billing.Collumns[Billing.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) billingTableQuery.Where.Add(new QueryParam(billing.Collumns[Billing.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            // The date range uses the same three-way branch as elsewhere, but against
            // billingLine.Collumns[dateType].
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) billingTableQuery.Where.Add(new QueryParam(billingLine.Collumns[dateType.ToString()], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) billingTableQuery.Where.Add(new QueryParam(billingLine.Collumns[dateType.ToString()], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) billingTableQuery.Where.Add(new QueryParam(billingLine.Collumns[dateType.ToString()], eCondition.LessEqual, filters.EndDate));
            if (!string.IsNullOrEmpty(filters.Representative)) billingTableQuery.Where.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative));

            // The status condition goes into its own group, added only when BillingStatusEnum is
            // not None; the enum is compared as its int value.
            var billingWhere = new WhereCollection();
            if (filters.BillingStatusEnum != BillingStatusEnum.None) billingWhere.Add(new QueryParam(billing.Collumns[Billing.FieldsName.BillingStatusId], eCondition.Equals, (int)filters.BillingStatusEnum));

            // ContractId is matched on Billing.ContractId, whereas GetBillingDefaultngByFilter
            // matches it on the billing line.
            if (filters.ContractId > 0) billingTableQuery.Where.Add(new QueryParam(billing.Collumns[Billing.FieldsName.ContractId], filters.ContractId));
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode)) billingTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));
            if (!0m.Equals(filters.ClassificationId)) billingTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
            if (billingWhere.Count > 0) billingTableQuery.Wheres.Add(billingWhere);

            // The query orders by billing Id descending, but GetNewBilling reorders the final list
            // by DocEntry descending.
            billingTableQuery.OrderBy.Add(new OrderBy(new QueryParam(billing.Collumns[Billing.FieldsName.Id]), eOrder.Descending));

            // The DataTable supplies the joined columns read by GetNewBilling. The billing list
            // itself is filled from the query object on the next line.
            DataTable dataTable = billing.GetData(billingTableQuery);
            List<Billing> billings = billing.FillCollection<Billing>(billingTableQuery);

            // Applies only when a single contract is filtered. Invoices found through sales orders
            // are appended unless their DocEntry already belongs to a stored billing. Example:
            // stored DocEntries 101 and 102 with sales-order invoices 102 and 105 adds only 105.
            // Billings with DocEntry 0 are kept out of the set.
            if (filters.ContractId > 0) {
                List<Billing> billingsFromSalesOrders = GetBillingsFromSalesOrdersByContract(companyDb, filters, dateType);
                var existingDocEntries = new HashSet<int>(billings.Where(b => b.DocEntry > 0).Select(b => b.DocEntry));
                var extraBillings = billingsFromSalesOrders
                    .Where(b => !existingDocEntries.Contains(b.DocEntry))
                    .ToList();
                // Concat keeps the stored billings first and appends the extra ones; the order is
                // settled by GetNewBilling.
                billings = billings.Concat(extraBillings).ToList();
            }

            // GetNewBilling matches rows by Id. The appended billings carry Id 0 and get their
            // fields from BuildBillingFromSapInvoiceRow, plus whatever a row with Id 0 would copy
            // in.
            billings = GetNewBilling(dataTable, billings);
            // Return dates are looked up only for a single-contract filter, since the lookup
            // starts from that contract's return billings.
            if (filters.ContractId > 0) FillReturnDates(companyDb, filters.ContractId, billings);
            return billings;
        }
        /// <summary>
        /// Sets ReturnDate on billings whose invoice was returned. The chain runs: contract →
        /// return billings' DocEntry (original invoice) → credit note whose line is based on that
        /// invoice → credit note DocDate. Example: billing DocEntry 101, credit-note line BaseEntry
        /// 101 in credit note 900, credit note 900 DocDate → ReturnDate.
        /// </summary>
        private static void FillReturnDates(string companyDb, decimal contractId, List<Billing> listBilling) {
            var returnBillingOriginalDocEntries = GetReturnBillingOriginalDocEntries(contractId);
            // Stops early when the contract has no return billings, so no query is built with an
            // empty IN list.
            if (!returnBillingOriginalDocEntries.Any()) return;

            var mapReturnBillingDocEntryToCreditNote = GetSalesCreditNoteByOriginalDocEntry(companyDb, returnBillingOriginalDocEntries);
            // Stops early when none of those invoices has a credit note line based on it.
            if (!mapReturnBillingDocEntryToCreditNote.Any()) return;

            // Distinct credit-note entries are sent, since several invoices can map to the same
            // credit note.
            var creditNoteDates = GetSalesCreditNoteDates(
                companyDb,
                mapReturnBillingDocEntryToCreditNote.Values.Distinct().ToList()
            );

            foreach (var billing in listBilling) {
                // Billings without an invoice (DocEntry 0 or less) cannot be matched and are
                // skipped.
                if (billing.DocEntry <= 0) continue;
                if (!mapReturnBillingDocEntryToCreditNote.TryGetValue(billing.DocEntry, out var creditNoteDoc)) continue;
                // A missing credit note date leaves ReturnDate as it was; a credit note found with
                // a null DocDate sets ReturnDate to null.
                if (!creditNoteDates.TryGetValue(creditNoteDoc, out var returnDate)) continue;
                billing.ReturnDate = returnDate;
            }
        }

        /// <summary>
        /// Reads the DocEntry of each return billing of the contract and removes repeats; a null
        /// DocEntry in a row makes Field&lt;int&gt; throw.
        /// </summary>
        private static List<int> GetReturnBillingOriginalDocEntries(decimal contractId) {
            var returnBilling = DBContractOne.CreateObject<ReturnBilling>();
            var returnBillingQuery = new TableQuery(returnBilling, true, "T0");
            returnBillingQuery.Where.Add(new QueryParam(returnBilling.Collumns[ReturnBilling.FieldsName.ContractId], contractId));

            var dataTable = returnBilling.GetData(returnBillingQuery);
            return dataTable.Rows.Cast<DataRow>()
                .Select(r => r.Field<int>(ReturnBilling.FieldsName.DocEntry))
                .Distinct()
                .ToList();
        }

        // Busca a NF de devolução (oRIN) vinculada a cada fatura de origem (BaseEntry da linha = DocEntry da oINV).
        private static Dictionary<int, int> GetSalesCreditNoteByOriginalDocEntry(string companyDb, List<int> originalDocEntries) {
            // Credit-note lines are read with their DocEntry and BaseEntry, filtered on BaseType
            // 13 and on BaseEntry in the given invoice entries.
            var lineTable = new Line(companyDb, eDocumentObjectType.oCreditNotes);
            var lineQuery = new TableQuery(lineTable, true, "LIN");
            lineQuery.Fields.Add(lineTable.Collumns[Line.FieldsName.DocEntry]);
            lineQuery.Fields.Add(lineTable.Collumns[Line.FieldsName.BaseEntry]);
            lineQuery.Where.Add(new QueryParam(lineTable.Collumns[Line.FieldsName.BaseType], 13)); // Fatura de Cliente (Invoice)
            lineQuery.Where.Add(new QueryParam(lineTable.Collumns[Line.FieldsName.BaseEntry], eCondition.In, originalDocEntries));
            var dataTable = lineTable.GetData(lineQuery);

            // Grouping by BaseEntry keeps one credit note per invoice: the first row's DocEntry
            // wins. Example: invoice 101 with lines in credit notes 900 and 905 maps to whichever
            // row comes first; the query has no ordering.
            return dataTable.Rows.Cast<DataRow>()
                .GroupBy(r => r.Field<int>(Line.FieldsName.BaseEntry))
                .ToDictionary(
                    g => g.Key, // BaseEntry → DocEntry da oINV
                    g => g.First().Field<int>(Line.FieldsName.DocEntry) // DocEntry da oRIN
                );
        }

        /// <summary>
        /// Maps each credit note DocEntry to its DocDate. ToDictionary throws if the same DocEntry
        /// appears in two rows.
        /// </summary>
        private static Dictionary<int, DateTime?> GetSalesCreditNoteDates(string companyDb, List<int> creditNoteDocEntries) {
            var document = new Document(companyDb, eDocumentObjectType.oCreditNotes);
            var query = new TableQuery(document, false, "RIN");
            query.Fields.Add(document.Collumns[Document.FieldsName.DocEntry]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocDate]);
            query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocEntry], eCondition.In, creditNoteDocEntries));

            var dataTable = document.GetData(query);
            return dataTable.Rows.Cast<DataRow>()
                .ToDictionary(
                    r => r.Field<int>(Document.FieldsName.DocEntry),
                    r => r.Field<DateTime?>(Document.FieldsName.DocDate)
                );
        }

        /// <summary>
        /// Builds Billing objects for invoices that draw on sales orders created from this
        /// contract's measurement apportionments. It goes apportionments → sales order entries →
        /// invoice lines based on them → invoice headers, and returns an empty list as soon as one
        /// step finds nothing.
        /// </summary>
        private static List<Billing> GetBillingsFromSalesOrdersByContract(string companyDb, BillingFilters filters, string dateType) {
            var result = new List<Billing>();

            // Uses filters.ContractId only; callers invoke this when ContractId is above zero.
            List<int> salesOrderDocEntries = GetSalesOrderDocEntriesByContract(filters.ContractId);
            if (!salesOrderDocEntries.Any()) return result;

            Dictionary<int, int> mapInvoiceToSalesOrder = GetInvoiceToSalesOrderMap(companyDb, salesOrderDocEntries);
            if (!mapInvoiceToSalesOrder.Any()) return result;

            (string repCode, string repName) = GetMainRepresentative(filters.ContractId);

            // The map's keys are invoice DocEntries. QueryInvoicesByDocEntries may still drop some
            // of them through the date filter.
            DataTable dataTable = QueryInvoicesByDocEntries(companyDb, mapInvoiceToSalesOrder.Keys.ToList(), filters);
            foreach (DataRow row in dataTable.Rows) {
                result.Add(BuildBillingFromSapInvoiceRow(row, filters.ContractId, mapInvoiceToSalesOrder, repCode, repName));
            }

            return result;
        }

        /// <summary>
        /// Returns the distinct sales order entries recorded on the contract's apportionments,
        /// keeping only entries greater than zero.
        /// </summary>
        private static List<int> GetSalesOrderDocEntriesByContract(decimal contractId) {
            var apportionment = DBContractOne.CreateObject<MeasurementApportionment>();
            var apportionmentQuery = new TableQuery(apportionment, true, "T0");
            apportionmentQuery.Fields.Add(apportionment.Collumns[MeasurementApportionment.FieldsName.SalesOrderDocEntry]);
            apportionmentQuery.Where.Add(new QueryParam(apportionment.Collumns[MeasurementApportionment.FieldsName.ContractId], contractId));
            apportionmentQuery.Where.Add(new QueryParam(apportionment.Collumns[MeasurementApportionment.FieldsName.SalesOrderDocEntry], eCondition.Greater, 0));
            var dataTable = apportionment.GetData(apportionmentQuery);
            return dataTable.Rows.Cast<DataRow>()
                .Select(r => r.Field<int>(MeasurementApportionment.FieldsName.SalesOrderDocEntry))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Maps each invoice DocEntry to a sales order DocEntry from invoice lines with BaseType 17
        /// whose BaseEntry is one of the given orders. Example: invoice 300 with lines based on
        /// orders 50 and 51 maps to the BaseEntry of whichever line row comes first.
        /// </summary>
        private static Dictionary<int, int> GetInvoiceToSalesOrderMap(string companyDb, List<int> salesOrderDocEntries) {
            var lineTable = new Line(companyDb, eDocumentObjectType.oInvoices);
            var lineQuery = new TableQuery(lineTable, true, "LIN");
            lineQuery.Fields.Add(lineTable.Collumns[Line.FieldsName.DocEntry]);
            lineQuery.Fields.Add(lineTable.Collumns[Line.FieldsName.BaseEntry]);
            lineQuery.Where.Add(new QueryParam(lineTable.Collumns[Line.FieldsName.BaseType], 17));
            lineQuery.Where.Add(new QueryParam(lineTable.Collumns[Line.FieldsName.BaseEntry], eCondition.In, salesOrderDocEntries));
            var dataTable = lineTable.GetData(lineQuery);
            return dataTable.Rows.Cast<DataRow>()
                .GroupBy(r => r.Field<int>(Line.FieldsName.DocEntry))
                .ToDictionary(g => g.Key, g => g.First().Field<int>(Line.FieldsName.BaseEntry));
        }

        /// <summary>
        /// Returns the contract's main representative (Main = 1), taking the first row if several
        /// match, or two empty strings when none exists.
        /// </summary>
        private static (string Code, string Name) GetMainRepresentative(decimal contractId) {
            var contractRep = DBContractOne.CreateObject<ContractRepresentative>();
            var query = new TableQuery(contractRep, false, "REP");
            query.Fields.Add(contractRep.Collumns[ContractRepresentative.FieldsName.CardCode]);
            query.Fields.Add(contractRep.Collumns[ContractRepresentative.FieldsName.CardName]);
            query.Where.Add(new QueryParam(contractRep.Collumns[ContractRepresentative.FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(contractRep.Collumns[ContractRepresentative.FieldsName.Main], 1));
            var dataTable = contractRep.GetData(query);
            if (dataTable.Rows.Count == 0) return (string.Empty, string.Empty);
            return (
                dataTable.Rows[0].Field<string>(ContractRepresentative.FieldsName.CardCode),
                dataTable.Rows[0].Field<string>(ContractRepresentative.FieldsName.CardName)
            );
        }

        /// <summary>
        /// Reads invoice headers for the given DocEntries, including the canceled flag, cancel date
        /// and the update-date alias used by GetCancellationDate. Only StartDate and EndDate of the
        /// filters are used, and only when both are set, against the invoice DocDate.
        /// </summary>
        private static DataTable QueryInvoicesByDocEntries(string companyDb, List<int> invoiceDocEntries, BillingFilters filters) {
            var document = new Document(companyDb, eDocumentObjectType.oInvoices);
            var query = new TableQuery(document, false, "INV");
            query.Fields.Add(document.Collumns[Document.FieldsName.DocEntry]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocTotal]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocDueDate]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocDate]);
            query.Fields.Add(document.Collumns[Document.FieldsName.CardCode]);
            query.Fields.Add(document.Collumns[Document.FieldsName.CardName]);
            query.Fields.Add(document.Collumns[Document.FieldsName.DocCur]);
            query.Fields.Add(document.Collumns[Document.FieldsName.CANCELED]);
            query.Fields.Add(document.Collumns[Document.FieldsName.CancelDate]);
            query.Fields.Add(new TableAdapterField(
                DocumentUpdateDateColumn,
                "Data de Atualização",
                DbType.DateTime
            ) { TableAlias = query.Alias, Alias = DocumentUpdateDateAlias });
            query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocEntry], eCondition.In, invoiceDocEntries));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) query.Where.Add(new QueryParam(document.Collumns[Document.FieldsName.DocDate], eCondition.Between, filters.StartDate, filters.EndDate));
            return document.GetData(query);
        }

        /// <summary>
        /// Turns one invoice header row into a Billing that has no stored billing record behind it.
        /// Id is 0, status is Canceled or Authorized from the invoice's CANCELED flag, and the
        /// representative comes from the caller.
        /// </summary>
        private static Billing BuildBillingFromSapInvoiceRow(
            DataRow row,
            int contractId,
            Dictionary<int, int> mapNoteToOrder,
            string repCode,
            string repName) {

            // A null DocEntry becomes 0; such a billing then matches nothing in the order map or
            // in FillReturnDates.
            int docEntry = row.Field<int?>(Document.FieldsName.DocEntry) ?? 0;

            var billing = DBContractOne.CreateObject<Billing>();
            billing.Id = 0;
            billing.ContractId = contractId;
            billing.DocEntry = docEntry;
            // The sales order entry is set only when the invoice is in the map, otherwise the
            // property keeps its default.
            if (mapNoteToOrder.ContainsKey(docEntry)) {
                billing.SalesOrderDocEntry = mapNoteToOrder[docEntry];
            }
            // A null total becomes 0. InvoiceDocTotal is DocTotal rounded to 2 places with
            // Math.Round's default to-even rule: 1234.567 → 1234.57 and 0.125 → 0.12.
            billing.DocTotal = row.Field<decimal?>(Document.FieldsName.DocTotal) ?? 0m;
            billing.InvoiceDocTotal = Math.Round(billing.DocTotal, 2);
            // A null due date becomes DateTime.MinValue, and InvoiceDueDate gets the same value.
            billing.DueDate = row.Field<DateTime?>(Document.FieldsName.DocDueDate) ?? DateTime.MinValue;
            billing.InvoiceDueDate = billing.DueDate;
            billing.CardCode = row.Field<string>(Document.FieldsName.CardCode) ?? string.Empty;
            billing.CardName = row.Field<string>(Document.FieldsName.CardName) ?? string.Empty;
            billing.DocCurrency = row.Field<string>(Document.FieldsName.DocCur) ?? string.Empty;
            billing.RepresentativeCode = repCode;
            billing.RepresentativeName = repName;

            // A canceled invoice gets the Canceled status and a date from GetCancellationDate:
            // CancelDate first, then the update-date alias. Every other value of the flag gives
            // Authorized.
            var isCanceled = row.Field<string>(Document.FieldsName.CANCELED);
            if (string.Equals(isCanceled, YesNoClass.ToYesNoString(eYesNo.Yes), StringComparison.OrdinalIgnoreCase)) {
                billing.BillingStatusId = (int)BillingStatusEnum.Canceled;
                billing.CancellationDate = GetCancellationDate(row);
            } else {
                billing.BillingStatusId = (int)BillingStatusEnum.Authorized;
            }

            return billing;
        }

        /// <summary>
        /// Builds, without running, the same billing query as GetBillingByFilter and hands the
        /// contract TableQuery (T3) back through the ref parameter. It does not select the canceled
        /// flag, cancel date or update date. Its billing line join keeps the default relationship,
        /// so billings without lines are excluded. ContractId is matched on the billing line.
        /// </summary>
        public static TableQuery GetBillingDefaultngByFilter(BillingFilters filters, string dateType, ref TableQuery tableQueryContract) {
            filters.SetHourInDate();
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var billing = DBContractOne.CreateObject<Billing>();
            var billingTableQuery = new TableQuery(billing, true, "T0");

            var billingLine = DBContractOne.CreateObject<BillingLine>();
            var billingLineQuery = new TableQuery(billingLine, false, "T1");

            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            var contractRepresentativeQuery = new TableQuery(contractRepresentative, false, "T2");

            var contract = DBContractOne.CreateObject<Contract>();
            tableQueryContract = new TableQuery(contract, false, "T3");

            var businessPartner = new BusinessPartner(companyDb);
            var businessPartnerQuery = new TableQuery(businessPartner, false, "T4");

            var companySource = DBContractOne.CreateObject<CompanySource>();
            var companySourceQuery = new TableQuery(companySource, false, "T5");

            var document = new Document(companyDb, eDocumentObjectType.oInvoices);
            var documentQuery = new TableQuery(document, false, "T6");

            // Same alias as in GetBillingByFilter, so GetNewBilling can read either query's rows
            // for the invoice total.
            document.Collumns[Document.FieldsName.DocTotal].Alias = InvoiceDocTotalAlias;

            billingTableQuery.Fields.Add(document.Collumns[Document.FieldsName.DocDueDate]);
            billingTableQuery.Fields.Add(document.Collumns[Document.FieldsName.DocTotal]);
            billingTableQuery.Joins.Add(new Join(documentQuery, new WhereCollection(new QueryParam(billing.Collumns[Billing.FieldsName.DocEntry]) {
                Value1Column = new QueryParam(document.Collumns[Document.FieldsName.DocEntry])
            })) { RelationShip = eJoinRelationShip.LeftJoin });

            billingTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            billingTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            // The contract join uses tableQueryContract, the instance returned to the caller, and
            // is made a left join after the ProjectId condition.
            billingTableQuery.Joins.Add(new Join(tableQueryContract, new WhereCollection(new QueryParam(billing.Collumns[Billing.FieldsName.ContractId]) {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
            })));
            if (!string.IsNullOrEmpty(filters.ProjectId)) billingTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], filters.ProjectId));
            billingTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;

            billingTableQuery.Distinct = true;

            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode].Alias = RepresentativeCardCode;
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName].Alias = RepresentativeCardName;

            billingTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode]);
            billingTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName]);
            billingTableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.State1]);
            // No relationship is set here, unlike the left join in GetBillingByFilter.
            billingTableQuery.Joins.Add(new Join(billingLineQuery, new WhereCollection(new QueryParam(billingLine.Collumns[BillingLine.FieldsName.BillingId]) {
                Value1Column = new QueryParam(billing.Collumns[Billing.FieldsName.Id])
            })));
            billingTableQuery.Joins.Add(new Join(contractRepresentativeQuery, new WhereCollection() {
                new QueryParam(billing.Collumns[Billing.FieldsName.ContractId]) { Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId]) },
                new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.Equals, 1)
            }));
            billingTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            billingTableQuery.Joins.Add(new Join(businessPartnerQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]) {
                Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            })) { RelationShip = eJoinRelationShip.LeftJoin });

            // A non-zero BplId adds the company source join through the contract's CompanyId and
            // restricts BusinessPlaceId.
            if (!0m.Equals((decimal)filters.BplId)) {
                billingTableQuery.Joins.Add(new Join(companySourceQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
                })));
                billingTableQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            if (filters.CompanyId > 0) billingTableQuery.Where.Add(new QueryParam(billing.Collumns[Billing.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) billingTableQuery.Where.Add(new QueryParam(billing.Collumns[Billing.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            // Same three-way date branch against the billing line column named by dateType.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) billingTableQuery.Where.Add(new QueryParam(billingLine.Collumns[dateType.ToString()], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) billingTableQuery.Where.Add(new QueryParam(billingLine.Collumns[dateType.ToString()], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) billingTableQuery.Where.Add(new QueryParam(billingLine.Collumns[dateType.ToString()], eCondition.LessEqual, filters.EndDate));
            if (!string.IsNullOrEmpty(filters.Representative)) billingTableQuery.Where.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative));

            var billingWhere = new WhereCollection();
            if (filters.BillingStatusEnum != BillingStatusEnum.None) billingWhere.Add(new QueryParam(billing.Collumns[Billing.FieldsName.BillingStatusId], eCondition.Equals, (int)filters.BillingStatusEnum));

            // ContractId is tested on BillingLine.ContractId rather than Billing.ContractId.
            if (filters.ContractId > 0) billingTableQuery.Where.Add(new QueryParam(billingLine.Collumns[BillingLine.FieldsName.ContractId], filters.ContractId));
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode)) billingTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));
            if (!0m.Equals(filters.ClassificationId)) billingTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
            if (billingWhere.Count > 0) billingTableQuery.Wheres.Add(billingWhere);

            billingTableQuery.OrderBy.Add(new OrderBy(new QueryParam(billing.Collumns[Billing.FieldsName.Id]), eOrder.Descending));

            return billingTableQuery;
        }


        /// <summary>
        /// Copies joined columns onto each billing whose Id matches a row: the representative via
        /// the alias constants, payment method, State1, AlternateNumber, invoice due date and
        /// total, and the cancellation date. It then returns a new list sorted by DocEntry
        /// descending.
        /// </summary>
        public static List<Billing> GetNewBilling(DataTable dataTable, List<Billing> billings) {
            foreach (DataRow dataRow in dataTable.Rows) {
                foreach (Billing billing in billings) {
                    if (!billing.Id.Equals(dataRow.Field<int>(Billing.FieldsName.Id))) continue;
                    const int round = 2;
                    // The row is read by column name. A name missing from the DataTable throws, so
                    // the query that produced the table must select the representative aliases and
                    // these Billing field names.
                    billing.RepresentativeCode = dataRow.Field<string>(RepresentativeCardCode);
                    billing.RepresentativeName = dataRow.Field<string>(RepresentativeCardName);
                    billing.PaymentMethod = dataRow.Field<string>(Billing.FieldsName.PaymentMethod);
                    billing.State1 = dataRow.Field<string>(Billing.FieldsName.State1);
                    billing.AlternateNumber = dataRow.Field<string>(Billing.FieldsName.AlternateNumber);
                    // InvoiceDueDate is null when the billing had no matching invoice in the left
                    // join.
                    billing.InvoiceDueDate = dataRow.Field<DateTime?>(Document.FieldsName.DocDueDate);
                    // A null invoice total becomes 0 before rounding to 2 places; for example
                    // 99.999 becomes 100.00.
                    billing.InvoiceDocTotal = Math.Round(dataRow.Field<decimal?>(InvoiceDocTotalAlias) ?? 0m, round);
                    // CancellationDate is changed only when a date is found. A row without the
                    // CANCELED column, or one not canceled, leaves the value already on the
                    // billing.
                    var cancellationDate = GetCancellationDate(dataRow);
                    if (cancellationDate.HasValue) billing.CancellationDate = cancellationDate.Value;
                }
            }

            // The final order is by DocEntry descending, with billings lacking an invoice
            // (DocEntry 0) after those with positive entries. Example: entries 0, 105, 101 → 105,
            // 101, 0.
            var gridBillings = billings.OrderByDescending(b => b.DocEntry).ToList();
            return gridBillings;
        }

        /// <summary>
        /// Builds, without running, a query over active customer business partners: CardType is the
        /// customer code and validFor is the yes string.
        /// </summary>
        public static TableQuery GetPartenerQuery() {
            var partner = new BusinessPartner(Connection.Instance.ConnectionParameter.CompanyDb);
            var tableQueryPartner = new TableQuery(partner, true, "T0");
            // Only the displayed description of State1 is changed; the column itself stays the
            // same.
            tableQueryPartner.Fields[BusinessPartner.FieldsName.State1].Description = "Estado";
            tableQueryPartner.Where.Add(new QueryParam(partner.Collumns[BusinessPartner.FieldsName.CardType], CardTypeClass.ToStringEnum(eCardType.Cliente)));
            tableQueryPartner.Where.Add(new QueryParam(partner.Collumns[BusinessPartner.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));
            return tableQueryPartner;
        }

        /// <summary>
        /// Returns an unfiltered query over the company source table with no alias and no added
        /// fields.
        /// </summary>
        public static TableQuery GetCompanyQuery() {
            var company = DBContractOne.CreateObject<CompanySource>();
            var tableQueryPartner = new TableQuery(company, false);
            return tableQueryPartner;
        }

        /// <summary>
        /// Returns the measurement rows for the apportionment's CardCode and the installment's Id
        /// whose status is BillingAllowed or PaymentProvisioned. The raw table is returned
        /// unchanged, so the caller works from its rows, and an empty table means no such
        /// measurement.
        /// </summary>
        public static DataTable CheckIfApportionmentContainValueBilled(Installment installment, Apportionment apportioment) {
            var measurements = DBContractOne.CreateObject<Measurement>();
            var measurementQuery = new TableQuery(measurements, true, "T0");
            measurementQuery.Where.Add(new QueryParam(measurements.Collumns[Measurement.FieldsName.CardCode], eCondition.Equals, apportioment.CardCode));
            measurementQuery.Where.Add(new QueryParam(measurements.Collumns[Measurement.FieldsName.InstallmetId], eCondition.Equals, installment.Id));

            var statusWhere = new WhereCollection(new QueryParam(measurements.Collumns[Measurement.FieldsName.StatusId], eCondition.Equals, MeasurementStatusEnum.BillingAllowed));
            statusWhere.Add(new QueryParam(measurements.Collumns[Measurement.FieldsName.StatusId], eCondition.Equals, MeasurementStatusEnum.PaymentProvisioned));
            // Both status conditions are given the Or relationship, so the group matches either
            // status while the CardCode and installment conditions still apply.
            statusWhere.ForEach(c => c.Relationship = eRelationship.Or);
            measurementQuery.Wheres.Add(statusWhere);

            DataTable dataTable = measurements.GetData(measurementQuery);

            return dataTable;
        }

        /// <summary>
        /// Builds, without running, the query for measurement apportionments with status
        /// BillingAllowed on customer contracts whose classification has AllowBillingByC1. It hands
        /// the contract TableQuery (T1) back through the ref parameter. dateType names an
        /// apportionment column.
        /// </summary>
        public static TableQuery GetMeasurementApportionmentToBillViewModel(BillingFilters filters, string dateType, ref TableQuery tableQueryContract) {
            filters.SetHourInDate();
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var msrApport = DBContractOne.CreateObject<MeasurementApportionment>();
            var classification = DBContractOne.CreateObject<Classification>();
            var contract = DBContractOne.CreateObject<Contract>();
            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            // The sales order is a Document over the orders object type; its ImportEnt column is
            // selected and read back as the order number.
            var salesOrder = new Document(companyDb, eDocumentObjectType.oOrders);
            var businessPartner = new BusinessPartner(companyDb);
            var companySource = DBContractOne.CreateObject<CompanySource>();

            var msrApportTableQuery = new TableQuery(msrApport, true, "T0");
            tableQueryContract = new TableQuery(contract, false, "T1");
            var classificationQuery = new TableQuery(classification, false, "T2");
            var repQuery = new TableQuery(contractRepresentative, false, "T3");
            var salesOrderQuery = new TableQuery(salesOrder, false, "T4");
            var businessPartnerQuery = new TableQuery(businessPartner, false, "BP");
            var companySourceQuery = new TableQuery(companySource, false, "CMPSRC");

            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode].Alias = RepresentativeCardCode;
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName].Alias = RepresentativeCardName;

            // The ReleaseInstallment user field is built inline here, bound to the business
            // partner alias BP, with the same shape that GetReleaseInstallmentUserField produces.
            var releaseInstallmentField = new TableAdapterField(
                "U_" + QueryUserService.UserFieldsName.ReleaseInstallment,
                QueryUserService.UserFieldsDescription.ReleaseInstallment,
                DbType.Int32
            ) { FieldType = eFieldType.TableField, TableAlias = businessPartnerQuery.Alias };

            msrApportTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode]);
            msrApportTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.GroupNum]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ContractGroupingParameter]);
            // ImportEnt is selected by its literal column name; because the sales order is
            // left-joined it is null for apportionments without an order.
            msrApportTableQuery.Fields.Add(salesOrder.Collumns["ImportEnt"]);
            msrApportTableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.State1]);
            msrApportTableQuery.Fields.Add(releaseInstallmentField);

            // Contract and classification are joined with the default relationship, so
            // apportionments whose contract or classification row is missing do not appear.
            msrApportTableQuery.Joins.Add(new Join(tableQueryContract, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId])
            })));
            msrApportTableQuery.Joins.Add(new Join(classificationQuery, new WhereCollection(new QueryParam(classification.Collumns[Classification.FieldsName.Id]) {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
            })));
            // The main representative join tests Main = true, where the installment and billing
            // queries test Main = 1; the next line makes it a left join.
            msrApportTableQuery.Joins.Add(new Join(repQuery, new WhereCollection() {
                new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId])},
                new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.Equals, true)
            }));
            msrApportTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            msrApportTableQuery.Joins.Add(new Join(salesOrderQuery, new WhereCollection(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.SalesOrderDocEntry]) {
                Value1Column = new QueryParam(salesOrder.Collumns[Document.FieldsName.DocEntry])
            })));
            msrApportTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            msrApportTableQuery.Joins.Add(new Join(businessPartnerQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]) {
                Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            })) { RelationShip = eJoinRelationShip.LeftJoin });
            // A non-zero BplId adds the company source join and restricts BusinessPlaceId, as in
            // the billing queries.
            if (!0m.Equals((decimal)filters.BplId)) {
                msrApportTableQuery.Joins.Add(new Join(companySourceQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
                })));
                msrApportTableQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            // Fixed conditions: apportionment status BillingAllowed, customer contracts only, and
            // classifications with AllowBillingByC1.
            msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.StatusId], MeasurementApportionmentStatusEnum.BillingAllowed));
            msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equals, ContractTypeEnum.Customer));
            msrApportTableQuery.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.AllowBillingByC1], eCondition.Equals, true));
            if (filters.CompanyId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            if (!string.IsNullOrEmpty(filters.ProjectId)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equals, filters.ProjectId));
            if (!0m.Equals(filters.ClassificationId)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
            if (filters.ContractId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId], filters.ContractId));
            // Same three-way date branch against the apportionment column named by dateType.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.LessEqual, filters.EndDate));
            if (filters.ContractId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId], filters.ContractId));

            // When FilterStatus is non-zero, a group with Relation Or holding StatusId =
            // PaymentProvisioned is added; with FilterStatus 0 the group stays empty and is not
            // added.
            var msrWhere = new WhereCollection();
            if (filters.FilterStatus != 0) {
                msrWhere.Relation = eRelationship.Or;
                msrWhere.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.StatusId], eCondition.Equals, (int)MeasurementApportionmentStatusEnum.PaymentProvisioned));
            }

            if (msrWhere.Count > 0) msrApportTableQuery.Wheres.Add(msrWhere);
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            // The newest apportionments come first, ordered by Id descending.
            msrApportTableQuery.OrderBy.Add(new OrderBy(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.Id]), eOrder.Descending));
            return msrApportTableQuery;
        }

        /// <summary>
        /// Builds, without running, the query for apportionments waiting for release. It is the
        /// same shape as the to-bill query plus an inner-style join to the measurement (MSR). It
        /// requires the measurement status WaitingRelease and the apportionment status
        /// WaitingRelease and has no AllowBillingByC1 condition.
        /// </summary>
        public static TableQuery GetMeasurementApportionmentWaitingReleaseToBillViewModel(BillingFilters filters, string dateType, ref TableQuery tableQueryContract) {
            filters.SetHourInDate();
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var msrApport = DBContractOne.CreateObject<MeasurementApportionment>();
            var classification = DBContractOne.CreateObject<Classification>();
            var contract = DBContractOne.CreateObject<Contract>();
            var measurement = DBContractOne.CreateObject<Measurement>();
            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            var salesOrder = new Document(companyDb, eDocumentObjectType.oOrders);
            var businessPartner = new BusinessPartner(companyDb);
            var companySource = DBContractOne.CreateObject<CompanySource>();

            var msrApportTableQuery = new TableQuery(msrApport, true, "T0");
            tableQueryContract = new TableQuery(contract, false, "T1");
            var measurementQuery = new TableQuery(measurement, false, "MSR");
            var classificationQuery = new TableQuery(classification, false, "T2");
            var repQuery = new TableQuery(contractRepresentative, false, "T3");
            var salesOrderQuery = new TableQuery(salesOrder, false, "T4");
            var businessPartnerQuery = new TableQuery(businessPartner, false, "BP");
            var companySourceQuery = new TableQuery(companySource, false, "CMPSRC");

            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode].Alias = RepresentativeCardCode;
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName].Alias = RepresentativeCardName;

            var releaseInstallmentField = new TableAdapterField(
                "U_" + QueryUserService.UserFieldsName.ReleaseInstallment,
                QueryUserService.UserFieldsDescription.ReleaseInstallment,
                DbType.Int32
            ) { FieldType = eFieldType.TableField, TableAlias = businessPartnerQuery.Alias };

            msrApportTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode]);
            msrApportTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.GroupNum]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ContractGroupingParameter]);
            msrApportTableQuery.Fields.Add(salesOrder.Collumns["ImportEnt"]);
            msrApportTableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.State1]);
            msrApportTableQuery.Fields.Add(releaseInstallmentField);

            msrApportTableQuery.Joins.Add(new Join(tableQueryContract, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId])
            })));
            // The measurement is joined by MeasurementApportionment.MeasurementId so the
            // measurement's own status can be tested below.
            msrApportTableQuery.Joins.Add(new Join(measurementQuery, new WhereCollection(new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]) {
                Value1Column = new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.MeasurementId])
            })));
            // The classification is still joined with the default relationship even though no
            // classification condition is applied here.
            msrApportTableQuery.Joins.Add(new Join(classificationQuery, new WhereCollection(new QueryParam(classification.Collumns[Classification.FieldsName.Id]) {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
            })));
            msrApportTableQuery.Joins.Add(new Join(repQuery, new WhereCollection() {
                new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId])},
                new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.Equals, true)
            }));
            msrApportTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            msrApportTableQuery.Joins.Add(new Join(salesOrderQuery, new WhereCollection(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.SalesOrderDocEntry]) {
                Value1Column = new QueryParam(salesOrder.Collumns[Document.FieldsName.DocEntry])
            })));
            msrApportTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            msrApportTableQuery.Joins.Add(new Join(businessPartnerQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]) {
                Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            })) { RelationShip = eJoinRelationShip.LeftJoin });
            if (!0m.Equals((decimal)filters.BplId)) {
                msrApportTableQuery.Joins.Add(new Join(companySourceQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
                })));
                msrApportTableQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            // Only customer contracts are kept, and only apportionments whose measurement is in
            // WaitingRelease.
            msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equals, ContractTypeEnum.Customer));
            msrApportTableQuery.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.Equals, MeasurementStatusEnum.WaitingRelease));

            // The apportionment's WaitingRelease condition is placed in its own group rather than
            // in Where.
            var statusWhere = new WhereCollection();
            statusWhere.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.StatusId], MeasurementApportionmentStatusEnum.WaitingRelease));
            msrApportTableQuery.Wheres.Add(statusWhere);

            if (filters.CompanyId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            if (!string.IsNullOrEmpty(filters.ProjectId)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equals, filters.ProjectId));
            if (!0m.Equals(filters.ClassificationId)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
            if (filters.ContractId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId], filters.ContractId));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.LessEqual, filters.EndDate));
            if (filters.ContractId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId], filters.ContractId));

            // Same optional PaymentProvisioned group as the to-bill query, added only for a
            // non-zero FilterStatus.
            var msrWhere = new WhereCollection();
            if (filters.FilterStatus != 0) {
                msrWhere.Relation = eRelationship.Or;
                msrWhere.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.StatusId], eCondition.Equals, (int)MeasurementApportionmentStatusEnum.PaymentProvisioned));
            }

            if (msrWhere.Count > 0) msrApportTableQuery.Wheres.Add(msrWhere);
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            msrApportTableQuery.OrderBy.Add(new OrderBy(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.Id]), eOrder.Descending));
            return msrApportTableQuery;
        }

        /// <summary>
        /// Runs the to-bill apportionment query with fewer selected columns and returns the
        /// apportionments enriched with representative, payment method, order number and State1.
        /// The filter rules match GetMeasurementApportionmentToBillViewModel.
        /// </summary>
        public static List<MeasurementApportionment> GetMeasurementApportionmentsByFilter(BillingFilters filters, string dateType) {
            filters.SetHourInDate();
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var msrApport = DBContractOne.CreateObject<MeasurementApportionment>();
            var classification = DBContractOne.CreateObject<Classification>();
            var classificationQuery = new TableQuery(classification, false, "T2");

            var contract = DBContractOne.CreateObject<Contract>();

            var msrApportTableQuery = new TableQuery(msrApport, true, "T0");
            var contractQuery = new TableQuery(contract, false, "T1");
            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            var contractRepresentativeQuery = new TableQuery(contractRepresentative, false, "T3");
            var salesOrder = new Document(companyDb, eDocumentObjectType.oOrders);
            var salesOrderQuery = new TableQuery(salesOrder, false, "T4");
            var businessPartner = new BusinessPartner(companyDb);
            var businessPartnerQuery = new TableQuery(businessPartner, false, "BP");
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var companySourceQuery = new TableQuery(companySource, false, "CMPSRC");

            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode].Alias = RepresentativeCardCode;
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName].Alias = RepresentativeCardName;
            msrApportTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode]);
            msrApportTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            msrApportTableQuery.Fields.Add(salesOrder.Collumns["ImportEnt"]);
            msrApportTableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.State1]);

            msrApportTableQuery.Joins.Add(new Join(contractQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId])
            })));
            msrApportTableQuery.Joins.Add(new Join(classificationQuery, new WhereCollection(new QueryParam(classification.Collumns[Classification.FieldsName.Id]) {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
            })));
            // The representative join condition is built in two steps: contract Id =
            // representative ContractId, then Main = true. The join becomes left on the following
            // lines.
            var repWhere = new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId])
            });
            repWhere.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.Equals, true));
            msrApportTableQuery.Joins.Add(new Join(contractRepresentativeQuery, repWhere));
            msrApportTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            msrApportTableQuery.Joins.Add(new Join(salesOrderQuery, new WhereCollection(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.SalesOrderDocEntry]) {
                Value1Column = new QueryParam(salesOrder.Collumns[Document.FieldsName.DocEntry])
            })));
            msrApportTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;
            msrApportTableQuery.Joins.Add(new Join(businessPartnerQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]) {
                Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            })) { RelationShip = eJoinRelationShip.LeftJoin });
            if (!0m.Equals((decimal)filters.BplId)) {
                msrApportTableQuery.Joins.Add(new Join(companySourceQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
                })));
                msrApportTableQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            // Fixed conditions: BillingAllowed apportionment status, customer contracts, and
            // classifications with AllowBillingByC1.
            msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.StatusId], MeasurementApportionmentStatusEnum.BillingAllowed));
            msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equals, ContractTypeEnum.Customer));
            msrApportTableQuery.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.AllowBillingByC1], eCondition.Equals, true));
            if (filters.CompanyId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            if (!string.IsNullOrEmpty(filters.ProjectId)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equals, filters.ProjectId));
            if (!0m.Equals(filters.ClassificationId)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
            if (filters.ContractId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId], filters.ContractId));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.LessEqual, filters.EndDate));
            if (filters.ContractId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.ContractId], filters.ContractId));
            var msrWhere = new WhereCollection();
            if (filters.FilterStatus != 0) {
                msrWhere.Relation = eRelationship.Or;
                msrWhere.Add(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.StatusId], eCondition.Equals, (int)MeasurementApportionmentStatusEnum.PaymentProvisioned));
            }

            if (msrWhere.Count > 0) msrApportTableQuery.Wheres.Add(msrWhere);
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            msrApportTableQuery.OrderBy.Add(new OrderBy(new QueryParam(msrApport.Collumns[MeasurementApportionment.FieldsName.Id]), eOrder.Descending));

            // FillLines is called on each object in msrAps. The list returned by the method is the
            // separate one filled from the DataTable on the lines below.
            var msrAps = msrApport.FillCollection<MeasurementApportionment>(msrApportTableQuery);
            msrAps.ForEach(apportionment => apportionment.FillLines());

            // The DataTable is kept for GetNewMeasurementApportionments, which copies the joined
            // columns onto the second list.
            DataTable dataTable = msrApport.GetData(msrApportTableQuery);
            var gridMsrApps = msrApport.FillCollection<MeasurementApportionment>(dataTable.Rows);
            return GetNewMeasurementApportionments(dataTable, gridMsrApps);
        }

        /// <summary>
        /// Copies representative, payment method, order number and State1 from each row onto every
        /// apportionment with the same Id, changing the passed list in place and returning it.
        /// </summary>
        public static List<MeasurementApportionment> GetNewMeasurementApportionments(DataTable dataTable, List<MeasurementApportionment> msrApps) {
            foreach (DataRow dataRow in dataTable.Rows) {
                foreach (MeasurementApportionment msrAp in msrApps) {
                    if (!msrAp.Id.Equals(dataRow.Field<int>(MeasurementApportionment.FieldsName.Id))) continue;
                    msrAp.RepresentativeCode = dataRow.Field<string>(RepresentativeCardCode);
                    msrAp.RepresentativeName = dataRow.Field<string>(RepresentativeCardName);
                    msrAp.PaymentMethod = dataRow.Field<string>(MeasurementApportionment.FieldsName.PaymentMethod);
                    // ImportEnt comes from the left-joined sales order. A null value gives
                    // OrderNumber 0; otherwise it is converted with To<int>, so a row with
                    // ImportEnt 4512 gives OrderNumber 4512.
                    var sapOrderNum = dataRow["ImportEnt"];
                    msrAp.OrderNumber = sapOrderNum.IsNull() ? 0 : sapOrderNum.To<int>();
                    msrAp.State1 = dataRow.Field<string>(MeasurementApportionment.FieldsName.State1);
                }
            }

            return msrApps;
        }

        /// <summary>
        /// Runs a measurement query for active customer contracts with the main representative
        /// left-joined, and returns the measurements enriched by GetNewInstallments. dateType names
        /// a measurement column.
        /// </summary>
        public static List<Measurement> GetBillingMeasurementsByFilter(BillingFilters filters, string dateType) {
            filters.SetHourInDate();

            // msrApport here holds a Measurement object, and the root query below is over
            // measurements.
            var msrApport = DBContractOne.CreateObject<Measurement>();
            var contract = DBContractOne.CreateObject<Contract>();
            var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
            var msrApportTableQuery = new TableQuery(msrApport, true, "T0");
            var contractQuery = new TableQuery(contract, false, "T1");
            var contractRepresentativeQuery = new TableQuery(contractRepresentative, false, "T2");

            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode].Alias = RepresentativeCardCode;
            contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName].Alias = RepresentativeCardName;
            msrApportTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode]);
            msrApportTableQuery.Fields.Add(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardName]);
            msrApportTableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);

            msrApportTableQuery.Joins.Add(new Join(contractQuery, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(msrApport.Collumns[Measurement.FieldsName.ContractId])
            })));
            var repWhere = new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) {
                Value1Column = new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.ContractId])
            });
            repWhere.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.Equals, 1));
            msrApportTableQuery.Joins.Add(new Join(contractRepresentativeQuery, repWhere));
            msrApportTableQuery.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;

            // Only measurements of active customer contracts are returned; these two conditions
            // are not optional.
            msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equals, ContractTypeEnum.Customer));
            msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.Equals, ContractStatusEnum.Active));
            if (filters.CompanyId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[Measurement.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[Measurement.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            if (filters.ContractId > 0) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[Measurement.FieldsName.ContractId], filters.ContractId));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.Between, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) msrApportTableQuery.Where.Add(new QueryParam(msrApport.Collumns[dateType.ToString()], eCondition.LessEqual, filters.EndDate));
            if (!string.IsNullOrEmpty(filters.Representative)) msrApportTableQuery.Where.Add(new QueryParam(contractRepresentative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative));
            if (!0m.Equals(filters.ClassificationId)) msrApportTableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
            // The status group takes MeasurementStatusId when it is not None, and adds
            // PaymentProvisioned with Or when FilterStatus is non-zero. Example: both set gives
            // StatusId = X OR StatusId = PaymentProvisioned; an empty group is not added.
            var msrWhere = new WhereCollection();
            if (filters.MeasurementStatusId != MeasurementStatusEnum.None) msrWhere.Add(new QueryParam(msrApport.Collumns[Measurement.FieldsName.StatusId], eCondition.Equals, (int)filters.MeasurementStatusId));
            if (filters.FilterStatus != 0) {
                msrWhere.Add(new QueryParam(msrApport.Collumns[Measurement.FieldsName.StatusId], eCondition.Equals, (int)MeasurementStatusEnum.PaymentProvisioned) {
                    Relationship = eRelationship.Or
                });
            }

            if (msrWhere.Count > 0) msrApportTableQuery.Wheres.Add(msrWhere);

            msrApportTableQuery.OrderBy.Add(new OrderBy(new QueryParam(msrApport.Collumns[Measurement.FieldsName.Id]), eOrder.Descending));

            // The same rows feed both FillCollection and GetNewInstallments, which copies the
            // joined representative and contract columns.
            DataTable dataTable = msrApport.GetData(msrApportTableQuery);
            var gridMeasurements = msrApport.FillCollection<Measurement>(dataTable.Rows);
            return GetNewInstallments(dataTable, gridMeasurements);
        }

        /// <summary>
        /// Works on Measurement objects: copies representative code and name and AlternateNumber
        /// from each row onto the measurement with the same Id, in place.
        /// </summary>
        public static List<Measurement> GetNewInstallments(DataTable dataTable, List<Measurement> measurements) {
            foreach (DataRow dataRow in dataTable.Rows) {
                foreach (Measurement measurement in measurements) {
                    if (!measurement.Id.Equals(dataRow.Field<int>(Measurement.FieldsName.Id))) continue;
                    measurement.RepresentativeCode = dataRow.Field<string>(RepresentativeCardCode);
                    measurement.RepresentativeName = dataRow.Field<string>(RepresentativeCardName);
                    measurement.AlternateNumber = dataRow.Field<string>(Measurement.FieldsName.AlternateNumber);
                }
            }

            return measurements;
        }

        /// <summary>
        /// Busca o modelo tributário pela destinação.
        /// </summary>
        public static Settings.TaxModelUsers.TaxModelUser GetModelByUsege(int CompanySouceId, int usageId) {
            // A new TaxModelUserService is created on each call; the lookup by company source id
            // and usage id happens entirely inside GetTaxModelByUsege.
            Settings.TaxModelUsers.ITaxModelUserService taxModelUserService = new Settings.TaxModelUsers.TaxModelUserService();
            return taxModelUserService.GetTaxModelByUsege(CompanySouceId, usageId);
        }

        /// <summary>
        /// Runs a query over contract lines billed by participation (ByParticipation true, billing
        /// type Installment) on active customer contracts. Installments are joined so the date
        /// range and ContractId filters apply to them. It returns the lines with the contract's
        /// CardCode, CardName and AlternateNumber copied in.
        /// </summary>
        public static List<ContractLine> GetContractLines(BillingFilters filters, DateType dateType) {
            filters.SetHourInDate();

            var contractModel = DBContractOne.CreateObject<Contract>();
            var contractQuery = new TableQuery(contractModel, false, "T0");

            var contractLineModel = DBContractOne.CreateObject<ContractLine>();
            // The contract line is the root (T1), with the contract as T0 and installments as T2;
            // the aliases are assigned independently of the join order.
            var contractLineQuery = new TableQuery(contractLineModel, true, "T1");

            var installmentModel = DBContractOne.CreateObject<Installment>();
            var installmentQuery = new TableQuery(installmentModel, false, "T2");

            // Distinct is on because the installment join produces one row per installment of the
            // same line.
            contractLineQuery.Distinct = true;
            contractLineQuery.Fields.Add(contractModel.Collumns[Contract.FieldsName.CardCode]);
            contractLineQuery.Fields.Add(contractModel.Collumns[Contract.FieldsName.CardName]);
            contractLineQuery.Fields.Add(contractModel.Collumns[Contract.FieldsName.AlternateNumber]);
            contractLineQuery.Joins.Add(new Join(contractQuery, new WhereCollection(new QueryParam(contractModel.Collumns[Contract.FieldsName.Id])
            {
                Value1Column = new QueryParam(contractLineModel.Collumns[ContractLineAbstract.FieldsName.ContractId])
            })));
            contractLineQuery.Joins.Add(new Join(installmentQuery, new WhereCollection(new QueryParam(contractLineModel.Collumns[Contract.FieldsName.Id])
            {
                Value1Column = new QueryParam(installmentModel.Collumns[Installment.FieldsName.ContractLineId])
            })));

            contractLineQuery.Where.Add(new QueryParam(contractModel.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equals, ContractTypeEnum.Customer));
            contractLineQuery.Where.Add(new QueryParam(contractModel.Collumns[Contract.FieldsName.ContractStatusId], eCondition.Equals, ContractStatusEnum.Active));
            contractLineQuery.Where.Add(new QueryParam(contractLineModel.Collumns[ContractLineAbstract.FieldsName.BillingType], eCondition.Equals, BillingTypeEnum.Installment));
            // ByParticipation must be true, the complement of the false-or-null group used by the
            // installment queries.
            contractLineQuery.Where.Add(new QueryParam(contractLineModel.Collumns[ContractLineAbstract.FieldsName.ByParticipation], eCondition.Equals, true));
            if (filters.CompanyId > 0) contractLineQuery.Where.Add(new QueryParam(contractModel.Collumns[Contract.FieldsName.CompanyId], eCondition.Equals, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) contractLineQuery.Where.Add(new QueryParam(contractModel.Collumns[Contract.FieldsName.CardCode], eCondition.Equals, filters.CardCode));
            if (!string.IsNullOrEmpty(filters.ProjectId)) contractLineQuery.Where.Add(new QueryParam(contractModel.Collumns[Contract.FieldsName.ProjectId], eCondition.Equals, filters.ProjectId));
            if (!0m.Equals(filters.ClassificationId)) contractLineQuery.Where.Add(new QueryParam(contractModel.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
            // Here dateType is an enum, and its column name is the installment column.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) contractLineQuery.Where.Add(new QueryParam(installmentModel.Collumns[dateType.ColumnName()], eCondition.Between, filters.StartDate, filters.EndDate));
            // The open-ended date branches follow the same rule as the other queries: only
            // StartDate gives >=, only EndDate gives <=, both MinValue gives no date condition.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) contractLineQuery.Where.Add(new QueryParam(installmentModel.Collumns[dateType.ColumnName()], eCondition.GreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) contractLineQuery.Where.Add(new QueryParam(installmentModel.Collumns[dateType.ColumnName()], eCondition.LessEqual, filters.EndDate));
            // ContractId is tested on the installment's ContractId, so it only keeps lines that
            // have installments of that contract.
            if (filters.ContractId > 0) contractLineQuery.Where.Add(new QueryParam(installmentModel.Collumns[Installment.FieldsName.ContractId], filters.ContractId));

            // Lines are ordered by Id and then by LineNum.
            contractLineQuery.OrderBy.Add(new OrderBy(new QueryParam(contractLineModel.Collumns[ContractLine.FieldsName.Id])));
            contractLineQuery.OrderBy.Add(new OrderBy(new QueryParam(contractLineModel.Collumns[ContractLine.FieldsName.LineNum])));

            DataTable dataTable = contractLineModel.GetData(contractLineQuery);
            List<ContractLine> contractLines = contractLineModel.FillCollection<ContractLine>(dataTable.Rows);
            List<ContractLine> gridContractLine = GetNewContractLines(contractLines, dataTable);
            return gridContractLine;
        }

        /// <summary>
        /// Copies the contract's CardCode, CardName and AlternateNumber from each row onto every
        /// line with the same Id, in place; a null Id in a row makes Field&lt;int&gt; throw.
        /// </summary>
        private static List<ContractLine> GetNewContractLines(List<ContractLine> contractLines, DataTable dataTable) {
            foreach (DataRow dataRow in dataTable.Rows) {
                foreach (ContractLine contractLine in contractLines) {
                    if (contractLine.Id != dataRow.Field<int>(ContractLine.FieldsName.Id)) continue;
                    contractLine.CardCode = dataRow.Field<string>(ContractLine.FieldsName.CardCode);
                    contractLine.CardName = dataRow.Field<string>(ContractLine.FieldsName.CardName);
                    contractLine.AlternateNumber = dataRow.Field<string>(ContractLine.FieldsName.AlternateNumber);
                }
            }

            return contractLines;
        }

        /// <summary>
        /// Builds the ReleaseInstallment user-defined field of the business partner: the column
        /// name is the field name with a U_ prefix, typed Int32, bound to the given table alias so
        /// the SQL reads it from that joined table.
        /// </summary>
        private static TableAdapterField GetReleaseInstallmentUserField(string tableQueryBusinessPartnerAlias) {
            var field = new TableAdapterField(
                "U_" + QueryUserService.UserFieldsName.ReleaseInstallment,
                QueryUserService.UserFieldsDescription.ReleaseInstallment,
                DbType.Int32
            ) { FieldType = eFieldType.TableField, TableAlias = tableQueryBusinessPartnerAlias };

            return field;
        }
    }
}
