/*
 * Builds and totals the calculated distribution lines of a DistributionCalculation for each
 * undertaking of a contract. CalculateDistributionReleaseBaseTotal walks the system lines in
 * ReleaseTypeOrder, treating each one as the base of the next. For every undertaking it starts
 * from the prior base's share, adds or subtracts the child lines linked to that base through
 * Bundler, and writes the result into the undertaking fields and Accumulated. The two AddXxxIfNeed
 * methods copy a child line from one base to another, creating it if needed and advancing the
 * caller's shared order counter. UpdateReleaseAcumulatedValueIfNeed later rebuilds Accumulated
 * from the per-undertaking values.
 */
using ContractOne.Domain;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Undertakings;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    // Deve terminar assim "Service", ex: "DistributionCalculationService"
    /// <summary>
    /// Classe responsável por diversos métodos de auxilio para o cálculo de efetivação dos distribuidores, usado diretamente pela planilha de distribuição após fechar a planilha.
    /// </summary>
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        /// <summary>
        /// Esse método irá adicionar a rubrica filha se necessário, devido a calculatedBase>AccountingProfitOrLoss e AccountingProfitOrLoss>Rent
        /// </summary>
        /// <param name="rentChield"></param>
        /// <param name="baseRelease"></param>
        /// <param name="distributionCalculation"></param>
        /// <param name="distributionBaseReleaseTypes"></param>
        /// <param name="distributionCalculationReleaseBase"></param>
        /// <param name="undertakingIndex"></param>
        /// <param name="contractUndertaking"></param>
        /// <param name="order"></param>
        private void AddReleaseRentChildIfNeed(DistributionReleaseType rentChield, DistributionReleaseType baseRelease, DistributionCalculation distributionCalculation, List<DistributionReleaseType> distributionBaseReleaseTypes, DistributionCalculationRelease distributionCalculationReleaseBase, int undertakingIndex, ContractUndertaking contractUndertaking, ref int order)
        {
            // With no rent child type there is nothing to mirror, so the call is a no-op.
            if (rentChield == null)
            {
                return;
            }

            // Only an AccountingProfitOrLoss base receives the rent child; for any other base type
            // the method changes nothing, including order.
            if (baseRelease.TypeEnum == ReleaseTypeEnum.AccountingProfitOrLoss)
            {
                var accountingProfitOrLoss = distributionBaseReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.AccountingProfitOrLoss);
                var calculatedBaseType = distributionBaseReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.CalculatedBase);

                // A child belongs to a base when its Bundler equals the base line's
                // ReleaseTypeOrder. The rent child is looked up under both the
                // AccountingProfitOrLoss line and the CalculatedBase line.
                var realiseAccountingProfitOrLoss = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == accountingProfitOrLoss?.Id);
                var realiseFixedRent = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == rentChield.Id && x.Bundler == realiseAccountingProfitOrLoss?.ReleaseTypeOrder);

                var realiseBaseCalculated = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == calculatedBaseType?.Id);
                var realiseFixedRentByCalculatedBase = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == rentChield.Id && x.Bundler == realiseBaseCalculated?.ReleaseTypeOrder);

                // The values come from the rent child under CalculatedBase; if that child does not
                // exist, there is nothing to copy and no line is created.
                if (realiseFixedRentByCalculatedBase == null) { return; }
                // The target line is created once and then reused on later calls for other
                // undertakings, so its Accumulated keeps growing across undertakings instead of
                // being reset.
                if (realiseFixedRent == null)
                {
                    // The shared counter only moves when a line is really added, so the new line
                    // gets the next free ReleaseTypeOrder.
                    order++;
                    realiseFixedRent = Factory.DBContractOne.CreateObject<DistributionCalculationRelease>();
                    realiseFixedRent.DistributionReleaseTypeId = rentChield.Id;
                    realiseFixedRent.CalcMethodEnum = ReleaseCalcMethodEnum.Add;
                    realiseFixedRent.ReleaseTypeDescription = "(+) " + rentChield.Name;
                    realiseFixedRent.ReleaseTypeOrder = order;
                    // The new line is bundled under the base line passed in by the caller, not
                    // under the line looked up for AccountingProfitOrLoss.
                    realiseFixedRent.Bundler = distributionCalculationReleaseBase.ReleaseTypeOrder;
                    realiseFixedRent.UserChange = distributionCalculation.CalculationUser;
                    realiseFixedRent.DateChange = DateTime.Now;
                    distributionCalculation.DistributionCalculationsRelease.Add(realiseFixedRent);
                }
                // This undertaking's value from the CalculatedBase rent child is added to the
                // target's total and stored in the same undertaking fields. For example, 300 and
                // then 200 for undertakings 1 and 2 give an Accumulated of 500.
                var undertakingValueFixedRent = GetUndertakingCalculatedValue(realiseFixedRentByCalculatedBase, undertakingIndex);
                realiseFixedRent.Accumulated += undertakingValueFixedRent;
                // Armazenar calculo da participação e aba da contraparte.
                FillDistibutionCalculateReleaseInUndertakingFields(realiseFixedRent, undertakingIndex, contractUndertaking, undertakingValueFixedRent);
            }
        }

        /// <summary>
        /// Esse método irá adicionar a rubrica filha se necessário, devido a calculatedBase>AccountingLossFromPastPeriod
        /// </summary>
        /// <param name="accountingLossFromPastPeriod"></param>
        /// <param name="baseRelease"></param>
        /// <param name="distributionCalculation"></param>
        /// <param name="distributionBaseReleaseTypes"></param>
        /// <param name="distributionCalculationReleaseBase"></param>
        /// <param name="undertakingIndex"></param>
        /// <param name="contractUndertaking"></param>
        /// <param name="order"></param>
        private void AddAccountingLossPastPeriodChieldIfNeed(DistributionReleaseType accountingLossFromPastPeriod, DistributionReleaseType baseRelease, DistributionCalculation distributionCalculation, List<DistributionReleaseType> distributionBaseReleaseTypes, DistributionCalculationRelease distributionCalculationReleaseBase, int undertakingIndex, ContractUndertaking contractUndertaking, ref int order)
        {
            // Without the past-period loss type, no child is mirrored.
            if (accountingLossFromPastPeriod == null)
            {
                return;
            }
            // This runs only for a CalculatedBase base. Inside this branch order is advanced on
            // every call, even when the child already exists and nothing is created.
            if (baseRelease.TypeEnum == ReleaseTypeEnum.CalculatedBase)
            {
                var calculatedBaseType = distributionBaseReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.CalculatedBase);
                var accountingBaseType = distributionBaseReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.AccountingBase);
                order++;

                var realiseaccountingBase = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == accountingBaseType?.Id);
                // The source is the loss child bundled under the AccountingBase line. This is the
                // opposite direction to the rent method, whose source sits under CalculatedBase.
                var realiseFixedAccountingLossFromPastPeriod = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == accountingLossFromPastPeriod.Id && x.Bundler == realiseaccountingBase?.ReleaseTypeOrder);

                var realiseBaseCalculatedByLost = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == calculatedBaseType?.Id);
                var realiseAccountingLossFromPastPeriodByCalculatedBase = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == accountingLossFromPastPeriod.Id && x.Bundler == realiseBaseCalculatedByLost?.ReleaseTypeOrder);

                // The target is the loss child under CalculatedBase. It is created only when
                // missing, with the same calculation method as its type, so it adds or subtracts
                // as that type is set up to do.
                if (realiseAccountingLossFromPastPeriodByCalculatedBase == null)
                {
                    realiseAccountingLossFromPastPeriodByCalculatedBase = Factory.DBContractOne.CreateObject<DistributionCalculationRelease>();
                    realiseAccountingLossFromPastPeriodByCalculatedBase.DistributionReleaseTypeId = accountingLossFromPastPeriod.Id;
                    realiseAccountingLossFromPastPeriodByCalculatedBase.CalcMethodEnum = accountingLossFromPastPeriod.CalcMethodEnum;
                    string calcmethod = string.Empty;
                    // Only Add and ShootDown get a sign prefix. Any other method leaves calcmethod
                    // empty, so the description starts with a single space before the name.
                    switch (accountingLossFromPastPeriod.CalcMethodEnum)
                    {
                        case ReleaseCalcMethodEnum.Add:
                            calcmethod = "(+)";
                            break;
                        case ReleaseCalcMethodEnum.ShootDown:
                            calcmethod = "(-)";
                            break;
                    }
                    realiseAccountingLossFromPastPeriodByCalculatedBase.ReleaseTypeDescription = calcmethod + " " + accountingLossFromPastPeriod.Name;
                    realiseAccountingLossFromPastPeriodByCalculatedBase.ReleaseTypeOrder = order;
                    realiseAccountingLossFromPastPeriodByCalculatedBase.Bundler = distributionCalculationReleaseBase.ReleaseTypeOrder;
                    realiseAccountingLossFromPastPeriodByCalculatedBase.UserChange = distributionCalculation.CalculationUser;
                    realiseAccountingLossFromPastPeriodByCalculatedBase.DateChange = DateTime.Now;
                    distributionCalculation.DistributionCalculationsRelease.Add(realiseAccountingLossFromPastPeriodByCalculatedBase);
                }
                // This undertaking's value taken from the AccountingBase child is added to the
                // CalculatedBase child's total and stored in its undertaking fields.
                var undertakingValue = GetUndertakingCalculatedValue(realiseFixedAccountingLossFromPastPeriod, undertakingIndex);
                realiseAccountingLossFromPastPeriodByCalculatedBase.Accumulated += undertakingValue;
                FillDistibutionCalculateReleaseInUndertakingFields(realiseAccountingLossFromPastPeriodByCalculatedBase, undertakingIndex, contractUndertaking, undertakingValue);
            }
        }

        /// <summary>
        /// Método responsável por criar a rubrica de cálculo efetivo de acordo com a participação do investidor na planilha.
        /// </summary>
        /// <param name="distRelease"></param>
        /// <param name="undertakingActual"></param>
        /// <param name="contractUndertaking"></param>
        /// <param name="undertakingValue"></param>
        private void CreateDistributionCalculateReleaseUndertaking(DistributionCalculationRelease distRelease, Undertaking undertakingActual, ContractUndertaking contractUndertaking, decimal undertakingValue, ContractLineDistributionValue contractLineDistributionValue)
        {
            // One record per undertaking holds its percentage, its value and the base it was taken
            // from; nothing is persisted here, it is only attached to distRelease.
            DistributionCalculationUndertaking distUndertaking = Factory.DBContractOne.CreateObject<DistributionCalculationUndertaking>();
            distUndertaking.UndertakingId = undertakingActual.Id;
            distUndertaking.UndertakingName = undertakingActual.Name;
            distUndertaking.DistributionPercent = contractUndertaking.DistributionPrct;
            distUndertaking.DistributionValue = undertakingValue;
            // CalculationBase captures distRelease.Accumulated at call time, so the stored base
            // depends on how much of the total has already been summed when this is called.
            distUndertaking.CalculationBase = distRelease.Accumulated;
            distUndertaking.AddToIrrfBase = contractLineDistributionValue.AddToIrrfBase;
            distUndertaking.UserChange = Connection.Instance.ConnectionParameter.UserName;
            distUndertaking.DateChange = DateTime.Now;
            // IRRF inclusion is copied from the contract line value, so
            // contractLineDistributionValue must not be null.
            distRelease.DistributionCalculationsUndertaking.Add(distUndertaking);
        }

        /// <summary>
        /// Método responsável por calcular a releaseBaseTotal no cálculo efetivo de acordo com a participação
        /// </summary>
        /// <param name="distributionCalculation"></param>
        /// <param name="contract"></param>
        private void CalculateDistributionReleaseBaseTotal(DistributionCalculation distributionCalculation, Contract contract, List<Undertaking> undertakings, ContractLine contractLine)
        {
            // Callers may pass the undertakings they already hold; otherwise they are loaded from
            // the contract.
            if (undertakings == null)
            {
                undertakings = GetUndertakings(contract);
            }
            // Only lines whose type is flagged System take part in the chain. Every other line is
            // handled only as a child through Bundler.
            var releasesTypeSystem = Factory.DBContractOne.GetAll<DistributionReleaseType>().Where(x => x.System == true).ToList();

            // Ordering by ReleaseTypeOrder sets up the chain: each line is calculated from the
            // line just before it, so a wrong order value changes which base every later line
            // uses.
            var releasesXUndertakings = distributionCalculation.DistributionCalculationsRelease.Where(x => releasesTypeSystem.Select(t => t.Id).ToList().Contains(x.DistributionReleaseTypeId)).OrderBy(x => x.ReleaseTypeOrder).ToList();

            // Both MinimumRent and FixedRent count as rent children; their types are not limited
            // to system types.
            var rentTypes = new List<ReleaseTypeEnum> { ReleaseTypeEnum.MinimumRent, ReleaseTypeEnum.FixedRent };
            var rentReleaseType = Factory.DBContractOne.GetAll<DistributionReleaseType>().Where(x => rentTypes.Contains(x.TypeEnum)).ToList();

            var releaseAccountingProfitOrLoss = releasesTypeSystem.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.AccountingProfitOrLoss);
            var releaseFixedRent = rentReleaseType.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.FixedRent);
            var releaseSharedBase = releasesTypeSystem.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.DistributionBaseShared);
            // Without a BaseAfterDeductionReserveFund system type, an empty instance keeps the
            // later Id comparison free of null checks.
            var releaseBaseAfferReserveFound = releasesTypeSystem.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.BaseAfterDeductionReserveFund) ?? new DistributionReleaseType();
            DistributionCalculationRelease priorBaseRelease = null;
            // After each line is handled, it becomes priorBaseRelease for the next one. A line
            // whose type is not found returns before that assignment, so the previous base carries
            // over to the next line.
            releasesXUndertakings.ForEach(baseSystemRelease =>
            {
                var releaseType = releasesTypeSystem.FirstOrDefault(x => x.Id == baseSystemRelease.DistributionReleaseTypeId);
                if (releaseType == null)
                {
                    return;
                }
                bool isBaseAfferReserveFound = false;
                // AccountingBase and CalculatedBase are only taken as the base for what follows;
                // their own totals are not recalculated here.
                switch (releaseType.TypeEnum)
                {
                    //base contábil é a base inicial para o calculo da rubrica calculatedBase
                    case ReleaseTypeEnum.AccountingBase:
                        priorBaseRelease = baseSystemRelease;
                        break;
                    case ReleaseTypeEnum.CalculatedBase:
                        //base calculada de acordo com as formulas
                        priorBaseRelease = baseSystemRelease;
                        break;
                    default:
                        // When the previous line in the chain is the reserve-fund base, each child
                        // of it is later re-shared by percentage and saved per undertaking.
                        if (priorBaseRelease != null && priorBaseRelease.DistributionReleaseTypeId == releaseBaseAfferReserveFound.Id)
                        {
                            isBaseAfferReserveFound = true;
                        }
                        var undertakingIndex = 0;
                        // The total is rebuilt from scratch and then summed over the undertakings
                        // in the loop below.
                        baseSystemRelease.Accumulated = 0;
                        //loop por bundler
                        contract.Undertakings.ForEach(contractUndertaking =>
                        {
                            //encontra a undertaking vincula a line
                            var undertakingActual = undertakings.FirstOrDefault(x => x.Id == contractUndertaking.UndertakingId);

                            // Contract undertakings with no matching record are skipped before the
                            // index moves on. undertakingIndex therefore counts only matched
                            // undertakings, starting at 1.
                            if (undertakingActual == null)
                            {
                                return;
                            }
                            undertakingIndex++;
                            // The index still advances here, so a line with no earlier base leaves
                            // every undertaking unchanged while keeping the numbering in step.
                            if (priorBaseRelease == null)
                            {
                                return;
                            }
                            //calcula a undertakingValue de acordo com a base CalculatedBase
                            //e adiciona a rubrica nas propriedades das abas.
                            var undertakingValue = GetUndertakingCalculatedValue(priorBaseRelease, undertakingIndex);
                            //Recalcula a base para distribuir entre os Cotistas de acordo com a %
                            if (releaseSharedBase != null && baseSystemRelease.DistributionReleaseTypeId == releaseSharedBase.Id)
                            {
                                // For the shared distribution base, the undertaking's value is
                                // re-derived from the prior base's whole total instead of its own
                                // share.
                                decimal undertakingPrct = contractUndertaking.DistributionPrct;

                                decimal calculationBase = priorBaseRelease.Accumulated;
                                // For example, an Accumulated of 10,000 and a DistributionPrct of
                                // 25 give 250,000 divided by NumeroCem.
                                undertakingValue = (calculationBase * undertakingPrct) / NumeroCem;
                            }

                            // These are the children of the prior base, found by Bundler equal to
                            // its order; each of them adjusts the undertaking's value in the loop
                            // below.
                            var calculateBase = distributionCalculation.DistributionCalculationsRelease.Where(x => x.Bundler == priorBaseRelease.ReleaseTypeOrder).ToList();
                            // Rent children are checked separately because a negative profit or
                            // loss is handled differently when rent exists.
                            var calculateByRent = calculateBase.Where(x => rentReleaseType.Select(r => r.Id).ToList().Contains(x.DistributionReleaseTypeId)).ToList();

                            //validar caso base prior seja Base negativa
                            //e a release atual da planilha seja menor ou igual a zero
                            // Tornar null
                            if (calculateByRent.Count() > 0 && priorBaseRelease.DistributionReleaseTypeId == releaseAccountingProfitOrLoss?.Id)
                            {
                                // When the prior base is AccountingProfitOrLoss with rent
                                // children, a negative share is cut to 0. The exception is a
                                // contract line with participation while the current line has type
                                // id 5; then the negative value is kept.
                                if (undertakingValue < 0)
                                {
                                    // The type is compared by its raw id 5 here, not through a
                                    // looked-up DistributionReleaseType.
                                    bool validateReleaseAccountingProfitOrLoss = contractLine.HasParticipation && baseSystemRelease.DistributionReleaseTypeId == 5;

                                    if (!validateReleaseAccountingProfitOrLoss)
                                        undertakingValue = 0;
                                }
                            }
                            //Loop de calculo da releaseBaseTotal de acordo com as formulas
                            calculateBase.ForEach(f =>
                            {
                                //caso o resultado dele seja negativo na rubrica de
                                //AccountingProfitOrLoss limpa as anotações e não calcula a line
                                if (releaseType.TypeEnum == ReleaseTypeEnum.AccountingProfitOrLoss && undertakingValue < 0)
                                {
                                    // While computing AccountingProfitOrLoss with a negative
                                    // running value, the fixed rent child is skipped. Its "(-)"
                                    // marker is always stripped from the description, but the
                                    // change is saved only if the child is in its default state.
                                    if (f.DistributionReleaseTypeId == releaseFixedRent?.Id)
                                    {
                                        f.ReleaseTypeDescription = f.ReleaseTypeDescription.Replace("(-)", "");
                                        // The record is marked Changed just for the Update call
                                        // and then put back to the default state. Records already
                                        // in another state are not saved here.
                                        if (f.StateRecord != default(eState)) return;
                                        f.StateRecord = eState.Changed;
                                        f.Update();
                                        f.StateRecord = default(eState);
                                        return;
                                    }
                                }
                                // The child's own value for this undertaking is the default amount
                                // to apply.
                                var undertakingValueCalculated = GetUndertakingCalculatedValue(f, undertakingIndex);
                                //calculando base abatimento por fundo de reserva
                                if (isBaseAfferReserveFound)
                                {
                                    // Under the reserve-fund base, the child's value is instead
                                    // its whole Accumulated times the undertaking percentage over
                                    // NumeroCem.
                                    undertakingValueCalculated = (f.Accumulated * contractUndertaking.DistributionPrct) / NumeroCem;
                                    if (f.StateRecord == default(eState))
                                    {
                                        // An unchanged child is reloaded by key along with its
                                        // events and undertakings. The new undertaking fields are
                                        // written to that reloaded copy and saved, while f itself
                                        // is left as it was.
                                        var newF = Factory.DBContractOne.GetByKey<DistributionCalculationRelease>(f.Id);
                                        newF.FillDistributionCalculationsEvent();
                                        newF.FillDistributionCalculationsUndertaking();
                                        newF.StateRecord = eState.Changed;
                                        FillDistibutionCalculateReleaseInUndertakingFields(newF, undertakingIndex, contractUndertaking, undertakingValueCalculated);
                                        // Only the reloaded copy is updated. A child already
                                        // marked in another state gets its fields written directly
                                        // on f instead.
                                        newF.Update();
                                    }
                                    else
                                    {
                                        FillDistibutionCalculateReleaseInUndertakingFields(f, undertakingIndex, contractUndertaking, undertakingValueCalculated);
                                    }
                                }
                                // Add children raise the undertaking's value and ShootDown
                                // children lower it; children with any other method do not change
                                // it.
                                switch (f.CalcMethodEnum)
                                {
                                    case ReleaseCalcMethodEnum.Add:
                                        undertakingValue += undertakingValueCalculated;
                                        break;
                                    case ReleaseCalcMethodEnum.ShootDown:
                                        undertakingValue -= undertakingValueCalculated;
                                        break;
                                }
                            });
                        #region creating release for baseRelease
                        //rubrica abre onde o item é o CalculatedBase;
                        //Preenche as abas de acordo com a participação.
                        FillDistibutionCalculateReleaseInUndertakingFields(baseSystemRelease, undertakingIndex, contractUndertaking, undertakingValue);
                        // After all children are applied, the undertaking's result is stored on
                        // the line and added to its running total.
                        baseSystemRelease.Accumulated += undertakingValue;

                        // A line in its default state is saved once per undertaking, each time
                        // with the total as summed so far, and then returned to its default state.
                        if (baseSystemRelease.StateRecord == default(eState))
                        {
                            baseSystemRelease.StateRecord = eState.Changed;
                            baseSystemRelease.UserChange = Connection.Instance.ConnectionParameter.UserName;
                            baseSystemRelease.DateChange = DateTime.Now;
                            baseSystemRelease.Update();
                            baseSystemRelease.StateRecord = default(eState);
                        }
                        #endregion
                    });
                    break;
                }
                //seta a prior base como sendo a base que acabou de ser sendo calculada
                priorBaseRelease = baseSystemRelease;
            });
        }

        /// <summary>
        /// Método responsável por atualizar a informação de Aculumated e calcular os valores na planilha depois de alterações mais significativas.
        /// </summary>
        /// <param name="release"></param>
        /// <param name="contract"></param>
        private void UpdateReleaseAcumulatedValueIfNeed(DistributionCalculationRelease release, Contract contract)
        {
            // New lines are left unchanged; only existing ones are marked Changed and summed
            // again.
            if (release.StateRecord == eState.New)
            {
                return;
            }
            // Marking the line Changed here comes before the reset, so a line with an Accumulated
            // of 0 is still flagged.
            release.StateRecord = eState.Changed;
            //Zera os valores e calcula novamente todas as undertakings;
            release.Accumulated = 0;
            // Indexes run from 1 to the number of contract undertakings. For example, three
            // undertakings with values 100, 0 and 50 give an Accumulated of 150.
            for (int undertakingIndex = 1; undertakingIndex <= contract.Undertakings.Count; undertakingIndex++)
            {
                var undertakingValue = GetUndertakingCalculatedValue(release, undertakingIndex);
                release.Accumulated += undertakingValue;
            }
        }
    }
}
