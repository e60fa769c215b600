/*
 * Recalculates a batch of distribution calculations by splitting each release's per-undertaking
 * value across units by weight, then across unit owners, then across owners' beneficiaries,
 * rounding each share to two decimals. Calculations in Open or Calculated status are processed one
 * reference date at a time, and every other one is only listed in the returned message. For each
 * calculation, the service loads the undertakings, products, owners and business partners. It
 * deletes each release's old unit and beneficiary rows, builds new ones, and then rolls the tax
 * and net totals up to units, undertakings and the calculation before calling Update. Any missing
 * product, owner or beneficiary throws and stops the whole batch, but calculations already updated
 * stay updated.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Settings.ClassificationsProductTypes;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        /// <summary>
        /// Returns an empty string when every calculation had an allowed status; otherwise it
        /// returns a localized message listing the rejected Ids. The optional callback receives
        /// total, current position and a status text.
        /// </summary>
        public string CalculateDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null)
        {
            // Only these two statuses may be calculated, so a calculation that was already
            // Calculated can be run again and is overwritten.
            List<DistributionCalculationStatusEnum> calculatioStatusByCalculate = new List<DistributionCalculationStatusEnum>()
            {
                DistributionCalculationStatusEnum.Open,
                DistributionCalculationStatusEnum.Calculated,
            };

            List<DistributionCalculation> calculate = distributionCalculations.Where(x => calculatioStatusByCalculate.Contains(x.StatusEnum)).ToList();
            // Calculations outside the allowed statuses are never touched; they are only reported
            // in the returned message.
            List<DistributionCalculation> validations = distributionCalculations.Where(x => !calculatioStatusByCalculate.Contains(x.StatusEnum)).ToList();
            // Grouping by ReferenceDate makes the progress counter and total restart for each
            // date, so the callback reports progress within one date's group, not across the whole
            // batch.
            List<IGrouping<DateTime, DistributionCalculation>> distCalcsByReferenceDate = calculate.GroupBy(x => x.ReferenceDate).ToList();

            distCalcsByReferenceDate.ForEach(group =>
            {
                List<DistributionCalculation> distributionCalculationsByDate = group.ToList();
                int total = distributionCalculationsByDate.Count;
                int progresso = 0;

                distributionCalculationsByDate.ForEach(dist =>
                {
                    progresso++;
                    barraProgresso?.Invoke(
                        total, 
                        progresso, 
                        "Aguarde enquanto a apuração do contrato [{0} - {1}] na referência [{2}] está sendo calculada.".i18n(dist.ContractId, dist.CardName, $"{dist.ReferenceDate:dd/MM/yyyy}")
                    );

                    // Product types of the calculation's classification limit which undertaking
                    // products take part in the split.
                    List<ClassificationProductType> classificationProductTypes = _classificationProductTypeService.GetByClassification(dist.ClassificationId);

                    // FillLines loads the child collections. Only the first release's undertakings
                    // are used to find products, even though every release is recalculated below.
                    dist.FillLines();
                    DistributionCalculationRelease distCalcRelease = dist.DistributionCalculationsRelease.FirstOrDefault();
                    distCalcRelease?.FillLines();
                    List<Undertaking> undertakings = GetUndertakingsWithBusenessPlace(dist);
                    List<DistributionCalculationUndertaking> distributionCalculationUndertakings = distCalcRelease?.DistributionCalculationsUndertaking;
                    List<UndertakingProduct> undertakingProducts = GetUndertakingProductByDistribution(distributionCalculationUndertakings, classificationProductTypes);

                    // An empty product list stops the whole batch with an exception, not just this
                    // calculation.
                    if (!undertakingProducts.Any())
                    {
                        throw new Exception("Não foram encontrados produtos para algumas unidades do(s) empreendimento(s), o que impossibilitou o cálculo da distribuição.".i18n());
                    };

                    // Both joined strings feed only the error message below; the undertaking Id
                    // list repeats one Id per product.
                    string undertakingProductsStr = string.Join(",", undertakingProducts.Select(x => x.Code));
                    string undertakingsIdStr = string.Join(",", undertakingProducts.Select(x => x.UndertakingId));

                    // Owners are resolved for the calculation's ReferenceDate, so the same units
                    // can give different owners for different dates.
                    List<UndertakingPeriodAndOwner> undertakingPeriodAndOwners = GetUndertakingProductsOwners(undertakingProducts, dist.ReferenceDate);

                    if (!undertakingPeriodAndOwners.Any())
                    {
                        throw new Exception("Não foram encontrados Período/Proprietário/Beneficiário para algumas unidades [{0}] do(s) empreendimento(s) [{1}], o que impossibilitou o cálculo da distribuição.".i18n(undertakingProductsStr, undertakingsIdStr));
                    }

                    List<UndertakingProductBeneficiary> productsBeneficiary = GetUndertakingProductsBeneficiary(undertakingPeriodAndOwners);
                    // Beneficiary card codes are made distinct by grouping before partners are
                    // fetched, so each partner is requested once.
                    List<BusenessPartner> busenessPartners = _businessPartnerService.GetByCodes(_companyDb, eCardType.cBusinessPartner, productsBeneficiary.GroupBy(x => x.CardCode).Select(x => x.Key).ToList());
                    // Each release is rebuilt from scratch: existing units and their beneficiaries
                    // are marked Delete and removed before new rows are created.
                    dist.DistributionCalculationsRelease.ForEach(release =>
                    {
                        release.FillLines();
                        release.DistributionCalculationsUnit.ForEach(d =>
                        {
                            d.FillLines();
                            d.DistributionCalculationsBeneficiary.ForEach(b =>
                            {
                                b.StateRecord = eState.Delete;
                                b.Remove();
                            });

                            d.StateRecord = eState.Delete;

                            d.Remove();
                        });

                        // The counter is incremented before use, so the first undertaking reads
                        // property UndertakingValue1, the second UndertakingValue2, and so on,
                        // following the collection's order.
                        int index = 0;
                        release.DistributionCalculationsUndertaking.ForEach(undertk =>
                        {
                            index++;

                            // Only products of this undertaking share its value; an undertaking
                            // with none throws.
                            List<UndertakingProduct> undertkPs = undertakingProducts.Where(x => x.UndertakingId == undertk.UndertakingId).ToList();

                            if (!undertkPs.Any())
                            {
                                throw new Exception("Erro: O Empreendimento [{0} - {1}] está sem unidades disponíveis para o rateio da distribuição [{2}] aos investidores!".i18n(undertk.UndertakingId, undertk.UndertakingName, dist.Id));
                            }

                            // A missing undertaking or one without a business place marked
                            // UseInAccounting falls back to new default objects, so the BPL fields
                            // get default values.
                            Undertaking undertk2 = undertakings.FirstOrDefault(x => x.Id == undertk.UndertakingId) ?? new Undertaking();
                            Undertakings.UndertakingBusinessPlace undertakingBusinessPlace = undertk2.BusinessPlaces.FirstOrDefault(b => b.UseInAccounting) ?? new Undertakings.UndertakingBusinessPlace();

                            // If every weight is zero, totalWeight is zero and the decimal
                            // division below throws DivideByZeroException.
                            decimal totalWeight = undertkPs.Sum(x => x.Weight);

                            decimal undertakingValue = 0.00M;

                            // The value is read by reflection; when the release type has no
                            // property for this index, the undertaking value stays 0.00.
                            var property = release.GetType().GetProperty($"UndertakingValue{index}");

                            if (property != null)
                            {
                                undertakingValue = (decimal)property.GetValue(release);
                            }

                            // weightValue is the value per unit of weight, kept unrounded; only
                            // each unit's share is rounded.
                            decimal weightValue = undertakingValue / totalWeight;
                            decimal unitTotalValue = 0.00M;

                            undertkPs.ForEach(prod =>
                            {
                                // Example: a value of 100.00 over three units of weight 1 gives
                                // 33.3333… per weight, so each unit gets 33.33, and the units add
                                // up to 99.99.
                                decimal UnitValue = decimal.Round(weightValue * prod.Weight, 2);
                                DistributionCalculationUnit obj = Factory.DBContractOne.CreateObject<DistributionCalculationUnit>();
                                obj.DistributionCalculationReleaseId = release.Id;
                                obj.DistributionReleaseTypeId = release.DistributionReleaseTypeId;
                                obj.ReleaseTypeDescription = release.ReleaseTypeDescription;
                                obj.UndertakingId = undertk.UndertakingId;
                                obj.UndertakingName = undertk.UndertakingName;
                                obj.CalculationWeight = prod.Weight;
                                obj.WeightValue = weightValue;
                                obj.AddToIrrfBase = undertk.AddToIrrfBase;
                                obj.UndertakingProductId = prod.Id;
                                obj.UndertakingProductCode = prod.Code;
                                obj.DistributionValue = UnitValue;
                                obj.UserChange = Connection.Instance.ConnectionParameter.UserName;
                                obj.DateChange = DateTime.Now;
                                obj.UndertakingBplId = undertakingBusinessPlace.BPLId;
                                obj.UndertakingBplName = $"{undertakingBusinessPlace.BPLId} - {undertakingBusinessPlace.BPLName}";
                                release.DistributionCalculationsUnit.Add(obj);
                                unitTotalValue += UnitValue;
                            });

                            // The rounding difference (0.01 in the example) goes to the first unit
                            // of this undertaking in the release, making it 33.34, so the units
                            // always add up exactly to undertakingValue.
                            decimal unitRemainingValue = undertakingValue - unitTotalValue;

                            if (Math.Abs(unitRemainingValue) > 0)
                            {
                                DistributionCalculationUnit? firstUnitMatch = release.DistributionCalculationsUnit.FirstOrDefault(x => x.UndertakingId == undertk.UndertakingId);

                                if (firstUnitMatch is not null)
                                {
                                    firstUnitMatch.DistributionValue += unitRemainingValue;
                                }
                            }

                            // For ShootDown releases, the whole undertaking value becomes its
                            // deduction. NetValue is set here and computed again below once
                            // TaxValue is summed from the units.
                            if (release.CalcMethodEnum == ReleaseCalcMethodEnum.ShootDown)
                            {
                                undertk.DeductionValue = undertakingValue;
                                undertk.NetValue = undertk.DistributionValue - (undertk.DeductionValue + undertk.TaxValue);
                                undertk.UserChange = Connection.Instance.ConnectionParameter.UserName;
                            }
                        });

                        // This second pass runs over every unit of the release, after all
                        // undertakings have produced theirs, and splits each unit's value among
                        // its owners.
                        release.DistributionCalculationsUnit.ForEach(unit =>
                        {
                            // Owners are matched by product Id; a unit without an owner throws.
                            List<UndertakingPeriodAndOwner> ownersUnit = undertakingPeriodAndOwners.Where(x => x.ProductId == unit.UndertakingProductId).ToList();

                            if (!ownersUnit.Any())
                            {
                                throw new Exception("Não foi encontrado proprietário para a Unidade [{0}], impossibilitando o cálculo da distribuição Nº [{1}].".i18n(unit.UndertakingProductCode, dist.Id));
                            }

                            decimal totalOwnerUnitValue = 0.00M;

                            ownersUnit.ForEach(ow =>
                            {
                                List<UndertakingProductBeneficiary> benefsProd = productsBeneficiary.Where(x => x.UndertakingUnitOwnerId == ow.OwnerId).ToList();
                                // The owner's share is the unit value times OwnerPercentPart
                                // divided by NumeroCem, rounded to two decimals. Example: 33.34 at
                                // 50 gives 16.67.
                                decimal valueSharedWithOwner = Math.Round((unit.DistributionValue * ow.OwnerPercentPart) / NumeroCem, 2);
                                totalOwnerUnitValue += valueSharedWithOwner;
                                decimal totalBeneficiaryUnitValue = 0.00M;

                                if (!benefsProd.Any())
                                {
                                    throw new Exception("Não foi encontrado beneficiário para o proprietário [{0} - {1}] da Unidade [{2}] do empreendimento [{3} - {4}], impossibilitando o cálculo da distribuição Nº [{5}].".i18n(ow.OwnerCardCode, ow.OwnerCardName, unit.UndertakingProductCode, ow.UndertakingId, ow.UndertakingName, dist.Id));
                                }

                                benefsProd.ForEach(benef =>
                                {
                                    BusenessPartner businessPartnerBenef = busenessPartners.FirstOrDefault(x => x.CardCode == benef.CardCode);
                                    // decimal rounding here defaults to round-half-to-even.
                                    // Example: 16.67 split 50/50 gives 8.335 for each beneficiary,
                                    // which rounds to 8.34, so the pair totals 16.68.
                                    decimal benefValue = Math.Round((valueSharedWithOwner * (benef.PercentageParticipationRent)) / NumeroCem, 2);
                                    totalBeneficiaryUnitValue += benefValue;

                                    DistributionCalculationBeneficiary distCalcBenef = Factory.DBContractOne.CreateObject<DistributionCalculationBeneficiary>();
                                    distCalcBenef.DistributionReleaseTypeId = unit.DistributionReleaseTypeId;
                                    distCalcBenef.PropertyId = ow.OwnerId;
                                    distCalcBenef.PropertyCode = ow.OwnerCardCode;
                                    distCalcBenef.PropertyName = ow.OwnerCardName;
                                    distCalcBenef.BenefIsPhysicalPerson = businessPartnerBenef?.IsPhysicalPerson ?? false;
                                    distCalcBenef.BenefIsInternationalPerson = businessPartnerBenef?.IsInternationalPerson ?? false;
                                    distCalcBenef.PropertyPercent = ow.OwnerPercentPart;
                                    distCalcBenef.PropertyValue = valueSharedWithOwner;
                                    distCalcBenef.AddToIrrfBase = unit.AddToIrrfBase;
                                    distCalcBenef.BeneficiaryId = benef.Id;
                                    distCalcBenef.BeneficiaryCode = benef.CardCode;
                                    distCalcBenef.BeneficiaryName = benef.CardName;
                                    distCalcBenef.BeneficiaryPercent = benef.PercentageParticipationRent;
                                    distCalcBenef.BeneficiaryValue = benefValue;
                                    distCalcBenef.UndertakingBplId = unit.UndertakingBplId;
                                    distCalcBenef.UndertakingBplName = unit.UndertakingBplName;
                                    distCalcBenef.UserChange = Connection.Instance.ConnectionParameter.UserName;
                                    distCalcBenef.DateChange = DateTime.Now;
                                    unit.DistributionCalculationsBeneficiary.Add(distCalcBenef);
                                });

                                // The beneficiaries' rounding difference for this owner (−0.01 in
                                // the example) is added to one matching beneficiary row, so the
                                // owner's beneficiaries add up to valueSharedWithOwner.
                                decimal benefRemainingValue = valueSharedWithOwner - totalBeneficiaryUnitValue;

                                if (Math.Abs(benefRemainingValue) > 0)
                                {
                                    // The match needs both the owner Id and the row's
                                    // DistributionCalculationUnitId equal to this unit's Id; when
                                    // no row matches, the difference is not applied.
                                    DistributionCalculationBeneficiary firstBenefBenefMatch = unit.DistributionCalculationsBeneficiary.FirstOrDefault(x => x.PropertyId == ow.OwnerId && x.DistributionCalculationUnitId == unit.Id);
                                    if (firstBenefBenefMatch is not null) firstBenefBenefMatch.BeneficiaryValue += benefRemainingValue;
                                }
                            });

                            // The owners' rounding difference is added to PropertyValue of the
                            // unit's first beneficiary row, whichever owner that row belongs to;
                            // BeneficiaryValue is unchanged.
                            decimal totalOwnerRemainingValue = unit.DistributionValue - totalOwnerUnitValue;

                            if (Math.Abs(totalOwnerRemainingValue) > 0)
                            {
                                DistributionCalculationBeneficiary firstRemainingBenefMatch = unit.DistributionCalculationsBeneficiary.FirstOrDefault();
                                if (firstRemainingBenefMatch is not null) firstRemainingBenefMatch.PropertyValue += totalOwnerRemainingValue;
                            }

                            // IrrfAmount and DeductionsValue are set on the beneficiary rows
                            // outside this method; here they are only summed to give the unit's
                            // tax and net values.
                            decimal unitTaxValue = unit.DistributionCalculationsBeneficiary.Sum(x => x.IrrfAmount); // Soma IRRF
                            decimal unitDeductionsValue = unit.DistributionCalculationsBeneficiary.Sum(x => x.DeductionsValue);
                            unit.DistributionTaxAmount = unitTaxValue;
                            unit.DistributionNetValue = unit.DistributionValue - (unitTaxValue + unitDeductionsValue);
                            unit.UserChange = Connection.Instance.ConnectionParameter.UserName;
                            unit.DateChange = DateTime.Now;
                        });

                        // Undertaking totals are computed only after all units have their tax, so
                        // TaxValue is the sum of this release's units for that undertaking, and
                        // NetValue uses the DeductionValue set above for ShootDown releases.
                        release.DistributionCalculationsUndertaking.ForEach(undertaking =>
                        {
                            List<DistributionCalculationUnit> distUnits = release.DistributionCalculationsUnit.Where(x => x.UndertakingId == undertaking.UndertakingId && x.DistributionCalculationReleaseId == undertaking.DistributionCalculationReleaseId).ToList();
                            undertaking.TaxValue = distUnits.Sum(x => x.DistributionTaxAmount); // Soma IRRF Unidade
                            undertaking.NetValue = undertaking.DistributionValue - (undertaking.DeductionValue + undertaking.TaxValue);
                            undertaking.UserChange = Connection.Instance.ConnectionParameter.UserName;
                            undertaking.DateChange = DateTime.Now;
                            undertaking.StateRecord = eState.Change;
                            undertaking.Update();
                        });

                        // The release is saved after its undertakings, and the calculation is
                        // saved after all its releases.
                        release.UserChange = Connection.Instance.ConnectionParameter.UserName;
                        release.DateChange = DateTime.Now;
                        release.StateRecord = eState.Change;
                        release.Update();
                    });

                    // Calculation totals are recomputed from the updated releases before the
                    // status is set to Calculated and saved.
                    UpdateTotalDistributionCalculationValues(dist);
                    dist.StatusEnum = DistributionCalculationStatusEnum.Calculated;
                    dist.StateRecord = eState.Change;
                    dist.Update();
                });
            });

            // The message is built only after all allowed calculations have finished; if any of
            // them throws, the method never returns it.
            string msg = string.Empty;

            if (validations.Any())
            {
                msg = "Cálculo não permitido para as apurações Nº(s) [{0}], devido a status não permitido(s) para cálculo!".i18n(string.Join(",", validations.Select(x => x.Id).ToList()));
            }

            return msg;
        }

        /// <summary>
        /// Loads the undertakings linked to the calculation's contract, each with its business
        /// places filled, so the BPL fields of the new units can be set.
        /// </summary>
        private List<Undertaking> GetUndertakingsWithBusenessPlace(DistributionCalculation dist)
        {
            // Busca a localização de negócios dos empreendimentos
            List<int> contractIds = new List<int>();
            contractIds.Add(dist.ContractId);
            // A contract that is not found is replaced by an empty Contract, so the lookups below
            // run on a default object rather than on null.
            Contract? contract = GetContractByIds(contractIds).FirstOrDefault() ?? new Contract();
            contract.FillContractUndertakings();
            List<Undertaking> undertakings = GetUndertakings(contract);
            undertakings.ForEach(uk => uk.FillBusinessPlace());
            return undertakings;
        }
    }
}
