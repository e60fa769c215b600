/*
 * Computes each undertaking's value for every release of a contract's distribution calculation and
 * stores it in numbered slots on the release (UndertakingId{n}, UndertakingPercent{n},
 * UndertakingValue{n}) through reflection. SetReleaseUndertakingValue gets a raw value from
 * GetUndertakingValue, which picks a stored procedure, a configured calculation query, the
 * preloaded event lines or the contract's reference value according to the release type's value
 * origin. It then adjusts that value by base type and adds it to the release's running total.
 * CalculateDistributionReleaseUndertaking later reads the slots back by index to rebuild the
 * release-undertaking records, so both sides must use the same index for the same undertaking.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.DistributionInvestors.StoredProcedures;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Undertakings;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using ContractLineDistributionValues = ContractOne.DI.Contracts.ContractLineDistributionValues;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        #region Private Methods

        /// <summary>
        /// Rebuilds the release-undertaking child records of every release from the
        /// UndertakingValue{n} slots already filled on it, then stamps releases that were unchanged
        /// as edited by the current user.
        /// </summary>
        private void CalculateDistributionReleaseUndertaking(Contract contract, DistributionCalculation distributionCalculation, ContractLine contractLine)
        {
            // Only undertakings that exist in the database come back here; the loop below skips
            // any other contract undertaking.
            var undertakings = GetUndertakings(contract);
            
            // First pass: for releases that were loaded unchanged, their existing undertaking
            // children are loaded and removed so the second pass can recreate them.
            distributionCalculation.DistributionCalculationsRelease.ForEach(r =>
            {
                if (r.StateRecord != Obberel.DI.eState.NotChanged) return;

                r.FillDistributionCalculationsUndertaking();

                r.DistributionCalculationsUndertaking.ForEach(u =>
                {
                    u.StateRecord = Obberel.DI.eState.New;
                    u.Remove();
                });
            });
                

            // Second pass: every release, whatever its state, gets new undertaking records.
            distributionCalculation.DistributionCalculationsRelease.ForEach(distRelease =>
            {
                // The slot index restarts at zero for each release. It advances only for
                // undertakings found in the database, before the distribution-value check.
                // Example: contract undertakings A, B, C where B is missing from the database
                // gives A slot 1 and C slot 2. If A has no distribution value, it still uses slot
                // 1.
                var undertakingIndex = 0;
                contract.Undertakings.ForEach(contractUndertaking =>
                {
                    var undertaking = undertakings.FirstOrDefault(x => x.Id == contractUndertaking.UndertakingId);
                    if (undertaking == null) return;

                    undertakingIndex += 1;

                    var contractlineDistVal = contractLine.DistributionValues.FirstOrDefault(x => x.DistributionReleaseTypeId == distRelease.DistributionReleaseTypeId && x.UndertakingId == contractUndertaking.UndertakingId);
                    // Without a distribution value for this release type and undertaking, no child
                    // record is created, but the slot index has already been used.
                    if (contractlineDistVal == null) return;

                    // The value is read back from the slot that SetReleaseUndertakingValue filled
                    // for this index, or zero if the release has no such property.
                    var undertakingValue = GetUndertakingCalculatedValue(distRelease, undertakingIndex);

                    CreateDistributionCalculateReleaseUndertaking(distRelease, undertaking, contractUndertaking, undertakingValue, contractlineDistVal);
                });

                if (distRelease.StateRecord != Obberel.DI.eState.NotChanged) return; // Se nao faz recalculo

                // The state is switched to Changed only for the Update call and then set back to
                // NotChanged, so the release keeps the state it had before this method ran.
                distRelease.StateRecord = Obberel.DI.eState.Changed;
                distRelease.UserChange = Obberel.DI.Connection.Instance.ConnectionParameter.UserName;
                distRelease.DateChange = DateTime.Now;
                distRelease.Update();
                distRelease.StateRecord = Obberel.DI.eState.NotChanged;
            });
        }

        /// <summary>
        /// Writes one undertaking's id, percent and value into the numbered properties for the
        /// given index. A property that does not exist for that index is skipped without error, so
        /// an index beyond the slots the release type defines is dropped.
        /// </summary>
        private static void FillDistibutionCalculateReleaseInUndertakingFields(DistributionCalculationRelease distRelease, int undertakingIndex, ContractUndertaking contractUndertaking , decimal valueUndertaking)
        {
            var undertakingIdProperty = distRelease.GetType().GetProperty($"UndertakingId{undertakingIndex}");
            
            if (undertakingIdProperty != null)
            {
                undertakingIdProperty.SetValue(distRelease, contractUndertaking.UndertakingId);
            }

            var undertakingPrcProperty = distRelease.GetType().GetProperty($"UndertakingPercent{undertakingIndex}");

            if (undertakingPrcProperty != null)
            {
                // decimal.Round with two places uses banker's rounding, so 12.345 is stored as
                // 12.34 and 12.355 as 12.36.
                decimal distributionPrct = decimal.Round(contractUndertaking.DistributionPrct, 2);
                undertakingPrcProperty.SetValue(distRelease, distributionPrct);
            }

            var undertakingValueProperty = distRelease.GetType().GetProperty($"UndertakingValue{undertakingIndex}");
           
            if (undertakingValueProperty == null) return;

            undertakingValueProperty.SetValue(distRelease, valueUndertaking);
        }

        /// <summary>
        /// Works out one undertaking's value for one base release type, stores it in the release's
        /// slot and adds it to Accumulated. The result is also returned through the ref parameter.
        /// If there is no matching distribution value, the method returns early and the ref value
        /// is left as the caller passed it.
        /// </summary>
        private void SetReleaseUndertakingValue(ContractLine contractLine, DistributionReleaseType baseRelease, DistributionCalculation distributionCalculation,
                                                DistributionCalculationRelease distributionCalculationRelease, List<DistributionReleaseType>  distributionBaseReleaseTypes,
                                                ContractUndertaking undertaking, int undertakingIndex, ref decimal undertakingValue)
        {
            var contractLineDistributionValue = contractLine.DistributionValues.FirstOrDefault(f => f.DistributionReleaseTypeId == baseRelease.Id && f.UndertakingId == undertaking.UndertakingId);
            
            if (contractLineDistributionValue == null)
            {
                // A missing link is an error only for system release types. Other release types
                // are silently skipped for this undertaking.
                if(baseRelease.System)
                    throw new Exception(LanguageExtension.i18n("O tipo de Lançamento [{0}] não está vinculado no contrato [{1}] para o empreendimento [{2}] para a geração da apuração da distribuição a investidores na referência [{3}]",
                                                 baseRelease.Name, contractLine.ContractId, undertaking.UndertakingId, $"{distributionCalculation.ReferenceDate.LastDayOfMonth():dd / MM / yyyy}"));
                return;
            }

            // The flag only ever moves from false to true, so a release is added to the IRRF base
            // if any of its undertakings' distribution values asks for it.
            if (!distributionCalculationRelease.AddToIrrfBase && contractLineDistributionValue.AddToIrrfBase)
            {
                distributionCalculationRelease.AddToIrrfBase = contractLineDistributionValue.AddToIrrfBase;
            }

            undertakingValue = GetUndertakingValue(baseRelease, contractLineDistributionValue, distributionCalculationRelease, distributionCalculation);

            // The release type's TypeEnum is read as a BaseReleaseTypeEnum here, while the lookup
            // below compares it with ReleaseTypeEnum.AccountingBase.
            switch ((BaseReleaseTypeEnum)baseRelease.TypeEnum)
            {
                case BaseReleaseTypeEnum.AccountingBase:
                    // Accounting-base releases always keep the full value, at a fixed 100.00
                    // percent.
                    distributionCalculationRelease.DistributionPercent = 100.00m;
                    FillDistibutionCalculateReleaseInUndertakingFields(distributionCalculationRelease, undertakingIndex, undertaking, undertakingValue);
                    distributionCalculationRelease.Accumulated += undertakingValue;
                    break;

                case BaseReleaseTypeEnum.CalculatedBase:

                    // For a calculated base, the value from GetUndertakingValue is discarded. The
                    // value is taken instead from the same slot index on the calculation release
                    // of the accounting-base type.
                    var releaseAccountingBase = distributionBaseReleaseTypes.FirstOrDefault(f => f.TypeEnum == ReleaseTypeEnum.AccountingBase);
                    var distReleaseByLResultNameEquals = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(f => f.DistributionReleaseTypeId == releaseAccountingBase?.Id);
                    undertakingValue = GetUndertakingCalculatedValue(distReleaseByLResultNameEquals, undertakingIndex);

                    var distributionPrct = GetDistributionPercentByCalculatedBase(contractLine, distributionCalculation, distributionCalculationRelease, distReleaseByLResultNameEquals, undertakingIndex, undertakingValue);
                    // The value is scaled by distributionPrct over NumeroCem. The percent is
                    // written to DistributionPercent only after the slot is filled, which
                    // overrides the value GetDistributionPercentByCalculatedBase set.
                    undertakingValue = distributionPrct * undertakingValue / NumeroCem;

                    FillDistibutionCalculateReleaseInUndertakingFields(distributionCalculationRelease, undertakingIndex, undertaking, undertakingValue);
                    
                    distributionCalculationRelease.Accumulated += undertakingValue;
                    distributionCalculationRelease.DistributionPercent = distributionPrct;
                    break;
                
                default:
                    
                    // A CalcPercent above zero scales the value by CalcPercent over NumeroCem.
                    // Zero or a negative CalcPercent leaves the value as it is.
                    undertakingValue = baseRelease.CalcPercent > 0 ? (baseRelease.CalcPercent / NumeroCem) * undertakingValue : undertakingValue;
                    distributionCalculationRelease.Accumulated += undertakingValue;

                    FillDistibutionCalculateReleaseInUndertakingFields(distributionCalculationRelease, undertakingIndex, undertaking, undertakingValue);
                    break;
            }
        }
        
        /// <summary>
        /// Chooses the distribution percent for a calculated base. Normally this is the contract
        /// line's percent rounded to two places. It becomes 100.00 when this undertaking's subtotal
        /// is negative and the contract line has no participation.
        /// </summary>
        private decimal GetDistributionPercentByCalculatedBase(ContractLine contractLine, DistributionCalculation distributionCalculation, DistributionCalculationRelease distributionCalculationRelease,
                                                               DistributionCalculationRelease releaseAccountingBase, int undertakingIndex, decimal undertakingValue)
        {
            // Child releases are those whose Bundler equals the accounting-base release's
            // ReleaseTypeOrder. If there is no accounting-base release, this compares with null.
            var distributionCalculationReleaseChildrens = distributionCalculation.DistributionCalculationsRelease.Where(x => x.Bundler == releaseAccountingBase?.ReleaseTypeOrder).ToList();

            distributionCalculationRelease.DistributionPercent = decimal.Round(contractLine.DistributionPercent, 2);

            // The subtotal starts from the accounting-base value of this undertaking. Each child
            // at the same slot index is added when its method is Add and subtracted otherwise.
            // Example: 1000 plus an Add child of 200 minus another child of 1500 gives -300.
            decimal undertakingSubTotalAccountingProfitOrLossValue = undertakingValue;
            distributionCalculationReleaseChildrens.ForEach(ch =>
            {
                decimal undertakingValueRelease = GetUndertakingCalculatedValue(ch, undertakingIndex);

                if (ch.CalcMethodEnum == ReleaseCalcMethodEnum.Add)
                {
                    undertakingSubTotalAccountingProfitOrLossValue += undertakingValueRelease;
                }
                else
                {
                    undertakingSubTotalAccountingProfitOrLossValue -= undertakingValueRelease;
                }
            });

            var distributionPrct = distributionCalculationRelease.DistributionPercent;
            // With the example's -300 and no participation, the result is 100.00. With
            // participation, the contract line percent, for example 30.00, is kept.
            if (undertakingSubTotalAccountingProfitOrLossValue < 0 && !contractLine.HasParticipation)
            {
                distributionPrct = 100.00m;
            }

            return distributionPrct;
        }

        /// <summary>
        /// Reads UndertakingValue{n} through reflection and returns zero when the release type has
        /// no property for that index.
        /// </summary>
        private decimal GetUndertakingCalculatedValue(DistributionCalculationRelease distRelease, int undertakingIndex)
        {
            decimal undertakingValue = new decimal();
            var undertakingValueProperty = distRelease.GetType().GetProperty($"UndertakingValue{undertakingIndex}");
            if (undertakingValueProperty != null)
            {
                undertakingValue = (decimal)undertakingValueProperty.GetValue(distRelease);
            }
            return undertakingValue;
        }

        /// <summary>
        /// Finds the raw value for one contract-line distribution value. A spreadsheet base always
        /// takes the event-line sum. Otherwise the release type's value origin decides the source.
        /// </summary>
        private decimal GetUndertakingValue(DistributionReleaseType baseRelease, ContractLineDistributionValues.ContractLineDistributionValue contractLineDistributionValue, DistributionCalculationRelease distributionCalculationRelease, DistributionCalculation distributionCalculation)
        {
            decimal undertakingValue = new decimal();

            if (contractLineDistributionValue.SpreadsheetBase)
            {
                undertakingValue = GetDistributionEventValue(baseRelease, contractLineDistributionValue, distributionCalculationRelease);
                return undertakingValue;
            }

            switch (baseRelease.ValueOriginEnum)
            {
                case ReleaseValueOriginEnum.Contract:
                    undertakingValue = contractLineDistributionValue.ReferenceValue;
                    break;
                
                case ReleaseValueOriginEnum.TitleOrLcm:
                    undertakingValue = GetDistributionEventValue(baseRelease, contractLineDistributionValue, distributionCalculationRelease);
                    break;

                case ReleaseValueOriginEnum.FinancialReport:
                    undertakingValue = GetDistriValueByFinancialReportBalance(contractLineDistributionValue, distributionCalculation.ReferenceDate);
                    break;

                // An account balance is used when an account is configured, and a financial report
                // otherwise. If both are blank or whitespace, the value stays zero.
                case ReleaseValueOriginEnum.AccountingAccountBalance:
                    
                    if (!string.IsNullOrEmpty(contractLineDistributionValue.AccountBalance?.Trim()))
                    {
                        undertakingValue = GetDistriValueByAccountBalance(distributionCalculation, contractLineDistributionValue);
                    }

                    else if (!string.IsNullOrEmpty(contractLineDistributionValue.FinancialReport?.Trim()))
                    {
                        undertakingValue = GetDistriValueByFinancialReportBalance(contractLineDistributionValue, distributionCalculation.ReferenceDate);
                    }

                    break;

                case ReleaseValueOriginEnum.Calculated:
                    undertakingValue = GetDistriValueByCalculationType(distributionCalculation, contractLineDistributionValue);
                    break;
                
                // The Manual and CalculatedBase origins give zero here. SetReleaseUndertakingValue
                // replaces the value only when the release type's base type is CalculatedBase.
                case ReleaseValueOriginEnum.CalculatedBase:
                    undertakingValue = 0;
                    break;

                case ReleaseValueOriginEnum.Manual:
                    undertakingValue = 0;
                    break;

                default:
                    undertakingValue = contractLineDistributionValue.ReferenceValue;
                    break;
            }
            return undertakingValue;
        }

        /// <summary>
        /// Runs the financial-report balance procedure over the whole month of the reference date
        /// and converts the first column of the first row to decimal. If there are no rows, the
        /// result is zero.
        /// </summary>
        private decimal GetDistriValueByFinancialReportBalance(ContractLineDistributionValues.ContractLineDistributionValue contractLineDistributionValue, DateTime referenceDate)
        {
            var spGetDistributionFinancialReportBalance = new GetDistributionFinancialReportBalance
            {
                ReportId = contractLineDistributionValue.FinancialReport,
                ReportCateg = contractLineDistributionValue.FinancialReportCategory,
                ContractId = contractLineDistributionValue.ContractId,
                ContractLineId = contractLineDistributionValue.ContractLineId,
                ContractLineDistribValueId = contractLineDistributionValue.Id,
                DataStar = referenceDate.FirstDayOfMonth(),
                DataEnd = referenceDate.LastDayOfMonth(),
            };

            spGetDistributionFinancialReportBalance.Execute();

            if (spGetDistributionFinancialReportBalance.Result.Rows.Count > 0)
            {
                object value = spGetDistributionFinancialReportBalance.Result.Rows[0][0];
                return value.To<decimal>();
            }

            return 0;
        }

        /// <summary>
        /// Runs the calculation type configured on the distribution value for the reference month,
        /// from the first hour of its first day to the last hour of its last day. It stores
        /// BaseValue and Total on the result and returns Total.
        /// </summary>
        private decimal GetDistriValueByCalculationType(DistributionCalculation distributionCalculation, ContractLineDistributionValues.ContractLineDistributionValue contractLineDistributionValue)
        {
            try
            {
                var queryColumn = new CalculationTypeQueryColumn
                {
                    ContractId = contractLineDistributionValue.ContractId,
                    ContractLineId = contractLineDistributionValue.ContractLineId,
                    InitialReferenceDate = distributionCalculation.ReferenceDate.FirstDayOfMonth().FirstHour(),
                    FinalReferenceDate = distributionCalculation.ReferenceDate.LastDayOfMonth().LastHour(),
                };

                var calculationType = DBContractOne.GetByKey<CalculationType>(contractLineDistributionValue.CalculationTypeId);
                
                var result = _calculationTypeService.ExecuteQuery( queryColumn, calculationType);

                var queryResult = result.Table;

                // An empty or null result table is an error, not zero, unlike the balance
                // procedures.
                if (queryResult.IsNullOrDbNull() || queryResult.Rows.Count <= 0)
                {
                    var message = LanguageExtension.i18n("Erro ao executar a consulta para o tipo de cálculo [{0}]-[{1}]. Nenhum resultado foi retornado.", calculationType.ID, calculationType.Description);
                    throw new Exception(message);
                }

                var dataRow = queryResult.Rows[0];

                result.BaseValue = dataRow[CalculationTypeQueryColumn.QueryResultColumns.BaseValue].To<decimal>();
                result.Total = dataRow[CalculationTypeQueryColumn.QueryResultColumns.Total].To<decimal>();

                return result.Total;
            }

            catch (Exception ex)
            {
                // Every failure, including the no-result error above, is rethrown with the release
                // type, contract and reference date added, and the first message is kept as the
                // first placeholder.
                var releaseType = DBContractOne.GetByKey<DistributionReleaseType>(contractLineDistributionValue.DistributionReleaseTypeId);
                throw new Exception(LanguageExtension.i18n("Erro [{0}] ao buscar os dados para o Tipo de Lançamento [{1} - {2}], contrato [{3}], ao gerar a distribuição na referência [{4}].",
                    ex.Message, releaseType.Id, releaseType.Name, contractLineDistributionValue.ContractId, $"{distributionCalculation.ReferenceDate:dd/MM/yyyy}"));
            }
        }

        /// <summary>
        /// Same pattern as the financial-report lookup, but keyed by account. It returns the first
        /// cell of the procedure's result as decimal, or zero when no rows are returned.
        /// </summary>
        private decimal GetDistriValueByAccountBalance(DistributionCalculation distributionCalculation, ContractLineDistributionValues.ContractLineDistributionValue contractLineDistributionValue)
        {
            var spGetDistributionAccountBalance = new GetDistributionAccountBalance
            {
                Account = contractLineDistributionValue.AccountBalance,
                ContractId = contractLineDistributionValue.ContractId,
                ContractLineId = contractLineDistributionValue.ContractLineId,
                ContractLineDistribValueId = contractLineDistributionValue.Id,
                DataStar = distributionCalculation.ReferenceDate.FirstDayOfMonth(),
                DataEnd = distributionCalculation.ReferenceDate.LastDayOfMonth(),
            };

            spGetDistributionAccountBalance.Execute();

            if (spGetDistributionAccountBalance.Result.Rows.Count > 0)
            {
                object value = spGetDistributionAccountBalance.Result.Rows[0][0];
                return value.To<decimal>();
            }

            return 0;
        }

        private decimal GetDistributionEventValue(DistributionReleaseType baseRelease, ContractLineDistributionValues.ContractLineDistributionValue contractLineDistributionValue, DistributionCalculationRelease distributionCalculationRelease)
        {
            // Event lines come from the preloaded _distributionEventsLines, filtered by contract
            // line, release type and undertaking. A null collection counts as empty.
            var distEventLines = (_distributionEventsLines?.Where(x => x.ContractLineId == contractLineDistributionValue.ContractLineId && x.DistributionReleaseTypeId == baseRelease.Id && x.UndertakingId == contractLineDistributionValue.UndertakingId) ?? new List<DistributionEventLine>()).ToList();

            if (!distEventLines.Any()) return 0;

            // Each matching line is also recorded as a calculation event on the release. As this
            // runs per undertaking, one release collects the events of all its undertakings.
            distEventLines.ForEach(e =>
            {
                distributionCalculationRelease.DistributionCalculationsEvent.Add(new DistributionCalculationEvent
                {
                    DistributionEventLineId = e.Id,
                    ReferenceDate = e.ReferenceDate,
                    LineValue = e.LineValue,
                });
            });

            // Example: lines of 50 and 75 add two events and return 125.
            return distEventLines.Sum(x => x.LineValue);
        }

        /// <summary>
        /// Drops every contract that already has a non-canceled calculation for the reference
        /// month's last day. The ref list is replaced by a new filtered list, not changed in place.
        /// </summary>
        private void RemoveContractInDistributionIfNeed(ref List<Contract> contracts, IDistributionCalculationParam parameters)
        {
            var distributionCalculationFilters = new DistributionCalculationFilters
            {
                ContractIds = parameters.ContractIds,
                RefDateStart = parameters.ReferenceDate.LastDayOfMonth(),
                RefDateEnd = parameters.ReferenceDate.LastDayOfMonth().LastHour(),
            };

            var distributionCalculations = GetDistributionCalculationsBy(distributionCalculationFilters);

            var contractsInDistribution = distributionCalculations.Where(x => x.StatusEnum != DistributionCalculationStatusEnum.Canceled).Select(x => x.ContractId).ToList();

            contracts = contracts.Where(x => !contractsInDistribution.Contains(x.Id)).ToList();
        }

        /// <summary>
        /// Checks are made in this order: contracts, then date, then user. The first failure
        /// throws.
        /// </summary>
        private static void ValidationParameters(IDistributionCalculationParam parameters)
        {
            if (!parameters.ContractIds.Any())
            {
                throw new Exception(LanguageExtension.i18n("Nenhum contrato foi informado para este processo."));
            }

            // DateTime.MinValue is treated as meaning no reference date was given.
            if (parameters.ReferenceDate == DateTime.MinValue)
            {
                throw new Exception(LanguageExtension.i18n("A data de referência não foi informada para este processo."));
            }

            if (string.IsNullOrEmpty(parameters.UserName))
            {
                throw new Exception(LanguageExtension.i18n("Nenhum usuário foi especificado para este processo."));
            }
        }

        /// <summary>
        /// Loads every undertaking whose id is linked to the contract, using one IN query.
        /// </summary>
        private List<Undertaking> GetUndertakings(Contract contract)
        {
            var undertakingIds = contract.Undertakings.Select(x => x.UndertakingId).ToList();

            var undertaking = DBContractOne.CreateObject<Undertaking>();
            var query = new TableQuery(undertaking);
            query.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id], eCondition.In, undertakingIds));

            var undertakings = undertaking.FillCollection<Undertaking>(query);

            return undertakings;
        }

        /// <summary>
        /// Builds a computed Int32 column named ExistErrorHist as a correlated subquery. tableAlias
        /// must be the alias given to the distribution calculation table in the outer query.
        /// </summary>
        private TableAdapterField ExistHistField(string tableAlias)
        {
            // This expression yields 1 when the history of the row's calculation holds an error.
            var innerSelect = SqlFormat.FormatQuery($"(SELECT CASE WHEN COUNT(*) > 0 THEN 1 ELSE 0 END FROM [{DistributionCalculationHist.Definition.TableName}] WHERE [{DistributionCalculationHist.FieldsName.DistributionCalculationId}] = [{tableAlias}].[{DistributionCalculation.FieldsName.Id}] AND [{DistributionCalculationHist.FieldsName.Type}] = {(int)DistributionCalculationHistTypeEnum.Error})");
            // The SQL text is passed as the field's value and marked as an expression rather than
            // a column.
            return new TableAdapterField("ExistErrorHist", "ExistErrorHist", DbType.Int32) { FieldType = eFieldType.Expression, Value = innerSelect };
        }
        #endregion
    }
}
