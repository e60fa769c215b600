/*
 * Builds SAP Business One journal entries for distribution calculations, posts them, and undoes
 * them. GetDistributionAccounting turns the lines of an accounting scenario and the distribution's
 * per-undertaking release values into an in-memory entry of debit and credit lines.
 * CreateAccountingEntryForDistribution then writes that entry through the DI API JournalEntries
 * object and returns the new entry's key. GetScenarioTypeOfDistribution chooses the scenario type
 * from the signs of the profit-or-loss releases, and GetJournalMemoLine fills each line's memo.
 * UndoPerformAccountingOfDistributionCalculations cancels posted entries and returns distributions
 * to Distributed. All SAP calls share the Company connection, and errors are read from it right
 * after a failed call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Accountings;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Newtonsoft.Json;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation

{
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        private const decimal CemPorCento = 100.00m;
        private const decimal IrrfTaxRateNonResident = 15.00m;

        private DistributionReleaseType GetReleaseTypeOfPriorLoss(ContractLine contractLine, int undertakingId, ReleaseTypeEnum releaseType)
        {
            // Only release types that the contract line's distribution values link to this
            // undertaking are candidates; the type must also match the requested enum.
            var listDistributionReleaseTypeIds = contractLine.DistributionValues.Where(x => x.UndertakingId == undertakingId).Select(x => x.DistributionReleaseTypeId).ToList();
            // All DistributionReleaseType rows are loaded and filtered in memory, and if several
            // match, the first one wins.
            var returnReleaseType = DBContractOne.GetAll<DistributionReleaseType>().FirstOrDefault(x => listDistributionReleaseTypeIds.Contains(x.Id) && x.TypeEnum == releaseType);
            if (returnReleaseType == null)
            {
                // A missing link is a configuration error, so it throws instead of returning null;
                // the message gives the contract id and the type description.
                throw new Exception(LanguageExtension.i18n("Erro: Não foi encontrado nenhum tipo de lançamento vinculado no contrato [{0}] do tipo [{1}] para a integração do prejuízo.", contractLine.ContractId, releaseType.GetEnumDescription()));
            }

            return returnReleaseType;
        }

        private IDistributionAccounting GetDistributionAccounting(DistributionCalculation distribution,
            AccountingScenario accountingScenario,
            Contract contract,
            ContractLine contractLine, IDistributionCalculationParam calculationParam,
            int undertakingIndex,
            ContractUndertaking undertaking)
        {
            // The company is looked up and validated before any line is built, so a failed check
            // stops the method before it returns a partial entry.
            var company = GetCompany(contract.CompanyId);
            ValidMultiFilial(company);

            // All three dates start at the distribution's reference date, and Scenario is stored
            // as text in the form "id - description" for display.
            var distributionAccounting = new DistributionAccounting
            {
                TaxDate = distribution.ReferenceDate,
                DueDate = distribution.ReferenceDate,
                RefDate = distribution.ReferenceDate,
                Scenario = $"{accountingScenario.Id} - {accountingScenario.Description}",
                DistributionId = distribution.Id,
                UndertakingId = undertaking.UndertakingId,
                ContractId = contractLine.ContractId,
                ContractLine = contractLine.Id
            };

            // For provisions, RefDate takes TaxDateProvision and TaxDate takes DocDateProvision,
            // while DueDate stays at the reference date.
            if (calculationParam.UseDateForProvision)
            {
                distributionAccounting.RefDate = calculationParam.TaxDateProvision;
                distributionAccounting.TaxDate = calculationParam.DocDateProvision;
            }

            // BranchCode is set only for a positive business place id, and
            // CreateAccountingEntryForDistribution applies BPLID under the same test.
            if (company.BusinessPlaceId > 0)
                distributionAccounting.BranchCode = company.BusinessPlaceId;

            // lineNum grows only when a line is actually added, so LineNum values run 0, 1, 2…
            // with no gaps, which CreateAccountingEntryForDistribution needs for SetCurrentLine.
            var lineNum = 0.To<int>();

            accountingScenario.AccountingScenarioLines.ForEach(line =>
            {
                // Each scenario line is matched to the first release with the same release type
                // id; scenario lines with no release produce no journal line.
                var undertakingRelease = distribution.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == line.ReleaseTypeId);

                if (undertakingRelease == null)
                    return;

                // The sign is dropped, so the debit or credit side depends only on the scenario
                // line's nature and not on whether the value was negative.
                var amount = Math.Abs(GetUndertakingCalculatedValue(undertakingRelease, undertakingIndex));

                // Zero amounts are skipped so the entry never holds an empty line.
                if (amount == 0)
                    return;

                var distributionAccountingLine = new DistributionAccountingLine();

                // A positive ValuePercentage scales the amount by ValuePercentage divided by
                // NumeroCem; zero or a negative value leaves the full amount.
                if (line.ValuePercentage > 0)
                {
                    amount = amount * line.ValuePercentage / NumeroCem;
                }

                // A Credit nature puts the amount in Credit, and any other nature puts it in
                // Debit, so each line fills exactly one side.
                var amountDebit = line.NatureEnum == TypeNatureEnum.Credit ? 0 : amount;
                var amountCredit = line.NatureEnum == TypeNatureEnum.Credit ? amount : 0;

                distributionAccountingLine.ReleaseType = $"{undertakingRelease.DistributionReleaseTypeId} - {undertakingRelease.ReleaseTypeDescription}";
                distributionAccountingLine.LineNum = lineNum;
                distributionAccountingLine.ValuePercentage = line.ValuePercentage;
                distributionAccountingLine.Nature = line.NatureEnum;
                distributionAccountingLine.Debit = amountDebit;
                distributionAccountingLine.Credit = amountCredit;
                distributionAccountingLine.Account = line.Account;
                distributionAccountingLine.AccountName = line.AccountName;
                // The memo is built from the scenario line's template for this distribution,
                // contract and release.
                distributionAccountingLine.LineMemo = GetJournalMemoLine(distribution, line, contract, undertakingRelease);
                distributionAccountingLine.OcrCode = line.OcrCode;
                distributionAccountingLine.OcrCode2 = line.OcrCode2;
                distributionAccountingLine.OcrCode3 = line.OcrCode3;
                distributionAccountingLine.OcrCode4 = line.OcrCode4;
                distributionAccountingLine.OcrCode5 = line.OcrCode5;
                distributionAccountingLine.Project = line.Project;

                distributionAccounting.Lines.Add(distributionAccountingLine);

                lineNum++;
            });

            // The totals are the plain sums of the lines; this method does not check that debit
            // equals credit.
            distributionAccounting.TotalDebit = distributionAccounting.Lines.Sum(x => x.Debit);
            distributionAccounting.TotalCredit = distributionAccounting.Lines.Sum(x => x.Credit);

            return distributionAccounting;
        }

        private int CreateAccountingEntryForDistribution(IDistributionAccounting distribution)
        {
            // An entry with no lines is never sent to SAP, and 0 is returned to mean nothing was
            // posted.
            if (!distribution.Lines.Any())
                return 0.To<int>();

            var journalEntries = GetCreateJournalEntries();

            journalEntries.TaxDate = distribution.TaxDate;
            journalEntries.DueDate = distribution.DueDate;
            journalEntries.ReferenceDate = distribution.RefDate;

            distribution.Lines.ForEach(line =>
            {
                if (line.LineNum > 0)
                {
                    journalEntries.Lines.Add();
                    journalEntries.Lines.SetCurrentLine(line.LineNum);
                }

                if (distribution.BranchCode > 0)
                    journalEntries.Lines.BPLID = distribution.BranchCode;

                // The decimal amounts are converted to double because that is the type the SAP
                // line fields take.
                journalEntries.Lines.Debit = line.Debit.To<double>();

                journalEntries.Lines.Credit = line.Credit.To<double>();

                journalEntries.Lines.AccountCode = line.Account;

                journalEntries.Lines.LineMemo = line.LineMemo;

                // Null project and costing codes become empty strings before they are assigned to
                // the SAP line.
                journalEntries.Lines.ProjectCode = line.Project ?? "";

                journalEntries.Lines.CostingCode = line.OcrCode ?? "";

                journalEntries.Lines.CostingCode2 = line.OcrCode2 ?? "";

                journalEntries.Lines.CostingCode3 = line.OcrCode3 ?? "";

                journalEntries.Lines.CostingCode4 = line.OcrCode4 ?? "";

                journalEntries.Lines.CostingCode5 = line.OcrCode5 ?? "";
            });

            // Add returns 0 on success; any other value throws with the last error code and
            // description from Company, so read them immediately.
            if (journalEntries.Add() != 0.To<int>())
            {
                throw new Exception(LanguageExtension.i18n("Erro [{0} - {1}] ao tentar gerar o lançamento contábil para a Apuração Nº [{2}]", Company.GetLastErrorCode(), Company.GetLastErrorDescription(), distribution.DistributionId));
            }

            // GetNewObjectCode returns the key of the entry just added, and it is converted to int
            // for the caller.
            Company.GetNewObjectCode(out var newCode);

            return newCode.To<int>();
        }

        private JournalEntries GetCreateJournalEntries()
        {
            // The cast yields null if the returned object is not a JournalEntries, and that case
            // becomes a localized exception.
            var journalEntries = Company.GetBusinessObject(BoObjectTypes.oJournalEntries) as JournalEntries;

            if (journalEntries == null)
                throw new Exception(LanguageExtension.i18n("Não foi possível criar o objeto para o lançamento contábil"));

            return journalEntries;
        }

        private string GetJournalMemoLine(DistributionCalculation distribution, AccountingScenarioLine line,
            Contract contract, DistributionCalculationRelease release)
        {
            // The scenario line's LaunchHistory is the template; a null or empty template is
            // returned unchanged, so the memo can stay null.
            var memo = line.LaunchHistory;

            if (string.IsNullOrEmpty(memo))
                return memo;

            // Placeholders are replaced one by one; the date is formatted as day/month/four-digit
            // year, and a null AlternateNumber just removes its placeholder, because Replace with
            // null deletes the match.
            memo = memo.Replace("{ApuracaoNumero}", distribution.Id.To<string>());
            memo = memo.Replace("{ContratoNumero}", contract.Id.To<string>());
            memo = memo.Replace("{TipoLancamento}", release.ReleaseTypeDescription.To<string>());
            memo = memo.Replace("{DataReferencia}", distribution.ReferenceDate.ToString("dd/MM/yyyy"));
            memo = memo.Replace("{ContratoAlternativo}", contract.AlternateNumber);

            // The finished memo is passed through MaxLengthRight with a limit of 254.
            return memo.MaxLengthRight(254);
        }

        private AccountingScenarioTypeEnum GetScenarioTypeOfDistribution(DistributionCalculation distribution,
            int underIndex)
        {
            // Releases are filled on demand, so the method also works on a distribution whose
            // releases have not been loaded.
            if (!distribution.DistributionCalculationsRelease.Any())
            {
                distribution.FillDistributionCalculationsRelease();
            }

            AccountingScenarioTypeEnum scenarioType;
            var calculationResultAccounting =
                distribution.DistributionCalculationsRelease.FirstOrDefault(x =>
                    x.DistributionReleaseTypeId == (int)BaseReleaseTypeEnum.AccountingProfitOrLoss);
            // Both the accounting and the financial profit-or-loss releases must exist; either one
            // missing throws with the distribution id.
            if (calculationResultAccounting == null)
            {
                throw new Exception(LanguageExtension.i18n(
                    "Não foi encontrato nenhum tipo de lançamento do tipo [{0}] para a apuração Nº [{1}]",
                    BaseReleaseTypeEnum.AccountingProfitOrLoss.GetEnumDescription(), distribution.Id));
            }

            var calculationResultFinancial =
            distribution.DistributionCalculationsRelease.FirstOrDefault(x =>
                x.DistributionReleaseTypeId == (int)BaseReleaseTypeEnum.FinancialProfitOrLoss);
            if (calculationResultFinancial == null)
            {
                throw new Exception(LanguageExtension.i18n(
                    "Não foi encontrato nenhum tipo de lançamento do tipo [{0}] para a apuração Nº [{1}]",
                    BaseReleaseTypeEnum.FinancialProfitOrLoss.GetEnumDescription(), distribution.Id));
            }

            // Accounting above zero with financial at or above zero gives AccountingProfit, or
            // FinancialLoss if financial is negative. Accounting at or below zero gives
            // AccountingLoss, or AccountingAndFinancialLoss if financial is negative. For example,
            // accounting 0 and financial -10 gives AccountingAndFinancialLoss, because zero counts
            // as a loss.
            if (GetUndertakingCalculatedValue(calculationResultAccounting, underIndex) > 0)
            {
                scenarioType = AccountingScenarioTypeEnum.AccountingProfit;
                if (GetUndertakingCalculatedValue(calculationResultFinancial, underIndex) < 0)
                {
                    scenarioType = AccountingScenarioTypeEnum.FinancialLoss;
                }
            }
            else
            {
                scenarioType = AccountingScenarioTypeEnum.AccountingLoss;
                if (GetUndertakingCalculatedValue(calculationResultFinancial, underIndex) < 0)
                {
                    scenarioType = AccountingScenarioTypeEnum.AccountingAndFinancialLoss;
                }
            }

            return scenarioType;
        }

        private List<AccountingScenario> GetAccountingScenarioByIds(
            List<int> accountingScenarioIds)
        {
            var accountingScenario = DBContractOne.CreateObject<AccountingScenario>();
            // One IN query over the ids loads the scenario headers under the alias "TS".
            var tableQuery = new TableQuery(accountingScenario, true, "TS")
            {
                Where = { new QueryParam(accountingScenario.Collumns[AccountingScenario.FieldsName.Id], eCondition.In, accountingScenarioIds) }
            };

            var accountingsScenario = accountingScenario.FillCollection<AccountingScenario>(tableQuery);

            // Lines are loaded with a separate FillLines call per scenario, so
            // GetDistributionAccounting can iterate AccountingScenarioLines.
            accountingsScenario.ForEach(sc => sc.FillLines());

            return accountingsScenario;
        }

        public string UndoPerformAccountingOfDistributionCalculations(
            List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null)
        {
            // An empty selection throws, but a selection with nothing eligible returns a message
            // instead of throwing.
            if (!distributionCalculations.Any())
                throw new Exception(LanguageExtension.i18n("Selecione as apurações para desfazer a contabilização."));

            // Only Accounted distributions are undone; any other status in the input is skipped
            // without notice.
            var statusByUndoRelease = new List<DistributionCalculationStatusEnum>()
            {
                DistributionCalculationStatusEnum.Accounted
            };

            var distributionsToUndoRelease = distributionCalculations.Where(x => statusByUndoRelease.Contains(x.StatusEnum)).ToList();

            if (!distributionsToUndoRelease.Any())
            {
                return LanguageExtension.i18n(
                    "Nenhuma apuração selecionada disponível para desfazer a contabilização.");
            }

            var total = distributionsToUndoRelease.Count;

            var progresso = 0;

            distributionsToUndoRelease.ForEach(dist =>
            {
                try
                {
                    // The counter is incremented before the callback, so the progress values run
                    // from 1 to total.
                    progresso++;

                    barraProgresso?.Invoke(total, progresso,
                        LanguageExtension.i18n(
                            "Aguarde... Desfazendo a contabilização da apuração [{0}] do contrato [{1} - {2}] na referência [{3}]",
                            dist.Id, dist.ContractId, dist.CardName, dist.ReferenceDate.ToString("dd/MM/yyyy")));

                    // Every accounting record stored for the distribution is handled, and each one
                    // refers to one SAP journal entry through TransactionId.
                    var distributionAccountings =
                        DBContractOne
                            .GetAll<DistributionCalculationAccounting>(
                                new KeyValuePair<string, object>(DistributionCalculationAccounting.FieldsName.DistributionId,
                                    dist.Id));

                    distributionAccountings.ForEach(account =>
                    {
                        var journalEntries = GetCreateJournalEntries();

                        // The SAP entry must be found and cancelled before its local record is
                        // removed, so a failure keeps the record that points to the entry.
                        if (!journalEntries.GetByKey(account.TransactionId))
                        {
                            throw new Exception(LanguageExtension.i18n(
                                "Erro: Lançamento contábil de Nº [{0}] da apuração Nº [{1}] não encontrado no SAP",
                                account.TransactionId, dist.Id));
                        }

                        if (journalEntries.Cancel() != 0)
                        {
                            throw new Exception(LanguageExtension.i18n(
                                "Erro: [{0} - {1}] ao tentar cancelar o Lançamento contábil de Nº [{2}] da apuração Nº [{3}]",
                                Company.GetLastErrorCode(), Company.GetLastErrorDescription(), account.TransactionId, dist.Id));
                        }

                        // The record is flagged Deleted before Remove.
                        account.StateRecord = eState.Deleted;

                        account.Remove();
                    });

                    // Either base release may be missing; the prejudice query then runs with a
                    // null id.
                    var financialRelease = dist.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == (int)BaseReleaseTypeEnum.FinancialProfitOrLoss);

                    var accountingRelease = dist.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == (int)BaseReleaseTypeEnum.AccountingProfitOrLoss);

                    var distributionCalculationsPrejudice =
                        DBContractOne
                            .GetAll<DistributionCalculationPrejudice>(
                                new KeyValuePair<string, object>(DistributionCalculationPrejudice.FieldsName.DistributionCalculationReleaseId,
                                    financialRelease?.Id));

                    // Prejudice rows linked to both the financial and the accounting release are
                    // collected and deleted together.
                    distributionCalculationsPrejudice.AddRange(
                        DBContractOne
                            .GetAll<DistributionCalculationPrejudice>(
                                new KeyValuePair<string, object>(DistributionCalculationPrejudice.FieldsName.DistributionCalculationReleaseId,
                                    accountingRelease?.Id)));

                    distributionCalculationsPrejudice.ForEach(x =>
                    {
                        x.StateRecord = eState.Deleted;

                        x.Remove();
                    });

                    // The distribution's transaction link is cleared, the user and time are
                    // stamped, and the status returns to Distributed so it can be accounted again.
                    dist.TransactionId = 0.To<int>();

                    dist.CalculationUser = _userName;

                    dist.CalculationDate = DateTime.Now;

                    dist.StateRecord = eState.Modified;

                    dist.StatusEnum = DistributionCalculationStatusEnum.Distributed;

                    dist.Update();
                }
                catch (Exception e)
                {
                    // Rethrowing keeps only the message, so the inner exception and stack trace
                    // are lost, and the loop stops at the first failing distribution.
                    throw new Exception(e.Message);
                }
            });

            // An empty string means the work finished, while a non-empty return is the message
            // that nothing was eligible.
            return string.Empty;
        }

        /// <summary>
        /// A static calculation that depends only on its arguments and returns the extra reduction
        /// amount.
        /// </summary>
        public static decimal CalculoRedutorAdicional(DateTime datavencimento, decimal valorRendimento, decimal baseIrrf, decimal irBruto)
        {
            decimal redutorAdicional;

            // Due dates before the cutoff in the code always return 0.
            if (datavencimento < new DateTime(2026, 01, 01))
            {
                return 0.0m;
            }

            // Without a positive base and a positive gross tax there is nothing to reduce.
            if (baseIrrf <= 0 || irBruto <= 0)
                return 0.0m;

            // The bands are tested on valorRendimento, not on baseIrrf; up to 5000 the reduction
            // equals the whole gross tax.
            if (valorRendimento <= 5000m)
            {
                redutorAdicional = irBruto;
            }
            else if (valorRendimento <= 7350m)
            {
                // Between 5000 and 7350 the reduction falls linearly; for example, income 6000
                // gives 978.62 - 798.87 = 179.75, and near 7350 it reaches about zero, where the
                // floor keeps it from going negative.
                redutorAdicional = 978.62m - (0.133145m * valorRendimento);
                if (redutorAdicional < 0)
                    redutorAdicional = 0.0m;
            }
            else
            {
                // Above 7350 there is no reduction.
                redutorAdicional = 0.0m;
            }

            return redutorAdicional;
        }
    }
}
