/*
 * Recalculates a batch of distribution calculations one at a time. For each one it clears earlier
 * units, revenues and undertakings and records accounting and financial prior-loss rows per
 * undertaking. It then deletes or regenerates a release row for each release type and, inside one
 * database transaction, rebuilds undertakings, beneficiary shares, correction benefits,
 * validations, prejudice apportionment and the IRRF base. CalculateForMethodOption and the three
 * CalculateRevenue helpers turn each undertaking's AmountToCalculateRevenueUndertaking into
 * per-beneficiary amounts, zeroing amounts the contract line or the financing flag does not allow.
 * ValidateAmountReleasedByUnitBeneficiary fills caches, walks unit beneficiaries and can merge
 * several rows of one beneficiary into a new row that the caller saves. All methods share the
 * _cOneDB data object, so the order of deletes, saves and reloads matters: undertakings are saved
 * before beneficiaries, and the status is saved after the commit.
 */
using System.Collections.Concurrent;
using ContractOne.Domain;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using ContractOne.DI.DistributionInvestors.DocumentsInvoices;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.ClassificationsProductTypes;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation;

public partial class DistributionCalculationService : IDistributionCalculationService
{
    /// <summary>
    /// Distributions are processed in list order, and an exception from any step ends the run for
    /// the distributions after it. calculationParam may be null and is read only when it is passed
    /// on to GetDistributionAccounting for each undertaking.
    /// </summary>
    public void RunCalculation(List<DistributionCalculation> distributions, IDistributionCalculationParam calculationParam = null)
    {
        // release containers
        var distributionReleaseType = GetDistributionReleaseTypesBySource(ReleaseTypeSourceEnum.DistributionCalculation, true);
        // The same lookup is made twice: the first call passes true as the second argument and
        // that list is searched only for the BaseSharedCalculation type, while this second list
        // drives the per-release loop and the progress total.
        var distributionReleaseTypes = GetDistributionReleaseTypesBySource(ReleaseTypeSourceEnum.DistributionCalculation);
        // The BaseSharedCalculation type may be null when it is not in the list; it is only handed
        // on to ValidateAmountReleasedByUnitBeneficiary.
        var distributionReleaseTypeBaseShared = distributionReleaseType.FirstOrDefault(x => x.EnumValue == ReleaseTypeEnum.BaseSharedCalculation);

        // The predicate 1 == 1 matches every row, so all classifications are read once for the
        // whole batch and reread only when a contract's classification is missing from them.
        var classifications = _cOneDB.GetList<Classification>(x => 1 == 1);

        // status that will execute the distribution calculation
        var statusByRelease = new List<DistributionCalculationStatusEnum>()
        {
            DistributionCalculationStatusEnum.NotCalculated,
            DistributionCalculationStatusEnum.Calculated
        };

        var statusNotRelease = new List<DistributionCalculationStatusEnum>()
        {
            DistributionCalculationStatusEnum.Calculated
        };

        // progresso counts finished progress steps for the whole batch, and barraProgresso is the
        // shared progress event, called with a percentage, 100 as the maximum and a message.
        var progresso = 0;
        var barraProgresso = GenericDialog.Instance.ProgressBarEvent;
        // Progress total is one step per release type plus one extra per distribution. For
        // example, 3 distributions and 4 release types give 15 steps; the last step of each
        // distribution is counted when that distribution finishes.
        var total = distributions.Count * (distributionReleaseTypes.Count + 1);

        // The contracts and contract lines of all distributions are read with two queries before
        // the loop, and each distribution then picks its own by id with FirstOrDefault.
        var contracts = _cOneDB.GetList<Contract>(x => distributions.Select(d => d.ContractId).Contains(x.Id));
        var contractLines = _cOneDB.GetList<ContractLine>(x => distributions.Select(d => d.ContractLineId).Contains(x.Id));

        foreach (var distribution in distributions)
        {
            // loading key objects
            var contract = contracts.FirstOrDefault(c => c.Id == distribution.ContractId);
            var contractLine = contractLines.FirstOrDefault(x => x.Id == distribution.ContractLineId);
            // Only accounting rows of this contract line are kept, and their AccountingScenarioId
            // values restrict the distribution's scenarios below, so a scenario that is not linked
            // to the line can't be chosen.
            var contractLineDistributionAccountingOfContractLine = contract.GetContractLineDistributionAccounting(contractLine)
                .Where(x => x.ContractLineId == contractLine.Id);

            // Scenarios
            var releaseTypeFixedRentIds = contract.GetDistributionReleaseTypeFixedRentOfContract(contractLine).Select(x => x.Id);
            // The result is materialized with ToList so that the scenario lookup inside the
            // undertaking loop doesn't run the filter again for each undertaking.
            var accountingScenarioOfDistribution = contract.GetAccountingScenarioOfDistribution(distribution)
                .Where(x => contractLineDistributionAccountingOfContractLine
                    .Select(dac => dac.AccountingScenarioId).ToList().Contains(x.Id)).ToList();

            // Releases
            var distributionReleases = distribution.GetDistributionCalculationReleases(_cOneDB).Where(x => releaseTypeFixedRentIds.Contains(x.DistributionReleaseTypeId)).ToList();
            // The three releases are picked by type from the releases whose type id is in
            // releaseTypeFixedRentIds, so each one may be null when that release type is absent
            // for the distribution.
            var distributionReleaseAccountingProfitOrLoss = distributionReleases.FirstOrDefault(x => x.ReleaseTypeEnum == ReleaseTypeEnum.AccountingProfitOrLoss);
            // A null fixed-rent release is turned into a fixed-rent value of 0 inside the
            // undertaking loop.
            var distributionReleaseFixedRent = distributionReleases.FirstOrDefault(x => x.ReleaseTypeEnum == ReleaseTypeEnum.FixedRent);
            // A null financial release makes the financial loss branch below false, because the
            // lifted comparison of a null Accumulated with 0 is false.
            var distributionReleaseFinancialProfitOrLoss = distributionReleases.FirstOrDefault(x => x.ReleaseTypeEnum == ReleaseTypeEnum.FinancialProfitOrLoss);

            // Undertakings
            var distributionUndertakings = distribution.GetDistributionCalculationUndertakings(_cOneDB);
            // The undertakings are used for the error message, are passed to
            // GenerateDistributionCalculationUndertakingValues and are saved in batch inside the
            // transaction.
            var undertakings = _cOneDB.GetList<Undertaking>(x => distributionUndertakings.Select(du => du.UndertakingId).Contains(x.Id)).ToList();
            // Prior-loss rows for all undertakings are collected here and saved together once the
            // undertaking loop ends.
            var listDistributionCalculationPrejudice = new List<DistributionCalculationPrejudice>();
            // A 1-based position counter. It is incremented before each undertaking of the
            // scenario loop and later passed by ref to
            // GenerateDistributionCalculationUndertakingValues, so its value carries on from the
            // loop rather than restarting at 0.
            var underIndex = 0;

            // Accounting objects are kept in memory here and turned into stored rows only inside
            // the transaction, after empty releases have been deleted.
            var distributionAccountings = new List<IDistributionAccounting>();

            // When the contract's classification id is not among the loaded classifications, the
            // whole table is read again, so a classification added during the batch becomes
            // visible.
            if (classifications.Count(c => c.Id == contract.ClassificationId) == 0)
                classifications = _cOneDB.GetList<Classification>(x => 1 == 1); // bad implementation to refresh the classifications readed when need

            // CALCULATION ORIGIN ACCOUNTING
            foreach (var unit in distribution.GetDistributionCalculationUnits(_cOneDB))
                unit.Delete(_cOneDB);

            // Revenues and calculation undertakings from an earlier run are deleted as well, so a
            // rerun starts from an empty set of these rows.
            foreach (var rec in distribution.GetDistributionCalculationRevenues(_cOneDB))
                rec.Delete(_cOneDB);

            // distributionUndertakings was read before this delete, so that in-memory list still
            // holds these rows and is used later to generate per-undertaking values and to look up
            // unit beneficiaries.
            foreach (var underDelete in distribution.GetDistributionCalculationUndertakings(_cOneDB))
                underDelete.Delete(_cOneDB);
            // end cleanup

            distribution.GetUndertakingsByContractLine(_cOneDB)
                .ForEach(under =>
                {
                    // Scenario
                    var scenarioType = GetScenarioTypeOfDistribution(distribution, ++underIndex);
                    // Only scenarios that passed the contract-line filter above are searched, and
                    // the first one whose TypeEnum matches is taken.
                    var scenario = accountingScenarioOfDistribution.FirstOrDefault(x => x.TypeEnum == scenarioType);
                    // The localized error carries the scenario type description, the contract id,
                    // the undertaking code and name and the distribution id. It is thrown inside
                    // ForEach, so it ends RunCalculation for this and all later distributions.
                    if (scenario == null)
                        throw new Exception(i18n("Não foi encontrato o cenário de contabilização do tipo [{0}] vinculado na linha do contrato [{1}], para contabilização do empreendimento[{2} - {3}] da apuração Nº [{4}]",
                            scenarioType.GetEnumDescription(), contract.Id, undertakings.FirstOrDefault(x => x.Id == under.UndertakingId)?.Code, undertakings.FirstOrDefault(x => x.Id == under.UndertakingId)?.Name, distribution.Id));

                    // The scenario's lines are filled before GetDistributionAccounting receives
                    // the scenario at the end of this iteration.
                    scenario.FillLines();

                    // Both values are read by undertaking position, so underIndex must match the
                    // order in which these values were produced for the release.
                    var profitValue = GetUndertakingCalculatedValue(distributionReleaseAccountingProfitOrLoss, underIndex);
                    var prejudiceFixedRent = distributionReleaseFixedRent != null ? GetUndertakingCalculatedValue(distributionReleaseFixedRent, underIndex) : 0;

                    // CALCULATION PREJUDICE (PREJUÍZO/LUCRO CONTÁBIL)
                    // Accounting Loss
                    if (distributionReleaseAccountingProfitOrLoss?.Accumulated < 0)
                    {
                        // This runs only when the accounting release exists and its Accumulated is
                        // negative. Example: a profitValue of -500 plus a fixed-rent value of -200
                        // gives -700, which becomes the PrejudiceValue.
                        profitValue = profitValue + prejudiceFixedRent; // (+)

                        // A sum of exactly 0 creates no prior-loss row, whatever its sign.
                        if (Math.Abs(profitValue) > 0)
                        {
                            // AddMonths clamps to the month's length, so a reference date of 31
                            // January becomes the end of February. LastDayOfMonth then moves the
                            // date to the last day of that following month, and LastHour is
                            // applied after it.
                            var dataPrejuizo = distribution.ReferenceDate.AddMonths(1); // mesmo ano e mês posterior à data da apuração
                            dataPrejuizo = dataPrejuizo.LastDayOfMonth().LastHour(); // ultimo dia do mês posterior à data da apuração

                            // The prior-loss release type is resolved per contract line and
                            // undertaking; its Name and Id go into the description and type of the
                            // new row.
                            var distributionReleaseType = GetReleaseTypeOfPriorLoss(contractLine, under.UndertakingId, ReleaseTypeEnum.AccountingLossPastPeriods);

                            // Addition of prejudice OF FIXED RENT (OTHER VALUES ARE SUMMED BEFORE) before an accounting distribution scenario is applied
                            // credit the original value in the same amount in which it is debited
                            var distributionCalculationPrejudice = DBContractOne.CreateObject<DistributionCalculationPrejudice>();
                            // The row hangs off the accounting profit-or-loss release, which can't
                            // be null here because Accumulated < 0 was checked above.
                            distributionCalculationPrejudice.DistributionCalculationReleaseId = distributionReleaseAccountingProfitOrLoss.Id;
                            distributionCalculationPrejudice.PrejudiceValue = profitValue;
                            // The description is the release type name followed by the
                            // distribution's reference date formatted as dd/MM/yyyy.
                            distributionCalculationPrejudice.Description = $"{distributionReleaseType.Name} - {distribution.ReferenceDate:dd/MM/yyyy}";
                            distributionCalculationPrejudice.ReferenceDate = dataPrejuizo;
                            distributionCalculationPrejudice.DistributionReleaseTypeId = distributionReleaseType.Id;
                            distributionCalculationPrejudice.ContractLineId = contractLine.Id;
                            distributionCalculationPrejudice.ContractId = contractLine.ContractId;
                            distributionCalculationPrejudice.UndertakingId = under.UndertakingId;

                            // The row is only created here; it is saved to the database after
                            // every undertaking has been processed.
                            listDistributionCalculationPrejudice.Add(distributionCalculationPrejudice);
                        }
                    }

                    // The financial value is read for every undertaking, even when there is no
                    // financial release or the release has no loss.
                    var prejudiceFinancial = GetUndertakingCalculatedValue(distributionReleaseFinancialProfitOrLoss, underIndex);

                    // CALCULATION PREJUDICE (PREJUÍZO/LUCRO FINANCEIRO)
                    // Financial Loss
                    if (distributionReleaseFinancialProfitOrLoss?.Accumulated < 0)
                    {
                        // Unlike the accounting branch, the fixed-rent value is not added here, so
                        // the stored PrejudiceValue is the undertaking's financial value alone.
                        if (Math.Abs(prejudiceFinancial) > 0)
                        {
                            var dataPrejuizo = distribution.ReferenceDate.AddMonths(1); // mesmo ano e mês posterior à data da apuração
                            dataPrejuizo = dataPrejuizo.LastDayOfMonth().LastHour(); // ultimo dia do mês posterior à data da apuração

                            // This is the same lookup as in the accounting branch, but with
                            // FinancialLossPastPeriods as the release type.
                            var distributionReleaseType = GetReleaseTypeOfPriorLoss(contractLine, under.UndertakingId, ReleaseTypeEnum.FinancialLossPastPeriods);

                            // Addition of prejudice of fixed rent (OTHER VALUES ARE SUMMED BEFORE) before an accounting distribution scenario is applied
                            // credit the original value in the same amount in which it is debited
                            var distributionCalculationPrejudice = DBContractOne.CreateObject<DistributionCalculationPrejudice>();
                            // This row is linked to the financial release, which can't be null
                            // here because the Accumulated < 0 check above passed.
                            distributionCalculationPrejudice.DistributionCalculationReleaseId = distributionReleaseFinancialProfitOrLoss.Id;
                            distributionCalculationPrejudice.PrejudiceValue = prejudiceFinancial;
                            distributionCalculationPrejudice.Description = $"{distributionReleaseType.Name} - {distribution.ReferenceDate:dd/MM/yyyy}";
                            distributionCalculationPrejudice.ReferenceDate = dataPrejuizo;
                            distributionCalculationPrejudice.DistributionReleaseTypeId = distributionReleaseType.Id;
                            distributionCalculationPrejudice.ContractLineId = contractLine.Id;
                            distributionCalculationPrejudice.ContractId = contractLine.ContractId;
                            distributionCalculationPrejudice.UndertakingId = under.UndertakingId;

                            // The accounting and the financial prior-loss rows of an undertaking
                            // go to the same list, so one undertaking can add zero, one or two
                            // rows.
                            listDistributionCalculationPrejudice.Add(distributionCalculationPrejudice);
                        }
                    }

                    // CALCULATION CONTRACT LINE DISTRIBUTION ACCOUNTING (ALL THIS BEFORE SCENARIO)
                    // Generating Distribution Accounting Line to be informed in the table
                    var distributionAccouting = GetDistributionAccounting(distribution, scenario, contract, contractLine, calculationParam, underIndex, under);
                    distributionAccountings.Add(distributionAccouting);
                });

            // insert into table tbDistributionCalculationPrejudice
            listDistributionCalculationPrejudice.ForEach(pd => pd.Save(_cOneDB));

            // The lookup returns the first list entry with this Id, which is the loop's own object
            // unless the list holds duplicate ids.
            var distributionCalculation = distributions.FirstOrDefault(x => x.Id == distribution.Id);
            // The value 0 stays in place when neither case below matches, and the number is passed
            // to every release and undertaking value generator.
            var calculationFormulaEnum = 0;

            switch (distributionCalculation)
            {
                // Cases are tested top to bottom, so an ExceptionalDistribution gets 3 even when
                // it is NotCalculated and its contract is a financing contract.
                case {ContractLineDistributionFormulaEnum: ContractLineDistributionFormulaEnum.ExceptionalDistribution }:
                {
                    calculationFormulaEnum = 3;
                    break;
                }
                // 2 applies only to a NotCalculated distribution whose contract is a financing
                // contract, or that includes interest, or that is a banking coexistence.
                case {StatusEnum: DistributionCalculationStatusEnum.NotCalculated } 
                    when contract.FinancingContract || distribution.IncludeInterest || distribution.IsBankingCoexistence:
                {
                    calculationFormulaEnum = 2;
                    break;
                }
            }

            // Each release type is handled in list order, and every regenerated type advances the
            // progress bar by one step.
            foreach (var releaseType in distributionReleaseTypes)
            {
                // The existing release row for this calculation and type is read fresh from the
                // database; it is null when an earlier run created none.
                var distributionCalculationReleaseType = _cOneDB.GetObject<DistributionCalculationRelease>(r => r.DistributionCalculationId == distribution.Id
                                                                                                                      && r.DistributionReleaseTypeId == releaseType.Id);
                
                // An existing release of one of these five profit or loss types that is flagged as
                // IRRF base is deleted and not regenerated, and continue also skips its progress
                // step. A type with no existing row still falls through and is generated.
                if (distributionCalculationReleaseType != null
                    && releaseType.IsIrrfBase
                    && releaseType.EnumValue 
                        is ReleaseTypeEnum.AccountingProfit
                        or ReleaseTypeEnum.AccountingProfitOrLoss 
                        or ReleaseTypeEnum.AccountingLossPastPeriods
                        or ReleaseTypeEnum.FinancialProfitOrLoss
                        or ReleaseTypeEnum.FinancialLossPastPeriods)
                {
                    distributionCalculationReleaseType.Delete(_cOneDB);
                    continue;
                }
                    
                // For any other existing release, its IRRF base rows are removed before the
                // release is regenerated, so stale base rows don't stay attached to it.
                if(distributionCalculationReleaseType != null)
                {
                    // The id is copied into a local before it is used in the query lambda.
                    var releaseId = distributionCalculationReleaseType.Id;
                    foreach (var irrfBase in _cOneDB.GetList<DistributionCalculationIrrfBase>(x => x.DistributionCalculationReleaseId == releaseId))
                        irrfBase.Delete(_cOneDB);
                }

                // The variable now holds the release returned by the generator. The full release
                // type list and the formula number are passed along as well.
                distributionCalculationReleaseType = GenerateUndertakingReleaseTypeValues(releaseType, distribution, contract, contractLine, distributionReleaseTypes, calculationFormulaEnum);

                // The release is saved before the per-undertaking values are generated, and each
                // call for those values receives this release object.
                distributionCalculationReleaseType.Save(_cOneDB);

                // The loop runs over the undertaking list read before the cleanup, and underIndex
                // is passed by ref, so every call sees the value left by the previous one.
                foreach (var under in distributionUndertakings)
                {
                    GenerateDistributionCalculationUndertakingValues(
                        distribution,
                        calculationFormulaEnum,
                        contract,
                        contractLine,
                        releaseType,
                        distributionCalculationReleaseType,
                        undertakings,
                        ref underIndex,
                        under
                    );
                }

                // Integer division is used: with a total of 15 steps, the first step reports 1 *
                // 100 / 15 = 6. A total of 0 reports 1 so that there is no division by zero.
                barraProgresso(total > 0 ? ++progresso * 100 / total : 1, 100, $"Processando apurações, aguarde...");
            }
        
            // The deletes and saves above this call run before the transaction is opened;
            // everything from here to CommitTransaction is inside it.
            _cOneDB.BeginTransaction();


            // save the contract accounting flags before save apurations...
            // all task that change the contract intrustrucion most clear this flags
            contract.CheckAndResetAccountingFlags();


            // DELETE RELEASES EMPTY
            distribution.GetDistributionCalculationReleases(_cOneDB).GetEmptyRelease().Delete(_cOneDB);

            // CALCULATION ORIGIN ACCOUNTING
            distribution.GetDistributionCalculationReleases(_cOneDB).GetReleasesByType(ReleaseTypeEnum.AccountingProfitOrLoss)
                        .GetReleaseMinimum(_cOneDB)?.Accumulated.SetReleaseAccumulation(_cOneDB);

            // GENERATE THE DistributionAccounting objects for release by another strucuture of generation
            distributionAccountings.Where(acc => acc != null)
                .Select(acc => acc.GenerateDistributionCalculationAccounting(_cOneDB)).ToList();

            // CALCULATION SPLIT
            // Tratativa para cálculo de rateio
            distribution.GetDistributionCalculationUndertakings(_cOneDB).GetEmptyUndertakingRevenueValue(_cOneDB).Delete(_cOneDB);
            // Empty revenues and units are removed before the undertaking split, so the split and
            // the later batch saves don't work on rows with no value.
            distribution.GetDistributionCalculationRevenues(_cOneDB).GetEmptyDistirbutionRevenue(_cOneDB).Delete(_cOneDB);
            // GetEmptyUnit selects which units count as empty, and those units are deleted here.
            distribution.GetDistributionCalculationUnits(_cOneDB).GetEmptyUnit(_cOneDB).Delete(_cOneDB);

            // Calculo de cada um dos empreendimentos e atribuindo em AmountToCalculateRevenueUndertaking
            distribution.GetDistributionCalculationUndertakings(_cOneDB).ForEach(undr => GenerateDistributionCalculationUndertaking(distribution, undr));

            // All beneficiary rows of the calculation are deleted, so
            // CalculateUndertakingPercentages below builds the shares from scratch.
            foreach (var beneficiries in distribution.GetDistributionCalculationBeneficiaries(_cOneDB))
            {
                beneficiries.Delete(_cOneDB);
            }

            // ###############################
            // SAVE THE 'DistributionCalculationUndertaking's BEFORE THE DistributionCalculationBeneficiary's

            undertakings.SaveInBatch(_cOneDB, 500);
            // Only calculation undertakings whose Id is not 0 are saved in this batch, in groups
            // of 500.
            distribution.GetDistributionCalculationUndertakings(_cOneDB)
             .Where(x => x.Id != 0).ToList()
             .SaveInBatch(_cOneDB, 500);

            // ###############################

            foreach (var zeroCalculated in distribution.GetDistributionCalculationUnits(_cOneDB).GetUnitsWithValueZero(_cOneDB))
                zeroCalculated.Delete(_cOneDB);

            // The beneficiary shares are computed from the undertakings saved just above and are
            // stored in batches of 500.
            var undertakingBeneficiaries = CalculateUndertakingPercentages(distribution);
            undertakingBeneficiaries.SaveInBatch(_cOneDB, 500);

            // Generating corrections for undertaking beneficiaries
            var planType = _cOneDB.GetObject<UndertakingPlanType>(x => x.EnumValue == UndertakingPlanTypeEnum.MixedPlan);
            // Every builder below uses the MixedPlan plan type and the RevenueShare scenario type,
            // whatever type the individual calculation scenario has.
            var calculationScenarioType = _cOneDB.GetObject<CalculationScenarioType>(x => x.EnumValue == CalculationScenarioTypeEnum.RevenueShare);
            // Only FinancialCapital scenarios are used, in ascending Priority order, so
            // corrections from lower priority numbers are saved first.
            var calculationScenarios = GetCalculationScenarios(contract).Where(x => x.TypeEnum == CalculationScenarioTypeEnum.FinancialCapital)
                .OrderBy(x => x.Priority).ToList();
            // One factory is created per distribution and shared by all scenarios of the loop.
            var requestParameterBuilderFactory = CreateRequestParameterBuilderFactory(distribution);
            // All benefit additions are loaded once and given to each builder.
            var calculationBenefitAdditions = _cOneDB.GetList<CalculationBenefitAddition>(x => 1 == 1);

            foreach (var calculationScenario in calculationScenarios)
            {
                // The scenario's AdditionOption decides which builder the factory returns for this
                // scenario.
                var useBenefitAdditionConfig = calculationScenario.AdditionOption;
                var factoryBase = requestParameterBuilderFactory.GetByPlanTypeAndScenario(planType, calculationScenarioType, useBenefitAdditionConfig);
                var requestParameterBuilder = factoryBase.CreateBuilder(calculationScenario, distribution.ReferenceDate, calculationBenefitAdditions);

                // The corrections of each scenario are saved before the next scenario builds its
                // own.
                var correctionBenefits = requestParameterBuilder.CalculateAndGenerateCorrectionsForUndertakingBeneficiaries();
                _cOneDB.SaveInBatch(correctionBenefits);
            }

            // Parent units are saved first and then all units of the calculation.
            distribution.GetDistributionCalculationUnits(_cOneDB).GetParentUnits(_cOneDB).ForEach(r => r.SaveInBatch(_cOneDB));
            distribution.GetDistributionCalculationUnits(_cOneDB).SaveInBatch(_cOneDB);

            // This type supplies DistributionReleaseTypeBaseOrdinaryPartner, the release type that
            // ValidateAmountReleasedByUnitBeneficiary caches for each calculation it loads.
            var validateOverDistributionType = _cOneDB.GetObject<OverDistributionType>(x => x.EnumValue == OverDistributionTypeEnum.ReduceRevenueShareFromBeneficiary);

            // Parent beneficiaries are saved before the validation, which reads the beneficiary
            // rows back from the database.
            distribution.GetDistributionCalculationBeneficiaries(_cOneDB).GetParentBeneficiaries().SaveInBatch(_cOneDB, 500);

            // The validation adds prepared beneficiary rows to this list, including merged rows,
            // and all of them are saved right after it returns.
            var listPrepareAmountToDistributeBeneficiary = new List<DistributionCalculationBeneficiary>();
            // Unit beneficiaries of every undertaking in the in-memory undertaking list are loaded
            // for the validation.
            var distribunitBeneficiaries = _cOneDB.GetList<UndertakingProductBeneficiary>(x => distributionUndertakings.Any(du => du.UndertakingId == x.UndertakingId));
            // This may return null; the validation then uses InternalEnviromentExemptFromNFe.
            var enviromentMode = NfComplementarySettings.GetEnvironmentMode(_cOneDB, contractLine.UserGroupId);
            // Distinct is deferred, so this sequence is built from the list each time it is
            // enumerated and includes rows added during the validation. Rows are compared by
            // UndertakingProductBeneficiaryId only.
            var distributionUnitBeneficiary = listPrepareAmountToDistributeBeneficiary.Distinct(EqualityComparerLambda<DistributionCalculationBeneficiary>.From((x, y) => x.UndertakingProductBeneficiaryId == y.UndertakingProductBeneficiaryId));

            // The validation runs on the distribution object found by Id above and receives the
            // list and its deferred distinct view together.
            ValidateAmountReleasedByUnitBeneficiary(distributionCalculation, distribunitBeneficiaries, enviromentMode, validateOverDistributionType, distributionReleaseTypeBaseShared, distributionUnitBeneficiary, listPrepareAmountToDistributeBeneficiary);
            // Rows added by the validation, such as merged beneficiaries, are persisted here in
            // batches of 500.
            listPrepareAmountToDistributeBeneficiary.SaveInBatch(_cOneDB, 500);
            // Calcular Prejuízo (Baseado na configuração do contrato)
            CalculateAndApportionPrejudice(distribution, contractLine, ReleaseTypesEnabled.Prejudice);

            // Calcular Base Comp. IRRF (Baseado na configuração do contrato)
            CalculateForMethodOption(distribution, contractLine, ReleaseTypesEnabled.IrrfBase);

            // The commit covers everything from BeginTransaction onward, including the prejudice
            // apportionment and the IRRF base calculation.
            _cOneDB.CommitTransaction();

            // The status is saved after the commit, outside the transaction.
            distribution.SaveDistributionCalculationStatus(_cOneDB);

            // Progress is recomputed from the distribution's position, so skipped release types
            // are made up for. Example: with 3 distributions and 4 release types, the second one
            // finishes at 2 * 5 = 10, which reports 10 * 100 / 15 = 66.
            progresso = (distributions.IndexOf(distribution) + 1) * (distributionReleaseTypes.Count + 1);
            barraProgresso(total > 0 ? progresso * 100 / total : 1, 100, $"Processando apurações, aguarde...");
        }
    }

    /// <summary>
    /// Returns the distinct statuses of calculations that have at least one release other than the
    /// given one, in the order they are first met.
    /// </summary>
    private List<DistributionCalculationStatusEnum> GetSituationDistributionRelease
        (DistributionCalculationRelease distributionRelease)
    {
        // Contains checks keep each status at most once in the list.
        var listSituationDistributionRelease = new List<DistributionCalculationStatusEnum>();

        // The property pattern is false for a null release, so a null argument goes to the else
        // branch.
        if (distributionRelease is { OriginId: > 0 })
        {
            // With an origin, only the release's own calculation is examined, so the result holds
            // at most its single status.
            var distributionCalculation = distributionRelease
                .GetDistributionCalculation(_cOneDB);

            distributionCalculation.GetDistributionCalculationRelease(_cOneDB)
                .ForEach(release =>
                {
                    // The calculation's status is added as soon as one of its releases has a
                    // different ReleaseTypeEnum.
                    if (release.ReleaseTypeEnum != distributionRelease.ReleaseTypeEnum
                        && !listSituationDistributionRelease.Contains(distributionCalculation.StatusEnum)) 
                            listSituationDistributionRelease.Add(distributionCalculation.StatusEnum);
                });
        }
        else
        {
            // Without an origin, every calculation whose LeaseSettlementOriginId is 0 or equals
            // the settlement id of the release's calculation is examined.
            var distributions = _cOneDB.GetList<DistributionCalculation>(dc => dc.LeaseSettlementOriginId == 0
                                                                || dc.LeaseSettlementOriginId == distributionRelease.GetDistributionCalculation(_cOneDB).SettlementId);

            distributions.ForEach(distributionCalculation =>
            {
                distributionCalculation.GetDistributionCalculationRelease(_cOneDB)
                    .ForEach(release =>
                    {
                        // In this branch releases are compared by DistributionReleaseTypeId
                        // instead of by ReleaseTypeEnum.
                        if (release.DistributionReleaseTypeId != distributionRelease.DistributionReleaseTypeId 
                            && !listSituationDistributionRelease.Contains(distributionCalculation.StatusEnum))
                            listSituationDistributionRelease.Add(distributionCalculation.StatusEnum);
                    });
            });
        }

        // An empty list is returned when no examined calculation has a release of another type.
        return listSituationDistributionRelease;
    }

    /// <summary>
    /// Splits each undertaking's revenue across the parent beneficiaries of every unit, applies the
    /// exclusive and proportional rules and removes rows that are no longer needed. It needs the
    /// beneficiary rows built earlier in RunCalculation and throws when there are none.
    /// </summary>
    private static void CalculateForMethodOption(DistributionCalculation distributionCalculation, 
        ContractLine contractLine, ReleaseTypesEnabled releaseTypeEnabled)
    {
        var distributionCalculationUnits = distributionCalculation.GetDistributionCalculationUnits(_cOneDB);
        var undertakings = distributionCalculation.GetDistributionCalculationUndertakings(_cOneDB);
        var distributionBeneficiaries = distributionCalculation.GetDistributionCalculationBeneficiaries(_cOneDB);

        // The accounting profit release may be null; it is passed on to the percentage sum and to
        // the department helper, which reads it with ?.
        var releaseProfit = distributionCalculation.GetReleaseByType(ReleaseTypeEnum.AccountingProfit, _cOneDB);

        // The calculation can't continue without beneficiary rows, so it throws a localized error.
        if(!distributionBeneficiaries.Any())
            throw new Exception(i18n("Não foram geradas as rateios de apuração"));

        // Parents are rows with OrderEntry 0 or less and a positive NetValue; the same list object
        // is changed and saved for every unit.
        var parentBeneficiaries = distributionBeneficiaries.Where(db => db.OrderEntry <= 0 &&
            db.NetValue > 0).ToList();

        var beneficiaryIndex = 0;
        var underIndex = 0;

        // Distinct keeps the first row for each BeneficiaryId, so later rows of the same
        // beneficiary are never chosen as a unit's beneficiary.
        var beneficiariesEx = parentBeneficiaries.Distinct(EqualityComparerLambda<DistributionCalculationBeneficiary>.From((x, y) => x.BeneficiaryId == y.BeneficiaryId));
        var beneficiaryIds = distributionBeneficiaries.GroupBy(x => x.BeneficiaryId).Select(x => x.Key).ToList();
        // Unit beneficiaries are matched by BankAbsEntry against the beneficiary ids found in the
        // calculation.
        var unitBeneficiaries = _cOneDB.GetList<UndertakingProductBeneficiary>(x => beneficiaryIds.Contains(x.BankAbsEntry));
        // A single progress object is sized as units times parents and shared by all parents, so
        // its Current counts across every unit.
        var batchParams = new BatchBarParam(0 , distributionCalculationUnits.Count * parentBeneficiaries.Count);

        foreach (var unit in distributionCalculationUnits)
        {
            // The unit's beneficiary is found by the unit's UndertakingProductBeneficiaryId, and
            // the result of FirstOrDefault is copied right away.
            var unitBeneficiary = unitBeneficiaries
                .FirstOrDefault(x => x.Id == unit.UndertakingProductBeneficiaryId);
            // UpdateDirectsBaseDistribution is called on the copy returned by DeepCopy rather than
            // on the item held in unitBeneficiaries.
            var unitBeneficiaryCp = unitBeneficiary.DeepCopy();

            // The BankAbsEntry of the returned object selects the unit's beneficiary row below.
            var updateDirectsBaseDistribution =
                unitBeneficiaryCp.UpdateDirectsBaseDistribution(_cOneDB);
            // Among the distinct rows with that beneficiary id, the one with the highest DocEntry
            // is taken; the result is null when none matches.
            var distributionCalculationBeneficiaryOfUnit = beneficiariesEx
                .OrderBy(o => o.BeneficiaryId)
                .Where(db => db.BeneficiaryId == updateDirectsBaseDistribution.BankAbsEntry)
                .OrderByDescending(o => o.DocEntry)
                .FirstOrDefault();

            // Parents are visited in descending TaxpayerTypeId order, and each visit sets the last
            // level with the next underIndex value.
            foreach (var beneficiaryParent in parentBeneficiaries.OrderByDescending(o => o.TaxpayerTypeId))
            {
                beneficiaryIndex++;
                // The undertaking is the first one whose fixed-rent grid end values include this
                // unit's beneficiary, so it is the same for every parent of the unit.
                var undertaking = undertakings.FirstOrDefault(iu => iu.GetFixedRentGridValuesEnd(_cOneDB).Any(v => v.UndertakingProductBeneficiaryId == unit.UndertakingProductBeneficiaryId));
                /**************************************************************************/
                beneficiaryParent
                    .SetLastLevel(OrderTypeEnum.UndertakingParticipant, ++underIndex, undertaking);

                // When no undertaking matches, the parent keeps the amount left by an earlier unit
                // or by an earlier step.
                if (undertaking != null)
                {

                    // The percentage is stored out of 100. Example: an undertaking amount of
                    // 10,000 and a share of 25 give 10,000 * 25 * 0.01 = 2,500.
                    beneficiaryParent.AmountToCalculateRevenueBeneficiary = undertaking.AmountToCalculateRevenueUndertaking * beneficiaryParent.BeneficiaryPercentage * 0.01m; 
                    // A negative amount becomes 0 unless the calculation allows negative net
                    // amounts for beneficiaries.
                    beneficiaryParent.AmountToCalculateRevenueBeneficiary = beneficiaryParent.AmountToCalculateRevenueBeneficiary < 0 &&
                        !distributionCalculation.AllowReleaseNegativeNetAmountBeneficiary ? 
                        0 : beneficiaryParent.AmountToCalculateRevenueBeneficiary;

                }

                // The old value is a snapshot taken after the clamp and before the exclusive and
                // proportional rules below change the amount.
                beneficiaryParent.AmountToCalculateRevenueBeneficiaryOld = beneficiaryParent.AmountToCalculateRevenueBeneficiary;
                beneficiaryParent.BatchParam = batchParams;
            }

            beneficiaryIndex = 0;

            // With no parents there is nothing to split or clean up for this unit.
            if (!parentBeneficiaries.Any())
                continue;
            
            // beneficiaryIndex has just been reset, so the sum is always asked for with 0.
            var sumPercentages = 
                parentBeneficiaries
                    .GetSumPercentagesOfDistributionDepartment(releaseProfit, beneficiaryIndex, contractLine);
            
            // This is true only when the first parent with a positive amount has a Beneficiary
            // whose FinancingInstruction is false; it is false when no amount is positive or that
            // Beneficiary is null.
            var instructionIsNotFinancing = 
                parentBeneficiaries
                        .FirstOrDefault(x => x.AmountToCalculateRevenueBeneficiary > 0) is
                    {Beneficiary: {FinancingInstruction: false}};

            // Parents are walked from the last to the first.
            for (var i = parentBeneficiaries.Count - 1; i >= 0 ; i--)
            {
                var beneficiaryParent = parentBeneficiaries[i];
                // For a corporation plan whose unit beneficiary row is an UndertakingBeneficiary
                // order, the parent's amount is set to 0 and no rule runs.
                if(unitBeneficiaryCp.ProductPlanType == PlanTypeEnum.Corporation && distributionCalculationBeneficiaryOfUnit?.OrderType == (int)OrderTypeEnum.UndertakingBeneficiary)
                    beneficiaryParent.AmountToCalculateRevenueBeneficiary = 0;
                else
                {
                    // The exclusive rule runs before and again after the two proportional rules,
                    // each reading matching rows from the database.
                    CalculateRevenueExclusivityDistribution(distributionCalculation, contractLine, parentBeneficiaries, beneficiaryParent, sumPercentages, instructionIsNotFinancing);
                    CalculateRevenueProportionalDistributionUndertakingBeneficiary(distributionCalculation, contractLine, parentBeneficiaries, beneficiaryParent, sumPercentages, instructionIsNotFinancing);
                    CalculateRevenueProportionalDistributionDepartmentBeneficiary(distributionCalculation, contractLine, parentBeneficiaries, beneficiaryParent, releaseProfit, parentBeneficiaries, sumPercentages, instructionIsNotFinancing);
                    CalculateRevenueExclusivityDistribution(distributionCalculation, contractLine, parentBeneficiaries, beneficiaryParent, sumPercentages, instructionIsNotFinancing);
                }

                // The shared progress counter advances once per parent, whichever branch ran.
                beneficiaryParent.BatchParam.Current += 1;
            }

            // A unit with ParentId 0 is cleaned up by its UndertakingProductBeneficiaryId, while
            // child units are cleaned up by the beneficiary's BankAbsEntry further down.
            if (unit.ParentId == 0)
            {
                // The rows for the cleanup come from the list loaded at the start of the method,
                // not from the database.
                var beneficiarieUnit = distributionBeneficiaries.Where(b => b.UndertakingProductBeneficiaryId == unit.UndertakingProductBeneficiaryId).ToList();
                
                // Parents are saved before negative amounts are resolved.
                if (parentBeneficiaries.Any())
                    parentBeneficiaries.SaveInBatch(_cOneDB);

                // Example: amounts of 600, -100 and 300 give a negative sum of -100 and an
                // absolute total of 1,000, so the threshold is 500.
                var hasNegatives = beneficiarieUnit.Where(x => x.AmountToCalculateRevenueBeneficiary < 0).Sum(x => x.AmountToCalculateRevenueBeneficiary);
                var totalBeneficiary = beneficiarieUnit.Select(abs => Math.Abs(abs.AmountToCalculateRevenueBeneficiary)).OrderBy(x => x).Sum();

                if (hasNegatives < 0)
                {
                    // Every row whose total revenue value is at most half the absolute total gets
                    // an amount of 0; this happens only when at least one amount is negative.
                    var decide = totalBeneficiary / 2;
                    beneficiarieUnit.Where(x => x.GetTotalRevenueBeneficiaryValue() <= decide)
                        .ForEach(x => x.AmountToCalculateRevenueBeneficiary = 0);
                }

                // Rows of this unit that are not in the parent list are deleted from the database.
                beneficiarieUnit.Except(parentBeneficiaries)
                    .ToList()
                    .ForEach(x => x.Delete(_cOneDB));

                // Without a second distribution department, every DistributionDepartment row of
                // the calculation is deleted, and this check runs again for each unit.
                if (!distributionCalculation.AllowCalculateSecondDistributionDepartment)
                    distributionCalculation.GetDistributionCalculationBeneficiaries(_cOneDB)
                        .Where(r => r.OrderEntry == (int)OrderTypeEnum.DistributionDepartment)
                        .ForEach(r => r.Delete(_cOneDB));
                // continue skips the child-unit cleanup below for a top-level unit.
                continue;
            }

            // The child-unit path saves the parents at the same point as the top-level path.
            if (parentBeneficiaries.Any())
                parentBeneficiaries.SaveInBatch(_cOneDB);

            // Rows are selected by the unit beneficiary's BankAbsEntry, so all rows of that
            // beneficiary are affected, whichever unit they belong to.
            var beneficiarieInstructions = distributionBeneficiaries.Where(b => b.BeneficiaryId == unitBeneficiary.BankAbsEntry).ToList();

            // The same negative check as for top-level units: any negative amount triggers the
            // half-total threshold.
            var hasNegative = beneficiarieInstructions.Where(x => x.AmountToCalculateRevenueBeneficiary < 0).Sum(x => x.AmountToCalculateRevenueBeneficiary);
            var totalValue = beneficiarieInstructions.Select(abs => Math.Abs(abs.AmountToCalculateRevenueBeneficiary)).OrderBy(x => x).Sum();

            if (hasNegative < 0)
            {
                // Example: absolute amounts that add up to 800 set every row whose total revenue
                // value is at most 400 to 0.
                var decide = totalValue / 2;
                beneficiarieInstructions.Where(x => x.GetTotalRevenueBeneficiaryValue() <= decide)
                    .ForEach(x => x.AmountToCalculateRevenueBeneficiary = 0);
            }

            // Rows of the beneficiary that are not in the parent list are deleted.
            beneficiarieInstructions.Except(parentBeneficiaries)
                .ToList()
                .ForEach(x => x.Delete(_cOneDB));

            // As in the top-level path, DistributionDepartment rows are removed when a second
            // department is not allowed.
            if(!distributionCalculation.AllowCalculateSecondDistributionDepartment)
                distributionCalculation.GetDistributionCalculationBeneficiaries(_cOneDB)
                    .Where(r => r.OrderEntry == (int)OrderTypeEnum.DistributionDepartment)
                    .ForEach(r => r.Delete(_cOneDB));
        }
    }

    /// <summary>
    /// Recomputes the exclusive rows that belong to the same calculation, unit beneficiary and
    /// beneficiary as the given parent and have DocEntry 0, and saves each one through
    /// SaveDistributionBeneficiaries.
    /// </summary>
    private static void CalculateRevenueExclusivityDistribution(DistributionCalculation distributionCalculation, ContractLine contractLine, List<DistributionCalculationBeneficiary> distributionCalculationBeneficiaries
        , DistributionCalculationBeneficiary distributionCalculationBeneficiary, decimal sumPercentages, bool instructionIsNotFinancing)
    {
        // The rows are read from the database, so they include values saved by earlier steps but
        // not changes still held only in memory.
        var beneficiariesReleased = _cOneDB.GetList<DistributionCalculationBeneficiary>
        (x => x.DistributionCalculationId == distributionCalculationBeneficiary.DistributionCalculationId &&
        x.UndertakingProductBeneficiaryId == distributionCalculationBeneficiary.UndertakingProductBeneficiaryId &&
        x.DocEntry == 0 && x.BeneficiaryId == distributionCalculationBeneficiary.BeneficiaryId);

        // Only rows whose taxpayer type is Exclusiveness are handled here.
        var beneficiariosReleaseEx = beneficiariesReleased.Where(x => x.TaxpayerTypeId == (int) TaxpayerTypeEnum.Exclusiveness);
        
        // cálculo será feito aqui!
        foreach (var beneficiariesRelea in beneficiariosReleaseEx)
        {
            // DistributionDepartment rows are left untouched when a second department is not
            // allowed.
            if (!distributionCalculation.AllowCalculateSecondDistributionDepartment 
                && beneficiariesRelea.OrderEntry is (int)OrderTypeEnum.DistributionDepartment)
                continue;
            
            // A percentage sum of 0 or less sets every exclusive row to 0.
            if (sumPercentages > 0)
            {
                // For a non-financing instruction, a positive amount is kept only when the line
                // does not release with apparatus and its settlement type is neither
                // SharedRevenueBarter nor SharedRevenueWithMinimum. For a financing instruction
                // any positive amount is kept, and zero or negative amounts become 0.
                beneficiariesRelea.AmountToCalculateRevenueBeneficiary = instructionIsNotFinancing
                    ? ((!contractLine.ReleaseWithApparatus &&
                        (contractLine.LeaseSettlementTypeEnum != LeaseSettlementTypeEnum.SharedRevenueBarter && contractLine.LeaseSettlementTypeEnum != LeaseSettlementTypeEnum.SharedRevenueWithMinimum)) && beneficiariesRelea.AmountToCalculateRevenueBeneficiary > 0
                        ? beneficiariesRelea.AmountToCalculateRevenueBeneficiary
                        : decimal.Zero)
                    : ((beneficiariesRelea.AmountToCalculateRevenueBeneficiary > 0
                        ? beneficiariesRelea.AmountToCalculateRevenueBeneficiary
                        : decimal.Zero));
            }

            else
                beneficiariesRelea.AmountToCalculateRevenueBeneficiary = decimal.Zero;

            // Each row is saved together with its parent and the full parent list, using the row's
            // own OrderEntry.
            SaveDistributionBeneficiaries(distributionCalculationBeneficiary, distributionCalculationBeneficiaries, beneficiariesRelea, beneficiariesRelea.OrderEntry);
        }
    }

    /// <summary>
    /// Applies the same keep-or-zero rule as the exclusive step, but to proportional rows of the
    /// UndertakingBeneficiary order.
    /// </summary>
    private static void CalculateRevenueProportionalDistributionUndertakingBeneficiary(DistributionCalculation distributionCalculation, ContractLine contractLine, List<DistributionCalculationBeneficiary> distributionCalculationBeneficiaries
        ,DistributionCalculationBeneficiary distributionCalculationBeneficiary, decimal sumPercentages, bool instructionIsNotFinancing)
    {
        // The query matches the exclusive step: same calculation, unit beneficiary and
        // beneficiary, with DocEntry 0.
        var beneficiariesReleased = _cOneDB.GetList<DistributionCalculationBeneficiary>
        (x => x.DistributionCalculationId == distributionCalculationBeneficiary.DistributionCalculationId &&
        x.UndertakingProductBeneficiaryId == distributionCalculationBeneficiary.UndertakingProductBeneficiaryId &&
        x.DocEntry == 0 && x.BeneficiaryId == distributionCalculationBeneficiary.BeneficiaryId);
        
        // Rows must be both Proporcional and of the UndertakingBeneficiary order.
        var beneficiariosReleaseEx = beneficiariesReleased.Where(x => x.TaxpayerTypeId == (int) TaxpayerTypeEnum.Proporcional 
            && x.OrderEntry == (int) OrderTypeEnum.UndertakingBeneficiary);
        
        // cálculo será feito aqui!
        foreach (var beneficiariesRelea in beneficiariosReleaseEx)
        {
            // This check is the same as in the exclusive step.
            if (!distributionCalculation.AllowCalculateSecondDistributionDepartment
                && beneficiariesRelea.OrderEntry is (int)OrderTypeEnum.DistributionDepartment)
                continue;

            // Example: for a financing instruction, an amount of 1,200 stays 1,200 and an amount
            // of -50 becomes 0; for a non-financing line that releases with apparatus, both become
            // 0.
            if (sumPercentages > 0)
                beneficiariesRelea.AmountToCalculateRevenueBeneficiary = instructionIsNotFinancing
                    ? ((!contractLine.ReleaseWithApparatus &&
                        (contractLine.LeaseSettlementTypeEnum != LeaseSettlementTypeEnum.SharedRevenueBarter && contractLine.LeaseSettlementTypeEnum != LeaseSettlementTypeEnum.SharedRevenueWithMinimum))
                        && beneficiariesRelea.AmountToCalculateRevenueBeneficiary > 0
                        ? beneficiariesRelea.AmountToCalculateRevenueBeneficiary
                        : decimal.Zero)
                    : ((beneficiariesRelea.AmountToCalculateRevenueBeneficiary > 0
                        ? beneficiariesRelea.AmountToCalculateRevenueBeneficiary
                        : decimal.Zero));

            else
                beneficiariesRelea.AmountToCalculateRevenueBeneficiary = decimal.Zero;

            // The row is saved through the same helper with its own OrderEntry.
            SaveDistributionBeneficiaries(distributionCalculationBeneficiary, distributionCalculationBeneficiaries, beneficiariesRelea, beneficiariesRelea.OrderEntry);
        }
    }

    /// <summary>
    /// Computes proportional DistributionDepartment rows from the undertaking revenue, the
    /// beneficiary and department percentages and an earlier calculation's amounts, and then
    /// applies the clamps and the line rule.
    /// </summary>
    private static void CalculateRevenueProportionalDistributionDepartmentBeneficiary(DistributionCalculation distributionCalculation, ContractLine contractLine, List<DistributionCalculationBeneficiary> distributionCalculationBeneficiaries
        ,DistributionCalculationBeneficiary distributionCalculationBeneficiary, DistributionCalculationRelease releaseProfit, List<DistributionCalculationBeneficiary> parentBeneficiaries, decimal sumPercentages, bool instructionIsNotFinancing)
    {
        // The whole step is skipped for a DistributionDepartment parent when a second department
        // is not allowed.
        if (!distributionCalculation.AllowCalculateSecondDistributionDepartment
            && distributionCalculationBeneficiary.OrderEntry is (int)OrderTypeEnum.DistributionDepartment)
            return;

        // The rows are read from the database with the same filters as the other two steps.
        var beneficiariesReleased = _cOneDB.GetList<DistributionCalculationBeneficiary>
        (x => x.DistributionCalculationId == distributionCalculationBeneficiary.DistributionCalculationId &&
              x.UndertakingProductBeneficiaryId == distributionCalculationBeneficiary.UndertakingProductBeneficiaryId &&
              x.DocEntry == 0 && x.BeneficiaryId == distributionCalculationBeneficiary.BeneficiaryId);

        // Only proportional rows of the DistributionDepartment order with a positive OrderEntry
        // are handled.
        var beneficiariesReleaseInternal = beneficiariesReleased.Where(x =>
            x.OrderEntry > 0 && x.TaxpayerTypeId == (int) TaxpayerTypeEnum.Proporcional
                             && x.OrderEntry == (int) OrderTypeEnum.DistributionDepartment).ToList();

        foreach (var benef in beneficiariesReleaseInternal.Where(x => x.OrderEntry > 0 && x.TaxpayerTypeId == (int) TaxpayerTypeEnum.Proporcional))
        {
            // The amount is cleared first, so a row skipped by either continue below keeps 0 in
            // memory without being saved.
            benef.AmountToCalculateRevenueBeneficiary = decimal.Zero;

            // The earlier undertaking comes from the profit release's calculation and is matched
            // by commitment item and undertaking id; a null profit release gives null.
            var benefOldCalculation = releaseProfit?.GetDistributionCalculation(_cOneDB).GetDistributionCalculationUndertakings(_cOneDB).FirstOrDefault(x => x.CommitmentItemId == benef.CommitmentItemEntry && x.UndertakingId == benef.DistributionCalculationUndertakingId);
            
            // An earlier undertaking with an amount of 0 or less means the row gets no share.
            if (benefOldCalculation is {AmountToCalculateRevenueUndertaking: <= 0}) continue;

            // The revenue comes from this calculation and is matched by the row's calculation
            // undertaking id.
            var distributionRevenue = distributionCalculation
                .GetDistributionCalculationRevenues(_cOneDB)
                .FirstOrDefault(r => r.DistributionCalculationUndertakingId == benef.DistributionCalculationUndertakingId);

            if (distributionRevenue == null) continue;

            // The number of proportional parents with OrderEntry 1 becomes the multiplier for rows
            // that are not UndertakingBeneficiary rows.
            var countDistributionDepartment = parentBeneficiaries.Count(p => p.OrderEntry == 1 &&
                p.TaxpayerTypeId == (int)TaxpayerTypeEnum.Proporcional);

            // The row's unit beneficiary must be loaded, because its plan type is read here.
            var isCorporation = benef.UndertakingProductBeneficiary.ProductPlanType == PlanTypeEnum.Corporation;

            decimal revenueValue;

            // A percentage sum of 0 or less gives the row 0.
            if (sumPercentages > 0)
            {
                var divided = (instructionIsNotFinancing ? (contractLine.ReleaseWithApparatus ? 100 : sumPercentages) : sumPercentages);

                // When the revenue is not positive, its raw value is used as the amount before the
                // multiplier.
                if (distributionRevenue.Value > 0)
                {
                    // The row counts as an instruction when its Beneficiary has
                    // FinancingInstruction false; a null Beneficiary does not count.
                    var beneficiaryIsInstruction = benef.Beneficiary is {FinancingInstruction: false};
                
                    // Instruction rows of non-corporation plans use the parent undertaking's
                    // amount; the others use the revenue value.
                    var updateProporcionalDistruction =
                        beneficiaryIsInstruction && !isCorporation
                            ? benef.GetUndertakingParentPercentage(_cOneDB).AmountToCalculateRevenueUndertaking
                            : distributionRevenue.Value;
                    
                    //if amount by order entry (this case, when calc proportional by department) has negative value, replace bu AmountToCalculateRevenueUndertaking of under
                    var revenueUnderValue = benefOldCalculation == null ? 
                        updateProporcionalDistruction : benefOldCalculation.AmountToCalculateRevenueUndertaking;
                    
                    // Both percentages are stored out of 100. Example: 40 and 50 with a base of
                    // 5,000 give 0.4 * 5,000 * 0.5 = 1,000.
                    revenueValue = (benef.BeneficiaryPercentage/100 * revenueUnderValue) * (benef.DepartmentPercentage/100);
                    
                    // When the earlier undertaking has a positive old amount, the value is capped
                    // at it: with an old amount of 800, 1,000 becomes 800.
                    if (benefOldCalculation is {AmountToCalculateRevenueUndertakingOld: > 0})
                        revenueValue = Math.Min(revenueValue, benefOldCalculation.AmountToCalculateRevenueUndertakingOld);
                }
                else
                    revenueValue = distributionRevenue.Value;

                // An UndertakingBeneficiary row is multiplied by 1 and any other row by the
                // department count. Example: 800 with 2 departments gives 1,600, and with no
                // department it gives 0.
                benef.AmountToCalculateRevenueBeneficiary =
                    revenueValue * (benef.OrderType == (int)OrderTypeEnum.UndertakingBeneficiary
                        ? 1
                        : (countDistributionDepartment > 0 ? countDistributionDepartment : 0));
            }
            else
                benef.AmountToCalculateRevenueBeneficiary = 0;
            
            // A negative result becomes 0 unless negative net amounts are allowed.
            benef.AmountToCalculateRevenueBeneficiary = benef.AmountToCalculateRevenueBeneficiary < 0 &&
                        !distributionCalculation.AllowReleaseNegativeNetAmountBeneficiary ? 
                        0 : benef.AmountToCalculateRevenueBeneficiary;
            
            // For a non-financing instruction the amount is multiplied by 0 when the line releases
            // with apparatus or uses a shared revenue barter or minimum settlement type; otherwise
            // it is multiplied by 1.
            benef.AmountToCalculateRevenueBeneficiary = benef.AmountToCalculateRevenueBeneficiary *
                (instructionIsNotFinancing 
                    ? ((!contractLine.ReleaseWithApparatus &&
                        (contractLine.LeaseSettlementTypeEnum != LeaseSettlementTypeEnum.SharedRevenueBarter && contractLine.LeaseSettlementTypeEnum != LeaseSettlementTypeEnum.SharedRevenueWithMinimum))
                        ? decimal.One
                        : decimal.Zero)
                    : decimal.One);

            // Rows that reach this point are saved with their own OrderEntry.
            SaveDistributionBeneficiaries(distributionCalculationBeneficiary, distributionCalculationBeneficiaries, benef, benef.OrderEntry);
        };
    }

    /// <summary>
    /// Checks and prepares released beneficiary amounts per unit and, where units call for it,
    /// merges several rows of one beneficiary into one new row. New rows are added to
    /// listPrepareAmountToDistributeBeneficiary, and the caller saves them.
    /// </summary>
    private static void ValidateAmountReleasedByUnitBeneficiary(
        DistributionCalculation distributionCalculation,
        List<UndertakingProductBeneficiary> distribunitBeneficiaries,
        EnviromentExemptFromNfeEnum? enviromentMode,
        OverDistributionType validateOverDistributionType,
        DistributionReleaseType distributionReleaseTypeBaseShared,
        IEnumerable<DistributionCalculationBeneficiary> distributionUnitBeneficiary,
        List<DistributionCalculationBeneficiary> listPrepareAmountToDistributeBeneficiary)
    {
        // The caches are local to one call. TryAdd keeps the first value stored under a key, so a
        // later load never replaces an entry.
        var beneficiariesCache = new ConcurrentDictionary<int, UndertakingProductBeneficiary>();
        var distributionsCalculationCache = new ConcurrentDictionary<int, DistributionCalculation>();
        var releasesProfitCache = new ConcurrentDictionary<int, DistributionCalculationRelease>();
        // Rows of other active calculations are keyed by unit beneficiary id and calculation id.
        var beneficiariesDuplicatesActivesCache = new ConcurrentDictionary<(int UndertakingProductBeneficiaryId, int DistributionCalculationId), List<DistributionCalculationBeneficiary>>();

        // Fills the caches for one calculation and can be called many times; every call runs its
        // queries again even when the keys already exist.
        void LoadCachesForDistribution(DistributionCalculation calculation)
        {
            // Carrega beneficiários relacionados ao cálculo (baseado nos dados já carregados)
            var usedProductBeneficiaries = calculation.GetDistributionCalculationBeneficiaries(_cOneDB)
                .Where(x => x.DocEntry <= 0 && x.NetValue > 0)
                .Where(o => o.OrderEntry <= 0 || o.OrderType > 0)
                .Select(x => x.UndertakingProductBeneficiaryId).ToList();

            // Unit beneficiaries are loaded for rows with DocEntry 0 or less and a positive net
            // value, whose OrderEntry is 0 or less or whose OrderType is positive.
            var beneficiaries = _cOneDB.GetList<UndertakingProductBeneficiary>(x => usedProductBeneficiaries.Contains(x.Id));

            foreach (var b in beneficiaries)
                beneficiariesCache.TryAdd(b.Id, b);

            // Armazena o cálculo
            distributionsCalculationCache.TryAdd(calculation.Id, calculation);

            // Carrega os releases de Lucro Contábil de Sócio Ostensivo (baseado nos dados já carregados)
            var release = calculation.GetDistributionCalculationRelease(_cOneDB).FirstOrDefault(r => r.DistributionReleaseTypeId == validateOverDistributionType.DistributionReleaseTypeBaseOrdinaryPartner);
            // A calculation with no such release adds nothing to this cache.
            if (release != null)
                releasesProfitCache.TryAdd(release.DistributionReleaseTypeId, release);

            // Carrega os beneficiários ativos duplicados
            var keys = distributionUnitBeneficiary
                .Select(x => new { x.UndertakingProductBeneficiaryId, x.DistributionCalculation.Id })
                .ToList();

            // The keys come from the deferred distinct view, so they reflect the rows in the
            // prepared list at the moment of this call.
            foreach (var key in keys)
            {
                // Other calculations' rows for the same unit beneficiary are collected when those
                // calculations are neither Released nor SemMovimentacao and the row's
                // UndertakingPercentage is positive.
                var query = _cOneDB.GetList<DistributionCalculationBeneficiary>(x =>
                    x.DistributionCalculation.Id > 0 &&
                    x.DistributionCalculation.Id != key.Id &&
                    x.DistributionCalculationId != key.Id &&
                    x.UndertakingProductBeneficiaryId == key.UndertakingProductBeneficiaryId &&
                    x.DistributionCalculation.StatusEnum != DistributionCalculationStatusEnum.Released &&
                    x.DistributionCalculation.StatusEnum != DistributionCalculationStatusEnum.SemMovimentacao &&
                    x.UndertakingPercentage > 0);

                // The key pairs the unit beneficiary id with the calculation id read from the
                // row's DistributionCalculation.
                var cacheKey = (key.UndertakingProductBeneficiaryId, key.Id);
                beneficiariesDuplicatesActivesCache.TryAdd(cacheKey, query);
            }
        }

        // For each calculation undertaking, runs the per-beneficiary checks and then sets the
        // revenue value and base shared value from the resulting beneficiary rows.
        void IterateUnitBeneficiaries(DistributionCalculation distribution)
        {
            foreach (var distribUndertaking in distribution.GetDistributionCalculationUndertakings(_cOneDB))
            {
                // Distinct keeps the first row for each pair of beneficiary id and unit
                // beneficiary id.
                var beneficiariesEx = distributionUnitBeneficiary.Distinct(EqualityComparerLambda<DistributionCalculationBeneficiary>.From((x, y) => x.BeneficiaryId == y.BeneficiaryId && x.UndertakingProductBeneficiaryId == y.UndertakingProductBeneficiaryId));


                // The distinct ids of beneficiaries that have a positive, not yet documented row
                // for this undertaking and unit beneficiary; a null undertaking BeneficiaryId
                // matches 0.
                var beneficiaries = distribution.GetDistributionCalculationBeneficiaries(_cOneDB)
                    .Where(x => 
                        x.DocEntry <= 0 && x.NetValue > 0 &&
                        x.BeneficiaryId == distribUndertaking.BeneficiaryId.GetValueOrDefault() &&
                        x.DistributionCalculationUndertakingId == distribUndertaking.Id &&
                        x.UndertakingProductBeneficiaryId == distribUndertaking.UndertakingProductBeneficiaryId).GroupBy(x => x.BeneficiaryId).Select(x => x.Key).ToList();

                foreach (var beneficiaryP in beneficiaries)
                {
                    // The beneficiary's rows for this undertaking are read in ascending OrderEntry
                    // order, so the first row is the lowest level.
                    var distributionCalculationBeneficiaries = _cOneDB.GetList<DistributionCalculationBeneficiary>
                        (x => x.DistributionCalculationId == distribution.Id &&
                        x.UndertakingProductBeneficiaryId == distribUndertaking.UndertakingProductBeneficiaryId &&
                        x.DocEntry <= 0 &&
                        x.BeneficiaryId == beneficiaryP
                        && x.DistributionCalculationUndertakingId == distribUndertaking.Id)
                        .OrderBy(o => o.OrderEntry)
                        .ToList();

                    // The first row is the starting value that CheckUnderPercentage may replace.
                    var distributionBeneficiary = distributionCalculationBeneficiaries.FirstOrDefault();
                    var withLastLevel = false;
                    var starBeneficiary = distributionBeneficiary;

                    // CheckUnderPercentage gets starBeneficiary and withLastLevel by ref, so the
                    // values set by the last row are the ones used below.
                    distributionCalculationBeneficiaries.ForEach(csBeneficiary =>
                        CheckUnderPercentage(csBeneficiary, ref starBeneficiary, ref withLastLevel, distribution, listPrepareAmountToDistributeBeneficiary, distribUndertaking.UndertakingProductBeneficiaryId));

                    // The caches are loaded again for this calculation before the value checks
                    // read the duplicates cache.
                    LoadCachesForDistribution(distribution);

                    // All rows take the BatchParam of the chosen starting row; this is skipped
                    // when there are no rows.
                    if (starBeneficiary != null)
                        distributionCalculationBeneficiaries.ForEach(beneficiary => beneficiary.BatchParam = starBeneficiary.BatchParam);

                    // A null environment mode is replaced with InternalEnviromentExemptFromNFe for
                    // every row check.
                    distributionCalculationBeneficiaries.ForEach(csBeneficiary => CheckValueReleaseBeneficiary(distributionUnitBeneficiary
                        ,csBeneficiary,distribution, distribUndertaking, starBeneficiary, withLastLevel, distributionReleaseTypeBaseShared
                        ,listPrepareAmountToDistributeBeneficiary, enviromentMode ?? EnviromentExemptFromNfeEnum.InternalEnviromentExemptFromNFe
                        ,validateOverDistributionType, beneficiaries, beneficiariesDuplicatesActivesCache));
                }

                // The undertaking's revenue may be missing, and then it is left alone.
                var distribRevenue = distribution.GetDistributionCalculationRevenues(_cOneDB)
                    .FirstOrDefault(r => r.DistributionCalculationUndertakingId == distribUndertaking.Id);
                // An id that was not loaded by LoadCachesForDistribution is read from the
                // database and kept in the cache.
                var undertakingProductBeneficiaries = beneficiariesCache.GetOrAdd(distribUndertaking.UndertakingProductBeneficiaryId, id => _cOneDB.GetObject<UndertakingProductBeneficiary>(x => x.Id == id)).DeepCopy();
                // The unit beneficiary is copied before UpdateBaseShared runs, and the row whose
                // beneficiary matches the returned BankAbsEntry is picked.
                var updateDocBaseShared = beneficiariesEx.FirstOrDefault(b => b.BeneficiaryId == undertakingProductBeneficiaries.UpdateBaseShared(_cOneDB).BankAbsEntry && b.UndertakingProductBeneficiaryId == distribUndertaking.UndertakingProductBeneficiaryId);
                // When no base shared row is found, the lookup uses the BeneficiaryId of a fresh
                // DistributionCalculationBeneficiary instance.
                var updateDistributionBeneficiary = distribution.GetDistributionCalculationBeneficiaries(_cOneDB).FirstOrDefault(x => x.BeneficiaryId == ((updateDocBaseShared ?? new DistributionCalculationBeneficiary()).BeneficiaryId));

                // At a non-distribution level, the revenue takes the found beneficiary's total
                // revenue value, or keeps its value when none is found.
                if (distribRevenue != null && distribRevenue.GetValueCalculationLevel() is { isDistribution: false })
                    distribRevenue.Value = updateDistributionBeneficiary?.GetTotalRevenueBeneficiaryValue() ?? distribRevenue.Value;
                else if (distribRevenue != null)
                    distribRevenue.Value = updateDocBaseShared is { NetValue: > 0 } ? updateDocBaseShared.NetValue : updateDistributionBeneficiary?.GetTotalRevenueBeneficiaryValue() ?? distribRevenue.Value;
                
                // The base shared value always mirrors the undertaking's
                // AmountToCalculateRevenueUndertaking.
                if(distribRevenue != null)
                    distribRevenue.BaseSharedValue = distribUndertaking.AmountToCalculateRevenueUndertaking;
            }

            // After all undertakings, the parent beneficiaries' BenefRevenueValue is cleared and
            // saved one row at a time.
            var distributionBeneficiaries = distribution
                .GetDistributionCalculationBeneficiaries(_cOneDB).GetParentBeneficiaries();

            distributionBeneficiaries.ForEach(benef =>
            {
                benef.BenefRevenueValue = 0;
                benef.Save(_cOneDB);
            });

            // The prepared rows are saved here and again by the caller, so rows added later in
            // VerifyOneODP are covered by the caller's save.
            listPrepareAmountToDistributeBeneficiary.ForEach(x => x.Save(_cOneDB));
        }

        // Merges the positive, not yet documented rows of a beneficiary that appears more than
        // once under one commitment item into a single new row attached to the matching unit.
        void VerifyOneODP(DistributionCalculation calculation)
        {
            var units = calculation.GetDistributionCalculationUnits(_cOneDB);

            // The captured parameter is replaced with one entry per BankAbsEntry, keeping the
            // first, so at most one entry with BankAbsEntry 0 remains and at most one group is
            // formed below.
            distribunitBeneficiaries = distribunitBeneficiaries.Distinct(EqualityComparerLambda<UndertakingProductBeneficiary>
                                            .From((x, y) => x.BankAbsEntry == y.BankAbsEntry)).ToList();

            // Only entries with BankAbsEntry 0 and a non-empty commitment item code are grouped.
            var unitBeneficiaries = distribunitBeneficiaries
                .Where(x => x.BankAbsEntry == 0 &&
                            !string.IsNullOrEmpty(x.CommitmentItemCodeEntry))
                .GroupBy(x => x.CommitmentItemCodeEntry).ToList();


            foreach (var commitmentItemGroup in unitBeneficiaries)
            {
                // The units of the group are those whose unit beneficiary has the same commitment
                // item code.
                var unitsOdp = units.Where(un => un.UndertakingProductBeneficiary.CommitmentItemCodeEntry == commitmentItemGroup.Key).ToList();
                // The distinct CodeEntry values of those units are listed in descending order.
                var unitDistincts = unitsOdp.GroupBy(x => x.UndertakingProductBeneficiary.CodeEntry).OrderByDescending(x => x.Key).Select(x => x.Key).Distinct().ToList();

                // A group with a single code that neither starts with "9." nor equals "11.1.1"
                // needs no merge.
                if (unitDistincts.Count == 1 && (!unitDistincts.First().StartsWith("9.") && unitDistincts.First() != "11.1.1"))
                    continue;

                // A beneficiary qualifies when it has more than one positive, not yet documented
                // row for the group's commitment item in this calculation.
                var beneficiaryOdps = _cOneDB.GetList<DistributionCalculationBeneficiary>(x => x.UndertakingProductBeneficiaryId > 0
                                                                                               && x.DocEntry <= 0
                                                                                               && x.DistributionCalculationId == calculation.Id
                                                                                               && x.NetValue > 0 && x.CommitmentItemEntry == commitmentItemGroup.First().CommitmentItemEntry)
                    .GroupBy(x => x.BeneficiaryId).Where(x => x.Count() > 1).Select(x => x.Key).ToList();

                foreach (var ben in beneficiaryOdps)
                {
                    // All of the beneficiary's positive, not yet documented rows in the
                    // calculation are read, whatever their commitment item, ordered by OrderEntry
                    // and then DocEntry.
                    var benefs = _cOneDB.GetList<DistributionCalculationBeneficiary>(x => x.UndertakingProductBeneficiaryId > 0
                                                                                          && x.DocEntry <= 0
                                                                                          && x.DistributionCalculationId == calculation.Id
                                                                                          && x.NetValue > 0
                                                                                          && x.BeneficiaryId == ben)
                        .OrderBy(o => o.OrderEntry)
                        .ThenBy(x => x.DocEntry)
                        .ToList();
                    // Each distinct unit beneficiary id among the rows is loaded once; anonymous
                    // types compare by their property value.
                    var undertakings = benefs.GroupBy(x => x.UndertakingProductBeneficiaryId).Select(x => new
                    {
                        Beneficiaries = _cOneDB.GetObject<UndertakingProductBeneficiary>(ben => ben.Id == x.Key)
                    }).Distinct();

                    // A beneficiary with any row of positive OrderEntry is not merged.
                    var count = benefs.Count(x => x.OrderEntry > 0);

                    if (count > 0)
                        continue;

                    // Fields are copied from the first row and NetValue is the sum of all rows:
                    // rows of 300 and 200 give one row of 500. Both dates are set to
                    // Dates.NotadorDate.
                    var beneficiaryOdp = new DistributionCalculationBeneficiary()
                    {
                        BeneficiaryId = benefs.FirstOrDefault()?.BeneficiaryId ?? 0,
                        BeneficiaryCnpjCpf = benefs.FirstOrDefault()?.BeneficiaryCnpjCpf ?? "",
                        CommitmentItemEntry = benefs.FirstOrDefault()?.CommitmentItemEntry ?? 0,
                        NetValue = benefs.Select(x => x.NetValue).Sum(),
                        LeaseLegalDocuments = benefs.FirstOrDefault()?.LeaseLegalDocuments ?? "",
                        DistributionCalculationId = benefs.FirstOrDefault()?.DistributionCalculationId ?? 0,
                        BeneficiaryName = benefs.FirstOrDefault()?.BeneficiaryName ?? "",
                        IssueDate = Dates.NotadorDate,
                        DueDate = Dates.NotadorDate,
                        BpTaxCategory = benefs.FirstOrDefault()?.BpTaxCategory ?? "",
                        DescriptionBond = benefs.FirstOrDefault()?.DescriptionBond ?? "",
                        PaymentMeansCode = benefs.FirstOrDefault()?.PaymentMeansCode ?? "",
                        PaymentTermsCode = benefs.FirstOrDefault()?.PaymentTermsCode ?? "",
                        UndertakingPercentage = undertakings.FirstOrDefault().Beneficiaries.UndertakingPercentage
                    };

                    // The target unit is the first unit, by CodeEntry order, whose code starts
                    // with "9." or equals "11.1.1".
                    var unitOdp = units.Where(u => u.UndertakingProductBeneficiary.CodeEntry.StartsWith("9.") || u.UndertakingProductBeneficiary.CodeEntry == "11.1.1")
                        .OrderBy(x => x.UndertakingProductBeneficiary.CodeEntry).FirstOrDefault();

                    // The old rows are deleted only when a target unit exists; otherwise the
                    // beneficiary is left as it is.
                    if (unitOdp != null)
                        benefs.ForEach(x => x.Delete(_cOneDB));
                    else continue;

                    // The calculation is saved through SaveAndAnswer with the environment mode,
                    // defaulting to InternalEnviromentExemptFromNFe when it is null.
                    calculation.SaveAndAnswer(_cOneDB, enviromentMode ?? EnviromentExemptFromNfeEnum.InternalEnviromentExemptFromNFe);
                    // The merged row keeps the unit beneficiaries of all its source rows.
                    beneficiaryOdp.Undertakings = undertakings.Select(x => x.Beneficiaries).ToList();

                    // The merged row is attached to the calculation's units before it goes into
                    // the prepared list.
                    calculation.GetDistributionCalculationUnits(_cOneDB).AddBeneficiaryUnits(beneficiaryOdp);
                    // The caller saves the prepared list after this method returns, which stores
                    // the merged row.
                    listPrepareAmountToDistributeBeneficiary.Add(beneficiaryOdp);
                }
            }
        }

        // 1 - LOAD CACHES
        // Otimização: carrega apenas se tiver distribuições do circuito da operação
        if (distributionCalculation is {OperationCircuitId: 7, DistributionCalculationCashValue: {Count: {}}})
        {
            // Only the cash-value calculations not released in the distribution minimum are
            // loaded, and only when OperationCircuitId is 7 and DistributionCalculationCashValue
            // is not null.
            foreach (var distribution in distributionCalculation.DistributionCalculationCashValue.NotReleaseInDistributionMinimum)
            {
                LoadCachesForDistribution(distribution);
            }
        }

        // 2 - ITERATE UNITS
        // Otimização: itera apenas se tiver distribuições do circuito da operação
        if (distributionCalculation is { OperationCircuitId: 7, DistributionCalculationCashValue: { Count: { } } })
        {
            // Under the same condition, those same calculations are walked in the same order, and
            // each of them reloads the caches again while its beneficiaries are checked.
            foreach (var distribution in distributionCalculation.DistributionCalculationCashValue.NotReleaseInDistributionMinimum)
            {
                IterateUnitBeneficiaries(distribution);
            }
        }

        // 3 - VERIFY ONE ODP
        // Otimização: executa apenas se tiver unidades
        if (distributionCalculation.GetAllUnitsParent(_cOneDB).Any())
            VerifyOneODP(distributionCalculation);
    }
}
