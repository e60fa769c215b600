/*
 * Queries, deletes, cancels and resets distribution calculation records together with their child
 * rows. Queries build a TableQuery over the calculation table, with optional joins and filters,
 * and then load each result's releases and each release's undertakings. Removal walks the tree
 * from the calculation's releases down to undertakings, events, units and beneficiaries, marks
 * each row Removed and calls Remove on it, and removes the calculation itself last. Cancellation
 * deletes release events and sets the calculation to Canceled. The update path saves changed
 * releases, reopens a calculated calculation by clearing its derived values, and then recalculates
 * through other methods of this partial class.
 */
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        #region MÉTODOS - PUBLICOS

        #region CONSULTAS

        /// <summary>
        /// The query grows one condition at a time, and each filter is added only when its value is
        /// set (above zero, non-empty or present), so an empty filter returns every calculation.
        /// ContractIds and ClassificationIds must not be null, because Any() is called on them.
        /// </summary>
        public List<DistributionCalculation> GetDistributionCalculationsBy(IDistributionCalculationFilters filters)
        {
            DistributionCalculation distributionCalculation = DBContractOne.CreateObject<DistributionCalculation>();
            TableQuery query = new(distributionCalculation, true, "DC");
            // Adds the field built by ExistHistField for the DC alias, next to the table's own
            // columns.
            query.Fields.Add(ExistHistField(query.Alias));

            // Filtering by undertaking needs two joins. Calculation joins release on
            // DistributionCalculationId, and release joins undertaking on
            // DistributionCalculationReleaseId. The undertaking id is then tested on the innermost
            // table.
            if (filters.UndertakingId > 0)
            {
                DistributionCalculationRelease distributionCalculationRelease = DBContractOne.CreateObject<DistributionCalculationRelease>();
                TableQuery queryJoinRelease = new(distributionCalculationRelease, true, "RL");
                query.Joins.Add(new Join(queryJoinRelease
                    , new WhereCollection(new QueryParam(queryJoinRelease.Fields[DistributionCalculationRelease.FieldsName.DistributionCalculationId]) { Value1Column = new QueryParam(query.Fields[DistributionCalculation.FieldsName.Id]) })
                    ));

                DistributionCalculationUndertaking distributionCalculationUndertaking = DBContractOne.CreateObject<DistributionCalculationUndertaking>();
                TableQuery queryJoinUndertaking = new(distributionCalculationUndertaking, true, "UD");
                // The undertaking join is attached to the release query, not the outer query, so
                // it chains through RL.
                queryJoinRelease.Joins.Add(new Join(queryJoinUndertaking
                    , new WhereCollection(new QueryParam(queryJoinUndertaking.Fields[DistributionCalculationUndertaking.FieldsName.DistributionCalculationReleaseId]) { Value1Column = new QueryParam(queryJoinRelease.Fields[DistributionCalculationRelease.FieldsName.Id]) })
                    ));
                queryJoinUndertaking.Where.Add(new QueryParam(distributionCalculationUndertaking.Collumns[DistributionCalculationUndertaking.FieldsName.UndertakingId], eCondition.Equal, filters.UndertakingId));

                // A calculation with several release or undertaking rows that match the id would
                // come back once per row, and Distinct collapses those duplicates.
                query.Distinct = true;
            }

            // A status of 0 or less means no status filter.
            if (filters.Status > 0)
            {
                query.Where.Add(new QueryParam(distributionCalculation.Collumns[DistributionCalculation.FieldsName.Status], eCondition.Equal, filters.Status));
            }

            if (filters.ContractId > 0)
            {
                query.Where.Add(new QueryParam(distributionCalculation.Collumns[DistributionCalculation.FieldsName.ContractId], eCondition.Equal, filters.ContractId));
            }

            // With both dates the filter is Between, with only one it is >= or <=, and with none
            // no date condition is added. For example, only a start date gives ReferenceDate >=
            // start.
            if (filters.RefDateStart.HasValue && filters.RefDateEnd.HasValue)
            {
                query.Where.Add(new QueryParam(distributionCalculation.Collumns[DistributionCalculation.FieldsName.ReferenceDate], eCondition.Between, filters.RefDateStart, filters.RefDateEnd));
            }
            else if (filters.RefDateStart.HasValue)
            {
                query.Where.Add(new QueryParam(distributionCalculation.Collumns[DistributionCalculation.FieldsName.ReferenceDate], eCondition.GreaterEqual, filters.RefDateStart));
            }
            else if (filters.RefDateEnd.HasValue)
            {
                query.Where.Add(new QueryParam(distributionCalculation.Collumns[DistributionCalculation.FieldsName.ReferenceDate], eCondition.LessEqual, filters.RefDateEnd));
            }

            if (!string.IsNullOrEmpty(filters.CardCode))
            {
                query.Where.Add(new QueryParam(query.Fields[DistributionCalculation.FieldsName.CardCode], eCondition.Equal, filters.CardCode));
            }

            // ContractId and ContractIds both apply when both are set, since they go into the same
            // Where collection.
            if (filters.ContractIds.Any())
            {
                query.Where.Add(new QueryParam(query.Fields[DistributionCalculation.FieldsName.ContractId], eCondition.In, filters.ContractIds));
            }

            if (filters.ClassificationIds.Any())
            {
                query.Where.Add(new QueryParam(query.Fields[DistributionCalculation.FieldsName.ClassificationId], eCondition.In, filters.ClassificationIds));
            }

            // After the main fill, each calculation loads its releases, and each release loads its
            // undertakings. This costs one load per calculation plus one per release.
            var calculations = distributionCalculation.FillCollection<DistributionCalculation>(query);

            calculations.ForEach(distribution =>
            {
                distribution.FillDistributionCalculationsRelease();
                distribution.DistributionCalculationsRelease.ForEach(release => release.FillDistributionCalculationsUndertaking());
            });

            return calculations;
        }

        #endregion

        #region DELETE

        /// <summary>
        /// Only calculations whose status is Open, Calculated or Canceled are removed. The rest are
        /// skipped and listed in the returned message, which is empty when every item was
        /// removable. The progress callback receives the count of removable items, the 1-based
        /// position and a localized text.
        /// </summary>
        public string RemoveDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null)
        {
            var listStatus = new List<DistributionCalculationStatusEnum>()
            {
                DistributionCalculationStatusEnum.Open,
                DistributionCalculationStatusEnum.Calculated,
                DistributionCalculationStatusEnum.Canceled,
            };

            // The input is split into two lists by the same status test, so each item lands in
            // exactly one of them.
            var distributionCalculationsStatusInvalid = distributionCalculations.Where(x => !listStatus.Contains(x.StatusEnum)).ToList();
            var distributionCalculationsStatusValid = distributionCalculations.Where(x => listStatus.Contains(x.StatusEnum)).ToList();

            int total = distributionCalculationsStatusValid.Count;
            int progresso = 0;
            distributionCalculationsStatusValid.ForEach(d =>
            {
                // The counter is raised before the callback, so the first call reports 1 of total.
                progresso++;
                barraProgresso?.Invoke(total, progresso, ContractOne.Common.Localizations.LanguageExtension.i18n("Aguarde... Removendo a apuração [{0}] do contrato [{1} - {2}] na referência [{3}]"
                    , d.Id, d.ContractId, d.CardName, $"{d.ReferenceDate:dd/MM/yyyy}"));

                // The calculation is reloaded by its key. The release list is not filled here, so
                // the loop walks the releases already held by the object.
                d.GetByKey();
                d.DistributionCalculationsRelease.ForEach(r =>
                {
                    // Undertakings, events and units (each unit's beneficiaries first) are removed
                    // before their release, and each release is removed before the calculation.
                    // Every parent therefore goes only after the rows beneath it.
                    r.FillDistributionCalculationsUndertaking();
                    r.DistributionCalculationsUndertaking.ForEach(u =>
                    {
                        // Each row is marked Removed before Remove is called, and the same pattern
                        // repeats for every child level.
                        u.StateRecord = eState.Removed;
                        u.Remove();
                    });

                    r.FillDistributionCalculationsEvent();
                    r.DistributionCalculationsEvent.ForEach(u =>
                    {
                        u.StateRecord = eState.Removed;
                        u.Remove();
                    });

                    r.FillDistributionCalculationsUnit();
                    r.DistributionCalculationsUnit.ForEach(u =>
                    {
                        // FillLines loads the unit's beneficiaries, which the next loop removes.
                        u.FillLines();
                        u.DistributionCalculationsBeneficiary.ForEach(b =>
                        {
                            b.StateRecord = eState.Removed;
                            b.Remove();
                        });

                        u.StateRecord = eState.Removed;
                        u.Remove();
                    });

                    r.StateRecord = eState.Removed;
                    r.Remove();
                });

                d.StateRecord = eState.Removed;
                d.Remove();
            });

            var msgErro = string.Empty;
            // By this point the valid items are already removed, so a message means partial
            // success. For example, with id 5 Open and id 7 in another status, 5 is removed and
            // the message lists [7].
            if (distributionCalculationsStatusInvalid.Any())
            {
                msgErro = (ContractOne.Common.Localizations.LanguageExtension.i18n("Remoção não permitida para as apurações Nº(s) [{0}], devido ao status inadequado para remoção."
                       , string.Join(",", distributionCalculationsStatusInvalid.Select(x => x.Id).ToList())));
                return msgErro;

            }

            return msgErro;
        }

        #endregion

        #region CANCELAR

        /// <summary>
        /// Only Open and Calculated calculations can be canceled. Cancellation keeps the
        /// calculation and its releases, deletes only the release events, and records the new
        /// status. The return value and the progress callback follow the same rules as removal.
        /// </summary>
        public string CancelDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null)
        {
            var listStatus = new List<DistributionCalculationStatusEnum>()
            {
                DistributionCalculationStatusEnum.Open,
                DistributionCalculationStatusEnum.Calculated,
            };

            var distributionCalculationsStatusInvalid = distributionCalculations.Where(x => !listStatus.Contains(x.StatusEnum)).ToList();
            var distributionCalculationsStatusValid = distributionCalculations.Where(x => listStatus.Contains(x.StatusEnum)).ToList();

            int total = distributionCalculationsStatusValid.Count;
            int progresso = 0;
            distributionCalculationsStatusValid.ForEach(d =>
            {
                progresso++;
                barraProgresso?.Invoke(total, progresso, ContractOne.Common.Localizations.LanguageExtension.i18n("Aguarde enquanto a apuração do contrato [{0} - {1}] na referência [{2}] está sendo cancelada."
                    , d.ContractId, d.CardName, $"{d.ReferenceDate:dd/MM/yyyy}"));

                d.GetByKey();
                // FillLines loads the releases, so the event loop below has rows to walk.
                d.FillLines();
                d.DistributionCalculationsRelease.ForEach(r =>
                {
                    r.FillDistributionCalculationsEvent();
                    r.DistributionCalculationsEvent.ForEach(u =>
                    {
                        u.StateRecord = eState.Removed;
                        u.Remove();
                    });
                });

                // The cancel time and user are stored in CalculationDate and CalculationUser. The
                // row is marked Changed before Update.
                d.StatusEnum = DistributionCalculationStatusEnum.Canceled;
                d.CalculationDate = DateTime.Now;
                d.CalculationUser = Connection.Instance.ConnectionParameter.UserName;
                d.StateRecord = eState.Changed;
                d.Update();
            });

            var msgErro = string.Empty;
            if (distributionCalculationsStatusInvalid.Any())
            {
                msgErro = (ContractOne.Common.Localizations.LanguageExtension.i18n("Cancelamento não permitido para as apurações Nº(s) [{0}], devido ao status que não permite cancelamento."
                       , string.Join(",", distributionCalculationsStatusInvalid.Select(x => x.Id).ToList())));
                return msgErro;

            }

            return msgErro;
        }

        #endregion
        
        #region ATUALIZA CÁLCULO

        /// <summary>
        /// The calculation and contract come from the first release only, so the list is expected
        /// to hold releases of a single calculation.
        /// </summary>
        public void UpdateDistributionCalculationReleases(List<DistributionCalculationRelease> calculationReleases)
        {
            var firstRelease = calculationReleases.FirstOrDefault();

            var calculation = DBContractOne.GetByKey<DistributionCalculation>(firstRelease?.DistributionCalculationId);
            var contract = DBContractOne.GetByKey<Contracts.Contract>(calculation.ContractId);

            // The contract's undertakings are loaded before UpdateReleaseAcumulatedValueIfNeed,
            // which receives this contract.
            contract.FillContractUndertakings();

            calculationReleases.ForEach(r =>
            {
                // Releases that are not marked Changed are skipped and not saved.
                if (r.StateRecord != eState.Changed)
                    return;

                UpdateReleaseAcumulatedValueIfNeed(r, contract);
                r.Update();
            });

            // Caso a calculo conter o status Calculated ou CalculatedIrrf, alterar para como open e
            // removendo valores do calculo
            var listStatus = new List<DistributionCalculationStatusEnum>()
            {
                DistributionCalculationStatusEnum.Calculated,
                DistributionCalculationStatusEnum.CalculatedIrrf,
            };

            // Only Calculated or CalculatedIrrf calculations are reset here. Open ones go straight
            // to the recalculation below.
            if (listStatus.Contains(calculation.StatusEnum))
            {
                calculation.FillLines();
                calculation.DistributionCalculationsRelease.ForEach(release =>
                {
                    release.FillLines();
                    release.DistributionCalculationsUnit.ForEach(unit =>
                    {
                        unit.FillLines();

                        // verifica se tem apurações do IRRF e remove
                        var irrfOrigin = unit
                            .DistributionCalculationsBeneficiary
                            .GroupBy(x => x.IrrfOrigin)
                            .Select(x => x.Key)
                            .ToList();

                        // The distinct IrrfOrigin values of the unit's beneficiaries (the group
                        // keys) are passed on before the beneficiaries are deleted, since the
                        // origins are read from those rows.
                        RemoveDistributionCalculationIrrfBaseIfNeed(irrfOrigin);

                        // removendo beneficiários e unidade de parceria
                        unit.DistributionCalculationsBeneficiary.ForEach(b =>
                        {
                            b.StateRecord = eState.Removed;
                            b.Remove();
                        });

                        unit.StateRecord = eState.Removed;
                        unit.Remove();
                    });

                    release.DistributionCalculationsUndertaking.ForEach(undertaking =>
                    {
                        // Undertakings are kept, but their tax, net and deduction values are
                        // zeroed and the change user and date are stamped.
                        undertaking.TaxValue = 0;
                        undertaking.NetValue = 0;
                        undertaking.DeductionValue = 0;
                        undertaking.UserChange = Connection.Instance.ConnectionParameter.UserName;
                        undertaking.DateChange = DateTime.Now;
                        undertaking.StateRecord = eState.Changed;
                        undertaking.Update();
                    });

                    release.UserChange = Connection.Instance.ConnectionParameter.UserName;
                    release.DateChange = DateTime.Now;
                    release.StateRecord = eState.Changed;
                    release.Update();
                });

                // Every derived total on the calculation goes back to zero before the status
                // returns to Open.
                calculation.CalculationBase = 0;
                calculation.DistributionBase = 0;
                calculation.NetValue = 0;
                calculation.TaxBaseValue = 0; //IRPJ - BASE DE CÁLCULO DO IRRF PARA ACUMULAÇÃO
                calculation.TaxValue = 0;
                calculation.ReserveFundValue = 0;
                calculation.DeductionValue = 0;

                calculation.CalculationUser = Connection.Instance.ConnectionParameter.UserName;
                calculation.CalculationDate = DateTime.Now;
                calculation.StatusEnum = DistributionCalculationStatusEnum.Open;
                calculation.StateRecord = eState.Changed;
                calculation.Update();
                // After saving, StateRecord is reset to Null, which leaves the object unmarked for
                // the recalculation below.
                calculation.StateRecord = eState.Null;
            }

            // Lines are reloaded after any reset, so the recalculation reads the current releases.
            calculation.FillLines();
            // The first contract line whose calculation type is DistributionInvestor and which has
            // no disagreement is picked. Without one the method returns, keeping the saved
            // releases and any reset, but nothing is recalculated.
            ContractOne.DI.Contracts.ContractLine contractLine = contract.Lines.FirstOrDefault(x => x.CalculationTypeEnum == Contracts.Billings.CalculationTypeEnum.DistributionInvestor && x.DisagreedStatusEnum == Contracts.DisagreementContractTypeEnum.None);
            if (contractLine == null) return;

            contractLine.FillDistributionValues();
            // Undertaking values are calculated first and the release base totals second, both
            // using the same contract line.
            CalculateDistributionReleaseUndertaking(contract, calculation, contractLine);
            CalculateDistributionReleaseBaseTotal(calculation, contract, null, contractLine);
        }

        #endregion

        /// <summary>
        /// Loads one calculation by id, then its lines, then each release's lines, giving a
        /// two-level tree instead of the filtered list's release-and-undertaking load.
        /// </summary>
        public DistributionCalculation GetDistributionCalculationsBy(int distributionCalculationId)
        {
            DistributionCalculation distributionCalculation = DBContractOne.GetByKey<DistributionCalculation>(distributionCalculationId);
            distributionCalculation.FillLines();
            distributionCalculation.DistributionCalculationsRelease.ForEach(r =>
            {
                r.FillLines();
            });

            return distributionCalculation;
        }

        #endregion
    }
}
