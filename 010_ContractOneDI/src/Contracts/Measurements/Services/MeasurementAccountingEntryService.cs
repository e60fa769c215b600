/*
 * Builds and posts a journal entry for a contract measurement when the contract's classification
 * asks for one, then writes the new entry's id and account back onto the measurement.
 * GenerateAccountingEntryIfNeed loads the contract and classification, builds a dated header, and
 * picks one of two line builders. The basic one makes a main line against one line per accountable
 * item. The extended one adds a participation line, withheld-tax lines, a down-payment line and a
 * closing counter line. Both builders merge lines sharing account, nature, project and costing
 * codes, then stamp the currency and adjust the last credit and last debit line so each side
 * matches the measurement total within 0.005 per raw line, throwing on larger gaps. Item class
 * lookups are cached per instance, and failures dump the entry to a text file before the exception
 * continues.
 */
using ContractOne.DI.Accountings;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.DownPayment;
using ContractOne.DI.Sbo.WithholdingTaxes;
using ContractOne.DI.Settings;
using ContractOne.DI.Templates;
using ContractOne.Domain.Measurements.Exceptions;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Itens;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace ContractOne.DI.Contracts.Measurements.Services
{
    /// <summary>
    /// The only state kept between calls is the item class cache, so one instance reuses item
    /// lookups across every measurement it handles.
    /// </summary>
    public class MeasurementAccountingEntryService : IMeasurementAccountingEntryService
    {
        /// <summary>
        /// Created in the constructor and used only by SaveFile when an entry dump is written.
        /// </summary>
        private readonly IFileHelper _fileHelper;
        private const int Zero = 0;
        /// <summary>
        /// Maps item code to item class for ShouldAccountItemLine; it is filled lazily by
        /// GetItemClass and never cleared, so the same instance will not see a later change to an
        /// item's class.
        /// </summary>
        private readonly Dictionary<string, ItemClassType> _itemClassCache = new Dictionary<string, ItemClassType>();

        public MeasurementAccountingEntryService()
        {
            _fileHelper = new FileHelper();
        }

        /// <summary>
        /// Does nothing unless the classification has AccountingMeasurement set, the measurement
        /// has no TransId yet, and at least one line passes the classification's item filter. On
        /// success it sets the measurement's Account and TransId but does not save the measurement
        /// itself.
        /// </summary>
        public void GenerateAccountingEntryIfNeed(Measurement measurement)
        {
            // The classification lookup runs before the TransId check, so a contract whose
            // classification row is missing throws even for a measurement that was already posted.
            var classificationOfContract = GetClassificationOfContract(measurement, out var contract);
            if (classificationOfContract == null || contract == null) return;

            // A positive TransId means an entry already exists, which keeps repeated calls from
            // posting the same measurement twice.
            if (measurement.TransId > 0) return;
            // Stops when the classification's item filter rejects every line. An example is a
            // Service classification on a measurement holding only products, which would otherwise
            // yield an entry with no item lines.
            if (!HasAccountableLines(measurement, classificationOfContract)) return;

            var accountingEntry = GetAccountEntry(contract, classificationOfContract, measurement);
            var accountingEntryService = new AccountingEntryService(measurement.GetSboCompany());
            // Returns the id produced by AccountingEntryService; any exception from the post
            // propagates after the entry has been dumped to a log file.
            var newAccountingEntryId = CreateAccountingEntryWithLog(measurement, accountingEntry, accountingEntryService);

            // Only a positive id is written back; a zero or negative result leaves TransId at its
            // old non-positive value, so a later call tries the post again.
            if (newAccountingEntryId > 0)
            {
                measurement.Account = classificationOfContract.AccountMeasurement;
                measurement.TransId = newAccountingEntryId;
            }
        }

        /// <summary>
        /// The setting is read once here and passed down, so every builder step sees the same flag
        /// value.
        /// </summary>
        private IAccountingEntry GetAccountEntry(Contract contract, Classification classificationOfContract, Measurement measurement)
        {
            var setting = GetSettingForAccountingEntry();
            var accountingEntry = BuildAccountingEntryHeader(measurement);

            // Either flag selects the extended builder. Each builder rechecks the same condition
            // and returns without adding lines if it is called for the other case.
            if (setting.AdvancePaymentAndTaxWithheld || contract.AccountsForParticipation)
                GetAccountEntryByAccountsForParticipationAndAdvancedPaymentAndTax(accountingEntry, contract,
                    classificationOfContract, measurement, setting);
            else
                GetBasicAccountEntry(accountingEntry, contract, classificationOfContract, measurement, setting);

            return accountingEntry;
        }

        /// <summary>
        /// Wraps the post so the entry's lines are dumped before the original exception continues
        /// upward; the bare throw keeps its stack trace.
        /// </summary>
        private int CreateAccountingEntryWithLog(Measurement measurement, IAccountingEntry accountingEntry,
            AccountingEntryService accountingEntryService)
        {
            try
            {
                return accountingEntryService.CreateAccountingEntry(accountingEntry, measurement.Id);
            }
            catch (Exception)
            {
                LogAccountingEntry(accountingEntry);
                throw;
            }
        }

        /// <summary>
        /// Returns the contract through the out parameter. A missing classification (no row, or Id
        /// &lt;= 0) is an error, while a classification with AccountingMeasurement off returns
        /// null, which the caller reads as "no entry needed".
        /// </summary>
        private Classification GetClassificationOfContract(Measurement measurement, out Contract contract)
        {
            contract = new ContractQuery().GetContractById(measurement.ContractId);
            var result =
                DBContractOne
                    .GetAll<Classification>(
                        new KeyValuePair<string, object>(Classification.FieldsName.Id, contract.ClassificationId))
                    .FirstOrDefault();

            if (result == null || result.Id <= 0)
                throw new Exception(
                    $"Não foi encontrada a classificação[{contract.ClassificationId}] do contrato [{contract.Id}]");

            return result.AccountingMeasurement ? result : null;
        }

        /// <summary>
        /// Builds the extended entry. Before merging, the line order is: the optional participation
        /// line; then, for each accountable item, its withheld-tax lines followed by its item line;
        /// then the optional down-payment line; and last the counter line on the measurement
        /// account. The order matters because ConsolidateLines keeps the first one or two lines
        /// unmerged purely by position.
        /// </summary>
        private void GetAccountEntryByAccountsForParticipationAndAdvancedPaymentAndTax(AccountingEntry accountingEntry,
            Contract contract, Classification classificationOfContract, Measurement measurment, Setting setting)
        {
            if (!setting.AdvancePaymentAndTaxWithheld && !contract.AccountsForParticipation) return;

            var contractMeasurementDiscount = GetContractMeasurementDiscount(contract.Id);
            var companySorce = GetCompanySource(measurment, contract.CompanyId);

            // This correction must stay ahead of GetExcludedItemsTotal and the line builders,
            // which all read measurement totals after it. CorrectToAccount runs for participation
            // contracts and CorrectToAccountParticipation for the rest.
            CorrectMeasurementValues(contract, measurment);

            // Sum of the lines the classification filters out. It is subtracted from the counter
            // line and from the target used by both correction steps, so the entry covers only
            // accounted items.
            var excludedItemsTotal = GetExcludedItemsTotal(measurment, classificationOfContract);

            // Added first, so the participation line always falls inside the lines
            // ConsolidateLines leaves unmerged, whichever skip count applies.
            if (contract.AccountsForParticipation)
                AddParticipationLine(accountingEntry, classificationOfContract, contractMeasurementDiscount,
                    companySorce.BusinessPlaceId, measurment, contract);

            AddMeasurementItemLines(accountingEntry, contract, classificationOfContract, contractMeasurementDiscount,
                companySorce.BusinessPlaceId, measurment, setting);

            // The down-payment line comes after all item and tax lines and before the counter
            // line.
            if (setting.AdvancePaymentAndTaxWithheld)
                AddDownPaymentAccount(accountingEntry, measurment, companySorce.BusinessPlaceId,
                    contractMeasurementDiscount,
                    contract, measurment, classificationOfContract);

            AddCounterMatchLine(accountingEntry, classificationOfContract, contractMeasurementDiscount,
                companySorce.BusinessPlaceId,
                measurment, contract, excludedItemsTotal);

            // Counted before consolidation, so the rounding tolerance scales with the raw number
            // of lines. For example, 7 raw lines give 7 × 0.005 = 0.035 even if merging leaves 3.
            var counterLineQuantity = accountingEntry.Lines.Count;
            // With the flag on, only the first line is kept as is: the participation line when
            // AccountsForParticipation is set. With it off, only participation applies, so the
            // participation line and the first item line are kept. Everything after them is
            // merged.
            var skipCountForConsolidation = setting.AdvancePaymentAndTaxWithheld ? 1 : 2;

            // Merged sums are rounded to two decimals here, unlike in the basic builder.
            ConsolidateLines(accountingEntry, skipCountForConsolidation, true);
            // Must follow consolidation, because the merged lines are new objects that do not copy
            // Currency.
            SetCurrencyInLines(accountingEntry, measurment);
            // The credit side is moved to the measurement total first, then the debit side. Each
            // compares its own sum with DocTotal minus excluded items, so when neither throws,
            // both sides are moved to the same target.
            CorrectCreditWithMeasurementTotal(accountingEntry, counterLineQuantity, measurment, excludedItemsTotal);
            CorrectDebitWithMeasurementTotal(accountingEntry, counterLineQuantity, measurment, excludedItemsTotal);
        }

        /// <summary>
        /// Builds the basic entry: one main line on the classification's measurement account for
        /// the whole measurement, opposed by one line per accountable item on its determined
        /// expense or revenue account.
        /// </summary>
        private void GetBasicAccountEntry(AccountingEntry accountingEntry, Contract contract,
            Classification classificationOfContract, Measurement measurment, Setting setting)
        {
            if (setting.AdvancePaymentAndTaxWithheld || contract.AccountsForParticipation)
                return;

            var contractMeasurementDiscount = GetContractMeasurementDiscount(contract.Id);
            var companySorce = GetCompanySource(measurment, contract.CompanyId);

            CorrectMeasurementValues(contract, measurment);

            var excludedItemsTotal = GetExcludedItemsTotal(measurment, classificationOfContract);

            // The main line is added first and so gets LineNum 0. Its nature is the opposite of
            // the item lines, so merging never folds item lines into it.
            AddMainLine(accountingEntry, contract, classificationOfContract, companySorce.BusinessPlaceId, measurment,
                excludedItemsTotal);
            AddMeasurementItemLines(accountingEntry, contract, classificationOfContract, contractMeasurementDiscount,
                companySorce.BusinessPlaceId, measurment, setting);

            // Raw count before merging, used for the correction tolerance exactly as in the
            // extended builder.
            var counterLineQuantity = accountingEntry.Lines.Count;

            // No lines are skipped and merged sums are not rounded; the inputs were already
            // rounded to two decimals each.
            ConsolidateLines(accountingEntry);
            SetCurrencyInLines(accountingEntry, measurment);
            CorrectCreditWithMeasurementTotal(accountingEntry, counterLineQuantity, measurment, excludedItemsTotal);
            CorrectDebitWithMeasurementTotal(accountingEntry, counterLineQuantity, measurment, excludedItemsTotal);
        }

        /// <summary>
        /// These three lookups are protected virtual, so a derived class can replace the setting,
        /// the contract's discount record and the company source that the builders use.
        /// </summary>
        protected virtual Setting GetSettingForAccountingEntry() => Setting.GetSetting();

        /// <summary>
        /// Every consumer checks this result for null and then leaves project and costing codes
        /// unset on its line.
        /// </summary>
        protected virtual ContractMeasurementDiscount GetContractMeasurementDiscount(int contractId) =>
            new ContractQuery().GetMeasurementDiscount(contractId);

        /// <summary>
        /// Only BusinessPlaceId is read from the result, and it becomes the BranchCode of every
        /// line built by this class.
        /// </summary>
        protected virtual CompanySource GetCompanySource(Measurement measurement, int companyId) =>
            measurement.GetCompany(companyId);

        #region Entry line custom logic

        /// <summary>
        /// RefDate and TaxDate both come from the measurement's DateAdd, and DueDate from its
        /// DueDate; History is left unset.
        /// </summary>
        private static AccountingEntry BuildAccountingEntryHeader(Measurement measurment)
        {
            return new AccountingEntry
            {
                DueDate = measurment.DueDate,
                RefDate = measurment.DateAdd,
                TaxDate = measurment.DateAdd
            };
        }

        private static void CorrectMeasurementValues(Contract contract, Measurement measurment)
        {
            if (contract.AccountsForParticipation)
                measurment.CorrectToAccount();
            else
                measurment.CorrectToAccountParticipation();
        }

        /// <summary>
        /// Example: a TotalAfterDiscMsrTwoDecimalTemp of 1234.567 rounds to 1234.57, and with
        /// 200.00 of excluded items the main line carries 1034.57. It is a credit for provider
        /// contracts and a debit otherwise.
        /// </summary>
        private void AddMainLine(AccountingEntry accountingEntry, Contract contract,
            Classification classificationOfContract, int businessPlaceId, Measurement measurment,
            decimal excludedItemsTotal)
        {
            var accountingEntryLine = new AccountingEntryLine();
            accountingEntryLine.LineNum = accountingEntry.Lines.Count();
            accountingEntryLine.BranchCode = businessPlaceId;
            accountingEntryLine.Nature =
                contract.IsProviderContract() ? TypeNatureEnum.Credit : TypeNatureEnum.Debit;
            accountingEntryLine.Value = Math.Round(measurment.TotalAfterDiscMsrTwoDecimalTemp, 2) -
                                        excludedItemsTotal;
            accountingEntryLine.Account = classificationOfContract.AccountMeasurement;
            accountingEntryLine.LineMemo = GetLineMemo(contract, measurment, classificationOfContract);
            accountingEntry.Lines.Add(accountingEntryLine);
        }

        /// <summary>
        /// Carries the rounded DiscTotal on the account from GetDebitAccount, with the same nature
        /// as the item lines (debit for provider contracts). It takes project and costing codes
        /// from the contract's discount record when one exists.
        /// </summary>
        private void AddParticipationLine(AccountingEntry accountingEntry, Classification classificationOfContract,
            ContractMeasurementDiscount contractMeasurementDiscount, int businessPlaceId, Measurement measurment,
            Contract contract)
        {
            var accountingEntryLine = new AccountingEntryLine();
            accountingEntryLine.LineNum = accountingEntry.Lines.Count();
            accountingEntryLine.BranchCode = businessPlaceId;
            accountingEntryLine.Account = GetDebitAccount(contract, classificationOfContract);
            accountingEntryLine.Nature =
                contract.IsProviderContract() ? TypeNatureEnum.Debit : TypeNatureEnum.Credit;
            accountingEntryLine.Value = Math.Round(measurment.DiscTotal, 2);
            if (contractMeasurementDiscount != null)
            {
                accountingEntryLine.ProjectCode = contractMeasurementDiscount.ProjectId;
                accountingEntryLine.CostingCode = contractMeasurementDiscount.OcrCode;
                accountingEntryLine.CostingCode2 = contractMeasurementDiscount.OcrCode2;
                accountingEntryLine.CostingCode3 = contractMeasurementDiscount.OcrCode3;
                accountingEntryLine.CostingCode4 = contractMeasurementDiscount.OcrCode4;
                accountingEntryLine.CostingCode5 = contractMeasurementDiscount.OcrCode5;
            }

            accountingEntryLine.LineMemo = GetLineMemo(contract, measurment, classificationOfContract);
            accountingEntry.Lines.Add(accountingEntryLine);
        }

        /// <summary>
        /// Adds one line per item that passes the classification filter, with costing codes from
        /// the measurement line itself rather than from the discount record.
        /// </summary>
        private void AddMeasurementItemLines(AccountingEntry accountingEntry, Contract contract,
            Classification classificationOfContract, ContractMeasurementDiscount contractMeasurementDiscount,
            int businessPlaceId, Measurement measurment, Setting setting)
        {
            var measurementLinesToAccount = measurment.Lines
                .Where(measurementLine => ShouldAccountItemLine(measurementLine, classificationOfContract))
                .ToList();

            // The down payment is split evenly across accounted lines and each share is rounded.
            // For example, 100.00 over 3 lines gives 33.33 each, 99.99 in total, while the
            // down-payment line itself carries the full rounded amount.
            var apportionmentOfDownPayment =
                GetApportionmentDownPayment(measurment, measurementLinesToAccount.Count);

            foreach (var measurementLine in measurementLinesToAccount)
            {
                var accountingEntryLine = new AccountingEntryLine();
                accountingEntryLine.LineNum = accountingEntry.Lines.Count();
                accountingEntryLine.BranchCode = businessPlaceId;
                // Each call reloads the business partner and the item; nothing here caches the
                // determined account.
                accountingEntryLine.Account = GetAccountCodeForContractLine(contract, measurment, measurementLine,
                    contract.ContractTypeEnum);
                accountingEntryLine.Nature =
                    contract.IsProviderContract() ? TypeNatureEnum.Debit : TypeNatureEnum.Credit;
                // Rounded the same way GetExcludedItemsTotal rounds this field for dropped lines,
                // so accounted and excluded amounts use matching values.
                accountingEntryLine.Value = Math.Round(measurementLine.TotalAfterDiscProratedMsrTwoDecimalTemp, 2);
                // With the flag on, the item line is net of its own TaxTotal and its down-payment
                // share, which appear as separate same-nature lines from AddTaxAccount and
                // AddDownPaymentAccount. For example, 1000.00 - round(45.00 + 33.33, 2) = 921.67.
                if (setting.AdvancePaymentAndTaxWithheld)
                    accountingEntryLine.Value -= Math.Round(measurementLine.TaxTotal + apportionmentOfDownPayment, 2);
                accountingEntryLine.LineMemo = GetLineMemo(contract, measurment, classificationOfContract);
                // Only a null PrjCode falls back to the contract's project; an empty string is
                // kept as it is.
                accountingEntryLine.ProjectCode = measurementLine.PrjCode ?? contract.ProjectId;
                accountingEntryLine.CostingCode = measurementLine.OcrCode;
                accountingEntryLine.CostingCode2 = measurementLine.OcrCode2;
                accountingEntryLine.CostingCode3 = measurementLine.OcrCode3;
                accountingEntryLine.CostingCode4 = measurementLine.OcrCode4;
                accountingEntryLine.CostingCode5 = measurementLine.OcrCode5;

                // Tax lines are appended before this item line is added, so in the raw order each
                // item's withheld taxes come right before it.
                if (setting.AdvancePaymentAndTaxWithheld)
                    AddTaxAccount(accountingEntry, measurementLine, businessPlaceId, contractMeasurementDiscount,
                        contract,
                        measurment, classificationOfContract);

                accountingEntry.Lines.Add(accountingEntryLine);
            }
        }

        /// <summary>
        /// Closes the extended entry on the classification's measurement account, with the opposite
        /// nature to the item lines. Its value is the rounded DocTotal minus excluded items.
        /// LineNum is left unset because this line always sits past the skipped lines, so
        /// consolidation assigns its number.
        /// </summary>
        private void AddCounterMatchLine(AccountingEntry accountingEntry, Classification classificationOfContract,
            ContractMeasurementDiscount contractMeasurementDiscount, int businessPlaceId, Measurement measurment,
            Contract contract,
            decimal excludedItemsTotal)
        {
            var accountingEntryLine = new AccountingEntryLine();
            accountingEntryLine.BranchCode = businessPlaceId;
            accountingEntryLine.Account = classificationOfContract.AccountMeasurement;
            accountingEntryLine.Nature =
                contract.IsProviderContract() ? TypeNatureEnum.Credit : TypeNatureEnum.Debit;
            accountingEntryLine.Value = Math.Round(measurment.DocTotal, 2) - excludedItemsTotal;
            accountingEntryLine.LineMemo = GetLineMemo(contract, measurment, classificationOfContract);

            if (contractMeasurementDiscount != null)
            {
                accountingEntryLine.ProjectCode = contractMeasurementDiscount.ProjectId;
                accountingEntryLine.CostingCode = contractMeasurementDiscount.OcrCode;
                accountingEntryLine.CostingCode2 = contractMeasurementDiscount.OcrCode2;
                accountingEntryLine.CostingCode3 = contractMeasurementDiscount.OcrCode3;
                accountingEntryLine.CostingCode4 = contractMeasurementDiscount.OcrCode4;
                accountingEntryLine.CostingCode5 = contractMeasurementDiscount.OcrCode5;
            }

            accountingEntry.Lines.Add(accountingEntryLine);
        }

        /// <summary>
        /// Replaces the line list with the first skipCount lines unchanged, followed by one line
        /// per distinct key among the rest, in order of each key's first appearance. Branch, memo,
        /// project and costing codes come from the first line of each group, and the value is the
        /// group's sum. For example, two debit lines on one account and codes with 100.00 and 50.25
        /// become one 150.25 line.
        /// </summary>
        private static void ConsolidateLines(AccountingEntry accountingEntry, int skipCount = 0,
            bool roundValues = false)
        {
            var consolidatedLines =
                // Group by Account, Nature, CostingCode, CostingCode2, CostingCode3, CostingCode4, CostingCode5, ProjectCode
                accountingEntry.Lines
                    .Skip(skipCount)
                    .GroupBy(x => new { x.Account, x.Nature, x.CostingCode, x.CostingCode2, x.CostingCode3, x.CostingCode4, x.CostingCode5, x.ProjectCode })
                    .ToList();
            // Copies the leading lines that Skip left out of the grouping; with skipCount 0 the
            // loop stops at once.
            var groupedLines = new List<IAccountingEntryLine>();
            foreach (var line in accountingEntry.Lines)
            {
                if (groupedLines.Count >= skipCount)
                {
                    break;
                }
                groupedLines.Add(line);
            }

            consolidatedLines
                .ForEach(grl =>
                {
                    var lineAux = grl.FirstOrDefault() ?? new AccountingEntryLine();
                    var accountingEntryLine = new AccountingEntryLine();
                    // Merged lines are numbered by their position after the kept lines, which keep
                    // their own LineNum.
                    accountingEntryLine.LineNum = groupedLines.Count();
                    accountingEntryLine.BranchCode = lineAux.BranchCode;
                    accountingEntryLine.Account = lineAux.Account;
                    accountingEntryLine.Nature = grl.Key.Nature;
                    accountingEntryLine.Value = roundValues ? Math.Round(grl.Sum(x => x.Value), 2) : grl.Sum(x => x.Value);
                    accountingEntryLine.LineMemo = lineAux.LineMemo;
                    accountingEntryLine.ProjectCode = lineAux.ProjectCode;
                    accountingEntryLine.CostingCode = lineAux.CostingCode;
                    accountingEntryLine.CostingCode2 = lineAux.CostingCode2;
                    accountingEntryLine.CostingCode3 = lineAux.CostingCode3;
                    accountingEntryLine.CostingCode4 = lineAux.CostingCode4;
                    accountingEntryLine.CostingCode5 = lineAux.CostingCode5;
                    groupedLines.Add(accountingEntryLine);
                });

            // The kept leading lines survive the Clear because groupedLines holds the line objects
            // themselves.
            accountingEntry.Lines.Clear();
            accountingEntry.Lines = groupedLines;
        }

        private void CorrectAccount(AccountingEntry accountingEntry, int linesQuantity)
        {
            var tolerance = linesQuantity * 0.005m;
            var debitTotal = SumCreditValue(accountingEntry);
            var creditTotal = SumDebitValue(accountingEntry);
            var totalDifference = Math.Round(Math.Abs(debitTotal - creditTotal), 2);

            if (totalDifference == 0) return;

            if (totalDifference > tolerance)
            {
                var hasDebitAccount = accountingEntry.Lines.Any(c => c.IsNatureDebit());
                var hasCreditAccount = accountingEntry.Lines.Any(c => c.IsNatureCredit());

                if (hasDebitAccount && hasCreditAccount)
                {
                    LogAccountingEntry(accountingEntry);
                    if (debitTotal > creditTotal)
                        throw new AccountingEntryDebitImbalanceException();
                    throw new AccountingEntryCreditImbalanceException();
                }
            }
            else
            {
                var lastLine = debitTotal > creditTotal
                    ? accountingEntry.Lines.LastOrDefault(c => c.IsNatureDebit())
                    : accountingEntry.Lines.LastOrDefault(c => c.IsNatureCredit());
                if (lastLine != null)
                {
                    lastLine.Value += totalDifference;
                }
            }
        }

        /// <summary>
        /// Moves the credit side to DocTotal minus excluded items. A rounded gap of at most
        /// linesQuantity × 0.005 is added to the last credit line, and the gap may be negative. A
        /// larger gap logs the entry and throws, unless there is no credit line at all, in which
        /// case nothing changes. Example: 4 raw lines give 0.02, so credits of 999.99 against
        /// 1000.00 raise the last credit line by 0.01, while 999.95 throws.
        /// </summary>
        private void CorrectCreditWithMeasurementTotal(AccountingEntry accountingEntry, int linesQuantity,
            Measurement measurement, decimal excludedItemsTotal = 0)
        {
            var tolerance = linesQuantity * 0.005m;
            var creditTotal = SumCreditValue(accountingEntry);
            // DocTotal is not rounded here, unlike in the counter line; only the final difference
            // is rounded to two decimals.
            var measurementTotal = measurement.DocTotal - excludedItemsTotal;
            var totalDifference = Math.Round(measurementTotal - creditTotal, 2);
            var sum = Math.Abs(totalDifference);

            if (totalDifference == 0) return;

            if (sum > tolerance)
            {
                var hasNatureCreditAccount = accountingEntry.Lines.Any(c => c.IsNatureCredit());
                if (hasNatureCreditAccount)
                {
                    LogAccountingEntry(accountingEntry);
                    throw new AccountingEntryCreditImbalanceException();
                }
            }
            else
            {
                var lastLine = accountingEntry.Lines.LastOrDefault(c => c.IsNatureCredit());
                if (lastLine != null)
                {
                    lastLine.Value += totalDifference;
                }
            }
        }

        /// <summary>
        /// Mirror of the credit correction for the debit side: it adjusts the last debit line
        /// within tolerance and raises AccountingEntryDebitImbalanceException above it.
        /// </summary>
        private void CorrectDebitWithMeasurementTotal(AccountingEntry accountingEntry, int linesQuantity,
            Measurement measurement, decimal excludedItemsTotal = 0)
        {
            var tolerance = linesQuantity * 0.005m;
            var debitTotal = SumDebitValue(accountingEntry);
            var measurementTotal = measurement.DocTotal - excludedItemsTotal;
            var totalDifference = Math.Round(measurementTotal - debitTotal, 2);
            var sum = Math.Abs(totalDifference);

            if (totalDifference == 0) return;

            if (sum > tolerance)
            {
                var hasNatureDebitAccount = accountingEntry.Lines.Any(c => c.IsNatureDebit());
                if (hasNatureDebitAccount)
                {
                    LogAccountingEntry(accountingEntry);
                    throw new AccountingEntryDebitImbalanceException();
                }
            }
            else
            {
                var lastLine = accountingEntry.Lines.LastOrDefault(c => c.IsNatureDebit());
                if (lastLine != null)
                {
                    lastLine.Value += totalDifference;
                }
            }
        }

        /// <summary>
        /// Applies the measurement currency to every line, both the kept leading lines and the
        /// merged ones.
        /// </summary>
        private void SetCurrencyInLines(AccountingEntry accountingEntry, Measurement measurement)
        {
            accountingEntry.Lines.ForEach(c => c.Currency = measurement.Currency);
        }

        /// <summary>
        /// Only lines whose Nature equals the given value are summed; both sums feed the correction
        /// steps and the totals they check.
        /// </summary>
        private decimal SumDebitValue(AccountingEntry accountingEntry) => accountingEntry.Lines
            .Where(x => x.Nature == TypeNatureEnum.Debit)
            .Sum(x => x.Value);

        private decimal SumCreditValue(AccountingEntry accountingEntry) => accountingEntry.Lines
            .Where(x => x.Nature == TypeNatureEnum.Credit)
            .Sum(x => x.Value);

        /// <summary>
        /// Adds one line per withholding tax on the measurement line that is not a payment category
        /// and whose WtCode resolves to a record. The line uses that record's account, the rounded
        /// TaxSum, the item lines' nature, and the discount record's codes rather than the
        /// measurement line's.
        /// </summary>
        private void AddTaxAccount(AccountingEntry accountingEntry, MeasurementLine measurementLine,
            int businessPlaceId,
            ContractMeasurementDiscount contractMeasurementDiscount, Contract contract, Measurement measurment,
            Classification classificationOfContract)
        {
            foreach (var tax in measurementLine.Taxes.Where(c => !c.IsPaymentCategory()))
            {
                // Codes with no matching withholding tax record are skipped instead of failing the
                // whole entry.
                var withholdingTaxDto = GetBywtCode(tax.WtCode);
                if (withholdingTaxDto == null)
                {
                    continue;
                }

                var accountingEntryLine = new AccountingEntryLine();
                accountingEntryLine.LineNum = accountingEntry.Lines.Count();
                accountingEntryLine.BranchCode = businessPlaceId;
                accountingEntryLine.Account = withholdingTaxDto.Account;
                accountingEntryLine.Nature =
                    contract.IsProviderContract() ? TypeNatureEnum.Debit : TypeNatureEnum.Credit;
                accountingEntryLine.Value = Math.Round(tax.TaxSum, 2);
                if (contractMeasurementDiscount != null)
                {
                    accountingEntryLine.ProjectCode = contractMeasurementDiscount.ProjectId;
                    accountingEntryLine.CostingCode = contractMeasurementDiscount.OcrCode;
                    accountingEntryLine.CostingCode2 = contractMeasurementDiscount.OcrCode2;
                    accountingEntryLine.CostingCode3 = contractMeasurementDiscount.OcrCode3;
                    accountingEntryLine.CostingCode4 = contractMeasurementDiscount.OcrCode4;
                    accountingEntryLine.CostingCode5 = contractMeasurementDiscount.OcrCode5;
                }

                accountingEntryLine.LineMemo = GetLineMemo(contract, measurment, classificationOfContract);
                accountingEntry.Lines.Add(accountingEntryLine);
            }
        }

        /// <summary>
        /// Returns the first withholding tax record whose WTCode equals wtCode, reading only code,
        /// name and account, or null when none matches.
        /// </summary>
        private WithholdingTaxDto GetBywtCode(string wtCode)
        {
            var dto    = DBContractOne.CreateObject<WithholdingTaxDto>();
            var query  = new TableQuery(dto, false, "T0");

            query.Fields.Add(dto.Collumns[WithholdingTaxDto.FieldsName.WTCode]);
            query.Fields.Add(dto.Collumns[WithholdingTaxDto.FieldsName.WTName]);
            query.Fields.Add(dto.Collumns[WithholdingTaxDto.FieldsName.Account]);

            query.Where.Add(new QueryParam(
                dto.Collumns[WithholdingTaxDto.FieldsName.WTCode],
                wtCode));

            var sql = Obberel.DI.SqlDialects.SqlDialectFactory.Generator
                .GetSelectStatment(query).Item1;

            return dto.FillCollection<WithholdingTaxDto>(query, null)
                      .FirstOrDefault();
        }

        /// <summary>
        /// Adds the down-payment line only when a MeasurementDownPayment row is linked to the
        /// measurement. Its account comes from the down-payment document named by that row's
        /// DocEntry, and its value is the full rounded DownPaymentTotal, while the item lines were
        /// reduced by per-line shares.
        /// </summary>
        private void AddDownPaymentAccount(AccountingEntry accountingEntry, Measurement measurement,
            int businessPlaceId,
            ContractMeasurementDiscount contractMeasurementDiscount, Contract contract, Measurement measurment,
            Classification classificationOfContract)
        {
            var measurmentDownPayment = GetMeasurementDownPaymentByMeasurmentId(measurement.Id);
            if (measurmentDownPayment == null) return;
            var accountingEntryLine = new AccountingEntryLine();
            accountingEntryLine.LineNum = accountingEntry.Lines.Count();
            var purchaseDownPayment = GetAcctCode(measurmentDownPayment.DocEntry);
            accountingEntryLine.BranchCode = businessPlaceId;
            accountingEntryLine.Account = purchaseDownPayment.AcctCode;
            accountingEntryLine.Nature =
                contract.IsProviderContract() ? TypeNatureEnum.Debit : TypeNatureEnum.Credit;
            accountingEntryLine.Value = Math.Round(measurement.DownPaymentTotal, 2);
            if (contractMeasurementDiscount != null)
            {
                accountingEntryLine.ProjectCode = contractMeasurementDiscount.ProjectId;
                accountingEntryLine.CostingCode = contractMeasurementDiscount.OcrCode;
                accountingEntryLine.CostingCode2 = contractMeasurementDiscount.OcrCode2;
                accountingEntryLine.CostingCode3 = contractMeasurementDiscount.OcrCode3;
                accountingEntryLine.CostingCode4 = contractMeasurementDiscount.OcrCode4;
                accountingEntryLine.CostingCode5 = contractMeasurementDiscount.OcrCode5;
            }

            accountingEntryLine.LineMemo = GetLineMemo(contract, measurment, classificationOfContract);
            accountingEntry.Lines.Add(accountingEntryLine);
        }

        /// <summary>
        /// Returns the first down-payment row linked to the measurement id, or null; if there are
        /// several rows, only the first one returned is used.
        /// </summary>
        private MeasurementDownPayment GetMeasurementDownPaymentByMeasurmentId(int measurementId)
        {
            var dto    = DBContractOne.CreateObject<MeasurementDownPayment>();
            var query  = new TableQuery(dto, false);

            query.Where.Add(new QueryParam(
                dto.Collumns[MeasurementDownPayment.FieldsName.MeasurId],
                measurementId));

            return dto.FillCollection<MeasurementDownPayment>(query, null)
                      .FirstOrDefault();
        }

        /// <summary>
        /// Looks up the down-payment document by DocEntry, reading only its account code and entry,
        /// and returns null when none matches.
        /// </summary>
        private PurchaseDownPaymentsDto GetAcctCode(int docEntry)
        {
            var dto    = DBContractOne.CreateObject<PurchaseDownPaymentsDto>();
            var query  = new TableQuery(dto, false, "T0");

            query.Fields.Add(dto.Collumns[PurchaseDownPaymentsDto.FieldsName.AcctCode]);
            query.Fields.Add(dto.Collumns[PurchaseDownPaymentsDto.FieldsName.DocEntry]);

            query.Where.Add(new QueryParam(
                dto.Collumns[PurchaseDownPaymentsDto.FieldsName.DocEntry],
                docEntry));

            return dto.FillCollection<PurchaseDownPaymentsDto>(query, null)
                      .FirstOrDefault();
        }

        /// <summary>
        /// Returns the per-line down-payment share rounded to two decimals; zero lines return 0
        /// instead of dividing by zero.
        /// </summary>
        private decimal GetApportionmentDownPayment(Measurement measurment, int lineCount)
        {
            if (lineCount <= 0) return 0;

            var downPayment = measurment.DownPaymentTotal;
            return Math.Round(downPayment / lineCount, 2);
        }

        #endregion

        #region general functions

        /// <summary>
        /// Provider contracts use the classification's debit discount account and all others use
        /// its credit discount account. Participation lines use this account.
        /// </summary>
        private string GetDebitAccount(Contract contract, Classification classification)
        {
            return contract.IsProviderContract()
                ? classification.DebitDiscountMeasurement
                : classification.DiscountCreditMeasurement;
        }

        /// <summary>
        /// Material classifications account only product items and Service classifications only
        /// service items; any other accounting type accounts every line. The same test drives
        /// HasAccountableLines, the item lines and, negated, the excluded total, so those three
        /// always agree on which lines count.
        /// </summary>
        private bool ShouldAccountItemLine(MeasurementLine measurementLine, Classification classification)
        {
            switch (classification.AccountingTypeEnum)
            {
                case AccountingTypeEnum.Material:
                    return GetItemClass(measurementLine.ItemCode) == ItemClassType.Product;
                case AccountingTypeEnum.Service:
                    return GetItemClass(measurementLine.ItemCode) == ItemClassType.Service;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Each distinct item code is read from the database at most once per instance. Item codes
        /// must be non-null, because the dictionary lookup rejects a null key.
        /// </summary>
        protected virtual ItemClassType GetItemClass(string itemCode)
        {
            if (!_itemClassCache.TryGetValue(itemCode, out var value))
            {
                var item = DBContractOne.GetByKey<Item>(itemCode);
                value = item.ItemClass;
                _itemClassCache[itemCode] = value;
            }

            return value;
        }

        private bool HasAccountableLines(Measurement measurement, Classification classification) =>
            measurement.Lines.Any(measurementLine => ShouldAccountItemLine(measurementLine, classification));

        /// <summary>
        /// Example: with a Material classification and lines for a product at 800.00 and a service
        /// at 199.999, the service is excluded and contributes round(199.999, 2) = 200.00.
        /// </summary>
        private decimal GetExcludedItemsTotal(Measurement measurement, Classification classification)
        {
            return measurement.Lines
                .Where(measurementLine => !ShouldAccountItemLine(measurementLine, classification))
                .Sum(measurementLine => Math.Round(measurementLine.TotalAfterDiscProratedMsrTwoDecimalTemp, 2));
        }

        /// <summary>
        /// Resolves one item line's account through the accounting determination service. It
        /// filters by the partner's card code, private flag and group, the item and its group, the
        /// warehouse, the usage, and the due date and its year. Provider contracts must get an
        /// expense account and customer contracts a revenue account, otherwise the exception names
        /// the item and the measurement sequence number. Any other contract type yields an empty
        /// account.
        /// </summary>
        protected virtual string GetAccountCodeForContractLine(Contract contract, Measurement measurment,
            MeasurementLine measurementLine, ContractTypeEnum provider)
        {
            // The current connection's company database is used for both the partner load and the
            // determination call.
            var company = Connection.Instance.ConnectionParameter.CompanyDb;
            var bp = new BusinessPartner(company);
            bp.GetByKey(measurment.CardCode);
            var item = DBContractOne.GetByKey<Item>(measurementLine.ItemCode);
            var filter = new AccountingDeterminations.AccountingDeterminationFilter
            {
                Period = measurment.DueDate.Year,
                FromDate = measurment.DueDate,
                Usage = measurementLine.UsageId,
                CardCode = bp.CardCode,
                CmpPrivate = bp.CmpPrivate,
                ItemCode = item.ItemCode,
                WhsCode = measurementLine.WhsCode,
                BpGrpCod = bp.GroupCode.ToString(),
                ItmsGrpCod = item.ItmsGrpCod.ToString()
            };

            AccountingDeterminations.IAccountingDeterminationService accountingDeterminationService =
                new AccountingDeterminations.AccountingDeterminationService();
            var accountingDetermination =
                accountingDeterminationService.GetAccountingDetermination(filter, company, provider);
            switch (provider)
            {
                case ContractTypeEnum.Provider:
                    if (string.IsNullOrEmpty(accountingDetermination.ExpenseAccount))
                        throw new Exception(
                            $"Não foi encontrada a conta de despesa na determinação do item [{measurementLine.ItemCode}], para contabilização da medição Nº [{measurment.SequenceNumber}]"
                        );
                    return accountingDetermination.ExpenseAccount;
                case ContractTypeEnum.Customer:
                    if (string.IsNullOrEmpty(accountingDetermination.RevenueAccount))
                        throw new Exception(
                            $"Não foi encontrada a conta de receita na determinação do item [{measurementLine.ItemCode}], para contabilização da medição Nº [{measurment.SequenceNumber}]"
                        );
                    return accountingDetermination.RevenueAccount;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns an empty memo when the classification has no AccountingHistory template.
        /// Otherwise it fills the template with the contract id, alternate number, measurement
        /// sequence number, due date, and partner code and name under the keys below.
        /// </summary>
        private string GetLineMemo(Contract contract, Measurement measurment, Classification classification)
        {
            if (string.IsNullOrEmpty(classification.AccountingHistory)) return string.Empty;

            var allTemplateDeString = new AllTemplateDeString();
            var userFields = new Dictionary<string, object>
            {
                { "ContratoNumero", contract.Id },
                { "ContratoAlternativo", contract.AlternateNumber },
                { "MedidicaoNr", measurment.SequenceNumber },
                { "VencimentoMedicao", measurment.DueDate },
                { "ParceiroCodigo", contract.CardCode },
                { "ParceiroNome", contract.CardName },
            };
            return allTemplateDeString.GetTemplateOfString(userFields, classification.AccountingHistory);
        }

        #region logging

        /// <summary>
        /// Best effort: any failure, including the exception SaveFile rethrows, goes only to Debug
        /// output, so logging never replaces the exception that triggered it.
        /// </summary>
        private void LogAccountingEntry(IAccountingEntry accountingEntry)
        {
            try
            {
                var debugText = BuildAccountingEntryLog(accountingEntry);

                // The timestamp has second precision, so two dumps within one second get the same
                // file name.
                var fileName = $"ACCOUNTING-LOG-{DateTime.Now:yyyyMMdd-HHmmss}.txt";
                var fileMessage = "C:\\Invent";
                SaveFile(debugText.ToString(), fileMessage, fileName);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error logging accounting entry: " + ex.Message);
            }
        }

        /// <summary>
        /// Lists the header dates, the history and every line's fields, then the debit and credit
        /// totals. Any line not marked Debit is added to the credit total, and Balance is debit
        /// minus credit.
        /// </summary>
        private static StringBuilder BuildAccountingEntryLog(IAccountingEntry accountingEntry)
        {
            var debugText = new StringBuilder();
            debugText.AppendLine($"=== Accounting Entry Log");
            debugText.AppendLine($"Timestamp: {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}");
            debugText.AppendLine($"Tax Date: {accountingEntry.TaxDate:yyyy-MM-dd}");
            debugText.AppendLine($"Due Date: {accountingEntry.DueDate:yyyy-MM-dd}");
            debugText.AppendLine($"Ref Date: {accountingEntry.RefDate:yyyy-MM-dd}");
            debugText.AppendLine($"History: {accountingEntry.History}");
            debugText.AppendLine($"Total Lines: {accountingEntry.Lines.Count}");
            debugText.AppendLine();

            debugText.AppendLine("--- Lines Detail ---");
            decimal totalDebit = 0;
            decimal totalCredit = 0;
            foreach (var line in accountingEntry.Lines)
            {
                debugText.AppendLine($"  Line #{line.LineNum}:");
                debugText.AppendLine($"    Account: {line.Account}");
                debugText.AppendLine($"    ShortName: {line.ShortName}");
                debugText.AppendLine($"    Nature: {line.Nature}");
                debugText.AppendLine($"    Value: {line.Value}");
                debugText.AppendLine(
                    $"    Debit: {(line.Nature == TypeNatureEnum.Debit ? line.Value : 0)}");
                debugText.AppendLine(
                    $"    Credit: {(line.Nature == TypeNatureEnum.Credit ? line.Value : 0)}");
                debugText.AppendLine($"    LineMemo: {line.LineMemo}");
                debugText.AppendLine($"    BranchCode: {line.BranchCode}");
                debugText.AppendLine($"    CostingCode: {line.CostingCode}");
                debugText.AppendLine($"    CostingCode2: {line.CostingCode2}");
                debugText.AppendLine($"    CostingCode3: {line.CostingCode3}");
                debugText.AppendLine($"    CostingCode4: {line.CostingCode4}");
                debugText.AppendLine($"    CostingCode5: {line.CostingCode5}");
                debugText.AppendLine($"    ProjectCode: {line.ProjectCode}");
                debugText.AppendLine();

                if (line.Nature == TypeNatureEnum.Debit)
                    totalDebit += line.Value;
                else
                    totalCredit += line.Value;
            }

            debugText.AppendLine("--- Totals ---");
            debugText.AppendLine($"Total Debit: {totalDebit}");
            debugText.AppendLine($"Total Credit: {totalCredit}");
            debugText.AppendLine($"Balance: {totalDebit - totalCredit}");
            debugText.AppendLine($"Is Balanced: {totalDebit == totalCredit}");
            debugText.AppendLine("=== End of Log ===");
            debugText.AppendLine();
            return debugText;
        }

        /// <summary>
        /// Wraps any failure from the file helper in a new exception that carries only the original
        /// message; LogAccountingEntry then catches it.
        /// </summary>
        private void SaveFile(string fileContent, string folderPath, string fileName)
        {
            try { _fileHelper.SaveFile(folderPath, fileName, fileContent); }
            catch (Exception e) { throw new Exception("Erro ao salvar o arquivo: " + e.Message); }
        }

        #endregion

        #endregion
    }
}
