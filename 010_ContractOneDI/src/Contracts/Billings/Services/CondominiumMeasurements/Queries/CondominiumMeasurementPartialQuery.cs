/*
 * Finds condominium measurements in the partial allowed/provisioned status and loads the
 * product-owner rows that belong to them. GetMsrsPartialAllowedProvisionedToAllow builds and runs
 * a SQL query through the TableQuery builder in GetMsrsPartial. For each returned measurement, it
 * asks the injected owner query for that measurement's owners. It keeps a measurement only when at
 * least one product/owner pair has no allowed or provisioned record. AddProductsOwners works on
 * any list of such measurements: it reloads each one's allowed or provisioned product-owner rows
 * and then recalculates its allowed values. The only state held is the injected owner query.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.DI;


namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries
{
    public class CondominiumMeasurementPartialQuery : ICondominiumMeasurementPartialQuery
    {
        /// <summary>
        /// Used only by AllOwnersAllowedOrProvisioned, which makes one call per measurement to
        /// fetch that measurement's owner rows.
        /// </summary>
        private ICondominiumMeasurementOwnerQuery _msrOwnerQuery;

        public CondominiumMeasurementPartialQuery(ICondominiumMeasurementOwnerQuery msrOwnerQuery)
        {
            _msrOwnerQuery = msrOwnerQuery;
        }

        /// <summary>
        /// Returns the measurements that still have something left to allow. dateType picks which
        /// date column the filter's date range applies to. The owner check issues one extra owner
        /// query per measurement returned by GetMsrsPartial, so cost grows with the number of
        /// matches.
        /// </summary>
        public List<CondominiumMeasurementPartial> GetMsrsPartialAllowedProvisionedToAllow(BillingFilters filters, string dateType)
        {
            List<CondominiumMeasurementPartial> msrsPartiaslsToAllow = new List<CondominiumMeasurementPartial>();
            List<CondominiumMeasurementPartial> msrsPartials = GetMsrsPartial(filters, dateType);

            foreach (CondominiumMeasurementPartial msrPartial in msrsPartials)
            {
                bool isAllOwnersAllowedOrProvisioned = AllOwnersAllowedOrProvisioned(msrPartial);

                // A measurement whose every product/owner pair is already allowed or provisioned
                // is dropped.
                if (!isAllOwnersAllowedOrProvisioned)
                    msrsPartiaslsToAllow.Add(msrPartial);
            }
            return msrsPartiaslsToAllow;
        }

        /// <summary>
        /// Groups the owner rows by product and then by owner, and requires each (product, owner)
        /// group to contain at least one row that is allowed or provisioned. For example, product 5
        /// with owner 7 having one Allowed row and one other row passes, but owner 8 having only
        /// other statuses makes this return false. With no owner rows there are no groups, so the
        /// result stays true and the caller excludes the measurement.
        /// </summary>
        private bool AllOwnersAllowedOrProvisioned(CondominiumMeasurementPartial msrPartial)
        {
            bool allOwnersAllowedOrProvisioned = true;


            List<CondominiumMeasurementOwner> owners = _msrOwnerQuery.GetMsrOwnersByCondMsrId(msrPartial.CondominiumMeasurementId);
            var productsGroupedByProductId = owners.GroupBy(b => b.CondominiumMeasurementProductId);

            foreach (var ownersByProduct in productsGroupedByProductId)
            {
                var ownersGroupedByOwnerId = ownersByProduct.GroupBy(b => b.OwnerId);

                foreach (var ownersByOwnerId in ownersGroupedByOwnerId)
                {
                    // The flag is overwritten by each group, so the break right after is what
                    // keeps a false result from being replaced by a later group's true.
                    allOwnersAllowedOrProvisioned = ownersByOwnerId.Any(c => c.IsStatusAllowed() || c.IsStatusProvisioned());

                    if (!allOwnersAllowedOrProvisioned)
                        break;
                }

                // Carries the inner break out of the product loop, so the first failing pair ends
                // the whole check.
                if (!allOwnersAllowedOrProvisioned)
                    break;
            }
            return allOwnersAllowedOrProvisioned;
        }

        /// <summary>
        /// Selects from the measurement table (T0), joined to contract (T1) and to company source
        /// (T2). The column aliases rename the selected columns to CondominiumMeasurementPartial
        /// field names, so FillCollection can map each row onto that type.
        /// </summary>
        private List<CondominiumMeasurementPartial> GetMsrsPartial(BillingFilters filters, string dateType)
        {
            CondominiumMeasurementPartial msrPartial = DBContractOne.CreateObject<CondominiumMeasurementPartial>();
            CondominiumMeasurement condMsr = DBContractOne.CreateObject<CondominiumMeasurement>();
            Contract contract = DBContractOne.CreateObject<Contract>();
            CompanySource companySource = DBContractOne.CreateObject<CompanySource>();

            var sql = new TableQuery(condMsr, false, "T0");
            TableQuery queryContract = new(contract, false, "T1");
            TableQuery queryCompanySource = new(companySource, false, "T2");

            // Aliases are set on the same column objects that are added to Fields below, so the
            // selected columns come back under the partial type's names.
            condMsr.Collumns[CondominiumMeasurement.FieldsName.Id].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementId;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.ContractId].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementContractId;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.ClassificationProvisionType].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementClassificationProvisionType;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.MeasurementId].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementMeasurementId;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.CompanyId].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementCompanyId;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateInitial].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementReferenceDateInitial;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateFinal].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementReferenceDateFinal;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.DueDate].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementDueDate;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.DocTotal].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementDocTotal;
            condMsr.Collumns[CondominiumMeasurement.FieldsName.Status].Alias = CondominiumMeasurementPartial.FieldsName.CondominiumMeasurementStatus;

            contract.Collumns[Contract.FieldsName.CardCode].Alias = CondominiumMeasurementPartial.FieldsName.ContractCardCode;
            contract.Collumns[Contract.FieldsName.CardName].Alias = CondominiumMeasurementPartial.FieldsName.ContractCardName;
            contract.Collumns[Contract.FieldsName.AlternateNumber].Alias = CondominiumMeasurementPartial.FieldsName.ContractAlternateNumber;
            contract.Collumns[Contract.FieldsName.ClassificationId].Alias = CondominiumMeasurementPartial.FieldsName.ContractClassificationId;
            contract.Collumns[Contract.FieldsName.ProjectId].Alias = CondominiumMeasurementPartial.FieldsName.ContractProjectId;
            contract.Collumns[Contract.FieldsName.PaymentMethod].Alias = CondominiumMeasurementPartial.FieldsName.ContractPaymentMethod;

            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.Id]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.ContractId]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.ClassificationProvisionType]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.MeasurementId]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.CompanyId]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateInitial]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateFinal]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.DueDate]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.DocTotal]);
            sql.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.Status]);

            sql.Fields.Add(contract.Collumns[Contract.FieldsName.CardCode]);
            sql.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);
            sql.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            sql.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            sql.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            sql.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);

            // The business place columns keep their own names because no alias is set for them.
            sql.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
            sql.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceName]);
            // These four values are selected as the constant 0 with field type Anything, so every
            // returned row starts with them at zero rather than with stored values.
            sql.Fields.Add(new TableAdapterField(msrPartial.Collumns[CondominiumMeasurementPartial.FieldsName.DocTotalToAllow]) { FieldType = eFieldType.Anything, Value = 0m });
            sql.Fields.Add(new TableAdapterField(msrPartial.Collumns[CondominiumMeasurementPartial.FieldsName.DocTotalAllowed]) { FieldType = eFieldType.Anything, Value = 0m });
            sql.Fields.Add(new TableAdapterField(msrPartial.Collumns[CondominiumMeasurementPartial.FieldsName.CalcFactorDistAllowed]) { FieldType = eFieldType.Anything, Value = 0m });
            sql.Fields.Add(new TableAdapterField(msrPartial.Collumns[CondominiumMeasurementPartial.FieldsName.CalcFactorDistToAllow]) { FieldType = eFieldType.Anything, Value = 0m });

            // Measurement ContractId is joined to contract Id, and then contract CompanyId is
            // joined to company source Id. This is the link that makes the BplId filter and the
            // business place columns available.
            sql.Joins.Add(new Join(queryContract, new WhereCollection(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));
            sql.Joins.Add(new Join(queryCompanySource, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id]) })));

            // Fixed conditions: only active customer contracts are considered, whatever the
            // filters say.
            sql.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            sql.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));

            // Each optional filter is added only when its value is given: a null or empty string
            // adds nothing. ProjectId uses a Like condition, whereas payment method and card code
            // match exactly.
            if (!String.IsNullOrEmpty(filters.PaymentMethodCode))
                sql.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            if (!String.IsNullOrEmpty(filters.ProjectId))
                sql.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Like, filters.ProjectId));

            if (!String.IsNullOrEmpty(filters.CardCode))
                sql.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));

            if (decimal.Zero.Equals(filters.ClassificationId) == false)
                sql.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            if (decimal.Zero.Equals(filters.BplId) == false)
                sql.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));

            // Only measurements already in the PartialAllowedProvisioned status are read; the
            // owner check in the caller then narrows this set.
            sql.Where.Add(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.Status], CondominiumMeasurementStatusEnum.PartialAllowedProvisioned));

            // Company and contract filters apply only to positive ids, so zero or a negative id
            // means "any".
            if (filters.CompanyId > 0)
                sql.Where.Add(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.CompanyId], filters.CompanyId));

            if (filters.ContractId > 0)
                sql.Where.Add(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.ContractId], filters.ContractId));

            // dateType is compared with the name of DateType.DateAdd. Any other string, including
            // null, makes the range apply to DueDate.
            TableAdapterField dateFilterField = DateType.DateAdd.ToString().Equals(dateType)
                ? condMsr.Collumns[CondominiumMeasurement.FieldsName.DateAdd]
                : condMsr.Collumns[CondominiumMeasurement.FieldsName.DueDate];

            // DateTime.MinValue means "not set". When both dates are set, the end is pushed to
            // 23:59:59 of the same day, so an end of midnight still includes that whole day. The
            // start is used exactly as given.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                sql.Where.Add(new QueryParam(dateFilterField, eCondition.Between, filters.StartDate, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            // With only a start date, every measurement from that moment on matches.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                sql.Where.Add(new QueryParam(dateFilterField, eCondition.GreaterEqual, filters.StartDate));

            // With only an end date, the end date is extended to 23:59:59 the same way.
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                sql.Where.Add(new QueryParam(dateFilterField, eCondition.LessEqual, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            // Rows come back grouped by measurement Id, and the caller keeps that order.
            sql.OrderBy.Add(new OrderBy(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.Id]), eOrder.None));

            return condMsr.FillCollection<CondominiumMeasurementPartial>(sql);
        }

        /// <summary>
        /// Replaces each measurement's ProductsOwners with freshly queried rows, running one query
        /// per measurement. The list is cleared first so repeated calls do not duplicate rows.
        /// SetAllowedValues is called only after the list is refilled, so it works on the current
        /// rows.
        /// </summary>
        public void AddProductsOwners(List<CondominiumMeasurementPartial> msrPartials)
        {
            foreach (CondominiumMeasurementPartial msrPartial in msrPartials)
            {
                msrPartial.ProductsOwners.Clear();
                List<CondominiumMeasurementProductOwner> prodsOwners = GetMsrProductsOwners(msrPartial.CondominiumMeasurementId);
                msrPartial.ProductsOwners.AddRange(prodsOwners);
                msrPartial.SetAllowedValues();
            }
        }

        /// <summary>
        /// Walks undertaking (T0) to product (T1), joining on the product's undertaking id, and
        /// then to owner (T2), joining on the owner's product id. It returns one row per owner of
        /// each product under the given measurement, carrying the product's calculation index and
        /// transfer value alongside the owner's participation, total and status.
        /// </summary>
        private List<CondominiumMeasurementProductOwner> GetMsrProductsOwners(int condMsrId)
        {
            CondominiumMeasurementProductOwner msrPartial = DBContractOne.CreateObject<CondominiumMeasurementProductOwner>();
            CondominiumMeasurementUndertaking condMsrUnderTak = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();
            CondominiumMeasurementProduct condMsrProd = DBContractOne.CreateObject<CondominiumMeasurementProduct>();
            CondominiumMeasurementOwner condMsrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

            var sql = new TableQuery(condMsrUnderTak, false, "T0");
            TableQuery queryCondMsrProd = new(condMsrProd, false, "T1");
            TableQuery queryCondMsrOwner = new(condMsrOwner, false, "T2");

            // The owner's Id and Status are renamed to the product-owner field names, so they land
            // in CondominiumMeasurementOwnerId and CondominiumMeasurementOwnerStatus.
            condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id].Alias = CondominiumMeasurementProductOwner.FieldsName.CondominiumMeasurementOwnerId;
            condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status].Alias = CondominiumMeasurementProductOwner.FieldsName.CondominiumMeasurementOwnerStatus;

            sql.Fields.Add(condMsrUnderTak.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementId]);
            sql.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CalculationIndex]);
            sql.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.TransferValue]);
            sql.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId]);
            sql.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id]);
            sql.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.PercentageParticipation]);
            sql.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.DocTotal]);
            sql.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status]);

            sql.Joins.Add(new Join(queryCondMsrProd, new WhereCollection(new QueryParam(condMsrUnderTak.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id]) { Value1Column = new QueryParam(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId]) })));
            sql.Joins.Add(new Join(queryCondMsrOwner, new WhereCollection(new QueryParam(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Id]) { Value1Column = new QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId]) })));

            // The measurement-id condition sits in Where, while the two status conditions go into
            // their own collection in Wheres, with the second one marked OR. As a result, rows of
            // either status are returned, and only for this measurement.
            sql.Where.Add(new QueryParam(condMsrUnderTak.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementId], condMsrId));
            WhereCollection statusCollumn = new WhereCollection();
            statusCollumn.Add(new QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status], CondominiumMeasurementOwnerStatusEnum.Allowed));
            statusCollumn.Add(new QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status], CondominiumMeasurementOwnerStatusEnum.Provisioned) { Relationship = eRelationship.OR });
            sql.Wheres.Add(statusCollumn);

            // msrPartial here is a CondominiumMeasurementProductOwner instance, and it is used
            // only to run the query and build the typed list.
            return msrPartial.FillCollection<CondominiumMeasurementProductOwner>(sql);
        }
    }
}
