/*
 * Builds one joined query that lists contract line distribution values due for readjustment and
 * maps each row into a DistributionValueReadjustment. Distribution values are joined to their
 * contract, contract line, financial index, classification, undertaking and release type. Fixed
 * business filters are combined with optional ones from the filter object. Clashing column names
 * get aliases so they land in the right result fields. AddQueryFields then appends five computed
 * columns, so every row also carries starting values for the readjustment figures and the new
 * birthday date.
 */
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Undertakings;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.Infra.ContractLineDistributionValues
{
    public class DistributionValueReadjustmentRepository : IDistributionValueReadjustmentRepository
    {
        /// <summary>
        /// Builds the whole query on the distribution value query (T0) before a single
        /// FillCollection call produces the list. The date range on filters is always applied,
        /// while the company, contract and classification filters are applied only when set.
        /// </summary>
        public List<DistributionValueReadjustment> GetDistributionValueReadjustments(IDistributionValueReadjustmentFilter filters)
        {
            // Each CreateObject call yields a table object whose Collumns give the column handles
            // used for fields, joins and conditions below, so the same object must be used
            // throughout for a given table.
            var contractLineDistributionValue = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractLineDistributionValues.ContractLineDistributionValue>();
            var contract = DBContractOne.CreateObject<ContractOne.DI.Contracts.Contract>();
            var contractLine = DBContractOne.CreateObject<ContractOne.DI.Contracts.ContractLine>();
            var financialIndex = DBContractOne.CreateObject<ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex>();
            var classification = DBContractOne.CreateObject<ContractOne.DI.Contracts.Classification>();
            var undertaking = DBContractOne.CreateObject<ContractOne.DI.Undertakings.Undertaking>();
            var distributionReleaseType = DBContractOne.CreateObject<ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType>();

            // The aliases T0 to T6 keep the seven tables apart in the generated SQL, since several
            // of them share column names such as Id and Name. Only T0 takes fields and conditions
            // directly; the other six enter the query only through Joins.
            var tbQryContractLineDistributionValue = new TableQuery(contractLineDistributionValue, false, "T0");
            var tbQryContract = new TableQuery(contract, false, "T1");
            var tbQryContractLine = new TableQuery(contractLine, false, "T2");
            var tbQryFinancialIndex = new TableQuery(financialIndex, false, "T3");
            var tbQryClassification = new TableQuery(classification, false, "T4");
            var tbQryUndertaking = new TableQuery(undertaking, false, "T5");
            var tbQryDistributionReleaseType = new TableQuery(distributionReleaseType, false, "T6");
            
            // Without these aliases, three different Name columns and the Id column would collide
            // in the result. For example, FinancialIndex.Name, Undertaking.Name and
            // DistributionReleaseType.Name would all arrive as Name. The aliases rename them to
            // the DistributionValueReadjustment field names so FillCollection can fill each
            // property.
            contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.Id].Alias = DistributionValueReadjustment.FieldsName.DistributionValueId;
            financialIndex.Collumns[FinancialIndex.FieldsName.Name].Alias = DistributionValueReadjustment.FieldsName.FinancialIndexName;
            undertaking.Collumns[Undertaking.FieldsName.Code].Alias = DistributionValueReadjustment.FieldsName.UndertakingCode;
            undertaking.Collumns[Undertaking.FieldsName.Name].Alias = DistributionValueReadjustment.FieldsName.UndertakingName;
            distributionReleaseType.Collumns[DistributionReleaseType.FieldsName.Name].Alias = DistributionValueReadjustment.FieldsName.ReleaseTypeName;

            // Columns from every joined table are listed on the T0 query, because only T0 is
            // executed; the joins make the T1 to T6 columns reachable.
            tbQryContractLineDistributionValue.Fields.Add(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.Id]);
            tbQryContractLineDistributionValue.Fields.Add(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.ContractId]);
            tbQryContractLineDistributionValue.Fields.Add(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.ContractLineId]);
            tbQryContractLineDistributionValue.Fields.Add(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.UndertakingId]);
            tbQryContractLineDistributionValue.Fields.Add(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.DistributionReleaseTypeId]);
            tbQryContractLineDistributionValue.Fields.Add(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.ReferenceValue]);
            tbQryContractLineDistributionValue.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            tbQryContractLineDistributionValue.Fields.Add(contract.Collumns[Contract.FieldsName.CardCode]);
            tbQryContractLineDistributionValue.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);
            tbQryContractLineDistributionValue.Fields.Add(contract.Collumns[Contract.FieldsName.ContractStatusId]);
            tbQryContractLineDistributionValue.Fields.Add(contract.Collumns[Contract.FieldsName.ContractTypeId]);
            tbQryContractLineDistributionValue.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.DueDateBase]);
            tbQryContractLineDistributionValue.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.FinancialIndexId]);
            tbQryContractLineDistributionValue.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.BirthdayDate]);
            tbQryContractLineDistributionValue.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.BillingType]);
            tbQryContractLineDistributionValue.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId]);
            tbQryContractLineDistributionValue.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.CalculationTypeId]);
            tbQryContractLineDistributionValue.Fields.Add(financialIndex.Collumns[FinancialIndex.FieldsName.Name]);
            tbQryContractLineDistributionValue.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbQryContractLineDistributionValue.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Code]);
            tbQryContractLineDistributionValue.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Name]);
            tbQryContractLineDistributionValue.Fields.Add(distributionReleaseType.Collumns[DistributionReleaseType.FieldsName.Id]);
            tbQryContractLineDistributionValue.Fields.Add(distributionReleaseType.Collumns[DistributionReleaseType.FieldsName.Name]);
            tbQryContractLineDistributionValue.Fields.Add(distributionReleaseType.Collumns[DistributionReleaseType.FieldsName.ValueOrigin]);
            // The computed columns are appended after the table columns, so they follow them in
            // the select list.
            AddQueryFields(tbQryContractLineDistributionValue);

            // The contract join must stay ahead of the classification join, because the
            // classification condition uses a contract column. The joins that do not set
            // RelationShip keep the library default.
            tbQryContractLineDistributionValue.Joins.Add(new Join(tbQryContract, new WhereCollection(
                new QueryParam(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })
            ));

            tbQryContractLineDistributionValue.Joins.Add(new Join(tbQryContractLine, new WhereCollection(
                new QueryParam(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.ContractLineId]) { Value1Column = new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id]) })
            ));

            // This is the only join marked Left, so contract lines with no matching financial
            // index are still returned, with an empty FinancialIndexName. It uses a contract line
            // column, so it must come after the contract line join.
            tbQryContractLineDistributionValue.Joins.Add(new Join(tbQryFinancialIndex, new WhereCollection(
                new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.FinancialIndexId]) { Value1Column = new QueryParam(financialIndex.Collumns[FinancialIndex.FieldsName.ID]) })
            ) { RelationShip = eJoinRelationShip.Left });

            // Matches on the contract's ClassificationId rather than a distribution value column;
            // the provision type read here feeds the Provavel or Remota group below.
            tbQryContractLineDistributionValue.Joins.Add(new Join(tbQryClassification, new WhereCollection(
                new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id]) })
            ));

            tbQryContractLineDistributionValue.Joins.Add(new Join(tbQryUndertaking, new WhereCollection(
                new QueryParam(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) })
            ));

            tbQryContractLineDistributionValue.Joins.Add(new Join(tbQryDistributionReleaseType, new WhereCollection(
                new QueryParam(contractLineDistributionValue.Collumns[ContractLineDistributionValue.FieldsName.DistributionReleaseTypeId]) { Value1Column = new QueryParam(distributionReleaseType.Collumns[DistributionReleaseType.FieldsName.Id]) })
            ));

            // These fixed filters keep only rows where the contract is Confirmado and of type
            // Receita, and the contract line has billing type Informada and calculation type
            // CalculationTypeEnum.Null. None of them can be turned off through the filter object.
            tbQryContractLineDistributionValue.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Confirmado));

            tbQryContractLineDistributionValue.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Receita));

            tbQryContractLineDistributionValue.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.BillingType], BillingTypeEnum.Informada));
            tbQryContractLineDistributionValue.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.CalculationTypeId], CalculationTypeEnum.Null));

            // Between takes two bounds, and the upper one is filters.EndDate passed through
            // LastHour(). A line is kept when its BirthdayDate falls in the period the caller
            // chose.
            tbQryContractLineDistributionValue.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.BirthdayDate], eCondition.Between, filters.StartDate, filters.EndDate.LastHour()));

            // Keeps only release types whose value origin is parametrisation on the contract.
            tbQryContractLineDistributionValue.Where.Add(new QueryParam(distributionReleaseType.Collumns[DistributionReleaseType.FieldsName.ValueOrigin], ReleaseValueOriginEnum.Contract));

            // A CompanyId or ContractId of zero or below means no filter for that column, so a
            // default filter object only restricts by date.
            if (filters.CompanyId > 0)
                tbQryContractLineDistributionValue.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], filters.CompanyId));

            if (filters.ContractId > 0)
                tbQryContractLineDistributionValue.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], filters.ContractId));

            // This test uses != 0, unlike the two above, so a negative ClassificationId is still
            // applied. For example, -1 adds ClassificationId = -1, which most likely matches
            // nothing.
            if (filters.ClassificationId != 0)
                tbQryContractLineDistributionValue.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            // This group sits in Wheres, apart from the Where list, so its Or joins only these two
            // conditions. The result is that the provision type must be Provavel or Remota, and
            // the group is combined with the other filters rather than loosening them.
            tbQryContractLineDistributionValue.Wheres.Add(new WhereCollection
            {
                new QueryParam(classification.Collumns[Classification.FieldsName.ClassificationProvisionType], ClassificationProvisionTypeEnum.Provavel),
                new QueryParam(classification.Collumns[Classification.FieldsName.ClassificationProvisionType], ClassificationProvisionTypeEnum.Remota) { Relationship = eRelationship.Or }
            });

            // Both branches are needed because in SQL a NULL compared with <> is not true. With
            // only the Diff condition, lines with no disagreement status would be dropped.
            // Together they keep every line except those EmDiscussao.
            tbQryContractLineDistributionValue.Wheres.Add(new WhereCollection
            {
                new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.Diff, DisagreementContractTypeEnum.EmDiscussao),
                new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.Null, DisagreementContractTypeEnum.EmDiscussao) { Relationship = eRelationship.Or }
            });  

            // Rows are mapped into DistributionValueReadjustment by column name or alias. Renaming
            // a FieldsName value without updating the matching alias or field would leave that
            // property unfilled.
            return contractLineDistributionValue.FillCollection<DistributionValueReadjustment>(tbQryContractLineDistributionValue);
        }

        /// <summary>
        /// The parameter is named tbQryContract, but the caller passes the T0 distribution value
        /// query. The fields added here are custom columns rather than table columns, so each
        /// returned row gets them filled with the given values.
        /// </summary>
        private void AddQueryFields(TableQuery tbQryContract)
        {
            // The current date expression depends on the database: on HANA it is selected from
            // DUMMY, and other databases use GetDate(). The chosen text becomes the value of
            // NewBirthdayDate below.
            string getDateFunction = (SqlFormat.IsHana() ? "(SELECT CURRENT_DATE FROM DUMMY)" : "GetDate()");

            // The four decimal fields all start at 0d, so every returned row has
            // SuggestedPercentage, SuggestedReadJustment, ReadjustmentPercent and
            // ReadjustmentValue present and equal to zero. This query never computes them.
            tbQryContract.Fields.Add(new TableAdapterField(DistributionValueReadjustment.FieldsName.SuggestedPercentage, DistributionValueReadjustment.FieldsDescription.SuggestedPercentage, System.Data.DbType.Decimal)
            {
                FieldType = eFieldType.Custom,
                Value = 0d
            });
            tbQryContract.Fields.Add(new TableAdapterField(DistributionValueReadjustment.FieldsName.SuggestedReadJustment, DistributionValueReadjustment.FieldsDescription.SuggestedReadJustment, System.Data.DbType.Decimal)
            {
                FieldType = eFieldType.Custom,
                Value = 0d
            });
            tbQryContract.Fields.Add(new TableAdapterField(DistributionValueReadjustment.FieldsName.ReadjustmentPercent, DistributionValueReadjustment.FieldsDescription.ReadjustmentPercent, System.Data.DbType.Decimal)
            { 
                FieldType = eFieldType.Custom,
                Value = 0d
            });
            tbQryContract.Fields.Add(new TableAdapterField(DistributionValueReadjustment.FieldsName.ReadjustmentValue, DistributionValueReadjustment.FieldsDescription.ReadjustmentValue, System.Data.DbType.Decimal)
            {
                FieldType = eFieldType.Custom,
                Value = 0d
            });
            // Unlike the decimal fields, the value here is the database date expression, not a
            // literal. NewBirthdayDate therefore starts as the database's current date at the
            // moment the query runs.
            tbQryContract.Fields.Add(new TableAdapterField(DistributionValueReadjustment.FieldsName.NewBirthdayDate, DistributionValueReadjustment.FieldsDescription.NewBirthdayDate, System.Data.DbType.DateTime)
            {
                FieldType = eFieldType.Custom,
                Value = getDateFunction
            });
        }
    }
}
