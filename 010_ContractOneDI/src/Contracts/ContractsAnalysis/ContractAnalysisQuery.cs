/*
 * Builds and runs the contract analysis query and returns its rows as a DataTable. One distinct
 * query on contracts (T0) brings in their lines (T1). It left-joins the main representative (T2),
 * that representative's business partner (T3) and the fiscal ids of the contract's card code (T4).
 * User fields defined for contracts are read first and split into header columns on T0 and line
 * columns on T1. Aliases get the same "Cnt"/"Ln" prefixes that ContractAnalysis puts on its column
 * names, so each result column fills the matching column. Each filter value that is set adds one
 * Where condition, and unset values add none.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static ContractOne.DI.Contracts.ContractsAnalysis.ContractAnalysis;

namespace ContractOne.DI.Contracts.ContractsAnalysis
{
    public class ContractAnalysisQuery
    {
        public DataTable GetContractsToAnalysis(ContractAnalysisFilter filters)
        {
            // Used for two things: its alias helpers, and running the finished query through
            // GetData.
            var contractsAnalysis = new ContractAnalysis();
            var contract = DBContractOne.CreateObject<Contract>();
            var line = DBContractOne.CreateObject<ContractLine>();
            var representative = DBContractOne.CreateObject<ContractRepresentative>();
            var businessPartner = DBContractOne.CreateObject<BusinessPartner>();
            var businessPartnerFiscalId = DBContractOne.CreateObject<BusinessPartnerFiscalID>();

            // The aliases T0 to T4 are also used as the table alias of the user-field columns and
            // inside the cost-center subqueries, so they must stay in step with those.
            var tbContract = new TableQuery(contract, false, "T0");
            var tbLine = new TableQuery(line, false, "T1");
            var tbRepresentative = new TableQuery(representative, false, "T2");
            var tbBusinessPartner = new TableQuery(businessPartner, false, "T3");
            var tbFiscalId = new TableQuery(businessPartnerFiscalId, false, "T4");

            // One read of all contract user fields, split below into header and line columns; a
            // field that is neither header nor line is left out of the result.
            var userFields = GetUserFieldsFromContract();
            var userFieldsContract = CreateUserFieldsContract(tbContract.Alias, userFields);
            var userFieldsLine = CreateUserFieldsLine(tbLine.Alias, userFields);

            // Must keep the same filter as ContractAnalysis.AddColumns, so that the aliased query
            // columns match the prefixed adapter columns one to one.
            var contractFields = contract.Collumns.Where(c => !c.Name.Contains(Contract.FieldsName.OcrCode) &&
                                                                c.Name != Contract.FieldsName.CurrentValue);
            var bpFields = new BusinessPartner().Collumns.Where(c =>
                                c.Name == BusinessPartner.FieldsName.CardCode ||
                                c.Name == BusinessPartner.FieldsName.CardName);
            var bpFiscalIdFields = new BusinessPartnerFiscalID().Collumns.Where(c =>
                                c.Name == BusinessPartnerFiscalID.FieldsName.TaxId0 ||
                                c.Name == BusinessPartnerFiscalID.FieldsName.TaxId4);
            // These fields are created with their final "Ln…Name" name already, so they get no
            // alias call below.
            var fieldsCostCenter = CreateFieldsCostCenter(tbLine.Alias);

            // Aliases are prefix plus Name; for example a contract column "Id" is read back as
            // "CntId". Every line column, not just a subset, gets an "Ln" alias.
            contractsAnalysis.SetPrefixColumnsAlias(PrefixContract, contractFields);
            contractsAnalysis.SetPrefixColumnsAlias(PrefixContract, userFieldsContract);
            contractsAnalysis.SetPrefixColumnsAlias(PrefixLine, line.Collumns);
            contractsAnalysis.SetPrefixColumnsAlias(PrefixLine, userFieldsLine);

            // All output columns, including those of the joined tables, are listed on the T0
            // query, and Distinct removes rows that come out identical after the joins.
            tbContract.Distinct = true;
            tbContract.Fields.AddRange(contractFields);
            tbContract.Fields.AddRange(userFieldsContract);
            tbContract.Fields.AddRange(line.Collumns);
            tbContract.Fields.AddRange(fieldsCostCenter);
            tbContract.Fields.AddRange(userFieldsLine);
            // Added without an alias, so these four columns come back under their plain names,
            // matching the unprefixed business partner and fiscal-id columns in ContractAnalysis.
            tbContract.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]);
            tbContract.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardName]);
            tbContract.Fields.Add(businessPartnerFiscalId.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId0]);
            tbContract.Fields.Add(businessPartnerFiscalId.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId4]);

            // Links each contract Id to the line's ContractId column, not to a literal value; this
            // join is the only one left without an explicit relationship.
            var joinRelationContractLine = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
            {
                Value1Column = new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.ContractId]),
            };
            tbContract.Joins.Add(new Join(tbLine, new WhereCollection(joinRelationContractLine)));

            var joinRelationContractRepresentative = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
            {
                Value1Column = new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.ContractId])
                {
                    Relationship = eRelationship.And
                },
            };
            // The And relation makes the representative join need both the ContractId match and
            // Main = 1. Because the join is left, a contract with no main representative still
            // appears, with empty representative columns.
            var wherecollection01 = new WhereCollection(joinRelationContractRepresentative);
            wherecollection01.Relation = eRelationship.And;
            wherecollection01.Add(new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.Main], 1));
            tbContract.Joins.Add(new Join(tbRepresentative, wherecollection01)
            {
                RelationShip = eJoinRelationShip.Left
            });

            // The business partner is found through the main representative's CardCode, so
            // CardCode and CardName in the result describe that representative, not the contract's
            // own card code.
            var joinRelationBusinessPartnerContractRepresentative = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            {
                Value1Column = new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.CardCode]),
            };
            tbContract.Joins.Add(new Join(tbBusinessPartner, new WhereCollection(joinRelationBusinessPartnerContractRepresentative))
            {
                RelationShip = eJoinRelationShip.Left
            });

            // Fiscal ids are matched on the contract's CardCode instead, with an extra Address
            // condition added to the same join.
            var joinRelationContractFiscalId = new QueryParam(businessPartnerFiscalId.Collumns[BusinessPartnerFiscalID.FieldsName.CardCode])
            {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.CardCode]),
            };
            var wherecollection = new WhereCollection(joinRelationContractFiscalId)
            {
                new QueryParam(businessPartnerFiscalId.Collumns[BusinessPartnerFiscalID.FieldsName.Address], "")
            };
            tbContract.Joins.Add(new Join(tbFiscalId, wherecollection)
            {
                RelationShip = eJoinRelationShip.Left
            });

            // Conditions are added after all joins are set up; the contract conditions come first,
            // then the line conditions.
            AddConditionsContract(tbContract, contract, filters);
            AddConditionsLine(tbContract, line, filters);

            var data = contractsAnalysis.GetData(tbContract);
            return data;
        }

        private IEnumerable<TableAdapterField> CreateUserFieldsContract(string alias, IEnumerable<UserFieldD> userFields)
        {
            // Only header user fields go to T0; CreateUserFieldsLine takes the line ones for T1.
            var userFieldsContract = userFields.Where(c => c.IsUserFieldHeader());
            return CreateFieldsFromUserFields(alias, userFieldsContract);
        }

        private IEnumerable<TableAdapterField> CreateUserFieldsLine(string alias, IEnumerable<UserFieldD> userFields)
        {
            var userFieldsLine = userFields.Where(c => c.IsUserFieldLine());
            return CreateFieldsFromUserFields(alias, userFieldsLine);
        }

        /// <summary>
        /// The column name gets the user-field prefix from Domain.Prefix, and the description
        /// becomes the field's value. The table alias ties each field to T0 or T1.
        /// </summary>
        private IEnumerable<TableAdapterField> CreateFieldsFromUserFields(string tbAlias, IEnumerable<UserFieldD> userFields)
        {
            var fields = new List<TableAdapterField>();
            // Each user field becomes one column tied to the given alias; an empty input gives an
            // empty list.
            foreach (var uf in userFields)
            {
                var field = new TableAdapterField(Prefix.UserFieldName(uf.FieldName), uf.FieldDescription, uf.Type);
                field.TableAlias = tbAlias;
                fields.Add(field);
            }
            return fields;
        }

        private void AddConditionsContract(TableQuery tbQry, Contract contract, ContractAnalysisFilter filters)
        {
            // Zero means "not set", so a contract with Id 0 can never be selected by this filter;
            // the same holds for the other id filters below.
            if (0 != filters.ContractId)
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], filters.ContractId));

            if (0 != filters.ContractStatusId)
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], filters.ContractStatusId));

            if (0 != filters.ClassificationId)
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            if (0 != filters.CompanyId)
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], filters.CompanyId));

            // Null and empty both mean "not set" for string filters.
            if (!string.IsNullOrEmpty(filters.CardCode))
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));

            if (0 != filters.EngineerId)
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.EngineerId], filters.EngineerId));

            if (!string.IsNullOrEmpty(filters.ProjectId))
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], filters.ProjectId));

            // Customer only gives a Customer type condition, Provider only gives Provider, and
            // both give an In condition over both values. Neither flag set adds no condition, so
            // contracts of every type are returned.
            if (filters.Customer && !filters.Provider)
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));

            if (filters.Provider && !filters.Customer)
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider));

            // The In list is built from int casts of the enum values, while the two single-type
            // conditions above pass the enum itself.
            if (filters.Customer && filters.Provider)
                tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId],
                                eCondition.In, new List<int>() { (int)ContractTypeEnum.Customer, (int)ContractTypeEnum.Provider }));
        }

        private void AddConditionsLine(TableQuery tbQry, ContractLine line, ContractAnalysisFilter filters)
        {
            if (!string.IsNullOrEmpty(filters.ItemCode))
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.ItemCode], filters.ItemCode));

            // An unset DateTime equals DateTime.MinValue, so a filter that was never assigned adds
            // nothing; DateTime.MaxValue is excluded as well.
            if (filters.BirthdayDate > DateTime.MinValue && filters.BirthdayDate < DateTime.MaxValue)
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.BirthdayDate], filters.BirthdayDate));

            if (0 != filters.UsageId)
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.UsageId], filters.UsageId));

            if (0 != filters.SlpCode)
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.SlpCode], filters.SlpCode));

            if (!string.IsNullOrEmpty(filters.PrjCode))
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.PrjCode], filters.PrjCode));

            if (!string.IsNullOrEmpty(filters.OcrCode))
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.OcrCode], filters.OcrCode));

            if (!string.IsNullOrEmpty(filters.OcrCode2))
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.OcrCode2], filters.OcrCode2));

            if (!string.IsNullOrEmpty(filters.OcrCode3))
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.OcrCode3], filters.OcrCode3));

            if (!string.IsNullOrEmpty(filters.OcrCode4))
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.OcrCode4], filters.OcrCode4));

            if (!string.IsNullOrEmpty(filters.OcrCode5))
                tbQry.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.OcrCode5], filters.OcrCode5));
        }

        /// <summary>
        /// Filters only on the contract document type, so header and line user fields both come
        /// back; GetContractsToAnalysis needs both.
        /// </summary>
        public List<UserFieldD> GetUserFieldsFromContract()
        {
            var uf = DBContractOne.CreateObject<UserFieldD>();
            var tbUf = new TableQuery(uf, false);
            tbUf.Where.Add(new QueryParam(uf.Collumns[UserFieldD.FieldsName.DocumentType], Approvals.ApprovalPlaceEnum.Contract));
            return uf.FillCollection<UserFieldD>(tbUf);
        }

        /// <summary>
        /// Adds a Header line-type condition to the same query, returning header user fields only.
        /// </summary>
        public List<UserFieldD> GetUserFieldsFromContractHeader()
        {
            var uf = DBContractOne.CreateObject<UserFieldD>();
            var tbUf = new TableQuery(uf, false);
            tbUf.Where.Add(new QueryParam(uf.Collumns[UserFieldD.FieldsName.DocumentType], Approvals.ApprovalPlaceEnum.Contract));
            tbUf.Where.Add(new QueryParam(uf.Collumns[UserFieldD.FieldsName.DocumentLineType], UserFieldDocumentLineTypeEnum.Header));
            return uf.FillCollection<UserFieldD>(tbUf);
        }

        /// <summary>
        /// Each name is built as "Ln" + the cost-center field name + "Name", matching the column
        /// that ContractAnalysis gets after prefixing its cost-center fields.
        /// </summary>
        private List<TableAdapterField> CreateFieldsCostCenter(string tableAlias)
        {
            var fields = new List<TableAdapterField>();
            fields.Add(CreateFieldCostCenter(tableAlias, ContractLineAbstract.FieldsName.OcrCode, $"{PrefixLine}{ContractLineAbstract.FieldsName.OcrCode}Name"));
            fields.Add(CreateFieldCostCenter(tableAlias, ContractLineAbstract.FieldsName.OcrCode2, $"{PrefixLine}{ContractLineAbstract.FieldsName.OcrCode2}Name"));
            fields.Add(CreateFieldCostCenter(tableAlias, ContractLineAbstract.FieldsName.OcrCode3, $"{PrefixLine}{ContractLineAbstract.FieldsName.OcrCode3}Name"));
            fields.Add(CreateFieldCostCenter(tableAlias, ContractLineAbstract.FieldsName.OcrCode4, $"{PrefixLine}{ContractLineAbstract.FieldsName.OcrCode4}Name"));
            fields.Add(CreateFieldCostCenter(tableAlias, ContractLineAbstract.FieldsName.OcrCode5, $"{PrefixLine}{ContractLineAbstract.FieldsName.OcrCode5}Name"));
            return fields;
        }

        private TableAdapterField CreateFieldCostCenter(string tableAlias, string ocrCodeField, string fieldName)
        {
            // Marked as a query field, so the Value is used as a SQL expression: a subquery that
            // looks up OcrName in OOCR for the cost-center code on the row of the given alias.
            // With alias T1 it compares [OcrCode] to [T1].[ocrCodeField]; a code with no match
            // yields a null name.
            var field = new TableAdapterField(fieldName, (string)null, DbType.String)
            {
                Value = SqlFormat.FormatQuery($"(SELECT [OcrName] FROM [OOCR] WHERE [OcrCode] = [{tableAlias}].[{ocrCodeField}])"),
                FieldType = eFieldType.Query
            };
            return field;
        }
    }
}
