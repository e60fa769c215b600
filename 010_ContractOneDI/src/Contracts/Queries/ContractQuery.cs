/*
 * Runs read-only lookups for contracts, contract lines, their related rows and settings. Each
 * method builds its own query and returns entities, a DataTable, one value or a Boolean check.
 * Most methods create a fresh adapter through DBContractOne.CreateObject, describe fields, joins
 * and filters on a TableQuery, then run it with FillCollection or GetData. A few build SQL text,
 * pass it through FormatQuery, and send it to Connection.Instance.SqlServerQuery. Single-value
 * reads set a column's alias to the field name of a small adapter such as TableAdapterInt,
 * TableAdapterBoolean or TableAdapterDecimal, and read the value back from that adapter's
 * property.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Provisions.RentMeasurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.SettingViewModels;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using System;
using System.Data;
using System.Linq;
using System.Text;
using Obberel.Framework;
using BusinessPartner = Obberel.DI.B1.BusinessPartners.BusinessPartner;
using ContractOne.DI.Approvals;
using ContractOne.Common.Localizations;
using System.Collections.Generic;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Contracts.Queries
{
    /// <summary>
    /// Holds only constants and no instance state, so one instance can serve any number of calls in
    /// any order. Methods differ on a missing row: some throw a localized message, others return
    /// null, false or a default, as noted on each.
    /// </summary>
    public class ContractQuery
    {

        /// <summary>
        /// Named values for row-count checks and for reading the first row of a returned DataTable.
        /// </summary>
        private const int ZERO = 0;
        private const int FIRST_ROW = 0;
        private const int ONE = 1;

        /// <summary>
        /// Returns the child rows stored under an item code. Each row holds quantity, price, the
        /// child item code, its name and its sales unit, taken from the joined OITM row.
        /// </summary>
        public DataTable GetTreeList(string itemCode)
        {
            // The company database name qualifies both table names, so the query reaches that
            // database whatever the connection's current one is.
            var companyDb = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;
            // Single quotes are doubled so an item code containing an apostrophe stays inside the
            // quoted SQL literal below. A null item code stays null and is written into the text
            // as an empty literal.
            var safeItemCode = itemCode?.Replace("'", "''");

            var sbQry = new StringBuilder();
            // T0 is joined to OITM on its Code column. A child row whose Code has no OITM match is
            // therefore dropped from the result.
            sbQry.Append(SqlFormat.FormatQuery($@"Select [Quantity], [Price], [ItemCode], [ItemName], [SalUnitMsr] 
                                    from [{companyDb}]..[ITT1] as T0 
	                                inner join [{companyDb}]..[OITM] as T2 on T0.[Code] = T2.[ItemCode]
                                    where T0.[Father] = '{safeItemCode}'"));

            return Connection.Instance.SqlServerQuery(sbQry.ToString());
        }
        /// <summary>
        /// Loads the contract through DBContractOne.GetAll with a single Id filter and takes the
        /// first match.
        /// </summary>
        public Contract GetContractById(int contractId)
        {
            var filterBy = new KeyValuePair<string, object>(Contract.FieldsName.Id, contractId);
            var filters = new KeyValuePair<string, object>[] { filterBy };

            var contract = DBContractOne.GetAll<Contract>(filters).FirstOrDefault();
            // A missing contract raises a localized exception carrying the requested number, so
            // callers never receive null from this method.
            if (contract is null) throw new Exception("Contrato Nº [{0}] não encontrado.".i18n(contractId));

            return contract;

        }

        /// <summary>
        /// Loads the contract through the adapter's own GetByKey after setting the Id. Unlike
        /// GetContractById, the Boolean from GetByKey is discarded, so the object is returned even
        /// when no row matched.
        /// </summary>
        public Contract GetContractByKey(int contractId)
        {
            var contract = DBContractOne.CreateObject<Contract>();
            contract.Id = contractId;
            // SetDisableCollectionChangedEnable is called before GetByKey, so the load runs with
            // that setting already on. FillContractAndLinesBySettingParams turns it back off after
            // its load; this method leaves it on.
            contract.SetDisableCollectionChangedEnable();
            contract.GetByKey();
            return contract;

        }


        /// <summary>
        /// Finds a contract by its alternate number, of any contract type, and returns null when
        /// none matches. When several match, the first one returned is used.
        /// </summary>
        public Contract GetContractByAlternativeNumber(string alternateNumber)
        {
            // The trimmed value is the one compared, so leading or trailing spaces in the argument
            // do not stop a match. A null argument throws here, because Trim is an instance call.
            var alternateNumberTrim = alternateNumber.Trim();

            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], alternateNumberTrim));

            return contract.FillCollection<Contract>(tableQuery).FirstOrDefault();
        }

        /// <summary>
        /// Fetches all contracts whose Id is in the given list with a single In condition, instead
        /// of one query per id.
        /// </summary>
        public List<Contract> GetContractsByIds(List<int> contractIds)
        {

            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], eCondition.In, contractIds));
            return contract.FillCollection<Contract>(tableQuery);
        }


        /// <summary>
        /// Returns every line of the contract, with no exception when there are none.
        /// </summary>
        public List<ContractLine> GetContractLinesByContractId(int contractId)
        {
            var filterBy = new KeyValuePair<string, object>(ContractLine.FieldsName.ContractId, contractId);
            var filters = new KeyValuePair<string, object>[] { filterBy };


            var lines = DBContractOne.GetAll<ContractLine>(filters);

            return lines;
        }
        /// <summary>
        /// Same lookup as the overload above. After loading, dimService.FillDimensions is then run
        /// on each line, so the lines come back with their dimension data already filled.
        /// </summary>
        public List<ContractLine> GetContractLinesByContractId(int contractId, DimensionService dimService)
        {
            var filterBy = new KeyValuePair<string, object>(ContractLine.FieldsName.ContractId, contractId);
            var filters = new KeyValuePair<string, object>[] { filterBy };


            var lines = DBContractOne.GetAll<ContractLine>(filters);

            foreach (var item in lines)
                dimService.FillDimensions(item);


            return lines;
        }

        /// <summary>
        /// Sums the initial balance of all lines of a contract. Only that one column is selected
        /// and read back through TableAdapterDecimal. With no lines the LINQ Sum of an empty list
        /// gives 0. For example, balances of 100.50 and 200 give 300.50.
        /// </summary>
        public decimal GetInicialBalanceSumFromLines(int contractId)
        {
            var lineTable = DBContractOne.CreateObject<ContractLine>();
            var tqInicialBalance = new TableQuery(lineTable, false, "T0");
            tqInicialBalance.Fields.Add(lineTable.Collumns[ContractLine.FieldsName.InicialBalance]);
            // The alias makes the selected column carry DecimalColumn's field name, which is the
            // property summed below.
            lineTable.Collumns[ContractLine.FieldsName.InicialBalance].Alias = TableAdapterDecimal.FieldsName.DecimalColumn;
            tqInicialBalance.Where.Add(new QueryParam(lineTable.Collumns[ContractLine.FieldsName.ContractId], contractId));

            var list = lineTable.FillCollection<TableAdapterDecimal>(tqInicialBalance);
            return list.Sum(c => c.DecimalColumn);
        }

        /// <summary>
        /// Builds and runs one query that returns the contract's lines as a DataTable. Each row has
        /// the line fields, the date of the linked additive, the Reajustado and Distratado text
        /// columns, center-cost columns from dimService and user-field columns from
        /// userFieldHelper.
        /// </summary>
        public DataTable GetContractLinesDataAndAdditiveField(int contractId, DimensionService dimService,
                                                              UserFieldHelper userFieldHelper)
        {
            var lineTable = DBContractOne.CreateObject<ContractLine>();
            var additiveTable = DBContractOne.CreateObject<ContractAdditive>();

            var tqLines = new TableQuery(lineTable, false, "T0");
            var tqAdditives = new TableQuery(additiveTable, false, "T1");

            // FormatFieldsBlob fills the line query's field list. The additive date and the
            // computed columns below are then appended to it.
            SqlFormat.FormatFieldsBlob<ContractLine>(lineTable, tqLines);

            tqLines.Fields.Add(additiveTable.Collumns[ContractAdditive.FieldsName.DateAdd]);

            // A left join keeps lines with no additive. For those, the DateAdd column comes back
            // empty rather than the line being dropped.
            tqLines.Joins.Add(new Join(tqAdditives,
                new WhereCollection(new QueryParam(lineTable.Collumns[ContractLine.FieldsName.ContractAdditiveId])
                {
                    Value1Column = new QueryParam(additiveTable.Collumns[ContractAdditive.FieldsName.Id])
                }))
            { RelationShip = eJoinRelationShip.LeftJoin });
            tqLines.Where.Add(new QueryParam(lineTable.Collumns[ContractLine.FieldsName.ContractId], contractId));

            // The helper methods receive the line query's alias, "T0", so the SQL text they write
            // names the line table by the same alias as the rest of the query.
            AddReajustadoFields(tqLines, tqLines.Alias);
            AddDistratadoFields(tqLines, tqLines.Alias);

            dimService.AddFieldsCenterCost(tqLines, tqLines.Alias);
            userFieldHelper.AddUserFieldsColumns(tqLines, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);

            return lineTable.GetData(tqLines);
        }

        /// <summary>
        /// Appends a computed text column that reads 'Sim' when the line's Readjusted flag equals
        /// 1. Any other value, a null included, gives 'Não'.
        /// </summary>
        public void AddReajustadoFields(TableQuery tbQry, string tableAlias)
        {
            tbQry.Fields.Add(new TableAdapterField("Reajustado", "Reajustado", DbType.String)
            {
                Value = $"(CASE WHEN [{tableAlias}].[{ContractLine.FieldsName.Readjusted}] = 1 THEN 'Sim' ELSE 'Não' END)".FormatQuery(),
                FieldType = eFieldType.Select
            });
        }
        /// <summary>
        /// Appends a computed column holding the description of the line's disagreement status,
        /// found by a subquery on the status table.
        /// </summary>
        public void AddDistratadoFields(TableQuery tbQry, string tableAlias)
        {
            // A null DisagreedStatusId is turned into 0 before the lookup, so such a line shows
            // whatever description row has ID 0, or nothing if none exists. FunctionFormat
            // receives ISNULL and IFNULL, the names of the same null-substitution function in
            // different SQL dialects.
            tbQry.Fields.Add(new TableAdapterField("Distratado", "Distratado", DbType.String)
            {
                Value = $"(SELECT [{TableAdapterDomain<DisagreementContractTypeEnum>.FieldsName.Description}] FROM [{DisagreementContractType.Definition.TableName}] WHERE [{TableAdapterDomain<DisagreementContractTypeEnum>.FieldsName.ID}] = ISNULL([{tableAlias}].[{ContractLine.FieldsName.DisagreedStatusId}], 0))"
                    .FormatQuery().FunctionFormat("ISNULL", "IFNULL"),
                FieldType = eFieldType.Select
            });
        }

        /// <summary>
        /// Loads the lines whose Id is in the given set with a single In condition. Missing ids are
        /// simply absent from the result.
        /// </summary>
        public List<ContractLine> GetContractLinesByIds(IEnumerable<int> linesId)
        {
            var lineTable = DBContractOne.CreateObject<ContractLine>();
            var tq = new TableQuery(lineTable, false);
            tq.Where.Add(new QueryParam(lineTable.Collumns[ContractLine.FieldsName.Id], eCondition.In, linesId));
            return lineTable.FillCollection<ContractLine>(tq);
        }

        /// <summary>
        /// Loads one line by Id and throws a localized exception when it does not exist, so the
        /// result is never null.
        /// </summary>
        public ContractLine GetContractLineById(int contractLineId)
        {
            var filterBy = new KeyValuePair<string, object>(ContractLine.FieldsName.Id, contractLineId);
            var filters = new KeyValuePair<string, object>[] { filterBy };

            var line = DBContractOne.GetAll<ContractLine>(filters).FirstOrDefault();
            if (line is null) throw new Exception("Linha Nº [{0}] não encontrada".i18n(contractLineId));

            return line;
        }

        /// <summary>
        /// Loads a line for editing its header fields only. SetJustUpdateHead is set before
        /// loading, and property events are kept off while the row is read.
        /// </summary>
        public ContractLine GetContractLineToUpdateHead(int contractLineId)
        {
            var line = DBContractOne.CreateObject<ContractLine>();
            line.Id = contractLineId;
            line.SetJustUpdateHead();
            line.SetNotUsePropertyEventsTrue();

            // If no row matches, the exception is thrown before property events are switched back
            // on. The half-prepared object is not returned in that case.
            if (!line.GetByKey())
                throw new Exception($"Linha do contrato Nº [{contractLineId}] não encontrada");

            // Property events are restored only after the load, so changes made later by the
            // caller go through the normal event path.
            line.SetNotUsePropertyEventsFalse();

            return line;
        }


        /// <summary>
        /// Returns every tax row linked to the contract; the list is empty when there are none.
        /// </summary>
        public List<ContractTax> GetContractTaxesByContractId(int contractId)
        {
            var filterBy = new KeyValuePair<string, object>(ContractTax.FieldsName.ContractId, contractId);
            var filters = new KeyValuePair<string, object>[] { filterBy };

            return DBContractOne.GetAll<ContractTax>(filters);
        }


        /// <summary>
        /// Returns every representative row linked to the contract, through the same single
        /// ContractId filter pattern as the other list lookups.
        /// </summary>
        public List<Billings.Domain.ContractRepresentative> GetContractRepresentativesByContractId(int contractId)
        {
            var filterBy = new KeyValuePair<string, object>(Billings.Domain.ContractRepresentative.FieldsName.ContractId, contractId);
            var filters = new KeyValuePair<string, object>[] { filterBy };

            return DBContractOne.GetAll<Billings.Domain.ContractRepresentative>(filters);
        }

        /// <summary>
        /// True when some line refers to the given line. That is either an additive line with
        /// AdditiveLineRefId equal to it under an additive of status 1 or 9, or a contract line
        /// with ContractLineRefId equal to it in a contract other than sourceContractId.
        /// </summary>
        public bool ExistAnyContractLineByRefId(int contractLineId, int sourceContractId)
        {
            // SQL gives AND a higher precedence than OR. The ContractId exclusion therefore
            // applies only to the ContractLineRefId branch; the additive branch matches in any
            // contract, the source one included.
            var sqlQuery = $@"SELECT * FROM
                           [{ContractLine.Definition.TableName}] T0
                           LEFT JOIN [{ContractAdditiveLine.Definition.TableName}] T1 ON [T0].[Id] =[T1].[ContractLineId]
                           LEFT JOIN [{ContractAdditive.Definition.TableName}] T2 ON [T1].[ContractAdditiveId] = [T2].[Id] 
                           WHERE
                           ([T1].[AdditiveLineRefId] = {contractLineId} AND ([T2].[StatusId] = {1} OR [T2].[StatusId] = {9}))
                           OR [T0].[ContractLineRefId] = {contractLineId}
                           AND T0.[ContractId] != {sourceContractId}".FormatQuery();

            var sourceDataTable = Connection.Instance.SqlServerQuery(sqlQuery);
            return sourceDataTable.Rows.Count > ZERO;
        }

        /// <summary>
        /// Returns whole contract rows with status 4 and the given type id that own at least one
        /// line with BillingType 1 and a LineTotalBalance above zero.
        /// </summary>
        public DataTable GetContractsToFillSelectionForm(int isProvisionOrBilling)
        {
            // The integer argument is written directly into the SQL text as the ContractTypeId
            // value. The subquery's ContractId = T0.Id condition ties each line check to the outer
            // contract row.
            var sourceQuery = $@"SELECT * 
                           FROM [{Contract.Definition.TableName}] AS T0
                           WHERE T0.[ContractStatusId] = 4
                           AND T0.[ContractTypeId] = {isProvisionOrBilling}
                           AND T0.[Id] IN (SELECT T1.[ContractId] 
                                         FROM [{ContractLine.Definition.TableName}] AS T1 
                                         WHERE T1.[BillingType] = 1
                                            AND T1.[LineTotalBalance] > 0
                                            AND T1.[ContractId] = T0.[Id])".FormatQuery();

            return Connection.Instance.SqlServerQuery(sourceQuery);
        }

        /// <summary>
        /// Builds, but does not run, a query of customer contracts with id, partner code and name,
        /// the partner's State1 and the three contract dates. The caller runs or extends the
        /// returned TableQuery.
        /// </summary>
        public TableQuery GetContractTableQuery(string companyDb)
        {
            var Adapter = DBContractOne.CreateObject<Contract>();
            var bp = new BusinessPartner(companyDb);
            var tbQry = new TableQuery(Adapter, false, "T0");
            var tbQryBP = new TableQuery(bp, false, "T1");

            tbQry.Fields.Add(Adapter.Collumns[Contract.FieldsName.Id]);
            tbQry.Fields.Add(Adapter.Collumns[Contract.FieldsName.CardCode]);
            tbQry.Fields.Add(Adapter.Collumns[Contract.FieldsName.CardName]);
            tbQry.Fields.Add(bp.Collumns[BusinessPartner.FieldsName.State1]);
            tbQry.Fields.Add(Adapter.Collumns[Contract.FieldsName.DateStart]);
            tbQry.Fields.Add(Adapter.Collumns[Contract.FieldsName.DateEnd]);
            tbQry.Fields.Add(Adapter.Collumns[Contract.FieldsName.DateConclusion]);
            // A left join on CardCode keeps contracts whose partner row is missing in the company
            // database. Their State1 column is empty.
            tbQry.Joins.Add(new Join(tbQryBP, new WhereCollection(new QueryParam(Adapter.Collumns[Contract.FieldsName.CardCode])
            {
                Value1Column = new QueryParam(bp.Collumns[BusinessPartner.FieldsName.CardCode])
            }))
            { RelationShip = eJoinRelationShip.LeftJoin });

            tbQry.Where.Add(new QueryParam(Adapter.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));

            return tbQry;
        }

        public ContractLine GetContractLineWithMinimumRent(int contractId, string itemCode)
        {
            var lineAsIFilters = new KeyValuePair<string, object>(ContractLine.FieldsName.ContractId, contractId);
            var itemCodeFilters = new KeyValuePair<string, object>(ContractLine.FieldsName.ItemCode, itemCode);

            var filters = new KeyValuePair<string, object>[] { lineAsIFilters, itemCodeFilters };

            var alLines = DBContractOne.GetAll<ContractLine>(filters);

            return alLines.OrderBy(c => c.Id).LastOrDefault();
        }

        /// <summary>
        /// True when another contract of the given type already uses the trimmed alternate number. The
        /// same number under another type, or the contract's own (a saved draft's), does not count.
        /// </summary>
        public bool ExistContractWithAlternativeNumber(string alternateNumber, ContractTypeEnum type, int contractId)
        {
            // Trim is called on the argument, so a null alternate number throws before any query
            // runs.
            var alternateNumberTrim = alternateNumber.Trim();

            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], alternateNumberTrim));
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], type));
            // Excluding the contract's own Id lets the same check run for a new contract (no
            // existing Id) and for a saved one without matching itself.
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], eCondition.Different, contractId));

            var dt = contract.GetData(tableQuery);

            return dt.Rows.Count > ZERO;
        }

        /// <summary>
        /// Checks whether any contract already holds the store id, for use when a new contract is
        /// added. A store id of zero means no store, so the method returns false without a query.
        /// </summary>
        public bool ExistContractWithStoreIdWhenAdd(int storeId)
        {
            if (storeId == ZERO) return false;

            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.StoreId], storeId));

            var dt = contract.GetData(tableQuery);

            return dt.Rows.Count > ZERO;
        }
        /// <summary>
        /// The update variant loads all contracts with the store and ignores the one being saved.
        /// For example, store 8 used only by contract 12 gives false when saving contract 12. If
        /// contract 15 also holds it, the result is true.
        /// </summary>
        public bool ExistContractWithStoreIdWhenUpdate(int storeId, int contractId)
        {
            if (storeId == ZERO) return false;

            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.StoreId], storeId));
            var dt = contract.GetData(tableQuery);
            return dt.Rows.Cast<DataRow>().Any(r => r[Contract.FieldsName.Id].To<int>() != contractId);
        }

        /// <summary>
        /// Compares the stored ContractTypeId of a contract with the given type. It throws when the
        /// contract does not exist, and also when its type is 0, so an unset type is never reported
        /// as simply not matching.
        /// </summary>
        public bool IsContractType(int contractId, ContractTypeEnum type)
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false, "T0");
            // The alias makes the type column come back as TableAdapterInt's IntColumn, which is
            // read below.
            contract.Collumns[Contract.FieldsName.ContractTypeId].Alias = TableAdapterInt.FieldsName.IntColumn;

            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ContractTypeId]);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            var contracts = contract.FillCollection<TableAdapterInt>(tableQuery);

            var row = contracts.FirstOrDefault();

            if (row is null) throw new Exception("Contrato Nº [{0}] não encontrado.".i18n(contractId));
            if (0.Equals(row.IntColumn)) throw new Exception("Tipo não informado no contrato Nº [{0}].".i18n(contractId));

            return ((int)type).Equals(row.IntColumn);
        }

        /// <summary>
        /// Returns true only when the AvailableProduct column of the contract holds 1. Any other
        /// value gives false, and a missing contract throws.
        /// </summary>
        public bool IsAvailableProduct(int contractId)
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false, "T0");

            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AvailableProduct]);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            var dt = contract.GetData(tableQuery);

            if (decimal.Zero.Equals(dt.Rows.Count)) throw new Exception("Contrato Nº [{0}] não encontrado.".i18n(contractId));

            return 1.Equals(dt.Rows[FIRST_ROW][Contract.FieldsName.AvailableProduct].To<int>());
        }

        /// <summary>
        /// True when the contract has a line of calculation type MinimumValue with at least one
        /// Open installment. The inner join on installment ContractLineId drops lines without
        /// installments.
        /// </summary>
        public bool ExistLineWithcalcTypeMinimumValueAndInstOpen(int contractId)
        {
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var installment = DBContractOne.CreateObject<Installment>();

            var tableQuery = new TableQuery(contractLine, false, "T0");
            var installMentTableQuery = new TableQuery(installment, false, "T1");

            tableQuery.Fields.Add(contractLine.Collumns[ContractLine.FieldsName.Id]);
            tableQuery.Joins.Add(new Join(installMentTableQuery, new WhereCollection(
                                                                    new QueryParam(contractLine.Collumns[ContractLine.FieldsName.Id])
                                                                    {
                                                                        Value1Column = new QueryParam(installment.Collumns[Installment.FieldsName.ContractLineId])
                                                                    }
                                                                 )));
            tableQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId], contractId));
            tableQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.CalculationTypeId], CalculationTypeEnum.MinimumValue));
            tableQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.InstallmentStatusId], InstallmentStatusEnum.Open));

            var dt = contractLine.GetData(tableQuery);

            return dt.Rows.Count > ZERO;
        }

        /// <summary>
        /// Compares the stored ContractStatusId with the given status and throws when the contract
        /// does not exist. The alias is set after the field is added to the query, and IntColumn is
        /// then read.
        /// </summary>
        public bool IsStatusEqual(int contractId, ContractStatusEnum status)
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false, "T0");


            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ContractStatusId]);
            contract.Collumns[Contract.FieldsName.ContractStatusId].Alias = TableAdapterInt.FieldsName.IntColumn;

            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            var contracts = contract.FillCollection<TableAdapterInt>(tableQuery);

            var row = contracts.FirstOrDefault();

            if (row is null) throw new Exception("Contrato Nº [{0}] não encontrado.".i18n(contractId));

            return ((int)status).Equals(row.IntColumn);
        }

        /// <summary>
        /// True when the contract has a rent measurement linked to the given undertaking whose
        /// status is PartialAllowedProvisioned or Allowed.
        /// </summary>
        public bool HasRentMeasurementInProvisionProcess(int contractId, int undertakingId)
        {
            var rentMeasurement = DBContractOne.CreateObject<RentMeasurement>();
            var rentMeasurementUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();

            var tableQuery = new TableQuery(rentMeasurement, false, "T0");
            var rentMeasurementUndertakingTableQuery = new TableQuery(rentMeasurementUndertaking, false, "T1");

            tableQuery.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id]);
            tableQuery.Joins.Add(new Join(rentMeasurementUndertakingTableQuery, new WhereCollection(
                                                                    new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id])
                                                                    {
                                                                        Value1Column = new QueryParam(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId])
                                                                    }
                                                                 )));
            tableQuery.Where.Add(new QueryParam(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingId], undertakingId));
            tableQuery.Where.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId], contractId));
            // The two status conditions go into their own WhereCollection, with Or on the second.
            // The status test is then one alternative group next to the undertaking and contract
            // filters.
            tableQuery.Wheres.Add(new WhereCollection(
                                                            new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.PartialAllowedProvisioned),
                                                            new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.Allowed) { Relationship = eRelationship.Or }
                                                        ));

            var dt = rentMeasurement.GetData(tableQuery);

            return dt.Rows.Count > ZERO;
        }

        /// <summary>
        /// Same check as HasRentMeasurementInProvisionProcess, run against condominium measurements
        /// and their undertaking links, with the same two accepted statuses.
        /// </summary>
        public bool HasCondominiumMeasurementInProvisionProcess(int contractId, int undertakingId)
        {
            var condominiumMeasurement = DBContractOne.CreateObject<CondominiumMeasurement>();
            var condominiumMeasurementUndertaking = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();

            var tableQuery = new TableQuery(condominiumMeasurement, false, "T0");
            var condominiumMeasurementUndertakingTableQuery = new TableQuery(condominiumMeasurementUndertaking, false, "T1");

            tableQuery.Fields.Add(condominiumMeasurement.Collumns[RentMeasurement.FieldsName.Id]);
            tableQuery.Joins.Add(new Join(condominiumMeasurementUndertakingTableQuery, new WhereCollection(
                                                                    new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Id])
                                                                    {
                                                                        Value1Column = new QueryParam(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementId])
                                                                    }
                                                                 )));
            tableQuery.Where.Add(new QueryParam(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingId], undertakingId));
            tableQuery.Where.Add(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.ContractId], contractId));
            tableQuery.Wheres.Add(new WhereCollection(
                                                            new QueryParam(condominiumMeasurement.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.PartialAllowedProvisioned),
                                                            new QueryParam(condominiumMeasurement.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.Allowed) { Relationship = eRelationship.Or }
                                                        ));

            var dt = condominiumMeasurement.GetData(tableQuery);

            return dt.Rows.Count > ZERO;
        }

        /// <summary>
        /// Reads a classification's TypeId and returns true when it is Condominium. A null table or
        /// an empty result throws a localized not-found message.
        /// </summary>
        public bool IsClassificationWithTypeCondominium(int classificationId)
        {

            var classification = DBContractOne.CreateObject<Classification>();

            var tableQuery = new TableQuery(classification, false, "T0");

            tableQuery.Fields.Add(classification.Collumns[Classification.FieldsName.TypeId]);
            tableQuery.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.Id], classificationId));

            var dt = classification.GetData(tableQuery);

            if (dt.IsNullOrDbNull() || decimal.Zero.Equals(dt.Rows.Count)) throw new Exception("Classificação [{0}] não encontrada".i18n(classificationId));

            // Field<int> reads the TypeId column as a non-nullable int, and the value is cast to
            // the enum before comparing.
            var type = (ClassificationTypeEnum)dt.Rows[FIRST_ROW].Field<int>(Classification.FieldsName.TypeId);
            return ClassificationTypeEnum.Condominium.Equals(type);
        }

        /// <summary>
        /// Reads the contract's ProductSaleReportType through IntColumn and returns true only when
        /// it equals 2. A missing contract throws.
        /// </summary>
        public bool IsSaleReportTypeItem(int contractId)
        {

            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false, "T0");

            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ProductSaleReportType]);
            contract.Collumns[Contract.FieldsName.ProductSaleReportType].Alias = TableAdapterInt.FieldsName.IntColumn;

            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            var contracts = contract.FillCollection<TableAdapterInt>(tableQuery);

            var row = contracts.FirstOrDefault();

            if (row is null) throw new Exception("Contrato [{0}] não encontrado".i18n(contractId));

            return 2 == row.IntColumn;
        }

        /// <summary>
        /// Reads the two line-visibility flags from the settings table into a
        /// SettingViewContractLine. With no filter, the first settings row returned is used, and an
        /// empty table throws.
        /// </summary>
        public SettingViewContractLine GetSettingViewContractLine()
        {
            var settingViewContractLine = DBContractOne.CreateObject<SettingViewContractLine>();
            var setting = DBContractOne.CreateObject<Setting>();

            var tableQuery = new TableQuery(setting, false, "T0");

            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.DoNotViewCntLineDisTotal]);
            tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.DoNotViewCntLineWithoutBalance]);

            var settingViews = setting.FillCollection<SettingViewContractLine>(tableQuery);

            var settingView = settingViews.FirstOrDefault();
            if (settingView is null) throw new Exception("Configurações não encontradas".i18n());

            return settingView;
        }

        /// <summary>
        /// Loads a contract whose Id the caller has already set. The line-view settings are
        /// attached before GetByKey runs, and collection-change notifications stay disabled during
        /// the load. Returns whether GetByKey found the contract.
        /// </summary>
        public bool FillContractAndLinesBySettingParams(Contract contract)
        {
            contract.SetDisableCollectionChangedEnable();

            contract.SettingViewContractLine = GetSettingViewContractLine();

            var hasGetByKey = contract.GetByKey();

            // Notifications are switched back on only after the load, so filling the collections
            // does not raise change handling.
            contract.SetDisableCollectionChangedNotEnable();

            return hasGetByKey;
        }

        /// <summary>
        /// Selects the ReturnQuantity field for contracts with the given classification and returns
        /// true when the first row's value is above zero.
        /// </summary>
        public bool ExistContractByClassification(int classificationId)
        {
            var queryQuantity = DBContractOne.CreateObject<QueryQuantity>();
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false, "T0");

            tableQuery.Fields.Add(queryQuantity.Collumns[QueryQuantity.FieldsName.ReturnQuantity]);
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], classificationId));

            var source = queryQuantity.FillCollection<QueryQuantity>(tableQuery);
            var row = source.FirstOrDefault();

            return row.ReturnQuantity > decimal.Zero;
        }

        /// <summary>
        /// Throws when the business partner is inactive and the setting for the contract's type
        /// forbids contracts for inactive partners. For example, a customer contract with
        /// NotCreateCntForInactiveCustomer on and an inactive partner throws; with the flag off the
        /// method returns.
        /// </summary>
        public void ValidActiveBusinessPartner(string companyDb, Setting setting, ContractTypeEnum type, string cardCode)
        {
            IBusinessPartnerRepository businessPartnerRepository = new BusinessPartnerRepository();

            var errorMessage = "Parceiro de negócio não está ativo".i18n();
            // Activity is looked up every time, even when neither flag applies to the contract
            // type.
            var isActive = businessPartnerRepository.IsActive(companyDb, cardCode);
            var isCustomer = ContractTypeEnum.Customer.Equals(type) && setting.NotCreateCntForInactiveCustomer;
            var isProvider = ContractTypeEnum.Provider.Equals(type) && setting.NotCreateCntForInactiveProvider;

            if (isCustomer && !isActive) throw new Exception(errorMessage);
            if (isProvider && !isActive) throw new Exception(errorMessage);
        }

        /// <summary>
        /// Reads AllowFutureDeliveyInvoice from the classification joined to the contract. When no
        /// row comes back, for example an unknown contract id, the result is false.
        /// </summary>
        public bool IsClassificationFutureDeliveyInvoice(int contractId)
        {
            var classification = DBContractOne.CreateObject<Classification>();
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(classification, false, "T0");
            var tableContract = new TableQuery(contract, false, "T1");

            classification.Collumns[Classification.FieldsName.AllowFutureDeliveyInvoice].Alias = TableAdapterBoolean.FieldsName.BooleanColumn;
            tableQuery.Fields.Add(classification.Collumns[Classification.FieldsName.AllowFutureDeliveyInvoice]);

            tableQuery.Joins.Add(new Join(tableContract, new WhereCollection(
                                                                    new QueryParam(classification.Collumns[Classification.FieldsName.Id])
                                                                    {
                                                                        Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                                                                    }
                                                                 )));
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            var booleanAdapter = classification.FillCollection<TableAdapterBoolean>(tableQuery).FirstOrDefault();

            var retorn = booleanAdapter?.BooleanColumn ?? false;

            return retorn;
        }

        /// <summary>
        /// Reads NotCreateSalesOrder of one classification through TableAdapterBoolean's
        /// BooleanColumn. Unlike the contract-based variants, the first row is read without a null
        /// check.
        /// </summary>
        public bool NotCreateSalesOrderByClassification(int classificationId)
        {
            var classification = DBContractOne.CreateObject<Classification>();

            var tableQuery = new TableQuery(classification, false, "T0");

            tableQuery.Fields.Add(classification.Collumns[Classification.FieldsName.NotCreateSalesOrder]);
            tableQuery.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.Id], classificationId));
            classification.Collumns[Classification.FieldsName.NotCreateSalesOrder].Alias = TableAdapterBoolean.FieldsName.BooleanColumn;

            return classification.FillCollection<TableAdapterBoolean>(tableQuery).FirstOrDefault().BooleanColumn;
        }

        /// <summary>
        /// Same flag as NotCreateSalesOrderByClassification, reached through the contract's
        /// ClassificationId by an inner join on the classification Id.
        /// </summary>
        public bool NotCreateSalesOrderByContract(int contractId)
        {
            var classification = DBContractOne.CreateObject<Classification>();
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(classification, false, "T0");
            var tableContract = new TableQuery(contract, false, "T1");

            tableQuery.Fields.Add(classification.Collumns[Classification.FieldsName.NotCreateSalesOrder]);

            tableQuery.Joins.Add(new Join(tableContract, new WhereCollection(
                                                                    new QueryParam(classification.Collumns[Classification.FieldsName.Id])
                                                                    {
                                                                        Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                                                                    }
                                                                 )));
            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            classification.Collumns[Classification.FieldsName.NotCreateSalesOrder].Alias = TableAdapterBoolean.FieldsName.BooleanColumn;

            return classification.FillCollection<TableAdapterBoolean>(tableQuery).FirstOrDefault().BooleanColumn;
        }

        /// <summary>
        /// Reads the contract's CloseWhenBalanceIsZero flag through BooleanColumn. A missing
        /// contract yields false.
        /// </summary>
        public bool CloseWhenBalanceIsZero(int contractId)
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false, "T0");

            contract.Collumns[Contract.FieldsName.CloseWhenBalanceIsZero].Alias = TableAdapterBoolean.FieldsName.BooleanColumn;
            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.CloseWhenBalanceIsZero]);

            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            var booleanAdapter = contract.FillCollection<TableAdapterBoolean>(tableQuery)?.FirstOrDefault();

            return booleanAdapter?.BooleanColumn ?? false;
        }

        /// <summary>
        /// Returns the MeldeVelInterest and MeldeVelFine columns of the contract in a
        /// ContractMeldeVelField, or null when the contract is not found.
        /// </summary>
        public ContractMeldeVelField GetContractMeldeVelField(int contractId)
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQuery = new TableQuery(contract, false, "T0");

            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.MeldeVelInterest]);
            tableQuery.Fields.Add(contract.Collumns[Contract.FieldsName.MeldeVelFine]);

            tableQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            var obj = contract.FillCollection<ContractMeldeVelField>(tableQuery);

            return obj.FirstOrDefault();
        }

        /// <summary>
        /// Reads one installment's DateBilling through TableAdapterDateTime. A missing installment
        /// throws with the requested id in the message.
        /// </summary>
        public DateTime GetDateBilling(int installmentId)
        {
            var installment = DBContractOne.CreateObject<Installment>();

            var tableQuery = new TableQuery(installment, false, "T0");

            installment.Collumns[Installment.FieldsName.DateBilling].Alias = TableAdapterDateTime.FieldsName.DateTimeColumn;
            tableQuery.Fields.Add(installment.Collumns[Installment.FieldsName.DateBilling]);

            tableQuery.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.Id], installmentId));

            var list = installment.FillCollection<TableAdapterDateTime>(tableQuery);
            var obj = list.FirstOrDefault();

            if (obj is null) throw new Exception($"Parcela [{installmentId}] não encontrada.");

            return obj.DateTimeColumn;

        }

        /// <summary>
        /// Returns the first measurement-discount row of the contract, or null when it has none.
        /// </summary>
        public ContractMeasurementDiscount GetMeasurementDiscount(int contractId)
        {
            var contractMaDiscount = DBContractOne.CreateObject<ContractMeasurementDiscount>();

            var tableQuery = new TableQuery(contractMaDiscount, false);

            tableQuery.Where.Add(new QueryParam(contractMaDiscount.Collumns[ContractMeasurementDiscount.FieldsName.ContractId], contractId));

            var list = contractMaDiscount.FillCollection<ContractMeasurementDiscount>(tableQuery);
            return list.FirstOrDefault();
        }

        /// <summary>
        /// Reads the contract's ContractTypeId as the enum. With validIfContractExist left true, a
        /// missing contract throws.
        /// </summary>
        public ContractTypeEnum GetContractType(int contractId, bool validIfContractExist = true)
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var tbQry = new TableQuery(contract, false, "T0");

            contract.Collumns[Contract.FieldsName.ContractTypeId].Alias = TableAdapterInt.FieldsName.IntColumn;
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.ContractTypeId]);
            tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            var obj = contract.FillCollection<TableAdapterInt>(tbQry).FirstOrDefault();

            if (validIfContractExist && obj is null) throw new Exception("Não encontrado contrato com código {0}".Fmt(contractId));

            // When the check is turned off and no row exists, the value falls back to 0. The enum
            // then holds 0 whether or not it names a member.
            return (ContractTypeEnum)(obj?.IntColumn ?? ZERO);
        }
    }
}
