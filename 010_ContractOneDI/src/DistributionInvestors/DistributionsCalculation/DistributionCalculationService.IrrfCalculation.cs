/*
 * Calculates withholding income tax (IRRF) for distribution calculations and writes the results
 * back to the tax base table, the calculation beneficiaries and the calculations.
 * CalculateIrrfOfDistributionCalculations first rebuilds a filter from the selection or from the
 * start reference date and re-queries the calculations. It then groups them by classification and
 * calculation group. For each group it reads per-beneficiary base rows from
 * DistributionCalculationBaseValueOfIrrfService.GetListBy, groups them by root CNPJ and
 * beneficiary code, computes the tax, and prorates it across beneficiaries. Problems that only
 * affect one group are collected into the returned message, while missing classifications or tax
 * determinations throw.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.DistributionInvestors.TaxCodeDeterminations;
using Obberel.DI;
using Obberel.Framework;
using Newtonsoft.Json;
using SapHanaServiceLayerClient.Hana.Login;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using Obberel.DI.B1.BusinessPlaces;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// Serviço de distribuições.
    /// </summary>
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        /// <summary>
        /// Calcula o IRRF de distribuições
        /// </summary>
        /// <param name="distributionCalculations">Lista de apurações a serem calculadas</param>
        /// <param name="filtros">Filtros realizados tela</param>
        /// <param name="barraProgresso">Delegate para atualizar a barra de progresso passando os parâmetros: tamanho do array, posição atual e mensagem.</param>
        /// <returns>Mensagem de alerta/erro. Vazia caso nenhum erro tenha ocorrido.</returns>
        /// <exception cref="Exception">Caso ocorra algum erro crítico em tela, deve sair uma exceção.</exception>
        public string CalculateIrrfOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, IDistributionCalculationFilters filtros, Action<int, int, string> barraProgresso = null)
        {
            // Collects one line per skipped group; stays empty when every group is processed.
            var mensagem = string.Empty;

            // The start date is only required when nothing is selected, so the else branch below
            // can convert RefDateStart without it being null.
            if (!distributionCalculations.Any() && (filtros.RefDateStart == null))
                throw new Exception("Informe a referência inicial para o cálculo do IRRF.".i18n());

            //Guarda as distibuições iniciais para'pegar qual distribuição
            //quais não podem ser recalculadas. A lista pode mudar se realizar nova consulta
            //quando a algum período informado.
            var distributionInitialSelections = distributionCalculations.ToList();

            ///Caso exista as distribuições selecionadas, ignora a data de referência inicial e final
            ///pega a última data e realiza uma consulta com a data na data inicial e final para
            ///o cálculo.
            if (distributionCalculations.Any())
            {
                // Only the latest ReferenceDate among the selected calculations is used. If the
                // selection spans two months, only calculations of the later date are
                // recalculated.
                var distributionCalculationsMaxDate = distributionCalculations.OrderByDescending(x => x.ReferenceDate).FirstOrDefault();
                // Distinct classification ids of the selection, so the re-query stays within the
                // selected classifications.
                var cassificationsIrrfCalculation = distributionCalculations.Select(x => x.ClassificationId).GroupBy(x => x).Select(x => x.Key).ToList();

                // Start and end are the same date. The re-query can therefore return calculations
                // that were not selected but share that date and classification.
                filtros = new DistributionCalculationFilters
                {
                    RefDateStart = distributionCalculationsMaxDate?.ReferenceDate,
                    RefDateEnd = distributionCalculationsMaxDate?.ReferenceDate,
                    ClassificationIds = cassificationsIrrfCalculation
                };

                // From here on distributionCalculations is the re-queried list, not the caller's
                // selection.
                distributionCalculations = GetDistributionCalculationsBy(filtros);
            }
            else
            {
                // Any RefDateEnd and classification filter of the caller are dropped. For example,
                // a start date on the 10th of a month becomes the last day of that month for both
                // start and end.
                filtros = new DistributionCalculationFilters
                {
                    //Caso não tenha nenhuma apuração selecionada, utiliza o último dia do mês
                    //movendo o [filtros.RefDateStart] até o último dia do mês para não afetar
                    //o campo na tabela da base de cálculo do IRRF.
                    RefDateStart = filtros.RefDateStart.To<DateTime>().LastDayOfMonth(),
                    RefDateEnd = filtros.RefDateStart.To<DateTime>().LastDayOfMonth()
                };

                // With no selection, every calculation of that month-end date is loaded, whatever
                // its classification.
                distributionCalculations = GetDistributionCalculationsBy(filtros);
            }

            // Distinct classification ids of the re-queried calculations, which may differ from
            // the selected ones in the else branch.
            var classificationId = distributionCalculations.Select(x => x.ClassificationId).GroupBy(x => x).Select(x => x.Key).ToList();
            // Loads the classification records whose settings drive grouping, base reduction and
            // the tax code.
            var classifications = GetClassifications(classificationId);

            // Tax determinations are loaded once for the new filter's start date and reused for
            // every group.
            var taxCodeDeterminations = GetTaxCodeDeterminations(classifications, Obberel.Framework.ConvertExtentions.To<DateTime>(filtros.RefDateStart));

            //Itera as classificações para obter o parâmetro de cálculo utilizando
            //a configuração de classificação.
            classifications.ForEach(classific =>
            {
                //Aqui é definido o agrupamento de cálculo por classificação. Caso tenha opção
                //AllowIndividualizedIrrfcalculation, cada apuração forma um agrupamento
                //e é calculada de forma individual. Caso contrário, todas as apurações
                //da classificação formam um único agrupamento.
                var groupByCalculationDistributionBaseStatus = distributionCalculations.Where(x => x.ClassificationId == classific.Id)
                        .GroupBy(x => new { Value = classific.AllowIndividualizedIrrfcalculation ? x.Id : 0 })
                        .ToList();

                //Iteração dos grupos de distribuições para cálculo de IRRF.
                groupByCalculationDistributionBaseStatus.ForEach(grupoDistribuicao =>
                {
                    // Only calculations in these statuses are eligible. A group that already has
                    // CalculatedIrrf can be recalculated.
                    var statusByCalculate = new List<DistributionCalculationStatusEnum>
                            {
                                DistributionCalculationStatusEnum.Calculated,
                                DistributionCalculationStatusEnum.CalculatedIrrf
                            };

                    // Calculations in statuses outside both lists are in neither list and are
                    // ignored by the group.
                    var statusNotForCalculate = new List<DistributionCalculationStatusEnum>
                            {
                                DistributionCalculationStatusEnum.Open
                            };


                    //Separa os itens de distribuição em Calculadas e Não Calculadas.
                    //Calculadas: podem ser calculado novamente o IRRF.
                    //Não Calculadas: são de distribuições em aberto, logo essas não são elegiveis
                    //para o cálculo do IRRF, recalculada ou não.
                    var distributionCalculated = grupoDistribuicao.Where(x => statusByCalculate.Contains(x.StatusEnum)).ToList();
                    // Open calculations are never recalculated and can block their group.
                    var distributionNotCalculated = grupoDistribuicao.Where(x => statusNotForCalculate.Contains(x.StatusEnum)).ToList();

                    #region Verificação de Status

                    //Verifica se existe alguma distribuição no agrupamento de cálculo com o status
                    //não permitido, caso exista registra a mensagem. Logo, o cálculo não prossegue
                    //para nenhuma distribuição do agrupador.
                    if (distributionNotCalculated.Any() && !classific.AllowIndividualizedIrrfcalculation)
                    {
                        // Status descriptions are grouped, so each status appears once in the
                        // message.
                        var statuses = string.Join(",", distributionNotCalculated.GroupBy(x => x.StatusEnum)
                                                                                     .Select(x => x.Key.GetEnumDescription()));

                        // Lists every blocking calculation id together with the classification id
                        // and name.
                        var message = "As apurações de código [{0}] da classificação [{1} - {2}] estão com status [{3}], não permitidos para o cálculo de IRRF."
                                .i18n(string.Join(",", distributionNotCalculated.Select(x => x.Id)), classific.Id, classific.Name, statuses);

                        // Messages are separated by "\n" here but by Environment.NewLine in the
                        // other branch.
                        mensagem += string.IsNullOrEmpty(mensagem) ? message : "\n" + message;

                        // The return exits only this group's lambda; the other groups and
                        // classifications still run.
                        return;
                    }

                    #endregion;
                    #region Não existe distribuição para calcular

                    else if (!distributionCalculated.Any())
                    {
                        //Pega as id's de distribuições não calculadas. A mensagem só é registrada
                        //caso alguma delas esteja entre as apurações selecionadas inicialmente.
                        var distributionsNotForCalcIds = distributionNotCalculated.Select(x => x.Id).ToList();

                        // The message is only recorded when one of the Open calculations was in
                        // the original selection. With no selection this always returns silently.
                        if (distributionInitialSelections.Count(x => distributionsNotForCalcIds.Contains(x.Id)) <= 0)
                        {
                            return;
                        }

                        // With individualized calculation a group holds one calculation, so an
                        // Open one reaches this branch instead of the branch above.
                        var codesNotCalc = string.Join(",", distributionsNotForCalcIds);
                        // Describes the disallowed statuses from the statusNotForCalculate list.
                        var statusNotCalcMsg = string.Join(",", statusNotForCalculate.Select(x => x.GetEnumDescription()).ToList());

                        // Either message form describes the Open calculations of this group, not
                        // all skipped ones.
                        mensagem += string.IsNullOrEmpty(mensagem) ? "Apuração [{0}] não calculada devido ao status [{1}] não permitido.".i18n(codesNotCalc, statusNotCalcMsg) :
                                                                     "{0}Apuração [{1}] não calculada devido ao status [{2}] não permitido.".i18n(Environment.NewLine, codesNotCalc, statusNotCalcMsg);

                        // Skips the group without touching any beneficiary or calculation.
                        return;
                    }

                    #endregion

                    // Only eligible calculations feed the tax base; Open ones in an individualized
                    // setup never reach here.
                    var distributionCalcuatedIds = distributionCalculated.Select(x => x.Id).ToList();

                    //Busca a base de cálculo do IRRF de todas as apurações selecionadas.
                    var distributionCalcBaseValueOfIrrfService = new DistributionCalculationBaseValueOfIrrfService(_companyDb);
                    // Returns one row per beneficiary of each shared distribution base release of
                    // these calculations.
                    var basesValuesOfIrrf = distributionCalcBaseValueOfIrrfService.GetListBy(distributionCalcuatedIds);

                    //Agrupamento ´por Cnpj Raiz e Código do Beneficiário em todas as distribuições
                    var distributionsCalculatedGroupByCnpjRootBeneficiaryCode = basesValuesOfIrrf
                                                                                .GroupBy(x => new
                                                                                {
                                                                                    RootCnpj = x.RootCnpj.PadLeft(10, '0').Substring(0, 10),
                                                                                    x.BeneficiaryCode
                                                                                }).ToList();


                    // Loads the beneficiary records once for all rows; each CNPJ group then picks
                    // its own from this list.
                    var calculationBeneficiaries = GetDistributionCalculationBeneficiaryBy(basesValuesOfIrrf.Select(x => x.CalculationBeneficiaryId).ToList());

                    // Progress is counted per CNPJ/beneficiary group and restarts for each
                    // calculation group.
                    var countProgress = distributionsCalculatedGroupByCnpjRootBeneficiaryCode.Count;
                    // Position passed to the progress delegate; it starts at 1 for the first
                    // group.
                    var iterability = 0;

                    foreach (var parrameters in distributionsCalculatedGroupByCnpjRootBeneficiaryCode)
                    {
                        iterability++;
                        // The delegate receives the total count, the current position and a
                        // message.
                        barraProgresso?.Invoke(countProgress, iterability, "Aguarde... Calculando o IRRF para o Beneficiário [{0}] no CNPJ Base [{1}]."
                                                            .i18n(parrameters.Key.BeneficiaryCode, parrameters.Key.RootCnpj));

                        // The beneficiary flags of the first row decide the branch for the whole
                        // CNPJ/beneficiary group.
                        var basesValuesOfGroup = parrameters.ToList();
                        // FirstOrDefault is null only for an empty group; the branches below check
                        // it before use.
                        var firstBaseValue = basesValuesOfGroup.FirstOrDefault();

                        //Busca os reais beneficiários do grupo
                        var calculationBeneficiariesOfGroup = calculationBeneficiaries.Where(b => basesValuesOfGroup.Select(x => x.CalculationBeneficiaryId).ToList().Contains(b.Id))
                                                                .ToList();

                        //Busca os recordset da origem de lucros
                        var distributionIrrfOrigin = calculationBeneficiariesOfGroup.Where(x => x.IrrfOrigin > 0)
                                                                                    .GroupBy(x => x.IrrfOrigin)
                                                                                    .Select(g => g.Key).
                                                                                    ToList();

                        // Runs before any new base row is added, so a recalculation does not leave
                        // the old base rows linked.
                        RemoveDistributionCalculationIrrfBaseIfNeed(distributionIrrfOrigin);

                        // These stay zero when the beneficiary is a legal entity, so its
                        // beneficiaries end with no IRRF.
                        var baseValue = 0.00M;
                        var irrfValue = 0.00M;
                        var taxRate = 0.00M;
                        // Stays 0 when no base row is written, which later leaves IrrfOrigin at 0.
                        var distributionCalculationIrrfBaseId = 0;
                        // Stays zero for the international branch, which never sets it.
                        var baseReductionValue = 0.00M;

                        // This branch is for domestic physical persons.
                        if (firstBaseValue != null && firstBaseValue.BenefIsPhysicalPerson && !firstBaseValue.BenefIsInternationalPerson)
                        {
                            // The group's classification must be among those loaded above,
                            // otherwise the whole run throws.
                            var classification = classifications.FirstOrDefault(x => x.Id == firstBaseValue.ClassificationId);

                            // Throws instead of skipping the group, ending the whole calculation.
                            if (classification == null)
                            {
                                // Throws instead of skipping the group, ending the whole
                                // calculation.
                                throw new Exception("Não foi encontrada a classificação de código [{0}]".i18n(firstBaseValue.ClassificationId));
                            }

                            // Keeps only determinations for the classification's tax code,
                            // compared case-insensitively.
                            var taxCodeDeterminationFilteredByGroup = taxCodeDeterminations.Where(x => x.WTCode.ToUpper() == classification.DistributionTaxWtCode.ToUpper()).ToList();

                            // Throws instead of skipping the group, ending the whole calculation.
                            if (!taxCodeDeterminationFilteredByGroup.Any())
                            {
                                // The exception ends the whole call, not just this group.
                                throw new Exception("Não foi encontrada a determinação de imposto para a classificação [{0} - {1}] e o Código de Imposto [{2}].".i18n(classification.Id, classification.Name, classification.DistributionTaxWtCode));
                            }

                            // Only rows with a positive value count. For example, rows of 1000 +
                            // 50 accruals - 0 exempt and 500 + 0 - 100 exempt give a base of 1450.
                            baseValue = basesValuesOfGroup.Where(x => x.BeneficiaryValue > 0).Sum(b => (b.BeneficiaryValue + b.AccrualsValues) - b.IrrfExemptAmount);

                            // Redução da base do cálculo do IRRF
                            if (classification.BaseReductionLimitValue >= baseValue && classification.BaseReductionValue > 0)
                            {   // A redução só acontece se o limite de redução for maior que o valor da base (que ainda não foi reduzido)
                                // Valor para redução será o menor dos dois valores para evitar que a base fique negativa [if ? :]
                                baseReductionValue = classification.BaseReductionValue < baseValue ? classification.BaseReductionValue : baseValue;
                                // For example, with a limit of 2000, a reduction of 300 and a base
                                // of 1450, the base becomes 1150. With a base of 200 the reduction
                                // is capped at 200 and the base becomes 0.
                                baseValue -= baseReductionValue;
                            }
                            // Redução da base do cálculo do IRRF

                            //Caso a base não seja negativa realiza o cálculo
                            if (baseValue >= 0)
                            {
                                // Picks the determination that applies to this base value. With
                                // none, no base row is written and the IRRF stays zero.
                                var taxCodeDeterminationForGroupCalculation = _taxCodeDeterminationService.FilterByValue(taxCodeDeterminationFilteredByGroup, baseValue);

                                if (taxCodeDeterminationForGroupCalculation != null)
                                {
                                    //Valor do IRRF é arredondado para 2 casas decimais.
                                    irrfValue = decimal.Round(baseValue * taxCodeDeterminationForGroupCalculation.Rate / NumeroCem, 2);

                                    // Keeps the gross tax so the deduction actually applied can be
                                    // recorded below.
                                    var originalDeduction = irrfValue;

                                    // For example, a gross tax of 172.50 with Deduct 100 leaves
                                    // 72.50. A gross tax of 80 leaves 0, never a negative value.
                                    var redutor = irrfValue > taxCodeDeterminationForGroupCalculation.Deduct ? irrfValue - taxCodeDeterminationForGroupCalculation.Deduct : 0.00M;

                                    irrfValue = redutor;

                                    // The amount returned is subtracted from the net tax. It is
                                    // called with today's date and the same base value for two
                                    // arguments.
                                    var diferenca = CalculoRedutorAdicional(DateTime.Now.Date, baseValue, baseValue, redutor);

                                    // The net tax after this subtraction is what beneficiaries
                                    // share below.
                                    irrfValue -= diferenca;

                                    //Após realizar a soma agrupada, insere e obtém o id
                                    //da linha na tabela.
                                    var distributionCalculationIrrfBase = Factory.DBContractOne.CreateObject<DistributionCalculationIrrfBase>();

                                    // The rate is kept outside the block so every beneficiary of
                                    // the group records it.
                                    taxRate = taxCodeDeterminationForGroupCalculation.Rate;

                                    distributionCalculationIrrfBase.CnpjRoot = parrameters.Key.RootCnpj;
                                    // The date comes from the first row; the group can contain
                                    // rows of several calculations.
                                    distributionCalculationIrrfBase.ReferenceDate = firstBaseValue.ReferenceDate;
                                    distributionCalculationIrrfBase.IrrfRate = taxRate;
                                    // Income includes rows with zero or negative values, unlike
                                    // the base sum above.
                                    distributionCalculationIrrfBase.IncomeValue = basesValuesOfGroup.Sum(b => b.BeneficiaryValue);
                                    distributionCalculationIrrfBase.ReserveFundValue = basesValuesOfGroup.Sum(b => b.ReserveFundValue); ;
                                    distributionCalculationIrrfBase.IrrfBaseValue = baseValue;
                                    // For example, with a gross tax of 172.50 and Deduct 100 this
                                    // records 100; with a gross tax of 80 it records 80.
                                    distributionCalculationIrrfBase.IrrfDeductions = originalDeduction < taxCodeDeterminationForGroupCalculation.Deduct
                                                                ? originalDeduction : taxCodeDeterminationForGroupCalculation.Deduct;

                                    // The amount is net plus applied deduction, so the additional
                                    // reduction subtracted above is not added back.
                                    distributionCalculationIrrfBase.IrrfAmount = irrfValue + distributionCalculationIrrfBase.IrrfDeductions;

                                    distributionCalculationIrrfBase.IrrfNetValue = irrfValue;
                                    // The base reduction is reported as exempt along with the
                                    // rows' own exempt amounts.
                                    distributionCalculationIrrfBase.IrrfExemptAmount = basesValuesOfGroup.Sum(b => b.IrrfExemptAmount) + baseReductionValue;

                                    distributionCalculationIrrfBase.UserChange = Connection.Instance.ConnectionParameter.UserName;
                                    distributionCalculationIrrfBase.DateChange = DateTime.Now;

                                    // The id is read after Add, once the row has its generated
                                    // number.
                                    distributionCalculationIrrfBase.Add();

                                    //Obtém a auto numeração do id da base de IRRF.
                                    distributionCalculationIrrfBaseId = distributionCalculationIrrfBase.Id;
                                }
                            }
                        }
                        else if (firstBaseValue != null && firstBaseValue.IsInternationalPhysicalPerson())
                        {
                            // The international path fills the tax, rate and base id through ref
                            // parameters and returns the base value used for proration.
                            baseValue = this.CalculateIrrfForInternetionalPerson(parrameters, basesValuesOfGroup, firstBaseValue, ref irrfValue, ref taxRate, ref distributionCalculationIrrfBaseId);
                        }

                        // Sums the tax assigned to beneficiaries so the rounding difference can be
                        // fixed afterwards.
                        var irrfTotalForBeneficiary = 0.00M;

                        // Every beneficiary is reset first, so values from an earlier run are
                        // fully overwritten.
                        calculationBeneficiariesOfGroup.ForEach(b =>
                        {
                            // Reset to 0 here and set again at the end only for positive values.
                            b.IrrfOrigin = 0;
                            b.IrrfBaseValue = 0.00M;
                            b.IrrfAmount = 0.00M;
                            b.NetValue = 0.00M;
                            b.AccrualsValues = 0.00M;
                            b.IrrfExemptAmount = 0.00M;
                            b.ReserveFundValue = 0.00M;
                            b.FixedMinimumRent = 0.00M;

                            var totalLucroLiquido = 0.00M;
                            // Uses b1 because b is the beneficiary. Only the first base row for
                            // this beneficiary is used.
                            var baseTotal = basesValuesOfGroup.FirstOrDefault(b1 => b1.CalculationBeneficiaryId == b.Id);
                            var valueIrrfDistribution = 0.00M;
                            var valorRedBase = 0.00M;

                            // A beneficiary without a base row keeps zero tax and base and only
                            // gets the rent and totals below.
                            if (baseTotal != null)
                            {
                                if (firstBaseValue != null && firstBaseValue.IsInternationalPhysicalPerson() && baseValue > 0)
                                {
                                    // For international persons the tax is 15 percent of value
                                    // plus accruals, rounded to 2 decimals, instead of a share of
                                    // the group's tax.
                                    totalLucroLiquido = baseTotal.BeneficiaryValue + baseTotal.AccrualsValues;
                                    // Only applied when the group has tax and this beneficiary has
                                    // a positive value.
                                    if (irrfValue > 0 && b.BeneficiaryValue > 0) valueIrrfDistribution = decimal.Round((totalLucroLiquido * 15M) / 100M, 2);
                                }
                                else if (firstBaseValue != null && firstBaseValue.IsNonInternationalPhysicalPerson() && baseValue > 0)
                                {
                                    // For domestic persons the share is value plus accruals minus
                                    // exempt. For legal entities it stays 0, so the percentage
                                    // below is 0.
                                    totalLucroLiquido = (baseTotal.BeneficiaryValue + baseTotal.AccrualsValues) - baseTotal.IrrfExemptAmount;
                                }
                                
                                // The reduction is added back because the base was already
                                // reduced. For example, 1000 / (1150 + 300) gives 0.689655.
                                var percentage = baseValue > 0 ? decimal.Round(totalLucroLiquido / (baseValue + baseReductionValue), 6) : 0;

                                // International persons keep the amount from above and get no
                                // share of the reduction.
                                if (firstBaseValue == null || !firstBaseValue.BenefIsInternationalPerson)
                                {
                                    // Skips beneficiaries with no positive value, matching the
                                    // base sum that ignored them.
                                    if (irrfValue > 0 && b.BeneficiaryValue > 0)
                                        valueIrrfDistribution = decimal.Round(irrfValue * percentage, 2);

                                    // With the example share, a reduction of 300 gives 206.90, so
                                    // the beneficiary's base becomes 793.10.
                                    valorRedBase = decimal.Round(baseReductionValue * percentage, 2);
                                    totalLucroLiquido -= valorRedBase;
                                }
                            }
                            
                            // This amount may later absorb the rounding difference.
                            b.IrrfAmount = valueIrrfDistribution;

                            var valorFixoMinimoAluguel = baseTotal?.FixedMinimumRent ?? 0.00M;

                            // When the profit or loss value is negative, the rent is capped at the
                            // beneficiary's value. A zero or missing value leaves it uncapped.
                            if ((baseTotal?.AccountingProfitOrLossValue ?? 0.00M) < 0)
                            {
                                if (valorFixoMinimoAluguel > b.BeneficiaryValue)
                                    valorFixoMinimoAluguel = b.BeneficiaryValue;
                            }

                            b.FixedMinimumRent = valorFixoMinimoAluguel;

                            b.IrrfBaseValue = totalLucroLiquido;

                            // Deductions are summed over every row of the same beneficiary and
                            // unit.
                            b.DeductionsValue = basesValuesOfGroup.Where(x => x.BeneficiaryId == b.BeneficiaryId && x.DistributionCalculationUnitId == b.DistributionCalculationUnitId)
                                .Sum(x => x.DeductionsValue);

                            // Accruals are summed over the same rows; they were reset to zero
                            // above.
                            var accruals = basesValuesOfGroup.Where(x => x.BeneficiaryId == b.BeneficiaryId && x.DistributionCalculationUnitId == b.DistributionCalculationUnitId)
                                .Sum(x => x.AccrualsValues);

                            // International persons record no exempt amount. Others get their
                            // exempt amounts plus their share of the base reduction.
                            var exemptAmount = firstBaseValue != null && firstBaseValue.IsInternationalPhysicalPerson()
                                                ? 0.00M
                                                : basesValuesOfGroup.Where(x => x.BeneficiaryId == b.BeneficiaryId && x.DistributionCalculationUnitId == b.DistributionCalculationUnitId)
                                                    .Sum(x => x.IrrfExemptAmount) + valorRedBase;

                            // Replaces the exempt amount that was reset to zero above.
                            b.IrrfExemptAmount = exemptAmount;

                            // Must be set before NetValue, which adds AccrualsValues.
                            b.AccrualsValues = accruals;

                            // A beneficiary without a base row gets no reserve fund value.
                            b.ReserveFundValue = baseTotal?.ReserveFundValue ?? 0;

                            // For example, a value of 1000 with 50 accruals, 50 IRRF, 20
                            // deductions and 30 reserve fund gives 950.
                            b.NetValue = b.BeneficiaryValue + b.AccrualsValues - (((b.IrrfAmount + b.DeductionsValue)) + b.ReserveFundValue);

                            // Every beneficiary of the group gets the same rate, including zero
                            // when no tax was computed.
                            b.IrrfRate = taxRate;

                            // Non-physical, non-international beneficiaries have their base set to
                            // value + accruals - exempt even though no tax was computed for them.
                            if (!b.BenefIsPhysicalPerson && (firstBaseValue == null || !firstBaseValue.BenefIsInternationalPerson))
                            {
                                b.IrrfBaseValue = (baseTotal?.BeneficiaryValue ?? 0) + (baseTotal?.AccrualsValues ?? 0) - (baseTotal?.IrrfExemptAmount ?? 0);
                            }

                            // The total is compared with the group tax after the loop.
                            irrfTotalForBeneficiary += valueIrrfDistribution;
                        });

                        // Rounding each share can leave cents unassigned. For example, 100.00
                        // split three ways gives 33.33 each and a difference of 0.01.
                        var difRounded = irrfValue - irrfTotalForBeneficiary;

                        if (Math.Abs(difRounded) > 0)
                        {
                            // The whole difference goes to the largest IRRF amount. The sort is
                            // stable, so ties keep their original order.
                            calculationBeneficiariesOfGroup = calculationBeneficiariesOfGroup.OrderByDescending(x => x.IrrfAmount).ToList();
                            var firstBeneficiary = calculationBeneficiariesOfGroup.FirstOrDefault();
                            if (firstBeneficiary != null)
                            {
                                firstBeneficiary.IrrfAmount += difRounded;
                                // The net value moves by the same amount so value minus tax stays
                                // consistent.
                                firstBeneficiary.NetValue -= difRounded;
                            }
                        }

                        calculationBeneficiariesOfGroup.ForEach(b =>
                        {
                            if (b.BeneficiaryValue > 0)
                            {
                                // Links paying beneficiaries to the new base row. This is the id
                                // that the next run collects as the previous origin.
                                b.IrrfOrigin = distributionCalculationIrrfBaseId;
                            }

                            // Marks the record as changed before Update persists it.
                            b.StateRecord = eState.ChangedState;
                            // Each beneficiary is saved one at a time.
                            b.Update();
                        });
                    } //foreach das distribuições calculadas agrupadas por Cnpj Raiz e Código de Beneficiário

                    //Itera para alterar o status.
                    distributionCalculated.ForEach(dist =>
                    {
                        // Runs before the status change, so totals reflect the beneficiaries
                        // updated above.
                        UpdateTotalDistributionCalculationValues(dist);

                        // Every eligible calculation of the group is marked, even when no base row
                        // was written.
                        dist.StatusEnum = DistributionCalculationStatusEnum.CalculatedIrrf;
                        dist.StateRecord = eState.ChangedState;
                        dist.CalculationUser = Connection.Instance.ConnectionParameter.UserName;
                        dist.CalculationDate = DateTime.Now;

                        // Each calculation is saved one at a time.
                        dist.Update();

                    });
                }); // foreach do Grupo da BaseStatusDistribuição
            });
            // Empty when no group was skipped with a reported message.
            return mensagem;
        }
    }
    /// <summary>
    /// Builds the withholding tax base rows of the given calculations: one row per beneficiary of
    /// the shared distribution base release (the beneficiaries that are paid), with the reserve
    /// fund and deduction amounts of the releases grouped under that base or under the base after
    /// the reserve fund (Bundler equal to their order), and the fixed/minimum rent grouped under
    /// the last accounting profit or loss release, all of the same beneficiary.
    /// </summary>
    public class DistributionCalculationBaseValueOfIrrfService : IDistributionCalculationBaseValueOfIrrfService
    {
        /// <summary>
        /// Database name given to every table adapter this service creates.
        /// </summary>
        private readonly string _companyDb;

        public DistributionCalculationBaseValueOfIrrfService(string companyDb)
        {
            _companyDb = companyDb;
        }

        /// <summary>
        /// Loads all related tables in a few bulk queries and joins them in memory, instead of
        /// querying per calculation.
        /// </summary>
        public List<DistributionCalculationBaseValueOfIrrf> GetListBy(List<int> distributionCalculationIds)
        {
            var result = new List<DistributionCalculationBaseValueOfIrrf>();
            // Returns an empty list without touching the database.
            if (distributionCalculationIds == null || !distributionCalculationIds.Any())
                return result;

            // Each Load filters with an IN on the parent ids, so an empty parent list returns
            // nothing without a query.
            var calculations = Load<DistributionCalculation>(DistributionCalculation.FieldsName.Id, distributionCalculationIds);
            var releases = Load<DistributionCalculationRelease>(DistributionCalculationRelease.FieldsName.DistributionCalculationId, distributionCalculationIds);
            var units = Load<DistributionCalculationUnit>(DistributionCalculationUnit.FieldsName.DistributionCalculationReleaseId, releases.Select(x => x.Id).ToList());
            var beneficiaries = Load<DistributionCalculationBeneficiary>(DistributionCalculationBeneficiary.FieldsName.DistributionCalculationUnitId, units.Select(x => x.Id).ToList());
            // A null field loads every release type row.
            var releaseTypes = Load<DistributionReleaseType>(null, null);
            var contracts = Load<Contract>(Contract.FieldsName.Id, calculations.Select(x => x.ContractId).Distinct().ToList());
            // Every business place is loaded; the match to a contract is done in memory.
            var businessPlaces = new BusinessPlace(_companyDb).FillCollection<BusinessPlace>(new TableQuery(new BusinessPlace(_companyDb), false));

            List<DistributionCalculationBeneficiary> BeneficiariesOf(IEnumerable<DistributionCalculationRelease> rels, int beneficiaryId)
            {
                // Finds the units under any of the given releases, then the beneficiaries with
                // this BeneficiaryId in those units.
                var unitIds = units.Where(u => rels.Any(r => r.Id == u.DistributionCalculationReleaseId)).Select(u => u.Id).ToList();
                return beneficiaries.Where(b => b.BeneficiaryId == beneficiaryId && unitIds.Contains(b.DistributionCalculationUnitId)).ToList();
            }

            // Returns null for an unknown type id, so the ?. comparisons below treat such a
            // release as matching no type.
            DistributionReleaseType TypeOf(DistributionCalculationRelease release) => releaseTypes.FirstOrDefault(t => t.Id == release.DistributionReleaseTypeId);

            foreach (var calculation in calculations)
            {
                var releasesOfCalculation = releases.Where(r => r.DistributionCalculationId == calculation.Id).ToList();
                var contract = contracts.FirstOrDefault(c => c.Id == calculation.ContractId);
                // The root CNPJ is the TaxIdNum of the business place whose BPLId equals the
                // contract's CompanyId; with no match it is empty.
                var rootCnpj = businessPlaces.FirstOrDefault(b => b.BPLId == contract?.CompanyId)?.TaxIdNum ?? string.Empty;

                // The fixed and minimum rent belong to the last accounting profit or loss release.
                var lastProfitOrLossOrder = releasesOfCalculation.Where(r => TypeOf(r)?.TypeEnum == ReleaseTypeEnum.AccountingProfitOrLoss)
                    .Select(r => (int?)r.ReleaseTypeOrder).Max();

                // This is null when the calculation has no base-after-deduction release.
                var afterDeductionOrder = releasesOfCalculation.FirstOrDefault(r => r.DistributionReleaseTypeId == BaseReleaseTypeEnum.BaseAfterDeductionReserveFund.To<int>())?.ReleaseTypeOrder;

                // One pass per shared distribution base release; the other releases only feed the
                // amounts.
                foreach (var baseRelease in releasesOfCalculation.Where(r => r.DistributionReleaseTypeId == BaseReleaseTypeEnum.DistributionBaseShared.To<int>()))
                {
                    // Releases bundled under this base or under the base after reserve fund
                    // deduction.
                    var groupedReleases = releasesOfCalculation.Where(r => r.Bundler == baseRelease.ReleaseTypeOrder || r.Bundler == afterDeductionOrder).ToList();
                    var reserveFundReleases = groupedReleases.Where(r => TypeOf(r)?.SubTypeEnum == ReleaseSubTypeEnum.ReserveFund).ToList();
                    // The pattern `is { } t` drops releases of unknown type. Deductions are the
                    // non-reserve-fund releases with the ShootDown method.
                    var deductionReleases = groupedReleases.Where(r => TypeOf(r) is { } t && t.SubTypeEnum != ReleaseSubTypeEnum.ReserveFund && t.CalcMethodEnum == ReleaseCalcMethodEnum.ShootDown).ToList();
                    var rentReleases = releasesOfCalculation.Where(r => r.Bundler == lastProfitOrLossOrder
                        && TypeOf(r)?.TypeEnum is ReleaseTypeEnum.FixedRent or ReleaseTypeEnum.MinimumRent).ToList();
                    // Profit or loss releases are not filtered by Bundler, so all of them in the
                    // calculation count.
                    var profitOrLossReleases = releasesOfCalculation.Where(r => TypeOf(r)?.TypeEnum == ReleaseTypeEnum.AccountingProfitOrLoss).ToList();

                    // Rows come only from units and beneficiaries under the base release itself.
                    foreach (var unit in units.Where(u => u.DistributionCalculationReleaseId == baseRelease.Id))
                    {
                        foreach (var beneficiary in beneficiaries.Where(b => b.DistributionCalculationUnitId == unit.Id))
                        {
                            // Each amount is summed over all units of the matching releases for
                            // the same BeneficiaryId, not just the current unit.
                            result.Add(new DistributionCalculationBaseValueOfIrrf
                            {
                                DBName = _companyDb,
                                DistributionCalculationId = calculation.Id,
                                DistributionCalculationReleaseId = baseRelease.Id,
                                DistributionReleaseTypeId = baseRelease.DistributionReleaseTypeId,
                                ReferenceDate = calculation.ReferenceDate,
                                ContractId = calculation.ContractId,
                                ClassificationId = calculation.ClassificationId,
                                RootCnpj = rootCnpj,
                                ReleaseTypeDescription = baseRelease.ReleaseTypeDescription,
                                ReleaseTypeOrder = baseRelease.ReleaseTypeOrder,
                                CalculationBeneficiaryId = beneficiary.Id,
                                DistributionCalculationUnitId = beneficiary.DistributionCalculationUnitId,
                                BeneficiaryId = beneficiary.BeneficiaryId,
                                BeneficiaryCode = beneficiary.BeneficiaryCode,
                                BeneficiaryName = beneficiary.BeneficiaryName,
                                BenefIsPhysicalPerson = beneficiary.BenefIsPhysicalPerson,
                                BenefIsInternationalPerson = beneficiary.BenefIsInternationalPerson,
                                BeneficiaryValue = beneficiary.BeneficiaryValue,
                                AccrualsValues = beneficiary.AccrualsValues,
                                IrrfExemptAmount = beneficiary.IrrfExemptAmount,
                                ReserveFundValue = BeneficiariesOf(reserveFundReleases, beneficiary.BeneficiaryId).Sum(b => b.BeneficiaryValue),
                                DeductionsValue = BeneficiariesOf(deductionReleases, beneficiary.BeneficiaryId).Sum(b => b.BeneficiaryValue),
                                FixedMinimumRent = BeneficiariesOf(rentReleases, beneficiary.BeneficiaryId).Sum(b => b.BeneficiaryValue),
                                AccountingProfitOrLossValue = BeneficiariesOf(profitOrLossReleases, beneficiary.BeneficiaryId).Sum(b => b.BeneficiaryValue)
                            });
                        }
                    }
                }
            }

            // Returns an empty list when no shared base release or no beneficiary under one is
            // found.
            return result;
        }

        /// <summary>
        /// Reads the rows of T whose field is one of the values; with no field, every row.
        /// </summary>
        private List<T> Load<T>(string fieldName, List<int> values) where T : TableAdapter, new()
        {
            // A new adapter per call, bound to the service's database.
            var table = new T { DBName = _companyDb };
            // Without a Where clause the query returns every row of the table.
            var query = new TableQuery(table, false);
            if (fieldName != null)
            {
                // Returns early, so no IN clause with an empty list is ever built.
                if (!values.Any())
                    return new List<T>();
                // Restricts rows to those whose field value is in the given list.
                query.Where.Add(new QueryParam(table.Collumns[fieldName], eCondition.In, values));
            }
            // With a null fieldName the values list is never read.
            return table.FillCollection<T>(query);
        }
    }
}
