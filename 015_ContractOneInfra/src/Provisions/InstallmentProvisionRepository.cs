/*
 * Reads the rows for a provision report from two sources and maps both onto InstallmentProvision.
 * The first source is open installments of active provider contracts; the second is
 * measurement-billed contract lines whose dates are projected into the filter's start month.
 * GetInstallmentProvisions joins installments to their line, contract, classification and company
 * source, then pads each row with fixed term and expression values. The line path wraps
 * GetContractLineStructuresSubQuery in an outer query that keeps only projected rows with no
 * counted measurement in the window. Date and count columns on that path are SQL text built in a
 * HANA or a SQL Server variant, chosen by SqlFormat.IsHana(). Both paths read the same
 * IProvisionFilter, where DateTime.MinValue, zero ids and empty strings leave a condition out.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Provisions.Repositories;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.Projects;
using Obberel.DI.SqlDialects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
// The line's recurrence, as 010's contract lines store it.
using eRecurrenceType = ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum;

namespace ContractOne.Infra.Provisions
{
    /// <summary>
    /// Has no instance fields apart from a constant. Every method builds its queries from table
    /// objects it creates itself through DBContractOne, so one call's column aliases and field
    /// lists are separate from another's.
    /// </summary>
    public class InstallmentProvisionRepository : IInstallmentProvisionRepository
    {
        private const int ZERO = 0;
        /// <summary>
        /// Returns open installments of active provider contracts whose line is liberated and whose
        /// billing type is Installment, Recurrence or MeasuredInstallment, narrowed by the optional
        /// filters. Tables are aliased in join order: T0 installment, T1 line, T2 contract, T3
        /// classification, T4 company source. Rows come back ordered by installment Id, then
        /// Sequence.
        /// </summary>
        public List<InstallmentProvision> GetInstallmentProvisions(IProvisionFilter filters)
        {
            // This object is used only for its InstallmentProvision column definitions, which
            // SetInstallmentsCompletionFields reads; the rows themselves are filled through
            // tbInstallment at the end.
            var objInstProvision = DBContractOne.CreateObject<InstallmentProvision>();
            var tbInstallment = DBContractOne.CreateObject<Installment>();
            var tbContractLine = DBContractOne.CreateObject<ContractLine>();
            var tbContract = DBContractOne.CreateObject<Contract>();
            var tbClassification = DBContractOne.CreateObject<Classification>();
            var tbCompanySource = DBContractOne.CreateObject<CompanySource>();
            var tbPaymentMethod = new PaymentMethod(filters.CompanyDb);
            var tbPrjCode = new ProjectCode(filters.CompanyDb);
            var tbQryInst = new TableQuery(tbInstallment, false, "T0");
            var tbQryLine = new TableQuery(tbContractLine, false, "T1");
            var tbQryContract = new TableQuery(tbContract, false, "T2");
            var tbQryClassification = new TableQuery(tbClassification, false, "T3");
            var tbQryCompanySource = new TableQuery(tbCompanySource, false, "T4");
            var tbQryPmntMthd = new TableQuery(tbPaymentMethod, false, "T5");
            var tbQryPrj = new TableQuery(tbPrjCode, false, "T6");
            // Columns from every joined table go onto the root installment query's field list. The
            // joins added below are what bring the line, contract, classification and company
            // source tables into that query.
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.Id]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.ContractId]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.ContractLineId]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ItemCode]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ItemName]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.PrjCode]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.CalculationTypeId]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.BillingType]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.RecurrenceType]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.DueDateBase]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.LineTotal]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.CalculationTypeId]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.Quantity]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.PriceUnit]);
            tbQryInst.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ReferenceDate]);
            tbQryInst.Fields.Add(tbContract.Collumns[Contract.FieldsName.CardCode]);
            tbQryInst.Fields.Add(tbContract.Collumns[Contract.FieldsName.CardName]);
            tbQryInst.Fields.Add(tbContract.Collumns[Contract.FieldsName.CompanyId]);
            tbQryInst.Fields.Add(tbContract.Collumns[Contract.FieldsName.Currency]);
            tbQryInst.Fields.Add(tbContract.Collumns[Contract.FieldsName.PaymentMethod]);
            tbQryInst.Fields.Add(tbContract.Collumns[Contract.FieldsName.ClassificationId]);
            tbQryInst.Fields.Add(tbClassification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbQryInst.Fields.Add(tbClassification.Collumns[Classification.FieldsName.UseMarketingDocNumbering]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.Sequence]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.DueDate]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.DocTotal]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.DateBilling]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.BillingTypeId]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.RecurrenceType]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.InstallmentStatusId]);
            tbQryInst.Fields.Add(tbInstallment.Collumns[Installment.FieldsName.SourceId]);
            tbQryInst.Fields.Add(tbCompanySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
            // Adds the fixed values installment rows carry in place of the term dates and
            // expressions that the line path calculates. This way both paths fill the same
            // InstallmentProvision columns.
            SetInstallmentsCompletionFields(tbQryInst, objInstProvision);
            // Each join pairs a column of a table already in the query with the key of the new
            // table: installment ContractLineId to line Id, then line ContractId to contract Id.
            // The two joins that follow go from contract ClassificationId to classification Id,
            // and from contract CompanyId to company source Id.
            tbQryInst.Joins.Add(new Join(tbQryLine,
                new WhereCollection(
                    new QueryParam(tbInstallment.Collumns[Installment.FieldsName.ContractLineId]) { Value1Column = new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.Id]) }
                    )
                )
            );
            tbQryInst.Joins.Add(new Join(tbQryContract,
                new WhereCollection(
                    new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ContractId]) { Value1Column = new QueryParam(tbContract.Collumns[Contract.FieldsName.Id]) }
                    )
                )
            );
            tbQryInst.Joins.Add(new Join(tbQryClassification,
                new WhereCollection(
                    new QueryParam(tbContract.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(tbClassification.Collumns[Classification.FieldsName.Id]) }
                    )
                )
            );
            tbQryInst.Joins.Add(new Join(tbQryCompanySource,
                new WhereCollection(
                    new QueryParam(tbContract.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(tbCompanySource.Collumns[CompanySource.FieldsName.Id]) }
                    )
                )
            );
            // These conditions always apply: the installment is Open, the contract is Active and
            // of type Provider, and the line is liberated. The filter-driven conditions below are
            // added on top of them.
            tbQryInst.Where.Add(new QueryParam(tbInstallment.Collumns[Installment.FieldsName.InstallmentStatusId], Obberel.DI.eCondition.eEqual, InstallmentStatusEnum.Open));
            tbQryInst.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.ContractStatusId], Obberel.DI.eCondition.eEqual, ContractStatusEnum.Active));
            tbQryInst.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.ContractTypeId], Obberel.DI.eCondition.eEqual, ContractTypeEnum.Provider));
            tbQryInst.Where.Add(new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.Liberated], true));
            // I am using the CompanySource table because it has the bplId field
            if (filters.BplId > 0)
                tbQryInst.Where.Add(new QueryParam(tbCompanySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            // Each optional filter applies only when it is set, meaning a positive id or a
            // non-empty code; otherwise no condition is added for it. CardCode and
            // PaymentMethodCode are compared with the contract, and ProjectId with the line's
            // project code.
            if (!string.IsNullOrEmpty(filters.CardCode))
                tbQryInst.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));
            if (!string.IsNullOrEmpty(filters.ProjectId))
                tbQryInst.Where.Add(new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.PrjCode], filters.ProjectId));
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
                tbQryInst.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));
            if (filters.ContractId > 0)
                tbQryInst.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.Id], filters.ContractId));
            // DateType is checked before the date conditions and throws whenever it is empty, even
            // if no start or end date is given. Its value is used as the name of the Installment
            // column that the dates are compared against.
            if (string.IsNullOrEmpty(filters.DateType))
                throw new Exception("Tipo de data não informado");
            // DateTime.MinValue marks an unset bound. Both bounds set gives a range, only
            // StartDate gives >= StartDate, and only EndDate gives <= EndDate; with neither set,
            // no date condition is added. For example, StartDate 2024-06-01 with EndDate unset
            // matches installments dated on or after June 1 in the chosen column.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbQryInst.Where.Add(new QueryParam(tbInstallment.Collumns[filters.DateType], eCondition.eRange, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                tbQryInst.Where.Add(new QueryParam(tbInstallment.Collumns[filters.DateType], eCondition.eGreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbQryInst.Where.Add(new QueryParam(tbInstallment.Collumns[filters.DateType], eCondition.eLessEqual, filters.EndDate));
            if (filters.ContractId > 0.0m)
                tbQryInst.Where.Add(new QueryParam(tbInstallment.Collumns[Installment.FieldsName.ContractId], filters.ContractId));

            // The three billing-type conditions sit in their own collection, and the second and
            // third are related by Or. An installment therefore matches when its billing type is
            // any of Installment, Recurrence or MeasuredInstallment. Measurement-billed lines are
            // read by the line path instead.
            tbQryInst.Wheres.Add(new WhereCollection
            {
                new QueryParam(tbInstallment.Collumns[Installment.FieldsName.BillingTypeId], BillingTypeEnum.Installment),
                new QueryParam(tbInstallment.Collumns[Installment.FieldsName.BillingTypeId], BillingTypeEnum.Recurrence) { Relationship = eRelationship.Or },
                new QueryParam(tbInstallment.Collumns[Installment.FieldsName.BillingTypeId], BillingTypeEnum.MeasuredInstallment) { Relationship = eRelationship.Or },
            });

            tbQryInst.OrderBy.Add(new OrderBy(new QueryParam(tbInstallment.Collumns[Installment.FieldsName.Id])));
            tbQryInst.OrderBy.Add(new OrderBy(new QueryParam(tbInstallment.Collumns[Installment.FieldsName.Sequence])));
            var query = SqlDialectFactory.Generator.GetSelectStatment(tbQryInst).Item1;
            // The fill goes through the installment table object, but the generic argument makes
            // each row an InstallmentProvision carrying the joined and padded columns.
            return tbInstallment.FillCollection<InstallmentProvision>(tbQryInst);
        }

        /// <summary>
        /// Loads a single installment by its key through DBContractOne.GetByKey; no joins or
        /// filters are applied.
        /// </summary>
        public Installment GetInstallment(int id)
        {
            return DBContractOne.GetByKey<Installment>(id);
        }

        #region FromLinesEndpoint 

        /// <summary>
        /// Line-based counterpart of GetInstallmentProvisions. It runs the query built by
        /// GetInstallmentProvisionsFromLinesCalculationQuery and fills one InstallmentProvision per
        /// returned row.
        /// </summary>
        public List<InstallmentProvision> GetInstallmentProvisionsFromLinesCalculation(IProvisionFilter filters)
        {
            InstallmentProvision objInst = DBContractOne.CreateObject<InstallmentProvision>();
            TableQuery tableQuery = GetInstallmentProvisionsFromLinesCalculationQuery(filters);
            return objInst.FillCollection<InstallmentProvision>(tableQuery);
        }

        /// <summary>
        /// Wraps the contract line subquery under the alias CNT_LINE and selects every
        /// InstallmentProvision column from it. For that reason the subquery renames and pads its
        /// own columns to those names. Only the two conditions below are applied at this outer
        /// level.
        /// </summary>
        public TableQuery GetInstallmentProvisionsFromLinesCalculationQuery(IProvisionFilter filters)
        {
            var objectProvision = DBContractOne.CreateObject<InstallmentProvision>();
            var tbQuery = new TableQuery();
            var tbQryLinesPrst = GetContractLineStructuresSubQuery(filters);
            tbQuery.Fields.AddRange(objectProvision.Collumns);
            tbQuery.InternalQuery.Add(tbQryLinesPrst);
            tbQuery.Alias = "CNT_LINE";
            // MSR_QTD is the measurement count computed per line inside the subquery. Requiring it
            // to equal zero drops any line that has at least one measurement in a counted status
            // within the filter window.
            tbQuery.Where.Add(new QueryParam(new TableAdapterField("MSR_QTD", type: DbType.Int32), eCondition.eEqual, decimal.Zero));
            // This range applies to the projected DueDate, which lands in StartDate's month. For
            // example, with StartDate 2024-06-01 and EndDate 2024-06-30, a line whose base due
            // date falls on the 15th projects to 2024-06-15 and passes.
            tbQuery.Where.Add(new QueryParam(objectProvision.Collumns[InstallmentProvision.FieldsName.DueDate], eCondition.eRange, filters.StartDate, filters.EndDate));
            return tbQuery;
        }

        /// <summary>
        /// Subquery que retorna todas as estruturas de parcelas oriundas das linhas do contrato.
        /// </summary>
        /// <returns>Consulta SQL</returns>
        public TableQuery GetContractLineStructuresSubQuery(IProvisionFilter filters)
        {
            // Builds one row per qualifying contract line on the aliases T0 line, T1 contract, T2
            // classification and T4 company source. Each row gets the stored line and contract
            // columns plus a calculated ContractLineId, DueDate, DateBilling, term start and term
            // end. It also gets the MSR_QTD count and constant padding, so the row has the same
            // shape as an installment provision.
            var objInstProvision = DBContractOne.CreateObject<InstallmentProvision>();
            var tbContractLine = DBContractOne.CreateObject<ContractLine>();
            var tbContract = DBContractOne.CreateObject<Contract>();
            var tbClassification = DBContractOne.CreateObject<Classification>();
            var tbCompanySource = DBContractOne.CreateObject<CompanySource>();
            var tbQryLine = new TableQuery(tbContractLine, false, "T0");
            var tbQryContract = new TableQuery(tbContract, false, "T1");
            var tbQryClassification = new TableQuery(tbClassification, false, "T2");
            var tbQryCompanySource = new TableQuery(tbCompanySource, false, "T4");
            // Renaming LineTotal to DocTotal and BillingType to BillingTypeId lets the outer
            // CNT_LINE query find these values under the InstallmentProvision names, so the line
            // total fills the provision's DocTotal. The aliases are set on this method's own
            // ContractLine object before its columns are added to the field list.
            tbContractLine.Collumns[ContractLineAbstract.FieldsName.LineTotal].Alias = InstallmentProvision.FieldsName.DocTotal;
            tbContractLine.Collumns[ContractLineAbstract.FieldsName.BillingType].Alias = InstallmentProvision.FieldsName.BillingTypeId;
            tbQryLine.Fields.Add(tbContract.Collumns[Contract.FieldsName.CompanyId]);
            tbQryLine.Fields.Add(tbContract.Collumns[Contract.FieldsName.CardCode]);
            tbQryLine.Fields.Add(tbContract.Collumns[Contract.FieldsName.CardName]);
            tbQryLine.Fields.Add(tbContract.Collumns[Contract.FieldsName.ClassificationId]);
            tbQryLine.Fields.Add(tbContract.Collumns[Contract.FieldsName.Currency]);
            tbQryLine.Fields.Add(tbContract.Collumns[Contract.FieldsName.PaymentMethod]);
            tbQryLine.Fields.Add(tbClassification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbQryLine.Fields.Add(tbClassification.Collumns[Classification.FieldsName.UseMarketingDocNumbering]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.Id]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ContractId]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ItemCode]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ItemName]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.SourceId]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.PrjCode]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.BillingType]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.RecurrenceType]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.DueDateBase]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.LineTotal]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.CalculationTypeId]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.Quantity]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.PriceUnit]);
            tbQryLine.Fields.Add(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ReferenceDate]);
            tbQryLine.Fields.Add(tbCompanySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
            // Every projected date below uses StartDate as the reference month. EndDate is used
            // only as the upper bound of the measurement count window.
            tbQryLine.Fields.Add(CreateFieldContractLineId(tbQryLine.Alias));
            tbQryLine.Fields.Add(CreateFieldDueDate(tbQryLine.Alias, filters.StartDate));
            tbQryLine.Fields.Add(CreateFieldDateBilling(tbQryLine.Alias, filters.StartDate));
            tbQryLine.Fields.Add(CreateFieldDateTermInitial(tbQryLine.Alias, filters.StartDate));
            tbQryLine.Fields.Add(CreateFieldDateTermFinal(tbQryLine.Alias, filters.StartDate));
            tbQryLine.Fields.Add(CreateFieldMeasurementQtd(tbQryLine.Alias, filters.StartDate, filters.EndDate));

            // Fills the provision columns a contract line has no source for: Sequence, Expression,
            // ExpressionFinal and InstallmentStatusId.
            AddCntLineCompletionFields(tbQryLine, objInstProvision);
            // The joins follow the same chain as the installment path, but start from the line:
            // line ContractId to contract Id, then contract ClassificationId to classification Id,
            // then contract CompanyId to company source Id.
            tbQryLine.Joins.Add(new Join(tbQryContract,
                new WhereCollection(
                    new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ContractId]) { Value1Column = new QueryParam(tbContract.Collumns[Contract.FieldsName.Id]) }
                    )
                )
            );
            tbQryLine.Joins.Add(new Join(tbQryClassification,
                new WhereCollection(
                    new QueryParam(tbContract.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(tbClassification.Collumns[Classification.FieldsName.Id]) }
                    )
                )
            );
            tbQryLine.Joins.Add(new Join(tbQryCompanySource,
                new WhereCollection(
                    new QueryParam(tbContract.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(tbCompanySource.Collumns[CompanySource.FieldsName.Id]) }
                    )
                )
            );
            // Only active provider contracts are read, as on the installment path. There is no
            // installment status condition here; that column is padded with 0 for line rows.
            tbQryLine.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.ContractStatusId], Obberel.DI.eCondition.eEqual, ContractStatusEnum.Active));
            tbQryLine.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.ContractTypeId], Obberel.DI.eCondition.eEqual, ContractTypeEnum.Provider));
            // Only measurement-billed lines on provisioned (centralized or spread) classifications are read
            // here. Installment, recurrence and measured-installment lines come from installments instead.
            tbQryLine.Where.Add(new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.BillingType], BillingTypeEnum.Measurement));
            var classificationTypes = new List<ClassificationProvisionTypeEnum> {
                ClassificationProvisionTypeEnum.Centralized,
                ClassificationProvisionTypeEnum.Sprayed
            };
            tbQryLine.Where.Add(new QueryParam(tbClassification.Collumns[Classification.FieldsName.ClassificationProvisionType], eCondition.eIn, classificationTypes));
            // I am using the CompanySource table because it has the bplId field
            if (filters.BplId > 0)
                tbQryLine.Where.Add(new QueryParam(tbCompanySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            // The optional filters behave as on the installment path: each one is added only when
            // it holds a positive id or a non-empty code.
            if (!string.IsNullOrEmpty(filters.CardCode))
                tbQryLine.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));
            if (!string.IsNullOrEmpty(filters.ProjectId))
                tbQryLine.Where.Add(new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.PrjCode], filters.ProjectId));
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
                tbQryLine.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));
            if (filters.ContractId > 0)
                tbQryLine.Where.Add(new QueryParam(tbContract.Collumns[Contract.FieldsName.Id], filters.ContractId));
            // Here the date window applies to the stored DueDateBase, and the outer query applies
            // it again to the projected DueDate. For example, with a June 2024 window, a base of
            // 2024-06-15 passes both checks. A base of 2024-01-15 fails this check, even though
            // its projection would be 2024-06-15.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbQryLine.Where.Add(new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.DueDateBase], eCondition.eRange, filters.StartDate, filters.EndDate));
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                tbQryLine.Where.Add(new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.DueDateBase], eCondition.eGreaterEqual, filters.StartDate));
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbQryLine.Where.Add(new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.DueDateBase], eCondition.eLessEqual, filters.EndDate));
            if (filters.ContractId > 0.0m)
                tbQryLine.Where.Add(new QueryParam(tbContractLine.Collumns[ContractLineAbstract.FieldsName.ContractId], filters.ContractId));
            return tbQryLine;
        }

        /// <summary>
        /// Builds a calculated DueDate column whose value is the dialect's SQL text over
        /// DueDateBase, moved into referenceDate's month.
        /// </summary>
        private TableAdapterField CreateFieldDueDate(string tableAlias, DateTime referenceDate)
        {
            var funcQry = SqlFormat.IsHana() ?
                   GetQueryDueDateOrBillingDateHana(tableAlias, ContractLine.FieldsName.DueDateBase, referenceDate) :
                   GetQueryDueDateOrBillingDateMsSql(tableAlias, ContractLine.FieldsName.DueDateBase, referenceDate);
            var field = new TableAdapterField(InstallmentProvision.FieldsName.DueDate,
                InstallmentProvision.FieldsDescription.DueDate, DbType.Int32)
            {
                FieldType = eFieldType.CalculateField,
                Value = funcQry
            };
            return field;
        }
        /// <summary>
        /// Same as CreateFieldDueDate, but the source column is DateBillingBase and the result is
        /// the DateBilling column. That column is read through the alias inside the expression,
        /// without being on the select list.
        /// </summary>
        private TableAdapterField CreateFieldDateBilling(string tableAlias, DateTime referenceDate)
        {
            var funcQry = SqlFormat.IsHana() ?
                   GetQueryDueDateOrBillingDateHana(tableAlias, ContractLine.FieldsName.DateBillingBase, referenceDate) :
                   GetQueryDueDateOrBillingDateMsSql(tableAlias, ContractLine.FieldsName.DateBillingBase, referenceDate);
            var field = new TableAdapterField(InstallmentProvision.FieldsName.DateBilling,
                InstallmentProvision.FieldsDescription.DateBilling, DbType.Int32)
            {
                FieldType = eFieldType.CalculateField,
                Value = funcQry
            };
            return field;
        }
        /// <summary>
        /// Moves the column date forward by the whole-month gap between it and referenceDate,
        /// keeping its day of month. For example, column 2024-01-31 with reference 2024-06-15 gives
        /// DATEDIFF(MONTH) 5, and DATEADD returns 2024-06-30 because June has no 31st. A null
        /// column falls back to GETDATE(), which yields today's day of month in the reference
        /// month. The CAST to date drops the time part.
        /// </summary>
        private string GetQueryDueDateOrBillingDateMsSql(string tbAlias, string columnName, DateTime referenceDate)
        {
            var columnQry = tbAlias + ".[" + columnName + "]";
            var funcReferenceQry = "GETDATE()";
            var strBuilder = new StringBuilder();
            // The reference date is embedded as a 'yyyy-MM-dd' literal. Only its year and month
            // affect the month difference, so any day in the same month gives the same result.
            strBuilder.Append($"CAST(DATEADD(MONTH, DATEDIFF(MONTH, ISNULL({columnQry}, {funcReferenceQry}), '{referenceDate:yyyy-MM-dd}'),");
            strBuilder.Append($" ISNULL({columnQry}, {funcReferenceQry})) AS date)");
            return strBuilder.ToString();
        }
        /// <summary>
        /// Computes the same projection as the SQL Server variant. Both dates are reduced to the
        /// first of their month, so MONTHS_BETWEEN counts calendar months the way DATEDIFF(MONTH)
        /// does, and ADD_MONTHS adds that count to the column date. CURRENT_DATE replaces a null
        /// column. The expression is a scalar SELECT from DUMMY, and the text is passed through
        /// FormatQuery.
        /// </summary>
        private string GetQueryDueDateOrBillingDateHana(string tbAlias, string columnName, DateTime referenceDate)
        {
            var columnQry = tbAlias + ".[" + columnName + "]";
            var funcReferenceQry = "CURRENT_DATE";
            var strBuilder = new StringBuilder();
            strBuilder.Append($"(SELECT ADD_MONTHS(TO_DATE(TO_VARCHAR(IFNULL({columnQry}, {funcReferenceQry}), 'YYYY-MM-DD')),");
            strBuilder.Append($" MONTHS_BETWEEN(TO_DATE(TO_VARCHAR(YEAR(IFNULL({columnQry}, {funcReferenceQry})) || '-' || MONTH(IFNULL({columnQry}, {funcReferenceQry})) || '-' ||'01')), TO_DATE(TO_VARCHAR(YEAR('{referenceDate:yyyy-MM-dd}') || '-' || MONTH('{referenceDate:yyyy-MM-dd}') || '-' || '01')))) FROM DUMMY)");
            return strBuilder.ToString().FormatQuery();
        }

        /// <summary>
        /// MSR_QTD is a Query-type field, so its value is a whole subquery rather than a column
        /// expression. The outer query filters on this field by name.
        /// </summary>
        private TableAdapterField CreateFieldMeasurementQtd(string tbAlias, DateTime billingDateInitial, DateTime billingDateFinal)
        {
            var field = new TableAdapterField("MSR_QTD", type: DbType.Int32)
            {
                FieldType = eFieldType.Query,
                Value = GetMeasurementQueryToLineStructure(tbAlias, billingDateInitial, billingDateFinal)
            };
            return field;
        }
        /// <summary>
        /// Picks the HANA or SQL Server text of the measurement count, using the same IsHana switch
        /// as the date builders.
        /// </summary>
        private string GetMeasurementQueryToLineStructure(string tbAlias, DateTime billingDateInitial, DateTime billingDateFinal)
        {
            return SqlFormat.IsHana() ?
                GetMeasurementQueryHana(tbAlias, billingDateInitial, billingDateFinal) :
                GetMeasurementQueryMsSql(tbAlias, billingDateInitial, billingDateFinal);
        }
        /// <summary>
        /// Counts measurement lines for the outer row's contract and contract line, matched through
        /// the alias passed in. A line counts only if its measurement is in one of the six listed
        /// statuses and its reference period lies wholly inside billingDateInitial to
        /// billingDateFinal. For example, a window of 2024-06-01 to 2024-06-30 counts a measurement
        /// for 2024-06-01 to 2024-06-30, but not one for 2024-05-20 to 2024-06-10.
        /// </summary>
        private string GetMeasurementQueryMsSql(string tbAlias, DateTime billingDateInitial, DateTime billingDateFinal)
        {
            // CONVERT style 111 writes the date as yyyy/mm/dd, and casting that back to date drops
            // the time. As a result, a measurement ending late on the window's last day still
            // compares as within it.
            var qryMeasurement =
                $@"(SELECT COUNT(*) FROM [{Measurement.Definition.TableName}] MSR
                            INNER JOIN[{MeasurementLine.Definition.TableName}] LN ON MSR.[{Measurement.FieldsName.Id}] = LN.[{MeasurementLine.FieldsName.MeasurementId}]
                            WHERE
                            (
                             MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.PendingDocument}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.PendingApproved}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.Approved}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.PaymentProvisioned}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.PendingCorrection}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.BillingAllowed}
                            )
                            AND MSR.[{Measurement.FieldsName.ContractId}] = {tbAlias}.[{ContractLineAbstract.FieldsName.ContractId}]
                            AND LN.[{MeasurementLine.FieldsName.ContractLineId}] = {tbAlias}.[{ContractLineAbstract.FieldsName.Id}]
                            AND CAST(CONVERT(varchar, MSR.[{Measurement.FieldsName.ReferenceDateInitial}], 111) AS date) >= '{billingDateInitial:yyyy-MM-dd}' AND CAST(CONVERT(varchar, MSR.{Measurement.FieldsName.ReferenceDateFinal}, 111) AS date) <= '{billingDateFinal:yyyy-MM-dd}'
	                       )";
            return qryMeasurement;
        }
        /// <summary>
        /// Builds the same count as the SQL Server text. Here the time parts are dropped by
        /// formatting with TO_VARCHAR to YYYY-MM-DD and parsing back with TO_DATE, and the result
        /// passes through FormatQuery.
        /// </summary>
        private string GetMeasurementQueryHana(string tbAlias, DateTime billingDateInitial, DateTime billingDateFinal)
        {
            var qryMeasurement =
                $@"(SELECT COUNT(*) FROM [{Measurement.Definition.TableName}] MSR
                            INNER JOIN[{MeasurementLine.Definition.TableName}] LN ON MSR.[{Measurement.FieldsName.Id}] = LN.[{MeasurementLine.FieldsName.MeasurementId}]
                            WHERE
                            (
                             MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.PendingDocument}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.PendingApproved}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.Approved}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.PaymentProvisioned}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.PendingCorrection}
                             OR MSR.[{Measurement.FieldsName.StatusId}] = {(Int32)MeasurementStatusEnum.BillingAllowed}
                            )
                            AND MSR.[{Measurement.FieldsName.ContractId}] = {tbAlias}.[{ContractLineAbstract.FieldsName.ContractId}]
                            AND LN.[{MeasurementLine.FieldsName.ContractLineId}] = {tbAlias}.[{ContractLineAbstract.FieldsName.Id}]
                            AND TO_DATE(TO_VARCHAR(MSR.[{Measurement.FieldsName.ReferenceDateInitial}], 'YYYY-MM-DD')) >= '{billingDateInitial:yyyy-MM-dd}' AND TO_DATE(TO_VARCHAR(MSR.[{Measurement.FieldsName.ReferenceDateFinal}], 'YYYY-MM-DD')) <= '{billingDateFinal:yyyy-MM-dd}'
	                       )";
            return qryMeasurement.FormatQuery();
        }

        /// <summary>
        /// The term start is taken from ReferenceDate, or from DueDateBase when ReferenceDate is
        /// null. It is moved into referenceDate's month and then set back by one recurrence period
        /// of the line.
        /// </summary>
        private TableAdapterField CreateFieldDateTermInitial(string tableAlias, DateTime referenceDate)
        {
            var funcQry = SqlFormat.IsHana() ?
                 GetQueryDateTermInitialHana(tableAlias, ContractLine.FieldsName.ReferenceDate, ContractLine.FieldsName.DueDateBase, referenceDate) :
                 GetQueryDateTermInitialMsSql(tableAlias, ContractLine.FieldsName.ReferenceDate, ContractLine.FieldsName.DueDateBase, referenceDate);
            var field = new TableAdapterField(InstallmentProvision.FieldsName.ReferenceDateInitial,
                InstallmentProvision.FieldsDescription.ReferenceDateInitial, DbType.Int32)
            {
                FieldType = eFieldType.CalculateField,
                Value = funcQry
            };
            return field;
        }

        /// <summary>
        /// The term end is ReferenceDate, or DueDateBase when ReferenceDate is null, moved into
        /// referenceDate's month with no recurrence offset. For example, ReferenceDate 2024-01-10
        /// with reference 2024-06-01 ends on 2024-06-10, so a Quarterly line spans 2024-03-10 to
        /// 2024-06-10.
        /// </summary>
        private TableAdapterField CreateFieldDateTermFinal(string tableAlias, DateTime referenceDate)
        {
            var funcQry = SqlFormat.IsHana() ?
                 GetQueryDateTermFinalHana(tableAlias, ContractLine.FieldsName.ReferenceDate, ContractLine.FieldsName.DueDateBase, referenceDate) :
                 GetQueryDateTermFinalMsSql(tableAlias, ContractLine.FieldsName.ReferenceDate, ContractLine.FieldsName.DueDateBase, referenceDate);
            var field = new TableAdapterField(InstallmentProvision.FieldsName.ReferenceDateFinal,
                InstallmentProvision.FieldsDescription.ReferenceDateFinal, DbType.Int32)
            {
                FieldType = eFieldType.CalculateField,
                Value = funcQry
            };
            return field;
        }
        /// <summary>
        /// Uses the same month projection as the HANA due date text, but the fallback for a null
        /// column is another column instead of CURRENT_DATE. When both columns are null, the result
        /// is null.
        /// </summary>
        private string GetQueryDateTermFinalHana(string tbAlias, string columnName, string replacementColumnName, DateTime referenceDate)
        {
            var columnQry = tbAlias + ".[" + columnName + "]";
            var funcReplacementQry = tbAlias + ".[" + replacementColumnName + "]";
            var strBuilder = new StringBuilder();
            strBuilder.Append($"(SELECT ADD_MONTHS(TO_DATE(TO_VARCHAR(IFNULL({columnQry}, {funcReplacementQry}), 'YYYY-MM-DD')),");
            strBuilder.Append($" MONTHS_BETWEEN(TO_DATE(TO_VARCHAR(YEAR(IFNULL({columnQry}, {funcReplacementQry})) || '-' || MONTH(IFNULL({columnQry}, {funcReplacementQry})) || '-' ||'01')), TO_DATE(TO_VARCHAR(YEAR('{referenceDate:yyyy-MM-dd}') || '-' || MONTH('{referenceDate:yyyy-MM-dd}') || '-' || '01')))) FROM DUMMY)");
            return strBuilder.ToString().FormatQuery();
        }
        /// <summary>
        /// Works as the SQL Server due date text does, except that ISNULL falls back to the
        /// replacement column instead of GETDATE(). When both columns are null, the result is null.
        /// </summary>
        private string GetQueryDateTermFinalMsSql(string tbAlias, string columnName, string replacementColumnName, DateTime referenceDate)
        {
            var columnQry = tbAlias + ".[" + columnName + "]";
            var funcReplacementQry = tbAlias + ".[" + replacementColumnName + "]";
            var strBuilder = new StringBuilder();
            strBuilder.Append($"CAST(DATEADD(MONTH, DATEDIFF(MONTH, ISNULL({columnQry}, {funcReplacementQry}), '{referenceDate:yyyy-MM-dd}'),");
            strBuilder.Append($" ISNULL({columnQry}, {funcReplacementQry})) AS date)");
            return strBuilder.ToString();
        }
        /// <summary>
        /// Subtracts the line's recurrence months from the MONTHS_BETWEEN count before ADD_MONTHS
        /// applies it. The months are 1, 2, 3, 6 or 12 as in the SQL Server variant, and 0 for any
        /// other recurrence value.
        /// </summary>
        private string GetQueryDateTermInitialHana(string tbAlias, string columnName, string replacementColumnName, DateTime referenceDate)
        {
            var columnQry = tbAlias + ".[" + columnName + "]";
            var funcReplacementQry = tbAlias + ".[" + replacementColumnName + "]";
            var strBuilder = new StringBuilder();
            strBuilder.Append($"(SELECT ADD_MONTHS(TO_DATE(TO_VARCHAR(IFNULL({columnQry}, {funcReplacementQry}), 'YYYY-MM-DD')),");
            strBuilder.Append($" MONTHS_BETWEEN(TO_DATE(TO_VARCHAR(YEAR(IFNULL({columnQry}, {funcReplacementQry})) || '-' || MONTH(IFNULL({columnQry}, {funcReplacementQry})) || '-' ||'01')), TO_DATE(TO_VARCHAR(YEAR('{referenceDate:yyyy-MM-dd}') || '-' || MONTH('{referenceDate:yyyy-MM-dd}') || '-' || '01')))");
            strBuilder.Append($" - (CASE {tbAlias}.[{ContractLine.FieldsName.RecurrenceType}]");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.Monthly).ToString()} THEN 1");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.Yearly).ToString()} THEN 12");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.Bimonthly).ToString()} THEN 2");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.Quarterly).ToString()} THEN 3");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.SemiAnnual).ToString()} THEN 6");
            strBuilder.Append(" ELSE 0");
            strBuilder.Append(" END)) FROM DUMMY)");
            return strBuilder.ToString().FormatQuery();
        }
        private string GetQueryDateTermInitialMsSql(string tbAlias, string columnName, string replacementColumnName, DateTime referenceDate)
        {
            var columnQry = tbAlias + ".[" + columnName + "]";
            var funcReplacementQry = tbAlias + ".[" + replacementColumnName + "]";
            var strBuilder = new StringBuilder();
            // Start of the term: the same month shift as the due date, less one recurrence period.
            // Monthly takes 1 month, Bimonthly 2, Quarterly 3, Semiannual 6 and Yearly
            // 12. Any other recurrence takes 0, so the start falls on the shifted date itself.
            // With a base of 2024-01-10, a reference of 2024-06-01 and a Quarterly line, the start
            // is 2024-03-10.
            strBuilder.Append($"CAST(DATEADD(MONTH, DATEDIFF(MONTH, ISNULL({columnQry}, {funcReplacementQry}), '{referenceDate:yyyy-MM-dd}')");
            // The CASE reads the line's own RecurrenceType through the table alias, and the enum
            // values are written into the SQL as integer literals.
            strBuilder.Append($" - (CASE {tbAlias}.[{ContractLine.FieldsName.RecurrenceType}]");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.Monthly).ToString()} THEN 1");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.Yearly).ToString()} THEN 12");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.Bimonthly).ToString()} THEN 2");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.Quarterly).ToString()} THEN 3");
            strBuilder.Append($" WHEN {((Int32)eRecurrenceType.SemiAnnual).ToString()} THEN 6");
            strBuilder.Append(" ELSE 0");
            strBuilder.Append(" END),");
            // The same ISNULL choice serves as DATEADD's base date, so the reduced month count is
            // added to the same date the difference was measured from.
            strBuilder.Append($" ISNULL({columnQry}, {funcReplacementQry})) AS date)");
            return strBuilder.ToString();
        }

        /// <summary>
        /// Exposes the line's own Id under the InstallmentProvision ContractLineId name, giving
        /// line rows the column that installment rows take from Installment.ContractLineId. The
        /// name is quoted with double quotes rather than the brackets used by the date builders.
        /// </summary>
        private TableAdapterField CreateFieldContractLineId(string tableAlias)
        {
            var field = new TableAdapterField(InstallmentProvision.FieldsName.ContractLineId, InstallmentProvision.FieldsDescription.ContractLineId, DbType.Int32)
            {
                FieldType = eFieldType.CalculateField,
                Value = tableAlias + ".\"" + ContractLineAbstract.FieldsName.Id + "\""
            };
            return field;
        }

        /// <summary>
        /// Each padding column is a constant computed field. Sequence and InstallmentStatusId are
        /// 0, because a line has no installment sequence or status; Expression and ExpressionFinal
        /// are empty strings.
        /// </summary>
        private void AddCntLineCompletionFields(TableQuery tbQry, InstallmentProvision inst)
        {
            tbQry.Fields.Add(new TableAdapterField(inst.Collumns[InstallmentProvision.FieldsName.Sequence])
            {
                FieldType = eFieldType.CalculateField,
                Value = 0m
            });
            // The value "''" is the SQL literal for an empty string, so the doubled quote is part
            // of the emitted SQL rather than a C# escape.
            tbQry.Fields.Add(new TableAdapterField(inst.Collumns[InstallmentProvision.FieldsName.Expression])
            {
                DbType = DbType.String,
                FieldType = eFieldType.CalculateField,
                Value = "''"
            });
            tbQry.Fields.Add(new TableAdapterField(inst.Collumns[InstallmentProvision.FieldsName.ExpressionFinal])
            {
                DbType = DbType.String,
                FieldType = eFieldType.CalculateField,
                Value = "''"
            });
            tbQry.Fields.Add(new TableAdapterField(inst.Collumns[InstallmentProvision.FieldsName.InstallmentStatusId])
            {
                FieldType = eFieldType.CalculateField,
                Value = 0m
            });
        }
        /// <summary>
        /// Installment rows receive both term dates as the literal '0001-01-01 00:00:00', which
        /// matches DateTime.MinValue, the value the filters treat as unset. Only the line path
        /// computes real term dates.
        /// </summary>
        private void SetInstallmentsCompletionFields(TableQuery tbQryInst, InstallmentProvision instProvision)
        {
            var badDate = "'0001-01-01 00:00:00'";
            tbQryInst.Fields.Add(new TableAdapterField(instProvision.Collumns[InstallmentProvision.FieldsName.ReferenceDateFinal])
            {
                DbType = DbType.DateTime,
                FieldType = eFieldType.CalculateField,
                Value = badDate
            });
            tbQryInst.Fields.Add(new TableAdapterField(instProvision.Collumns[InstallmentProvision.FieldsName.ReferenceDateInitial])
            {
                DbType = DbType.DateTime,
                FieldType = eFieldType.CalculateField,
                Value = badDate
            });
            // Expression and ExpressionFinal are empty string literals here, matching the padding
            // that AddCntLineCompletionFields gives line rows.
            tbQryInst.Fields.Add(new TableAdapterField(instProvision.Collumns[InstallmentProvision.FieldsName.Expression])
            {
                DbType = DbType.String,
                FieldType = eFieldType.CalculateField,
                Value = "''"
            });
            tbQryInst.Fields.Add(new TableAdapterField(instProvision.Collumns[InstallmentProvision.FieldsName.ExpressionFinal])
            {
                DbType = DbType.String,
                FieldType = eFieldType.CalculateField,
                Value = "''"
            });
        }
        #endregion
    }
}
