/*
 * Keeps the distribution values and accounting-scenario links that belong to a contract line, and
 * copies them between undertakings and contracts. The usual edit path is CreateBy, which gives
 * working copies tied back to the line's own records by LimitValueRef, then SaveInContractLine,
 * which validates the copies and writes them back. Offline, the changes are written only into the
 * in-memory line. Online, each record is added, updated or removed according to its StateRecord.
 * The two Replicate methods build new records for other undertakings. Queries for lookups go
 * through DBContractOne objects and TableQuery filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues
{
    /// <summary>
    /// Each public method acts on ContractLineDistributionValue and
    /// ContractLineDistributionAccounting records, which are always handled as a pair. The only
    /// per-instance state is the injected repository, and only GetContractLineDistributionValue
    /// uses it.
    /// </summary>
    public class ContractLineDistributionValueService : IContractLineDistributionValueService
    {
        /// <summary>
        /// Only GetContractLineDistributionValue reads from this repository. Every other read and
        /// write goes through DBContractOne objects and their TableQuery filters.
        /// </summary>
        private readonly IContractLineDistributionValueRepository _contractLineDistributionValueRepository;


        public ContractLineDistributionValueService(IContractLineDistributionValueRepository contractLineDistributionValueRepository)
        {
            _contractLineDistributionValueRepository = contractLineDistributionValueRepository;
        }

        /// <summary>
        /// Hands the lookup by id straight to the repository, with no filtering or checks here.
        /// </summary>
        public ContractLineDistributionValue GetContractLineDistributionValue(int id)
        {
            return _contractLineDistributionValueRepository.GetContractLineDistributionValue(id);
        }

        /// <summary>
        /// Both filters must match, so a record for the right line but the wrong contract is not
        /// returned. When nothing matches, the result is whatever FillCollection gives for an empty
        /// result.
        /// </summary>
        public List<ContractLineDistributionValue> GetBy(int contractId, int contractLineId)
        {
            var limitValue = DBContractOne.CreateObject<ContractLineDistributionValue>();
            var query = new TableQuery(limitValue);
            query.Where.Add(new QueryParam(limitValue.Collumns[ContractLineDistributionValue.FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(limitValue.Collumns[ContractLineDistributionValue.FieldsName.ContractLineId], contractLineId));

            return limitValue.FillCollection<ContractLineDistributionValue>(query);
        }

        /// <summary>
        /// Builds working copies with the copy constructors and sets LimitValueRef on each copy to
        /// the record it came from. SaveInContractLine later writes edits back through that link.
        /// The two lists in the returned tuple are independent of each other.
        /// </summary>
        public Tuple<List<ContractLineDistributionValue>, List<ContractLineDistributionAccounting>> CreateBy(ContractLine contractLine)
        {
            List<ContractLineDistributionValue> lstNewLimitValues = new List<ContractLineDistributionValue>();
            List<ContractLineDistributionAccounting> lstNewLimitAccouting = new List<ContractLineDistributionAccounting>();
            foreach (ContractLineDistributionValue limitValue in contractLine.DistributionValues)
            {
                // Records already marked Removed get no working copy, so a later save can neither
                // bring them back nor touch them.
                if (limitValue.IsEqualStateRecord(eState.Removed))
                {
                    continue;
                }
                ContractLineDistributionValue newLimitValue = new ContractLineDistributionValue(limitValue)
                {
                    LimitValueRef = limitValue
                };
                lstNewLimitValues.Add(newLimitValue);
            }
            // Same copy-and-link pass as above, this time for the accounting-scenario links.
            foreach (ContractLineDistributionAccounting limitAccounting in contractLine.DistributionAccountings)
            {
                if (limitAccounting.IsEqualStateRecord(eState.Removed))
                {
                    continue;
                }
                ContractLineDistributionAccounting newlimitAccounting = new ContractLineDistributionAccounting(limitAccounting)
                {
                    LimitValueRef = limitAccounting
                };
                lstNewLimitAccouting.Add(newlimitAccounting);
            }

            return new Tuple<List<ContractLineDistributionValue>, List<ContractLineDistributionAccounting>>(lstNewLimitValues, lstNewLimitAccouting);
        }

        /// <summary>
        /// Salva os valores de distriução na linha do contrato e no objeto não persistido.
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void SaveInContractLine(ContractLine contractLine, List<ContractLineDistributionValue> contractLineDistributionValues, List<ContractLineDistributionAccounting> contractLineDistributionAccounting, bool saveOnline)
        {
            // Both validations run before any record is changed. A duplicate found here throws and
            // leaves the line and the database untouched by this call.
            this.Validate(contractLineDistributionValues);
            this.ValidateAccounting(contractLineDistributionAccounting);

            foreach (ContractLineDistributionValue newContractLineValue in contractLineDistributionValues)
            {
                bool isAdd = false;
                // A copy that has no LimitValueRef is new. It gets a fresh record to write into,
                // and isAdd marks it to be appended to the line when saving offline.
                ContractLineDistributionValue contractLineValueRef = newContractLineValue.LimitValueRef;
                if (contractLineValueRef == null)
                {
                    contractLineValueRef = DBContractOne.CreateObject<ContractLineDistributionValue>();
                    newContractLineValue.LimitValueRef = contractLineValueRef;
                    isAdd = true;
                }

                // The link is set before this check, so even a Recorded copy that is skipped here
                // leaves with a LimitValueRef. Recorded copies are neither written back nor
                // persisted.
                if (newContractLineValue.IsEqualStateRecord(eState.Recorded))
                {
                    continue;
                }

                // Every editable field is copied onto the referenced record, and so is
                // StateRecord. The switch below and any later save therefore act on the state that
                // the working copy carries.
                contractLineValueRef.Id = newContractLineValue.Id;
                contractLineValueRef.ContractId = newContractLineValue.ContractId;
                contractLineValueRef.ContractLineId = newContractLineValue.ContractLineId;
                contractLineValueRef.UndertakingId = newContractLineValue.UndertakingId;
                contractLineValueRef.AddToIrrfBase = newContractLineValue.AddToIrrfBase;
                contractLineValueRef.DistributionReleaseTypeId = newContractLineValue.DistributionReleaseTypeId;
                contractLineValueRef.SpreadsheetBase = newContractLineValue.SpreadsheetBase;
                contractLineValueRef.ReferenceValue = newContractLineValue.ReferenceValue;
                contractLineValueRef.AccountBalance = newContractLineValue.AccountBalance;
                contractLineValueRef.AccountBalanceName = newContractLineValue.AccountBalanceName;
                contractLineValueRef.FinancialReport = newContractLineValue.FinancialReport;
                contractLineValueRef.FinancialReportName = newContractLineValue.FinancialReportName;
                contractLineValueRef.FinancialReportCategory = newContractLineValue.FinancialReportCategory;
                contractLineValueRef.CalculationTypeId = newContractLineValue.CalculationTypeId;
                contractLineValueRef.StateRecord = newContractLineValue.StateRecord;

                // Offline mode only updates the line in memory. Only new records are appended,
                // because existing ones already sit in DistributionValues, and the line is marked
                // modified so that a later save of the line picks them up.
                if (!saveOnline)
                {
                    if (isAdd) contractLine.DistributionValues.Add(contractLineValueRef);
                    contractLine.SetModifyState();

                    continue;
                }

                // When saving online, the line's Id and ContractId replace whatever ids the copy
                // carried. This ties every persisted value to the line being saved.
                contractLineValueRef.ContractLineId = contractLine.Id;
                contractLineValueRef.ContractId = contractLine.ContractId;

                // Only Created, Modified and Removed lead to a database call. Any other state is
                // copied over but not persisted.
                switch (contractLineValueRef.StateRecord)
                {
                    case eState.Created:
                        contractLineValueRef.Add();
                        break;

                    case eState.Modified:
                        contractLineValueRef.Update();
                        break;

                    case eState.Removed:
                        contractLineValueRef.Remove();
                        break;
                }
            }
            // The accounting links go through the same steps: link or create the reference, skip
            // Recorded, copy the fields, then either stay in memory or persist according to state.
            // The difference is that only ContractLineId is forced from the line, because these
            // records carry no ContractId here.
            foreach (ContractLineDistributionAccounting newContractLineAccounting in contractLineDistributionAccounting)
            {
                var isAdd = false;
                var cnRef = newContractLineAccounting.LimitValueRef;
                if (cnRef == null)
                {
                    cnRef = DBContractOne.CreateObject<ContractLineDistributionAccounting>();
                    newContractLineAccounting.LimitValueRef = cnRef;
                    isAdd = true;
                }
                if (newContractLineAccounting.IsEqualStateRecord(eState.Recorded))
                {
                    continue;
                }

                cnRef.Id = newContractLineAccounting.Id;
                cnRef.ContractLineId = newContractLineAccounting.ContractLineId;
                cnRef.UndertakingId = newContractLineAccounting.UndertakingId;
                cnRef.AccountingScenarioId = newContractLineAccounting.AccountingScenarioId;
                cnRef.DateChange = newContractLineAccounting.DateChange;
                cnRef.UserChange = newContractLineAccounting.UserChange;
                cnRef.StateRecord = newContractLineAccounting.StateRecord;
                if (!saveOnline)
                {
                    if (isAdd) contractLine.DistributionAccountings.Add(cnRef);
                    contractLine.SetModifyState();
                    continue;
                }

                cnRef.ContractLineId = contractLine.Id;

                switch (cnRef.StateRecord)
                {
                    case eState.Created:
                        cnRef.Add();
                        break;

                    case eState.Modified:
                        cnRef.Update();
                        break;

                    case eState.Removed:
                        cnRef.Remove();
                        break;
                }

            }

            // Offline saves end here, so the line's percent and participation flag are neither
            // reloaded nor written.
            if (!saveOnline)
            {
                return;
            }

            // The stored line is read again by key. It is updated only when DistributionPercent or
            // HasParticipation differ from the in-memory line, which avoids a write when neither
            // changed.
            var contractLineRef = DBContractOne.GetByKey<ContractLine>(contractLine.Id);
            if (contractLineRef.DistributionPercent == contractLine.DistributionPercent && contractLineRef.HasParticipation == contractLine.HasParticipation)
            {
                return;
            }

            contractLineRef.StateRecord = eState.Modified;
            contractLineRef.DistributionPercent = contractLine.DistributionPercent;
            contractLineRef.HasParticipation = contractLine.HasParticipation;
            contractLineRef.Update();
        }

        private void Validate(List<ContractLineDistributionValue> contractLineDistributionValues)
        {
            // Only the records returned by NotDeleteds are checked. Two values with the same line,
            // undertaking and release type are rejected. For example, two entries for undertaking
            // 4 with release type 12 throw a message naming release type 12 and its name.
            List<ContractLineDistributionValue> values = contractLineDistributionValues.NotDeleteds();
            var groupByDistrInvestorAndFincTable = values
                .GroupBy(x =>
        new { x.ContractLineId, x.UndertakingId, x.DistributionReleaseTypeId })
                    .ToList();
            // The first duplicate group found throws, so at most one duplicate is reported per
            // call.
            groupByDistrInvestorAndFincTable.ForEach(g =>
            {
                if (g.Count() > 1)
                {
                    var releaseType = DBContractOne.GetByKey<DistributionReleaseType>(g.Key.DistributionReleaseTypeId);
                    throw new Exception(LanguageExtension.i18n("O Tipo de Lançamento [{0} - {1}] foi informado em duplicidade!", 
                        releaseType.Id, releaseType.Name));
                }
            });

            // The per-record checks in ValidateValues run only after the whole list has passed the
            // duplicate check.
            foreach (var limitValue in values)
            {
                limitValue.ValidateValues();
            }
        }

        /// <summary>
        /// Works one undertaking at a time. Within each undertaking, the linked scenarios must not
        /// repeat a scenario type, and the same scenario id must not appear twice.
        /// </summary>
        private void ValidateAccounting(List<ContractLineDistributionAccounting> contractLineDistributionAccounting)
        {
            List<ContractLineDistributionAccounting> values = contractLineDistributionAccounting.NotDeleteds();
            List<IGrouping<int, ContractLineDistributionAccounting>> groupByDistrInvestor = values
                .GroupBy(x => x.UndertakingId)
                    .ToList();
            var accountingScenario = DBContractOne.CreateObject<AccountingScenario>();
            // One query object is reused for every undertaking group, and its Where list is
            // rebuilt on each pass.
            var queryScenario = new TableQuery(accountingScenario, true, "TS");

            groupByDistrInvestor.ForEach(group =>
            {
                // Clearing is needed so that the previous undertaking's Id filter does not pile up
                // with the current one.
                queryScenario.Where.Clear();
                var listIds = group.Select(x => x.AccountingScenarioId).ToList();
                if (listIds.Count > 0)
                    queryScenario.Where.Add(new QueryParam(accountingScenario.Collumns[AccountingScenario.FieldsName.Id],
                        eCondition.In, listIds));
                // The query returns each matching scenario row once. If scenario 9 is listed
                // twice, it comes back as a single row, so the type check below does not catch it.
                // The id-duplicate check that follows does.
                var scenarios = accountingScenario.FillCollection<AccountingScenario>(queryScenario);
                // Rows are grouped by TypeEnum. For example, scenarios 9 and 11 that share one
                // type under the same undertaking give a group count of 2 and throw, with the
                // type's enum description in the message.
                var groupScenario = scenarios.GroupBy(x => x.TypeEnum).ToList();
                groupScenario.ForEach(gt =>
                {
                    if (gt.Count() > 1)
                    {
                        throw new Exception(LanguageExtension.i18n("Existem ({0}) cenários cadastrados com o mesmo tipo [{1}]! " +
                            "Apenas um cenário de contabilização por tipo pode ser vinculo por Empreendimento!", 
                            gt.Count(), gt.Key.GetEnumDescription()));
                    }
                });

                // The repeated-id check uses the in-memory group, not the query result, so it sees
                // entries that point to the same scenario more than once.
                var listAccounting = group.GroupBy(x =>
                        x.AccountingScenarioId)
                    .ToList();
                listAccounting.ForEach(g =>
                {
                    if (g.Count() > 1)
                    {
                        var acScenario = DBContractOne.GetByKey<AccountingScenario>(g.Key);
                        throw new Exception(LanguageExtension.i18n("O Cenário de contabilização [{0} - {1}] foi informado em duplicidade!",
                            acScenario.Id, acScenario.Description));
                    }
                });
            });

            // ValidateValues is called on each record only after every undertaking group has
            // passed both checks.
            foreach (var accounting in values)
            {
                accounting.ValidateValues();
            }
        }

        /// <summary>
        /// For each target contract, every distribution value and accounting link on its current
        /// investor-distribution line is replaced by copies built from a template, one set for each
        /// undertaking of that contract. The source line's DistributionPercent and HasParticipation
        /// are carried over as well.
        /// </summary>
        public void ReplicateDistributionValuesByContracts(List<Contract> contracts, ContractLine contractLine, List<ContractLineDistributionValue> listContractLineDistributionValues, List<ContractLineDistributionAccounting> listContractLineDistributionAccounting, string userName)
        {
            contracts.ForEach(contract =>
            {
                // The contract is reloaded first, so Lines reflects stored data rather than
                // whatever state the passed object held.
                contract.GetByKey();

                // Picks the line with the highest Id whose calculation type is
                // DistributionInvestor and which has no disagreement status. A contract with no
                // such line is skipped without error.
                var actualContractLine = contract.Lines.OrderByDescending(x => x.Id).FirstOrDefault(x => x.CalculationTypeEnum == CalculationTypeEnum.DistributionInvestor && x.DisagreedStatusEnum == DisagreementContractTypeEnum.None);
                if (actualContractLine == null) return;
                actualContractLine.FillDistributionValues();
                actualContractLine.FillDistributionAccountings();
                // These Remove calls run directly, before validation. Validation happens later
                // inside SaveInContractLine.
                actualContractLine.DistributionValues.ForEach(d =>
                {
                    d.StateRecord = eState.Removed;
                    d.Remove();
                });
                actualContractLine.DistributionAccountings.ForEach(d =>
                {
                    d.StateRecord = eState.Removed;
                    d.Remove();
                });
                var undertakings = GetUndertakingBy(contract.Id);
                List<ContractLineDistributionValue> listNewDistributionValue = new List<ContractLineDistributionValue>();
                List<ContractLineDistributionAccounting> listNewDistributionAccount = new List<ContractLineDistributionAccounting>();

                // Grouping keeps the order in which each key first appears, and only the first
                // (ContractLineId, UndertakingId) group is used as the template. If the values for
                // undertakings 7 and 9 are passed with 7 first, only undertaking 7's rows are
                // copied. If the list is empty, nothing is copied.
                var groupsDistrValue = listContractLineDistributionValues
                    .GroupBy(x =>
            (x.ContractLineId, x.UndertakingId))
                            .ToList();
                var valuesOfReplicate = groupsDistrValue.FirstOrDefault()?.ToList();
                var groupsAccounting = listContractLineDistributionAccounting
                    .GroupBy(x =>
            (x.ContractLineId, x.UndertakingId))
                            .ToList();
                var accountingsOfReplicate = groupsAccounting.FirstOrDefault()?.ToList();
                // Each undertaking of the target contract receives its own copy of every template
                // row. Two template values and three undertakings give six new values.
                undertakings.ForEach(undertaking =>
                {
                    valuesOfReplicate?.ForEach(distrValue =>
                    {
                        // Every copy is marked Created with the target contract, line and
                        // undertaking ids. Since it has no LimitValueRef, SaveInContractLine
                        // creates and adds a fresh record for it.
                        var distr = DBContractOne.CreateObject<ContractLineDistributionValue>();
                        distr.ContractId = contract.Id;
                        distr.ContractLineId = actualContractLine.Id;
                        distr.UndertakingId = undertaking.Id;
                        distr.AddToIrrfBase = distrValue.AddToIrrfBase;
                        distr.DistributionReleaseTypeId = distrValue.DistributionReleaseTypeId;
                        distr.SpreadsheetBase = distrValue.SpreadsheetBase;
                        distr.ReferenceValue = distrValue.ReferenceValue;
                        distr.AccountBalance = distrValue.AccountBalance;
                        distr.AccountBalanceName = distrValue.AccountBalanceName;
                        distr.FinancialReport = distrValue.FinancialReport;
                        distr.FinancialReportName = distrValue.FinancialReportName;
                        distr.FinancialReportCategory = distrValue.FinancialReportCategory;
                        distr.CalculationTypeId = distrValue.CalculationTypeId;
                        distr.StateRecord = eState.Created;
                        listNewDistributionValue.Add(distr);
                    });
                    accountingsOfReplicate?.ForEach(accounting =>
                    {
                        // Accounting copies take only the scenario id from the template. The
                        // change date is set to the current time and the user is the userName
                        // passed in.
                        var acc = DBContractOne.CreateObject<ContractLineDistributionAccounting>();
                        acc.ContractLineId = actualContractLine.Id;
                        acc.AccountingScenarioId = accounting.AccountingScenarioId;
                        acc.UndertakingId = undertaking.Id;
                        acc.DateChange = DateTime.Now;
                        acc.UserChange = userName;
                        acc.StateRecord = eState.Created;
                        listNewDistributionAccount.Add(acc);
                    });

                });

                // The collections are loaded again after the removals above, then the save runs
                // online. The percent and participation copied from the source line are compared
                // against the stored line there.
                actualContractLine.FillDistributionValues();
                actualContractLine.FillDistributionAccountings();
                actualContractLine.DistributionPercent = contractLine.DistributionPercent;
                actualContractLine.HasParticipation = contractLine.HasParticipation;
                SaveInContractLine(actualContractLine, listNewDistributionValue, listNewDistributionAccount, true);
            });
        }


        /// <summary>
        /// One query loads the accounting links for all the given line ids through an In condition.
        /// </summary>
        public List<ContractLineDistributionAccounting> GetContractLineDistributionAccountingByLineIds(List<int> contractLineIds)
        {
            var accountingDb = DBContractOne.CreateObject<ContractLineDistributionAccounting>();
            var sqlBatch = new TableQuery(accountingDb, true, "DC");
            sqlBatch.Where.Add(new QueryParam(accountingDb.Collumns[ContractLineDistributionAccounting.FieldsName.ContractLineId],
                eCondition.In, contractLineIds));

            return accountingDb.FillCollection<ContractLineDistributionAccounting>(sqlBatch);
        }

        /// <summary>
        /// Makes two queries. The first reads the contract-to-undertaking links for the contract,
        /// and the second loads the Undertaking rows whose Id is in those links.
        /// </summary>
        public List<Undertaking> GetUndertakingBy(int contractId)
        {
            var contractUndertakingDb = DBContractOne.CreateObject<ContractUndertaking>();
            var queryCU = new TableQuery(contractUndertakingDb);
            queryCU.Where.Add(new QueryParam(contractUndertakingDb.Collumns[ContractUndertaking.FieldsName.ContractId], contractId));
            var contractUndertakings = contractUndertakingDb.FillCollection<ContractUndertaking>(queryCU);
            // An undertaking linked to the contract more than once appears here more than once.
            // The In filter below still returns that row only once.
            var ids = contractUndertakings.Select(x => x.UndertakingId).ToList();

            var undertakingDb = DBContractOne.CreateObject<Undertaking>();
            var query = new TableQuery(undertakingDb, true, "T2");
            // The Id column is looked up on the Undertaking object's columns, matching the
            // query.
            query.Where.Add(new QueryParam(undertakingDb.Collumns[Undertaking.FieldsName.Id],
                eCondition.In, ids));

            return undertakingDb.FillCollection<Undertaking>(query);
        }

        /// <summary>
        /// Keeps the given undertaking's distribution values and accounting links on the line.
        /// Every other undertaking's records are removed and then rebuilt as copies of the kept
        /// ones, for each other undertaking of the contract.
        /// </summary>
        public void ReplicateDistributionValuesOnContrac(ContractLine contractLine, int undertakingId, string userName)
        {
            // The line is updated first, and its collections are then loaded from storage for the
            // removal pass.
            contractLine.Update();
            contractLine.FillDistributionValues();
            contractLine.FillDistributionAccountings();
            // Records of every undertaking other than undertakingId are removed at once. The
            // return inside the lambda only skips the kept undertaking's records.
            contractLine.DistributionValues.ForEach(x =>
            {
                if (x.UndertakingId == undertakingId) return;
                x.StateRecord = eState.Removed;
                x.Remove();
            });
            contractLine.DistributionAccountings.ForEach(x =>
            {
                if (x.UndertakingId == undertakingId) return;
                x.StateRecord = eState.Removed;
                x.Remove();
            });
            // The collections are loaded again, so the copies below are built from what the Fill
            // calls return after the removals.
            contractLine.FillDistributionValues();
            contractLine.FillDistributionAccountings();
            // The kept undertaking is excluded. For example, with undertakings 3, 5 and 8 and
            // undertakingId 5, copies are made for 3 and 8 only.
            var undertakings = GetUndertakingBy(contractLine.ContractId).Where(x => x.Id != undertakingId).ToList();
            List<ContractLineDistributionValue> listDistValues = new List<ContractLineDistributionValue>();
            List<ContractLineDistributionAccounting> listAccountings = new List<ContractLineDistributionAccounting>();
            undertakings.ForEach(under =>
            {
                // With two kept values, undertakings 3 and 8 each receive two copies, four in all.
                // ContractId and ContractLineId come from the source record, not from the line.
                contractLine.DistributionValues.ForEach(x =>
                {
                    var distr = DBContractOne.CreateObject<ContractLineDistributionValue>();
                    distr.ContractId = x.ContractId;
                    distr.ContractLineId = x.ContractLineId;
                    distr.UndertakingId = under.Id;
                    distr.DistributionReleaseTypeId = x.DistributionReleaseTypeId;
                    distr.SpreadsheetBase = x.SpreadsheetBase;
                    distr.AddToIrrfBase = x.AddToIrrfBase;
                    distr.ReferenceValue = x.ReferenceValue;
                    distr.AccountBalance = x.AccountBalance;
                    distr.AccountBalanceName = x.AccountBalanceName;
                    distr.FinancialReport = x.FinancialReport;
                    distr.FinancialReportCategory = x.FinancialReportCategory;
                    distr.FinancialReportName = x.FinancialReportName;
                    distr.CalculationTypeId = x.CalculationTypeId;
                    listDistValues.Add(distr);
                });
                contractLine.DistributionAccountings.ForEach(x =>
                {
                    // Each accounting copy is stamped with the current time and userName. Only the
                    // scenario id is carried over from the kept link.
                    var acc = DBContractOne.CreateObject<ContractLineDistributionAccounting>();
                    acc.ContractLineId = x.ContractLineId;
                    acc.AccountingScenarioId = x.AccountingScenarioId;
                    acc.UndertakingId = under.Id;
                    acc.DateChange = DateTime.Now;
                    acc.UserChange = userName;
                    listAccountings.Add(acc);
                });
            });
            // The copies are added to the collections only after every undertaking has been
            // processed, so the ForEach loops above never see the new entries. The final Update
            // then runs on the line with the extended collections.
            contractLine.DistributionValues.AddRange(listDistValues);
            contractLine.DistributionAccountings.AddRange(listAccountings);
            contractLine.Update();
        }

    }
}
