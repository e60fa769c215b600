/*
 * Reads and persists DefaultReason records and checks whether a reason is still referenced
 * elsewhere. Place filtering is built by GetDefaultReasonsQuery, which Get(list) uses directly for
 * one distinct place and once per place when several are requested. The three Exist methods share
 * one pattern: select only the Id of a Measurement, DisagreementContract or Installment row,
 * aliased to the integer adapter's IntColumn, filter on the column holding the reason id, and
 * report whether any row came back. Add, Update and Remove delegate to the entity's own methods.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using AdapterHelper = ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DefaultReasons;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Settings
{
    public class DefaultReasonRepository : IDefaultReasonRepository
    {
        public DefaultReason Get(int id)
        {
            var defaultReason = DBContractOne.CreateObject<DefaultReason>();

            var query = new TableQuery(defaultReason, false);
            query.Where.Add(new QueryParam(defaultReason.Collumns[DefaultReason.FieldsName.Id], id));

            return defaultReason.FillCollection<DefaultReason>(query)
                .FirstOrDefault();
        }

        /// <summary>
        /// With several distinct places, one query per place is run and the results are
        /// concatenated, rather than putting all place conditions in one Where collection. For [A,
        /// A, B] two queries run, A's rows then B's. For [A, A] the distinct count is 1, so the
        /// original list goes to the query and it gets two identical A conditions; an empty list
        /// gives a query with no place condition.
        /// </summary>
        public List<DefaultReason> Get(List<DefaultReasonPlaceEnum> places)
        {
            var reason = DBContractOne.CreateObject<DefaultReason>();

            if (places.Distinct().Count() > 1)
                return places.Distinct()
                    .SelectMany(place => DBContractOne.CreateObject<DefaultReason>()
                        .FillCollection<DefaultReason>(GetDefaultReasonsQuery(new List<DefaultReasonPlaceEnum> { place })))
                    .ToList();

            var query = GetDefaultReasonsQuery(places);
            return reason.FillCollection<DefaultReason>(query);
        }

        /// <summary>
        /// Adds one PlaceId condition per list entry, duplicates included, and returns the query
        /// without running it.
        /// </summary>
        public TableQuery GetDefaultReasonsQuery(List<DefaultReasonPlaceEnum> places)
        {
            var reason = DBContractOne.CreateObject<DefaultReason>();

            var query = new TableQuery(reason, false);

            foreach (var item in places)
                query.Where.Add(new QueryParam(reason.Collumns[DefaultReason.FieldsName.PlaceId], item));

            return query;
        }

        public List<DefaultReason> All()
        {
            return DBContractOne.GetAll<DefaultReason>();
        }

        /// <summary>
        /// Checks Measurement.DefaultReasonToCancel; selecting just the aliased Id keeps each row
        /// mappable to TableAdapterInt.
        /// </summary>
        public bool ExistMeasurementWithDefaultReason(int defaultReasonId)
        {
            var measurement = DBContractOne.CreateObject<Measurement>();
            var query = new TableQuery(measurement, false, "T0");

            // The alias makes the selected Id map into TableAdapterInt.IntColumn; it is set on
            // this method's own measurement object before the column is added to Fields.
            measurement.Collumns[Measurement.FieldsName.Id].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;

            query.Fields.Add(measurement.Collumns[Measurement.FieldsName.Id]);
            query.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.DefaultReasonToCancel], defaultReasonId));

            return measurement.FillCollection<AdapterHelper.TableAdapterInt>(query).Any();
        }

        /// <summary>
        /// Same pattern as ExistMeasurementWithDefaultReason, filtering on
        /// DisagreementContract.DefaultReasonToCreate.
        /// </summary>
        public bool ExistDisagreementWithDefaultReason(int defaultReasonId)
        {
            var disagreement = DBContractOne.CreateObject<DisagreementContract>();
            var query = new TableQuery(disagreement, false, "T0");

            disagreement.Collumns[DisagreementContract.FieldsName.Id].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;

            query.Fields.Add(disagreement.Collumns[DisagreementContract.FieldsName.Id]);
            query.Where.Add(new QueryParam(disagreement.Collumns[DisagreementContract.FieldsName.DefaultReasonToCreate], defaultReasonId));

            return disagreement.FillCollection<AdapterHelper.TableAdapterInt>(query).Any();
        }

        /// <summary>
        /// True when any installment uses this reason as its discount reason.
        /// </summary>
        public bool ExistInstallmentWithDefaultReason(int defaultReasonId)
        {
            var installment = DBContractOne.CreateObject<Installment>();
            var query = new TableQuery(installment, false, "T0");

            installment.Collumns[Installment.FieldsName.Id].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;

            query.Fields.Add(installment.Collumns[Installment.FieldsName.Id]);
            query.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.DiscountContractInstallment], defaultReasonId));

            return installment.FillCollection<AdapterHelper.TableAdapterInt>(query).Any();
        }

        public void Add(DefaultReason defaultReason)
        {
            defaultReason.Add();
        }

        public void Update(DefaultReason defaultReason)
        {
            defaultReason.Update();
        }

        public void Remove(DefaultReason defaultReason)
        {
            defaultReason.Remove();
        }
    }
}
