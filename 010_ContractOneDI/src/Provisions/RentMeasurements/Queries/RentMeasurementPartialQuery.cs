/*
 * Finds rent measurements whose status is partially allowed/provisioned and which still have
 * beneficiaries left to allow, and loads their product beneficiaries.
 * GetRentMsrsPartialAllowedProvisionedToAllow first builds and runs a joined query on rent
 * measurement, contract and company through GetRentMsrsPartial. It then asks the injected
 * beneficiary query for each measurement's beneficiaries and keeps only measurements where some
 * product/beneficiary pair has no allowed or provisioned record. AddProductsBeneficiaries is a
 * separate step a caller runs on such a list: it reloads each item's allowed or provisioned
 * product beneficiaries and then recomputes its allowed values.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using ContractOne.DI.Settings;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    /// <summary>
    /// Queries are built on fresh objects from DBContractOne.CreateObject each call, so column
    /// aliases set here are local to one query; the only instance state is the injected beneficiary
    /// query.
    /// </summary>
    public class RentMeasurementPartialQuery : IRentMeasurementPartialQuery
    {
        /// <summary>
        /// Used only by AllBenefAllowedOrProvisioned to fetch one measurement's beneficiary rows.
        /// </summary>
        private IRentMeasurementBeneficiaryQuery _rentMsrBenefQuery;

        public RentMeasurementPartialQuery(IRentMeasurementBeneficiaryQuery rentMsrBenefQuery)
        {
            _rentMsrBenefQuery = rentMsrBenefQuery;
        }

        /// <summary>
        /// Costs one database query for the list plus one beneficiary lookup per returned
        /// measurement. An empty query result yields an empty list, and a measurement with no
        /// beneficiary rows is dropped because the check reports true for it.
        /// </summary>
        public List<RentMeasurementPartial> GetRentMsrsPartialAllowedProvisionedToAllow(BillingFilters filters, string dateType)
        {
            var result = new List<RentMeasurementPartial>();

            var rentMsrsPartial = GetRentMsrsPartial(filters, dateType);

            foreach (var rentMsrPartial in rentMsrsPartial)
            {
                // A measurement is kept when this is false, meaning at least one beneficiary of at
                // least one product has no allowed or provisioned record yet.
                bool allBenefAllowedOrProvisioned = AllBenefAllowedOrProvisioned(rentMsrPartial);

                if (!allBenefAllowedOrProvisioned)
                    result.Add(rentMsrPartial);
            }

            return result;
        }

        /// <summary>
        /// Returns true only if, for every product, every beneficiary has at least one row that is
        /// allowed or provisioned; with no rows at all the initial true is returned.
        /// </summary>
        private bool AllBenefAllowedOrProvisioned(RentMeasurementPartial rentMsrPartial)
        {
            var allBenefAllowedOrProvisioned = true;

            var rentMsrBenf = _rentMsrBenefQuery.GetRentBeneficiariesByRentMsrId(rentMsrPartial.RentMeasurementId);
            // Grouping by product first, then by beneficiary, checks each beneficiary separately
            // under each product it belongs to.
            var rentMsrBenfByProduct = rentMsrBenf.GroupBy(b => b.RentMeasurementProductId);

            foreach (var rentMsrByBenef in rentMsrBenfByProduct)
            {
                var rentMsrProdBenfById = rentMsrByBenef.GroupBy(b => b.BeneficiaryId);

                foreach (var rentMsrByBenf in rentMsrProdBenfById)
                {
                    // The flag is overwritten on each group, so the breaks below are what keep a
                    // false result. Example: beneficiary 7 under product 1 has one allowed row and
                    // one row with another status, so it passes; under product 2 it has only rows
                    // with other statuses, so the flag turns false and both loops stop.
                    allBenefAllowedOrProvisioned = rentMsrByBenf.Any(c => c.IsStatusAllowed() || c.IsStatusProvisioned());
                    if (!allBenefAllowedOrProvisioned)
                    {
                        break;
                    }
                }

                // Leaves the outer product loop too, so a later passing group cannot reset the
                // flag to true.
                if (!allBenefAllowedOrProvisioned)
                {
                    break;
                }
            }

            return allBenefAllowedOrProvisioned;
        }

        /// <summary>
        /// Builds a query on rent measurement (T0) joined to contract (T1) and company (T2),
        /// applies the filters and reads rows into RentMeasurementPartial objects, newest Id first.
        /// </summary>
        private List<RentMeasurementPartial> GetRentMsrsPartial(BillingFilters filters, string dateType)
        {
            var rentMsrPartial = DBContractOne.CreateObject<RentMeasurementPartial>();
            var rentMeasurement = DBContractOne.CreateObject<RentMeasurement>();
            var contract = DBContractOne.CreateObject<Contract>();
            var company = DBContractOne.CreateObject<CompanySource>();

            var tableQueryRentMsrPartial = new TableQuery(rentMeasurement, false, "T0");

            var tableQueryContract = new TableQuery(contract, false, "T1");
            var tableQueryCompany = new TableQuery(company, false, "T2");

            // The aliases rename selected columns to RentMeasurementPartial field names so
            // FillCollection can map each result column onto the partial object.
            rentMeasurement.Collumns[RentMeasurement.FieldsName.Id].Alias = RentMeasurementPartial.FieldsName.RentMeasurementId;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId].Alias = RentMeasurementPartial.FieldsName.RentMeasurementContractId;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.ClassificationProvisionType].Alias = RentMeasurementPartial.FieldsName.RentMeasurementClassificationProvisionType;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.MeasurementId].Alias = RentMeasurementPartial.FieldsName.RentMeasurementMeasurementId;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.CompanyId].Alias = RentMeasurementPartial.FieldsName.RentMeasurementCompanyId;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.ReferenceDateInitial].Alias = RentMeasurementPartial.FieldsName.RentMeasurementReferenceDateInitial;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.ReferenceDateFinal].Alias = RentMeasurementPartial.FieldsName.RentMeasurementReferenceDateFinal;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.DueDate].Alias = RentMeasurementPartial.FieldsName.RentMeasurementDueDate;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.DocTotal].Alias = RentMeasurementPartial.FieldsName.RentMeasurementDocTotal;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.Status].Alias = RentMeasurementPartial.FieldsName.RentMeasurementStatus;

            contract.Collumns[Contract.FieldsName.CardCode].Alias = RentMeasurementPartial.FieldsName.ContractCardCode;
            contract.Collumns[Contract.FieldsName.CardName].Alias = RentMeasurementPartial.FieldsName.ContractCardName;
            contract.Collumns[Contract.FieldsName.AlternateNumber].Alias = RentMeasurementPartial.FieldsName.ContractAlternateNumber;
            contract.Collumns[Contract.FieldsName.ClassificationId].Alias = RentMeasurementPartial.FieldsName.ContractClassificationId;
            contract.Collumns[Contract.FieldsName.ProjectId].Alias = RentMeasurementPartial.FieldsName.ContractProjectId;
            contract.Collumns[Contract.FieldsName.PaymentMethod].Alias = RentMeasurementPartial.FieldsName.ContractPaymentMethod;

            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ClassificationProvisionType]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.MeasurementId]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.CompanyId]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ReferenceDateInitial]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ReferenceDateFinal]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.DueDate]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.DocTotal]);
            tableQueryRentMsrPartial.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Status]);

            tableQueryRentMsrPartial.Fields.Add(contract.Collumns[Contract.FieldsName.CardCode]);
            tableQueryRentMsrPartial.Fields.Add(contract.Collumns[Contract.FieldsName.CardName]);
            tableQueryRentMsrPartial.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            tableQueryRentMsrPartial.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            tableQueryRentMsrPartial.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            tableQueryRentMsrPartial.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);

            // Business place columns are added without an alias, so they map by their own field
            // names.
            tableQueryRentMsrPartial.Fields.Add(company.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
            tableQueryRentMsrPartial.Fields.Add(company.Collumns[CompanySource.FieldsName.BusinessPlaceName]);

            // These four decimal columns are selected as constant zero values; the query supplies
            // placeholders for them rather than reading them from a table.
            tableQueryRentMsrPartial.Fields.Add(new TableAdapterField(rentMsrPartial.Collumns[RentMeasurementPartial.FieldsName.DocTotalToAllow]) { FieldType = eFieldType.Decimal, Value = decimal.Zero });
            tableQueryRentMsrPartial.Fields.Add(new TableAdapterField(rentMsrPartial.Collumns[RentMeasurementPartial.FieldsName.DocTotalAllowed]) { FieldType = eFieldType.Decimal, Value = decimal.Zero });
            tableQueryRentMsrPartial.Fields.Add(new TableAdapterField(rentMsrPartial.Collumns[RentMeasurementPartial.FieldsName.CalcFactorDistAllowed]) { FieldType = eFieldType.Decimal, Value = decimal.Zero });
            tableQueryRentMsrPartial.Fields.Add(new TableAdapterField(rentMsrPartial.Collumns[RentMeasurementPartial.FieldsName.CalcFactorDistToAllow]) { FieldType = eFieldType.Decimal, Value = decimal.Zero });

            // Joins each rent measurement to its contract by ContractId, then the contract to its
            // company by CompanyId, so company filters apply through the contract.
            tableQueryRentMsrPartial.Joins.Add(new Join(tableQueryContract,
                                                        new WhereCollection(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId])
                                                        { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));

            tableQueryRentMsrPartial.Joins.Add(new Join(tableQueryCompany,
                                                        new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId])
                                                        { Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id]) })));

            // Business place filter, skipped when the comparison with decimal zero holds.
            if (!decimal.Zero.Equals(filters.BplId))
            {
                tableQueryRentMsrPartial.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            // Always restricts results to active contracts of the provider type, whatever filters
            // are given.
            tableQueryRentMsrPartial.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            tableQueryRentMsrPartial.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider));

            if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
                tableQueryRentMsrPartial.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            // Project uses a Like condition, unlike the other string filters, which test equality.
            if (!String.IsNullOrEmpty(filters.ProjectId))
                tableQueryRentMsrPartial.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Like, filters.ProjectId));

            if (!String.IsNullOrEmpty(filters.CardCode))
                tableQueryRentMsrPartial.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));

            // Only measurements in the partially allowed/provisioned status are returned.
            tableQueryRentMsrPartial.Where.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.PartialAllowedProvisioned));

            // Zero or negative company and contract ids mean no filter on that field.
            if (filters.CompanyId > decimal.Zero)
                tableQueryRentMsrPartial.Where.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.CompanyId], filters.CompanyId));

            if (filters.ContractId > decimal.Zero)
                tableQueryRentMsrPartial.Where.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId], filters.ContractId));

            // The date filters use the DateAdd column when dateType equals the name of
            // DateType.DateAdd, and the due date column for any other value, including null.
            var columnDate = DateType.DateAdd.ToString().Equals(dateType) ?
                             rentMeasurement.Collumns[RentMeasurement.FieldsName.DateAdd] : rentMeasurement.Collumns[RentMeasurement.FieldsName.DueDate];

            // DateTime.MinValue marks an unset date. The end date is pushed to 23:59:59 so a
            // midnight end date includes that whole day. With both dates unset, no date condition
            // is added.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tableQueryRentMsrPartial.Where.Add(new QueryParam(columnDate,
                                                                  eCondition.Between,
                                                                  filters.StartDate,
                                                                  filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                tableQueryRentMsrPartial.Where.Add(new QueryParam(columnDate, eCondition.GreaterOrEqual, filters.StartDate));

            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tableQueryRentMsrPartial.Where.Add(new QueryParam(columnDate, eCondition.LessOrEqual, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            tableQueryRentMsrPartial.OrderBy.Add(new OrderBy(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id]), eOrder.Desc));

            // Runs the query through the rent measurement object and returns the rows as
            // RentMeasurementPartial items.
            return rentMeasurement.FillCollection<RentMeasurementPartial>(tableQueryRentMsrPartial);
        }

        /// <summary>
        /// Rebuilds each item's product beneficiary list from the database and then calls
        /// SetAllowedValues, so the recomputation sees the freshly loaded list. Each item costs one
        /// query.
        /// </summary>
        public void AddProductsBeneficiaries(List<RentMeasurementPartial> rentMsPartials)
        {
            foreach (var rentMsPartial in rentMsPartials)
            {
                // Clearing first keeps repeated calls from duplicating beneficiaries in the list.
                rentMsPartial.ProductsBeneficiaries.Clear();

                var beneficiaries = GetRentMsrProductsBeneficiaries(rentMsPartial.RentMeasurementId);
                rentMsPartial.ProductsBeneficiaries.AddRange(beneficiaries);
                rentMsPartial.SetAllowedValues();
            }
        }

        /// <summary>
        /// Loads the beneficiaries of one rent measurement by walking undertaking (T0) to product
        /// (T1) to beneficiary (T2), keeping only those allowed or provisioned.
        /// </summary>
        private List<RentMeasurementProductBeneficiary> GetRentMsrProductsBeneficiaries(int rentMsrId)
        {
            var rentMsrProdBenef = DBContractOne.CreateObject<RentMeasurementProductBeneficiary>();
            var rentMsrUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();
            var rentMsrProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
            var rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();

            var tableQueryRMsrPartial = new TableQuery(rentMsrUndertaking, false, "T0");
            var tableQueryRMsrProduct = new TableQuery(rentMsrProduct, false, "T1");
            var tableQueryRMsrBenef = new TableQuery(rentMsrBeneficiary, false, "T2");

            // Beneficiary Id and Status get aliases so they land in the beneficiary-specific
            // fields of RentMeasurementProductBeneficiary; the other columns map by their own
            // names.
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id].Alias = RentMeasurementProductBeneficiary.FieldsName.RentMeasurementBeneficiaryId;
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status].Alias = RentMeasurementProductBeneficiary.FieldsName.RentMeasurementBeneficiaryStatus;

            tableQueryRMsrPartial.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId]);

            // Product weight and transfer value are selected alongside each beneficiary row, so
            // every returned item carries its product's values.
            tableQueryRMsrPartial.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Weight]);
            tableQueryRMsrPartial.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.TransferValue]);

            tableQueryRMsrPartial.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId]);
            tableQueryRMsrPartial.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id]);
            tableQueryRMsrPartial.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.PercentageRent]);
            tableQueryRMsrPartial.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentTotal]);
            tableQueryRMsrPartial.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status]);

            // Product rows are matched to the undertaking by RentMeasurementUndertakingId, and
            // beneficiaries to the product by RentMeasurementProductId.
            tableQueryRMsrPartial.Joins.Add(new Join(tableQueryRMsrProduct,
                                             new WhereCollection(new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.Id])
                                             { Value1Column = new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId]) })));

            tableQueryRMsrPartial.Joins.Add(new Join(tableQueryRMsrBenef,
                                             new WhereCollection(new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id])
                                             { Value1Column = new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId]) })));

            // Limits rows to undertakings of the requested rent measurement.
            tableQueryRMsrPartial.Where.Add(new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId], rentMsrId));

            // The two status tests live in their own collection, the second joined with Or, so a
            // beneficiary with either status matches.
            var whereBeneficiaryStatus = new WhereCollection();

            whereBeneficiaryStatus.Add(new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status], RentMeasurementBeneficiaryStatusEnum.Allowed));
            whereBeneficiaryStatus.Add(new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status], RentMeasurementBeneficiaryStatusEnum.Provisioned) { Relationship = eRelationship.Or });

            tableQueryRMsrPartial.Wheres.Add(whereBeneficiaryStatus);

            // Fills RentMeasurementProductBeneficiary items from the query; a measurement with no
            // matching rows gives an empty list.
            return rentMsrProdBenef.FillCollection<RentMeasurementProductBeneficiary>(tableQueryRMsrPartial);
        }
    }
}
