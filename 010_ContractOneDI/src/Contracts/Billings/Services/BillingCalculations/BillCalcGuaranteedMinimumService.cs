/*
 * Works out the guaranteed-minimum share of an installment billing line and what is left to bill.
 * The installment total is consumed by the supplied guaranteed measurement items, taken in
 * GuaranteedSeq order. Each consumed amount is recorded on the line, and the uncovered remainder
 * becomes the line's DocTotal. Before that, a database lookup for the contract and period lists
 * the contract lines of minimum-value guaranteed type. Each of those lines must be matched by a
 * supplied item, or else, in the second overload, by a line allowed in the same run. If the check
 * fails, a notification is raised, the line is marked invalid and DocTotal is set to zero.
 * GetBillCalcGuaranteeds builds the query that supplies the guaranteed items.
 */
namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using ContractOne.Common.Localizations;
    using ContractOne.Common.Notifications;
    using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
    using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
    using ContractOne.DI.Contracts.Measurements;
    using ContractOne.DI.Factory;
    using ContractOne.DI.Measurements;

    using Obberel.DI;

    /// <summary>
    /// Implementa os modelos a serem usados pelo cálculo de medição
    /// </summary>
    public class BillCalcGuaranteedMinimumService : NotificationContext, IBillCalcGuaranteedMinimumService
    {
        #region Geral

        #region Propriedades

        public IReadOnlyCollection<Notification> NotificationsCtx { get => Notifications; }

        public bool HasCtxNotifications { get => HasNotifications; }

        #endregion Propriedades

        #region Métodos

        /// <summary>
        /// Overload in which the guaranteed items passed in are the only way to satisfy the check
        /// on unreleased contract lines.
        /// </summary>
        public void AddGuaranteedsMinimum(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteeds, GuaranteedFilters filters)
        {
            // Lines that fail this test return at once, keeping their GuaranteedsMinimum entries
            // and the notifications of the previous call.
            if (!line.IsInstallmentMinimumValue())
                return;

            ClearNotifications();

            // Emptied before validation so repeated calls don't pile up entries; on the invalid
            // path the line ends with no entries and only DocTotal changes.
            CleanGuaranteedsMinimum(line);

            if (IsValidGuaranteedsMinimum(guaranteeds, line, filters))
                AddBillCalcGuaranteeds(line, guaranteeds, filters);
            else
                line.DocTotal = decimal.Zero;
        }

        /// <summary>
        /// Like the other overload, but a contract line missing from guaranteeds can be covered by
        /// a matching line in linesToAllow. The item built from it is appended to the caller's
        /// guaranteeds list, so it also takes part in the consumption.
        /// </summary>
        public void AddGuaranteedsMinimum(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteeds, List<BillingCalculation> linesToAllow, GuaranteedFilters filters)
        {
            if (!line.IsInstallmentMinimumValue())
                return;

            ClearNotifications();

            CleanGuaranteedsMinimum(line);

            // The validation can add items to guaranteeds, so it must run before
            // AddBillCalcGuaranteeds reads the list.
            if (IsValidGuaranteedsMinimum(guaranteeds, line, linesToAllow, filters))
                AddBillCalcGuaranteeds(line, guaranteeds, filters);
            else
                line.DocTotal = decimal.Zero;
        }

        /// <summary>
        /// Remove os garantidos mínimos do item a faturar
        /// </summary>
        /// <param name="line">Item que terá os garantidos mínimos apagados</param>
        private void CleanGuaranteedsMinimum(BillingCalculation line)
        {
            line.GuaranteedsMinimum.Clear();
        }

        /// <summary>
        /// Adiciona os calculos para garantido mínimo
        /// </summary>
        /// <param name="line">Linha de cálculo</param>
        /// <param name="filters">Filtros selecionados pelo usuario</param>
        private void AddBillCalcGuaranteeds(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteedsMinimum, GuaranteedFilters filters)
        {
            // The sort decides which items are consumed first; OrderBy is stable, so items with
            // equal GuaranteedSeq keep their input order.
            var guaranteedsOrdered = guaranteedsMinimum.OrderBy(c => c.GuaranteedSeq).ToList();

            // Besides returning the remainder, this fills line.GuaranteedsMinimum, so it must run
            // before the sum below.
            var diffInstallmentMinimumTotal = CalcDocTotalWithGuaranteeds(line, guaranteedsOrdered);

            // When the installment total is positive, this sum equals the installment total minus
            // the remainder before rounding. For 1000 against items of 300 and 500, entries are
            // 300 and 500 and the sum is 800.
            var guaranteedMinimumTotal = Math.Round(line.GuaranteedsMinimum.Sum(c => c.MeasurementValue), 2);

            // BaseValue keeps the full installment total, from before the guaranteed amounts are
            // deducted.
            line.BaseValue = line.InstallmentDocTotal;

            line.GuaranteedMinimumTotal = guaranteedMinimumTotal;

            line.DocTotal = Math.Round(diffInstallmentMinimumTotal, 2);

            line.Expression = line.GetInstallmentText();
        }

        /// <summary>
        /// Walks the ordered items, taking from each the smaller of the remaining amount and its
        /// MeasurementBaseTotal. Example: installment 1000 with base totals 600 (seq 1) and 700
        /// (seq 2). The first takes 600, leaving 400; the second takes 400, leaving 0. If the
        /// installment total is zero or negative, no entries are added and it is returned
        /// unchanged.
        /// </summary>
        private decimal CalcDocTotalWithGuaranteeds(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteedsOrdered)
        {
            decimal diffDocTotalQty = line.InstallmentDocTotal;

            foreach (BillingCalculationGuaranteed guaranteed in guaranteedsOrdered)
            {
                // Once the remainder reaches zero, any later items are passed over and get no
                // entry.
                if (diffDocTotalQty > decimal.Zero)
                {
                    decimal value = new decimal();

                    // When the remainder equals the base total, the else branch takes the full
                    // base total, which also brings the remainder to zero.
                    if (diffDocTotalQty < guaranteed.MeasurementBaseTotal)
                    {
                        value = diffDocTotalQty;
                        AddGuaranteedMinimum(line, guaranteed, value);
                    }
                    else
                    {
                        value = guaranteed.MeasurementBaseTotal;
                        AddGuaranteedMinimum(line, guaranteed, value);
                    }

                    // The remainder left after the last item is what the line still bills; when
                    // the items don't cover the installment, it stays positive.
                    diffDocTotalQty = diffDocTotalQty - value;
                }
            }

            return diffDocTotalQty;
        }

        /// <summary>
        /// Adiciona um item de garantido mínimo
        /// </summary>
        /// <param name="line">Item de cálculo</param>
        /// <param name="guaranteed">Item garantido</param>
        private void AddGuaranteedMinimum(BillingCalculation line, BillingCalculationGuaranteed guaranteed, decimal measurementValue)
        {
            BillingCalculationGuaranteedMinimum minimum = new BillingCalculationGuaranteedMinimum(guaranteed);
            // The entry gets the amount actually consumed, which can be less than the item's
            // MeasurementBaseTotal.
            minimum.MeasurementValue = measurementValue;
            line.GuaranteedsMinimum.Add(minimum);
        }

        /// <summary>
        /// Verifica se todos os itens garantidos foram liberados
        /// </summary>
        /// <param name="guaranteeds">Itens garantidos</param>
        /// <param name="line">Item de cálculo</param>
        /// <param name="filters">Filtros de cálculo</param>
        private bool IsValidGuaranteedsMinimum(List<BillingCalculationGuaranteed> guaranteeds,
                                               BillingCalculation line,
                                               GuaranteedFilters filters)
        {
            // The message uses the line's ContractId, while the lookup below uses
            // filters.ContractId.
            var contractId = line.ContractId;

            List<BillingCalculationContractLineId> contractLineIds = new List<BillingCalculationContractLineId>();

            // Throws when filters.ContractId is zero, so a missing contract surfaces as an
            // exception rather than a notification.
            var calculationGuaranteedLinesIds = GetContractLineGuaranteedIdsByCalculation(filters);

            bool isValid = true;

            contractLineIds.AddRange(calculationGuaranteedLinesIds);

            // Valid when the lookup finds no lines, or when each line found has a guaranteed item
            // with the same ContractLineId; extra guaranteed items not in the lookup don't affect
            // the result.
            if (contractLineIds.Any() &&
                !contractLineIds.All(lineId => guaranteeds.Any(guaranteed => guaranteed.ContractLineId.Equals(lineId.ContractLineId))))
            {
                AddErrorMessageAboutUnreleasedItems(line, contractId);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Verifica se todos os itens garantidos foram liberados
        /// </summary>
        /// <param name="guaranteeds">Itens garantidos</param>
        /// <param name="line">Item de cálculo</param>
        /// <param name="filters">Filtros de cálculo</param>
        private bool IsValidGuaranteedsMinimum(List<BillingCalculationGuaranteed> guaranteeds,
                                               BillingCalculation line,
                                               List<BillingCalculation> linesToAllow,
                                               GuaranteedFilters filters)
        {
            var contractId = line.ContractId;

            List<BillingCalculationContractLineId> contractLineIds = new List<BillingCalculationContractLineId>();

            var calculationGuaranteedLinesIds = GetContractLineGuaranteedIdsByCalculation(filters);

            bool isValid = true;

            contractLineIds.AddRange(calculationGuaranteedLinesIds);

            // Lines already covered by guaranteeds are skipped. Missing lines are filled from
            // linesToAllow where possible, and the first line that can be covered by neither ends
            // the loop.
            foreach (var cntLineId in contractLineIds)
            {
                if (!isValid)
                    break;

                if (guaranteeds.Any(guaranteed => guaranteed.ContractLineId.Equals(cntLineId.ContractLineId)))
                    continue;

                if (linesToAllow.Any(lineToAllow => lineToAllow.ContractLineId.Equals(cntLineId.ContractLineId)))
                {
                    // Not null here, because the Any check above has already found a match.
                    var lineAllow = linesToAllow.FirstOrDefault(c => c.ContractLineId.Equals(cntLineId.ContractLineId));

                    // The new item is built from the allowed line and appended, so the rest of the
                    // loop and the later consumption see it as an ordinary guaranteed item.
                    var guaranteedAllow = DBContractOne.CreateObject<BillingCalculationGuaranteed>();
                    guaranteedAllow.FillByBillCalculation(lineAllow, true);

                    guaranteeds.Add(guaranteedAllow);
                    continue;
                }

                isValid = false;
            }

            // Reported once for the line, whatever number of contract lines are missing.
            if (!isValid)
                AddErrorMessageAboutUnreleasedItems(line, contractId);

            return isValid;
        }

        /// <summary>
        /// Lists the contract lines that the billing line query returns for the contract and
        /// period, narrowed to the minimum-value guaranteed type. Only the ids, item data and
        /// totals are kept.
        /// </summary>
        private List<BillingCalculationContractLineId> GetContractLineGuaranteedIdsByCalculation(GuaranteedFilters guaranteedFilters)
        {
            if (decimal.Zero.Equals(guaranteedFilters.ContractId))
                throw new Exception("Código do contrato não informado".i18n());

            var calculationGuaranteedLineIds = new List<BillingCalculationContractLineId>();

            var query = new Services.BillingCalculations.StructureQueries.BillContractLineQuery();

            BillingFilters filters = GetBillingFilters(guaranteedFilters);

            // Narrows the query to minimum-value guaranteed lines, the same type that
            // GetBillCalcGuaranteeds filters on.
            filters.GuaranteedMinimumTypeEnum = GuaranteedMinimumTypeEnum.MinimumValue;

            var linesFounded = query.GetBillCalculationViewModel(filters, null, true);

            foreach (var line in linesFounded)
                calculationGuaranteedLineIds.Add(new BillingCalculationContractLineId
                {
                    DocId = line.DocId,
                    ContractLineId = line.ContractLineId,
                    ItemCode = line.ItemCode,
                    ItemName = line.ItemName,
                    DocTotal = line.DocTotal
                });

            return calculationGuaranteedLineIds;
        }

        /// <summary>
        /// Copies only the contract, the date range and the date type; any other BillingFilters
        /// members keep their defaults.
        /// </summary>
        private BillingFilters GetBillingFilters(GuaranteedFilters guaranteedFilters)
        {
            BillingFilters filters = new BillingFilters()
            {
                ContractId = guaranteedFilters.ContractId,
                StartDate = guaranteedFilters.StartDate,
                EndDate = guaranteedFilters.EndDate,
                DateType = guaranteedFilters.DateType
            };

            return filters;
        }

        /// <summary>
        /// Retorna os itens garantidos mínimos medidos de um contrato
        /// </summary>
        /// <param name="filters">Filtros de cálculo</param>
        /// <returns>Itens garantidos mínimos para o cálculo de faturamento</returns>
        public List<BillingCalculationGuaranteed> GetBillCalcGuaranteeds(GuaranteedFilters filters)
        {
            var billCalcGuaranteed = DBContractOne.CreateObject<BillingCalculationGuaranteed>();
            var contractLineAdapter = DBContractOne.CreateObject<ContractLine>();
            var measurementLineAdapter = DBContractOne.CreateObject<MeasurementLine>();
            var measurementAdapter = DBContractOne.CreateObject<Measurement>();

            TableQuery query = new TableQuery(contractLineAdapter, false, "T0");
            TableQuery queryMeasurementLines = new TableQuery(measurementLineAdapter, false, "T1");
            TableQuery queryMeasurement = new TableQuery(measurementAdapter, false, "T2");

            // Aliases give the selected columns the BillingCalculationGuaranteed field names that
            // FillCollection maps at the end.
            contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.Id].Alias = BillingCalculationGuaranteed.FieldsName.ContractLineId;

            measurementLineAdapter.Collumns[MeasurementLine.FieldsName.Id].Alias = BillingCalculationGuaranteed.FieldsName.MeasurementLineId;
            measurementLineAdapter.Collumns[MeasurementLine.FieldsName.Discount].Alias = BillingCalculationGuaranteed.FieldsName.MeasurementDiscount;
            measurementLineAdapter.Collumns[MeasurementLine.FieldsName.MeasurementValue].Alias = BillingCalculationGuaranteed.FieldsName.MeasurementBaseValue;

            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.Id]);
            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.GuaranteedSeq]);
            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.Guaranteed]);
            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.ChargeNegativeBalance]);
            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.ItemCode]);
            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.ItemName]);
            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.BillingType]);
            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.CalculationTypeId]);
            query.Fields.Add(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.GuaranteedMinimumType]);

            query.Fields.Add(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.Id]);
            query.Fields.Add(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.Discount]);
            query.Fields.Add(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.MeasurementValue]);
            query.Fields.Add(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.GuaranteedStatusId]);
            query.Fields.Add(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.GuaranteedMinimumStatus]);

            // These four fields carry BillingCalculationGuaranteed columns into the result, among
            // them MeasurementBaseTotal, which CalcDocTotalWithGuaranteeds caps each consumed
            // amount at.
            query.Fields.Add(new TableAdapterField(billCalcGuaranteed.Collumns[BillingCalculationGuaranteed.FieldsName.MeasurementValue])
            {
                FieldType = eFieldType.SumOrCount,
                Value = decimal.Zero
            });
            query.Fields.Add(new TableAdapterField(billCalcGuaranteed.Collumns[BillingCalculationGuaranteed.FieldsName.MeasurementBaseTotal])
            {
                FieldType = eFieldType.SumOrCount,
                Value = decimal.Zero
            });
            query.Fields.Add(new TableAdapterField(billCalcGuaranteed.Collumns[BillingCalculationGuaranteed.FieldsName.FromMeasurementGrouped])
            {
                FieldType = eFieldType.SumOrCount,
                Value = decimal.Zero
            });
            query.Fields.Add(new TableAdapterField(billCalcGuaranteed.Collumns[BillingCalculationGuaranteed.FieldsName.ContractLineId])
            {
                FieldType = eFieldType.SumOrCount,
                Value = decimal.Zero
            });

            // Inner joins leave out contract lines that have no measurement line, and measurement
            // lines that have no measurement.
            query.Joins.Add(new Join(queryMeasurementLines, new WhereCollection(new QueryParam(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.Id])
            {
                Value1Column = new QueryParam(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.ContractLineId])
            })
            ) { RelationShip = eJoinRelationShip.InnerJoin });

            query.Joins.Add(new Join(queryMeasurement, new WhereCollection(new QueryParam(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.MeasurementId])
            {
                Value1Column = new QueryParam(measurementAdapter.Collumns[Measurement.FieldsName.Id])
            })
            ) { RelationShip = eJoinRelationShip.InnerJoin });

            query.Where.Add(new QueryParam(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.ContractId], filters.ContractId));
            query.Where.Add(new QueryParam(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.Guaranteed], true));
            query.Where.Add(new QueryParam(contractLineAdapter.Collumns[ContractLineAbstract.FieldsName.GuaranteedMinimumType], GuaranteedMinimumTypeEnum.MinimumValue));

            // This group matches measurement lines whose GuaranteedMinimumStatus is None or null;
            // the second condition is OR-ed with the first.
            query.Wheres.Add(new WhereCollection()
            {
                new QueryParam(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.GuaranteedMinimumStatus], GuaranteedMinimumStatusEnum.None),
                new QueryParam(measurementLineAdapter.Collumns[MeasurementLine.FieldsName.GuaranteedMinimumStatus], eCondition.IsNull)
                {
                    Relationship = eRelationship.Or
                }
            });

            // Likewise, the measurement's StatusId must be either BillingAllowed or
            // PaymentProvisioned.
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(measurementAdapter.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.BillingAllowed),
                new QueryParam (measurementAdapter.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PaymentProvisioned)
                {
                    Relationship = eRelationship.Or
                }
            });

            return contractLineAdapter.FillCollection<BillingCalculationGuaranteed>(query, null);
        }

        /// <summary>
        /// Records the failure both in the service's notifications and on the line, so callers can
        /// read it from either.
        /// </summary>
        private void AddErrorMessageAboutUnreleasedItems(BillingCalculation line, int contractId)
        {
            var message = "O contrato Nº {0} possui item garantido mínimo (valor mínimo) que não foi liberado/faturado.".i18n(contractId);

            // The key is built from the contract id, so every failure for one contract shares a
            // single key.
            AddNotification($"GuaranteedMinimum_{contractId}", message);

            line.IsNotValid = true;
            line.ErrorMessage = message;
        }

        #endregion Métodos

        #endregion Geral
    }
}
