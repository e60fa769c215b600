/*
 * Reads condominium measurement owner records, either for a whole measurement or for one
 * measurement order, and checks whether every owner of a measurement has one given status. Owners
 * do not hold the measurement id themselves, so the measurement lookups join owner to product to
 * undertaking and filter on the undertaking's measurement id. The three status checks share a
 * private builder that returns only the ids of owners whose status differs from the target. Each
 * check reads an empty result as "all match", so a measurement with no owners also returns true.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries
{
    public class CondominiumMeasurementOwnerQuery : ICondominiumMeasurementOwnerQuery
    {
        #region Private Methods

        /// <summary>
        /// Returns an unexecuted query whose rows are the owners of the measurement that do NOT
        /// have the given status; callers only test whether any row comes back.
        /// </summary>
        private TableQuery GetMsrOwnerQueryToValidateStatus(int condMsrId, CondominiumMeasurementOwnerStatusEnum msrOwnerStatus)
        {
            var msrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();
            var msrProduct = DBContractOne.CreateObject<CondominiumMeasurementProduct>();
            var msrUndertaking = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();

            // The T0, T1 and T2 aliases keep the three tables apart in the joined query.
            var ownerQuery = new TableQuery(msrOwner, false, "T0");
            var prodQuery = new TableQuery(msrProduct, false, "T1");
            var undertQuery = new TableQuery(msrUndertaking, false, "T2");

            ownerQuery.Fields.Add(msrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id]);
            // Only the owner id is selected, and it is aliased to the integer adapter's column
            // name so that FillCollection<TableAdapterInt> can map each row into that adapter
            // type.
            msrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;
            
            // Join condition: the owner's product id equals the product's id.
            ownerQuery.Joins.Add(new Join(prodQuery, new WhereCollection(
                new QueryParam(msrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId])
                {
                    Value1Column = new QueryParam(msrProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Id])
                }
            )));

            // The undertaking holds the measurement id, so this second join is needed before the
            // measurement filter can be applied.
            ownerQuery.Joins.Add(new Join(undertQuery, new WhereCollection(
                new QueryParam(msrProduct.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId])
                {
                    Value1Column = new QueryParam(msrUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id])
                }
            )));

            ownerQuery.Where.Add(new QueryParam(
                msrUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementId],        
                condMsrId));

            // The NotEqual condition keeps only the owners that still differ from the target
            // status, which makes an empty result mean that every owner matches.
            ownerQuery.Where.Add(new QueryParam(
                msrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status],
                eCondition.NotEqual,
                msrOwnerStatus));

            return ownerQuery;
        }
        #endregion Private Methods

        public List<CondominiumMeasurementOwner> GetMsrOwnersByCondMsrId(int condMsrId)
        {
            var msrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();
            var msrProduct = DBContractOne.CreateObject<CondominiumMeasurementProduct>();
            var msrUndertaking = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();

            // No field list is added here, unlike the status builder, so the rows are filled as
            // full owner objects.
            var ownerQuery = new TableQuery(msrOwner, true, "T0");
            var prodQuery = new TableQuery(msrProduct, false, "T1");
            var undertQuery = new TableQuery(msrUndertaking, false, "T2");

            ownerQuery.Joins.Add(new Join(prodQuery, new WhereCollection(
                new QueryParam(msrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId])
                {
                    Value1Column = new QueryParam(msrProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Id])
                }
            )));

            ownerQuery.Joins.Add(new Join(undertQuery, new WhereCollection(
                new QueryParam(msrProduct.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId])
                {
                    Value1Column = new QueryParam(msrUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id])
                }
            )));

            ownerQuery.Where.Add(
               new QueryParam(msrUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementId],
               condMsrId));

            // Returns an empty list when the measurement has no owners through its products and
            // undertakings.
            return msrOwner.FillCollection<CondominiumMeasurementOwner>(ownerQuery);
        }

        /// <summary>
        /// The order id sits on the owner row itself, so this lookup needs no joins.
        /// </summary>
        public List<CondominiumMeasurementOwner> GetMsrOwnersByMsrOrderId(int msrOrderId)
        {
            var msrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

            var ownerQuery = new TableQuery(msrOwner, false);

            ownerQuery.Where.Add(
               new QueryParam(msrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementOrderId],
               msrOrderId));

            return msrOwner.FillCollection<CondominiumMeasurementOwner>(ownerQuery);
        }
 
        /// <summary>
        /// True when no owner of the measurement has a status other than WaitingRelease. For
        /// example, two owners both WaitingRelease give 0 rows and true, while one Provisioned
        /// owner gives 1 row and false.
        /// </summary>
        public bool AllMsrOwnersCanceleds(int condMsrId)
        {
            var msrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

            // The query builds its own owner object; the one created above is used only to run it.
            var ownerQuery = GetMsrOwnerQueryToValidateStatus(condMsrId,CondominiumMeasurementOwnerStatusEnum.WaitingRelease);

            var ownerResult = msrOwner.FillCollection<AdapterHelper.TableAdapterInt>(ownerQuery);

            return !(ownerResult.Count > 0);
        }

        /// <summary>
        /// True when every owner of the measurement is Provisioned, or when it has no owners.
        /// </summary>
        public bool AllMsrOwnersProvisioneds(int condMsrId)
        {
            var msrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

            var ownerQuery = GetMsrOwnerQueryToValidateStatus(condMsrId, CondominiumMeasurementOwnerStatusEnum.Provisioned);

            var ownerResult = msrOwner.FillCollection<AdapterHelper.TableAdapterInt>(ownerQuery);

            return !(ownerResult.Count > 0);
        }

        /// <summary>
        /// True when every owner of the measurement is Allowed, or when it has no owners.
        /// </summary>
        public bool AllMsrOwnersAlloweds(int condMsrId)
        {
            var msrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

            var ownerQuery = GetMsrOwnerQueryToValidateStatus(condMsrId, CondominiumMeasurementOwnerStatusEnum.Allowed);

            var ownerResult = msrOwner.FillCollection<AdapterHelper.TableAdapterInt>(ownerQuery);

            return !(ownerResult.Count > 0);
        }
    }

}
