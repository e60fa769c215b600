/*
 * Builds and runs the SQL query that yields RentDistribution rows for one contract, using one of
 * four query builders. GetRentDistributions is the entry point. It picks a builder from the
 * filter's partial flag and from whether the provision type is Sprayed. It then wraps the built
 * query as the derived table REDISTRIBUTION and fills RentDistribution objects from it. The
 * non-partial builders read the contract's configured undertakings and products and set computed
 * amounts to zero. The partial builders read an existing rent measurement and its beneficiaries
 * that are waiting release. Business-place columns depend on the multi-branch setting, which is
 * read once at construction; a missing provision type is reported through the inherited
 * notification list, while missing dates throw.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Provisions.RentMeasurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Provisions.RentDistributions.Services
{
    /// <summary>
    /// Query service for rent distributions. It derives from NotificationContext so that validation
    /// problems found outside query building can be collected as notifications instead of thrown,
    /// while date problems found during query building are thrown as exceptions.
    /// </summary>
    public class RentDistributionQuery : NotificationContext, IRentDistributionQuery
    {
        private const string ALLOWED_OR_PROVISIONED = "ALLOWED_OR_PROVISIONED";
        /// <summary>
        /// Captured once in the constructor and never re-read. A change to the multi-branch setting
        /// after this instance is created does not affect the business-place columns that
        /// AddBusinessPlaceFields adds for this instance.
        /// </summary>
        private readonly bool IsMultiBranch;

        /// <summary>
        /// Read-only view of the notifications inherited from NotificationContext. Callers use it,
        /// together with HasCtxNotifications, to see what GetAndValidClassificationProvisionType
        /// reported, because that method returns a value even when it adds a notification.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
        public bool HasCtxNotifications => HasNotifications;

        public RentDistributionQuery()
        {
            // Runs before any builder can be called, so AddBusinessPlaceFields always sees a
            // settled value when it chooses between the join branch and the subquery branch.
            IsMultiBranch = Settings.Setting.IsMultiBranch();
        }

        #region NOTIFICATIONS

        /// <summary>
        /// Clears the inherited notification list. Nothing else in this class clears it, so a
        /// notification raised while checking one contract remains visible to a caller checking
        /// another contract unless this method is called in between.
        /// </summary>
        public void ClearAllNotifications() => ClearNotifications();

        #endregion

        /// <summary>
        /// Turns billing filters into a distribution filter. Only the start and end dates are taken
        /// from the billing filters; everything else is a fixed default.
        /// </summary>
        public RentDistributionFilter GetRentDistributionFilterByBillingFilters(BillingFilters billingFilters, string companyDb)
        {
            // Arguments are positional. They are the company database, provision type None, two
            // defaults, the billing start and end dates, one more default, and status None.
            // Because the type is None, passing this filter on unchanged would make
            // GetRentDistributionsQuery take the non-Sprayed product-level branch.
            var rentMsrDistFilter = new RentDistributionFilter(
                                    companyDb,
                                    ClassificationProvisionTypeEnum.None,
                                    default,
                                    billingFilters.StartDate,
                                    billingFilters.EndDate,
                                    default,
                                    RentMeasurementStatusEnum.None);

            return rentMsrDistFilter;
        }

        /// <summary>
        /// Looks up the provision type of the contract's classification and flags it when it is not
        /// set. The contract id is used only to build the notification message, not for the lookup.
        /// </summary>
        public ClassificationProvisionTypeEnum GetAndValidClassificationProvisionType(int contractId, int classificationId)
        {
            var classificationProvisionType = GetClassificationProvisionType(classificationId);

            // None covers two cases: a classification id with no row, and a row whose stored type
            // is None. In both cases a notification keyed by the ClassificationProvisionType field
            // name is added, but None is still returned. Example: classificationId 7 with no row
            // gives None plus one notification, and the caller must check HasCtxNotifications.
            if (ClassificationProvisionTypeEnum.None.Equals(classificationProvisionType))
                AddNotification(nameof(Classification.FieldsName.ClassificationProvisionType),
                                        $"Não foi definido tipo de faturamento (Distribuição) na classificação do contrato {contractId}");

            return classificationProvisionType;
        }

        /// <summary>
        /// Runs the distribution query for one contract and returns the mapped rows. An empty
        /// result gives an empty list from FillCollection rather than an error here; invalid dates
        /// throw from the builder before anything is queried.
        /// </summary>
        public List<RentDistribution> GetRentDistributions(RentDistributionFilter rentDistFilter)
        {
            var rentDistribution = DBContractOne.CreateObject<RentDistribution>();
            var tbQuery = new TableQuery(); // => TableQuery with internal query REDISTRIBUTION
            TableQuery contractDistributionTable;

            // When the filter reports the partial allowed/provisioned case, rows come from a
            // stored rent measurement and its beneficiaries. Otherwise rows are derived from the
            // contract's current undertaking and product configuration.
            if (rentDistFilter.IsRentMsrPartialAllowedProvisioned())
            {
                contractDistributionTable = GetRentDistributionsPartialQuery(rentDistFilter);
            }
            else
            {
                contractDistributionTable = GetRentDistributionsQuery(rentDistFilter);
            }

            // The outer query selects every RentDistribution column from the derived table. That
            // is why each builder aliases its source columns to RentDistribution field names and
            // adds constant fields for the columns it cannot read from a table.
            tbQuery.Fields.AddRange(rentDistribution.Collumns);
            tbQuery.InternalQuery.Add(contractDistributionTable);
            // Set after the inner query is attached. Every builder's inner query uses aliases T0
            // to T8 and BUS_PLACE, so this outer name does not clash with any of them.
            tbQuery.Alias = "REDISTRIBUTION";

            // Maps each row of the outer query onto a new RentDistribution by column name, so a
            // column missing from the inner builder would surface here when the query runs.
            var rentDistributions = rentDistribution.FillCollection<RentDistribution>(tbQuery);

            return rentDistributions;
        }

        /// <summary>
        /// Non-partial path. Date validation runs first, so a filter without dates throws before
        /// any table objects are created.
        /// </summary>
        private TableQuery GetRentDistributionsQuery(RentDistributionFilter rentDistFilter)
        {
            ValidDates(rentDistFilter.EffDateInitial, rentDistFilter.EffDateFinal);

            // Only Sprayed selects the beneficiary-level builder. Every other provision type, None
            // included, falls through to the product-level builder.
            if (ClassificationProvisionTypeEnum.Sprayed.Equals(rentDistFilter.ClassificationProvisionTypeEnum))
                return GetRentDistributionsProductsBeneficiaries(rentDistFilter);
            else
                return GetRentDistributionsProducts(rentDistFilter);
        }

        /// <summary>
        /// Partial path. It applies the same date check and the same Sprayed test as the
        /// non-partial path, but hands off to builders that read stored rent-measurement tables.
        /// </summary>
        private TableQuery GetRentDistributionsPartialQuery(RentDistributionFilter rentDistFilter)
        {
            ValidDates(rentDistFilter.EffDateInitial, rentDistFilter.EffDateFinal);

            if (ClassificationProvisionTypeEnum.Sprayed.Equals(rentDistFilter.ClassificationProvisionTypeEnum))
                return GetRentDistributionsProductsBeneficiariesPartial(rentDistFilter);
            else
                return GetRentDistributionsProductsPartial(rentDistFilter);
        }

        /// <summary>
        /// Product-level distribution without beneficiaries. Each returned row is one postable,
        /// available product of an undertaking linked to the contract. The contract's own business
        /// partner stands in as both beneficiary and owner, with full participation.
        /// </summary>
        private TableQuery GetRentDistributionsProducts(RentDistributionFilter rentDistFilter)
        {
            var rentDistribution = DBContractOne.CreateObject<RentDistribution>();
            var contract = DBContractOne.CreateObject<Contract>();
            var classification = DBContractOne.CreateObject<Classification>();
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var contractUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
            var undertaking = DBContractOne.CreateObject<Undertakings.Undertaking>();
            var undertakingProduct = DBContractOne.CreateObject<Undertakings.Products.UndertakingProducts.UndertakingProduct>();

            // T0 is the contract table. The constant-valued fields further down embed tbQry.Alias
            // in SQL expressions, so they resolve to this contract row.
            var tbQry = new TableQuery(contract, false, "T0");
            var tbQryClassification = new TableQuery(classification, false, "T1");
            var tbQryCompanySrc = new TableQuery(companySource, false, "T2");
            var tbQryContractUnder = new TableQuery(contractUndertaking, false, "T3");
            var tbQryUndertaking = new TableQuery(undertaking, false, "T4");
            var tbQryUnderProduct = new TableQuery(undertakingProduct, false, "T5");

            // Renamed so the outer RentDistribution select finds the contract id under ContractId.
            contract.Collumns[Contract.FieldsName.Id].Alias = RentDistribution.FieldsName.ContractId;

            // Undertaking id, code and name come from the undertaking master table (T4) in this
            // builder. The partial builders take them from the measurement's undertaking rows
            // instead.
            undertaking.Collumns[Undertaking.FieldsName.Id].Alias = RentDistribution.FieldsName.UndertakingId;
            undertaking.Collumns[Undertaking.FieldsName.Code].Alias = RentDistribution.FieldsName.UndertakingCode;
            undertaking.Collumns[Undertaking.FieldsName.Name].Alias = RentDistribution.FieldsName.UndertakingName;

            // Product id, code and name are taken from the undertaking product master (T5) and
            // exposed as the distribution's product fields.
            undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id].Alias = RentDistribution.FieldsName.ProductId;
            undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Code].Alias = RentDistribution.FieldsName.ProductCode;
            undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Name].Alias = RentDistribution.FieldsName.ProductName;

            // The provision type and distribution withholding-tax code and name come from the
            // classification row joined as T1. The partial builders read these from the
            // measurement and its tax range instead.
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            tbQry.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbQry.Fields.Add(classification.Collumns[Classification.FieldsName.DistributionTaxWtCode]);
            tbQry.Fields.Add(classification.Collumns[Classification.FieldsName.DistributionTaxWtName]);

            tbQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Id]);
            tbQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Code]);
            tbQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Name]);

            // Distribution percentage stored on the link between the contract and the undertaking
            // (T3).
            tbQry.Fields.Add(contractUndertaking.Collumns[ContractUndertaking.FieldsName.DistributionPrct]);

            tbQry.Fields.Add(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id]);
            tbQry.Fields.Add(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Code]);
            tbQry.Fields.Add(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Name]);
            tbQry.Fields.Add(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Weight]);
            // No amounts are read in this builder. DistributionValue, WeightSum, WeightValue,
            // BaseValue, TransferValue and RentTotal are all emitted as decimal zero on every row.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.DistributionValue])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.WeightSum])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.WeightValue])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BaseValue])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.TransferValue])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentTotal])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            // Zero because no beneficiary table is joined in this builder. Each row represents the
            // product as a whole.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BeneficiaryId])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            // The value is a SQL expression, not a literal. With alias T0 it renders as
            // T0."CardCode", so the contract's business partner code fills the beneficiary code,
            // and the next field does the same for the name.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BeneficiaryCardCode])
            {
                FieldType = eFieldType.Udt,
                Value = $"{tbQry.Alias}.\"{Contract.FieldsName.CardCode}\""
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BeneficiaryCardName])
            {
                FieldType = eFieldType.Udt,
                Value = $"{tbQry.Alias}.\"{Contract.FieldsName.CardName}\""
            });
            // Fixed at 100 because the contract partner is the only beneficiary on each row in
            // this builder.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.PercentageParticipationRent])
            {
                FieldType = eFieldType.Udt,
                Value = 100M
            });
            // A quoted empty string literal. This builder does not look up the partner's tax id,
            // unlike the Sprayed builder, which adds BeneficiaryCnpj through
            // AddBusinessPartnerCnpj.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BeneficiaryCnpj])
            {
                FieldType = eFieldType.Udt,
                Value = $"''"
            });
            // No period table is joined here, so the period id is zero and the effective dates
            // below come from SqlFormat.GetCurrentDateField rather than from a period row or from
            // the filter dates.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.PeriodId])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(SqlFormat.GetCurrentDateField(RentDistribution.FieldsName.EffectiveDateInitial));
            tbQry.Fields.Add(SqlFormat.GetCurrentDateField(RentDistribution.FieldsName.EffectiveDateFinal));
            // The owner is also the contract partner: the id is zero, and the code and name reuse
            // the same T0 CardCode and CardName expressions as the beneficiary fields.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerId])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerCode])
            {
                FieldType = eFieldType.Udt,
                Value = $"{tbQry.Alias}.\"{Contract.FieldsName.CardCode}\""
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerName])
            {
                FieldType = eFieldType.Udt,
                Value = $"{tbQry.Alias}.\"{Contract.FieldsName.CardName}\""
            });
            // The filter's measurement id is copied as a constant onto every row. The measurement
            // product, beneficiary and status columns stay zero because no measurement table is
            // joined.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentMeasurementId])
            {
                FieldType = eFieldType.Udt,
                Value = rentDistFilter.RentMeasurementId
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentMeasurementProductId])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentMeasurementBeneficiaryId])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentMeasurementBeneficiaryStatus])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            // Tax base, tax sum and ValidToTax are zero because no tax range is joined in this
            // builder.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.TaxBase])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.TaxSum])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.ValidToTax])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });

            // The joins form one chain from the contract through its classification, company
            // source, undertaking links, undertakings and their products. Example: a contract with
            // two undertakings that have 3 and 1 qualifying products yields 4 rows.
            tbQry.Joins.Add(new Join(tbQryClassification, new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                {
                    Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id])
                }
            }));
            // The company source join must be on the query because AddBusinessPlaceFields, in the
            // multi-branch case, reads company-source columns and joins the business place table
            // from them.
            tbQry.Joins.Add(new Join(tbQryCompanySrc, new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryContractUnder, new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                {
                    Value1Column = new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.ContractId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryUndertaking, new WhereCollection()
            {
                new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.UndertakingId])
                {
                    Value1Column = new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id])
                }
            }));
            // Products are matched on their UndertakingId, so every product of each linked
            // undertaking is a candidate before the Where filters below.
            tbQry.Joins.Add(new Join(tbQryUnderProduct, new WhereCollection()
            {
                new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id])
                {
                    Value1Column = new QueryParam(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.UndertakingId])
                }
            }));

            // Called after the company source join exists. It adds the business-place id, name and
            // CNPJ, either through a joined business place table or through scalar subqueries.
            AddBusinessPlaceFields(tbQry, companySource, rentDistFilter.CompanyDb);

            // Restricts the query to the filter's contract and to products that are marked
            // postable and have status Available. Products failing either test produce no row.
            tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], rentDistFilter.ContractId));
            tbQry.Where.Add(new QueryParam(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Postable], true));
            tbQry.Where.Add(new QueryParam(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Status],
                Undertakings.Products.UndertakingProducts.UndertakingProductStatusEnum.Available));

            return tbQry;
        }

        /// <summary>
        /// Partial product-level distribution built from a stored rent measurement. The contract
        /// partner still supplies the beneficiary code and name, while amounts, weights,
        /// percentages and tax data come from the measurement's undertaking, product and
        /// beneficiary rows.
        /// </summary>
        private TableQuery GetRentDistributionsProductsPartial(RentDistributionFilter rentDistFilter)
        {
            var rentDistribution = DBContractOne.CreateObject<RentDistribution>();
            var contract = DBContractOne.CreateObject<Contract>();
            var rentMeasurement = DBContractOne.CreateObject<RentMeasurement>();
            var rentMsrUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();
            var rentMsrProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
            var rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
            var rentMsrTaxValueRange = DBContractOne.CreateObject<RentMeasurementTaxValueRange>();

            // T0 to T5 are reused as aliases here, but for measurement tables rather than the
            // classification and undertaking tables used by the non-partial builders.
            var tbQry = new TableQuery(contract, false, "T0");
            var tbQryRentMsr = new TableQuery(rentMeasurement, false, "T1");
            var tbQryRentMsrUndertaking = new TableQuery(rentMsrUndertaking, false, "T2");
            var tbQryRentMsrProduct = new TableQuery(rentMsrProduct, false, "T3");
            var tbQryRentMsrBeneficiary = new TableQuery(rentMsrBeneficiary, false, "T4");
            var tbQryRentMsrTaxValRange = new TableQuery(rentMsrTaxValueRange, false, "T5");

            contract.Collumns[Contract.FieldsName.Id].Alias = RentDistribution.FieldsName.ContractId;

            // Undertaking id, code and name come from the measurement's undertaking copy (T2)
            // rather than from the undertaking master table.
            rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingId].Alias = RentDistribution.FieldsName.UndertakingId;
            rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingCode].Alias = RentDistribution.FieldsName.UndertakingCode;
            rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingName].Alias = RentDistribution.FieldsName.UndertakingName;

            // ProductId of the measurement product row becomes the distribution's product id. Its
            // own Id becomes RentMeasurementProductId further down, so both keys are returned.
            rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.ProductId].Alias = RentDistribution.FieldsName.ProductId;
            rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Code].Alias = RentDistribution.FieldsName.ProductCode;
            rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Name].Alias = RentDistribution.FieldsName.ProductName;

            // The beneficiary id comes from the measurement beneficiary. The code and name still
            // come from the contract, through the expressions added below.
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.BeneficiaryId].Alias = RentDistribution.FieldsName.BeneficiaryId;

            rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id].Alias = RentDistribution.FieldsName.RentMeasurementProductId;

            rentMeasurement.Collumns[RentMeasurement.FieldsName.Id].Alias = RentDistribution.FieldsName.RentMeasurementId;
            // The measurement's document total becomes the base value of every row from that
            // measurement, and its stored CNPJ becomes the business-place CNPJ. This is why
            // AddBusinessPlaceFields is not called in the partial builders.
            rentMeasurement.Collumns[RentMeasurement.FieldsName.DocTotal].Alias = RentDistribution.FieldsName.BaseValue;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.Cnpj].Alias = RentDistribution.FieldsName.BusinessPlaceCnpj;

            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id].Alias = RentDistribution.FieldsName.RentMeasurementBeneficiaryId;
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status].Alias = RentDistribution.FieldsName.RentMeasurementBeneficiaryStatus;
            // Participation comes from the stored beneficiary percentage instead of the fixed 100
            // used in the non-partial product-level builder.
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.PercentageRent].Alias = RentDistribution.FieldsName.PercentageParticipationRent;

            // Withholding-tax code and name come from the beneficiary's tax value range rather
            // than from the classification.
            rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.WtCode].Alias = RentDistribution.FieldsName.DistributionTaxWtCode;
            rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.WtName].Alias = RentDistribution.FieldsName.DistributionTaxWtName;

            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
            // ClassificationId is selected but the classification table is not joined; the
            // provision type is taken from the measurement row instead.
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);

            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingId]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingCode]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingName]);

            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.ProductId]);
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Code]);
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Name]);

            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.BeneficiaryId]);
            // These expressions resolve to T0, the contract row. In this builder the beneficiary
            // code and name are the contract partner's, even though the beneficiary id above comes
            // from the measurement.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BeneficiaryCardCode])
            {
                FieldType = eFieldType.Udt,
                Value = $"{tbQry.Alias}.\"{Contract.FieldsName.CardCode}\""
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BeneficiaryCardName])
            {
                FieldType = eFieldType.Udt,
                Value = $"{tbQry.Alias}.\"{Contract.FieldsName.CardName}\""
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BeneficiaryCnpj])
            {
                FieldType = eFieldType.Udt,
                Value = $"''"
            });

            // This is the measurement product's own key, renamed to RentMeasurementProductId. It
            // is distinct from the catalogue ProductId selected earlier.
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id]);
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Weight]);
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.TransferValue]);

            // Distribution percentage, value, weight sum and weight value are read from the
            // measurement's undertaking row, so they are stored figures rather than the zeros used
            // by the non-partial builders.
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionPrct]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionValue]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.WeightSum]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.WeightValue]);

            // Business place id, name and CNPJ are read from the measurement itself.
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.BusinessPlaceId]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.BusinessPlaceName]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Cnpj]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.DocTotal]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ClassificationProvisionType]);

            // Beneficiary status, percentage, rent total and tax sum come from the stored
            // beneficiary row that matched the WaitingRelease filter below.
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.PercentageRent]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentTotal]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxSum]);

            // These come from the left-joined tax range, so they are null for beneficiaries that
            // have no tax range.
            tbQry.Fields.Add(rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.WtCode]);
            tbQry.Fields.Add(rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.WtName]);
            tbQry.Fields.Add(rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.TaxBase]);

            // The measurement tables carry no period or owner, so the period and owner ids are
            // zero and the owner code and name are empty literals. The effective dates come from
            // SqlFormat.GetCurrentDateField.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.PeriodId])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(SqlFormat.GetCurrentDateField(RentDistribution.FieldsName.EffectiveDateInitial));
            tbQry.Fields.Add(SqlFormat.GetCurrentDateField(RentDistribution.FieldsName.EffectiveDateFinal));
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerId])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerCode])
            {
                FieldType = eFieldType.Udt,
                Value = $"''"
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerName])
            {
                FieldType = eFieldType.Udt,
                Value = $"''"
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.ValidToTax])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });

            // The join chain runs from the contract to its measurements, the measurement
            // undertakings, their products, and the product beneficiaries. Each returned row is
            // one measurement beneficiary of one measured product.
            tbQry.Joins.Add(new Join(tbQryRentMsr, new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                {
                    Value1Column = new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryRentMsrUndertaking, new WhereCollection()
            {
                new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id])
                {
                    Value1Column = new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryRentMsrProduct, new WhereCollection()
            {
                new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.Id])
                {
                    Value1Column = new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryRentMsrBeneficiary, new WhereCollection()
            {
                new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id])
                {
                    Value1Column = new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId])
                }
            }));
            // This is the only join set explicitly to LeftJoin. It keeps beneficiaries whose
            // TaxValueRangeId matches no tax range instead of dropping them.
            tbQry.Joins.Add(new Join(tbQryRentMsrTaxValRange, new WhereCollection
            {
                new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxValueRangeId])
                {
                    Value1Column = new QueryParam(rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.Id])
                }
            })
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });

            // Restricts the rows to one contract and one measurement, and to beneficiaries still
            // waiting release. Example: a measurement with one product and three beneficiaries,
            // one of which is already released, yields 2 rows.
            tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], rentDistFilter.ContractId));
            tbQry.Where.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id], rentDistFilter.RentMeasurementId));
            tbQry.Where.Add(new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status],
                RentMeasurementBeneficiaryStatusEnum.WaitingRelease));
            return tbQry;
        }

        /// <summary>
        /// Beneficiary-level distribution without a measurement. It expands each postable,
        /// available product through its active periods, the owners in each period, and the
        /// beneficiaries of each owner.
        /// </summary>
        private TableQuery GetRentDistributionsProductsBeneficiaries(RentDistributionFilter rentDistFilter)
        {
            var rentDistribution = DBContractOne.CreateObject<RentDistribution>();
            var contract = DBContractOne.CreateObject<Contract>();
            var classification = DBContractOne.CreateObject<Classification>();
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var contractUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
            var undertaking = DBContractOne.CreateObject<Undertakings.Undertaking>();
            var undertakingProduct = DBContractOne.CreateObject<Undertakings.Products.UndertakingProducts.UndertakingProduct>();
            var undertakingProductPeriod = DBContractOne.CreateObject<UndertakingProductPeriod>();
            var undertakingProductOwner = DBContractOne.CreateObject<UndertakingProductOwner>();
            var undertakingProductBeneficiary = DBContractOne.CreateObject<UndertakingProductBeneficiary>();

            var tbQry = new TableQuery(contract, false, "T0");
            var tbQryClassification = new TableQuery(classification, false, "T1");
            var tbQryCompanySrc = new TableQuery(companySource, false, "T2");
            var tbQryContractUnder = new TableQuery(contractUndertaking, false, "T3");
            var tbQryUndertaking = new TableQuery(undertaking, false, "T4");
            var tbQryUnderProduct = new TableQuery(undertakingProduct, false, "T5");
            // T6 to T8 add the product period, the period owner and the owner beneficiary on top
            // of the same T0 to T5 tables used by the product-level builder.
            var tbQryUndertakingProductPeriod = new TableQuery(undertakingProductPeriod, false, "T6");
            var tbQryUndertakingPrdtOwner = new TableQuery(undertakingProductOwner, false, "T7");
            var tbQryUndertakingPrdtBeneficiary = new TableQuery(undertakingProductBeneficiary, false, "T8");

            contract.Collumns[Contract.FieldsName.Id].Alias = RentDistribution.FieldsName.ContractId;

            undertaking.Collumns[Undertaking.FieldsName.Id].Alias = RentDistribution.FieldsName.UndertakingId;
            undertaking.Collumns[Undertaking.FieldsName.Code].Alias = RentDistribution.FieldsName.UndertakingCode;
            undertaking.Collumns[Undertaking.FieldsName.Name].Alias = RentDistribution.FieldsName.UndertakingName;

            undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id].Alias = RentDistribution.FieldsName.ProductId;
            undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Code].Alias = RentDistribution.FieldsName.ProductCode;
            undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Name].Alias = RentDistribution.FieldsName.ProductName;

            // The period's own id is exposed as PeriodId, where the product-level builder emits
            // zero.
            undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.Id].Alias = RentDistribution.FieldsName.PeriodId;

            // Owner id, code and name come from the product owner row. The product-level builder
            // fills them from the contract instead.
            undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.Id].Alias = RentDistribution.FieldsName.OwnerId;
            undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.CardCode].Alias = RentDistribution.FieldsName.OwnerCode;
            undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.CardName].Alias = RentDistribution.FieldsName.OwnerName;

            // Beneficiary id, code and name come from the owner's beneficiary row (T8), whose
            // CardCode is also the key for the tax-id lookup added later.
            undertakingProductBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.Id].Alias = RentDistribution.FieldsName.BeneficiaryId;
            undertakingProductBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CardCode].Alias = RentDistribution.FieldsName.BeneficiaryCardCode;
            undertakingProductBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CardName].Alias = RentDistribution.FieldsName.BeneficiaryCardName;

            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            tbQry.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbQry.Fields.Add(classification.Collumns[Classification.FieldsName.DistributionTaxWtCode]);
            tbQry.Fields.Add(classification.Collumns[Classification.FieldsName.DistributionTaxWtName]);

            tbQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Id]);
            tbQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Code]);
            tbQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Name]);

            tbQry.Fields.Add(contractUndertaking.Collumns[ContractUndertaking.FieldsName.DistributionPrct]);

            tbQry.Fields.Add(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id]);
            tbQry.Fields.Add(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Code]);
            tbQry.Fields.Add(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Name]);
            tbQry.Fields.Add(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Weight]);

            // The effective dates come from the period row, where the other builders use
            // SqlFormat.GetCurrentDateField.
            tbQry.Fields.Add(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.Id]);
            tbQry.Fields.Add(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateInitial]);
            tbQry.Fields.Add(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateFinal]);

            tbQry.Fields.Add(undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.Id]);
            tbQry.Fields.Add(undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.CardCode]);
            tbQry.Fields.Add(undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.CardName]);

            tbQry.Fields.Add(undertakingProductBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.Id]);
            tbQry.Fields.Add(undertakingProductBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CardCode]);
            tbQry.Fields.Add(undertakingProductBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CardName]);
            // Each beneficiary's own participation percentage, instead of the fixed 100 used in
            // the product-level builder.
            tbQry.Fields.Add(undertakingProductBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent]);

            // As in the product-level builder, no amounts, measurement keys or tax values are
            // read. Each of these columns is emitted as zero, except RentMeasurementId, which
            // copies the filter value.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.DistributionValue])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.WeightSum])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.WeightValue])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BaseValue])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.TransferValue])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentTotal])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentMeasurementId])
            {
                FieldType = eFieldType.Udt,
                Value = rentDistFilter.RentMeasurementId
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentMeasurementProductId])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentMeasurementBeneficiaryId])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.RentMeasurementBeneficiaryStatus])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.TaxBase])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.TaxSum])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.ValidToTax])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });

            tbQry.Joins.Add(new Join(tbQryClassification, new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                {
                    Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryCompanySrc, new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId])
                {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryContractUnder, new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                {
                    Value1Column = new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.ContractId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryUndertaking, new WhereCollection()
            {
                new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.UndertakingId])
                {
                    Value1Column = new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryUnderProduct, new WhereCollection()
            {
                new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id])
                {
                    Value1Column = new QueryParam(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.UndertakingId])
                }
            }));
            // Each product fans out to its periods, then owners, then beneficiaries. Example: one
            // product with one active period, 2 owners and 3 beneficiaries per owner yields 6
            // rows.
            tbQry.Joins.Add(new Join(tbQryUndertakingProductPeriod, new WhereCollection()
            {
                new QueryParam(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id])
                {
                    Value1Column = new QueryParam(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.ProductId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryUndertakingPrdtOwner, new WhereCollection()
            {
                new QueryParam(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.Id])
                {
                    Value1Column = new QueryParam(undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.UndertakingProductPeriodId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryUndertakingPrdtBeneficiary, new WhereCollection()
            {
                new QueryParam(undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.Id])
                {
                    Value1Column = new QueryParam(undertakingProductBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId])
                }
            }));

            // The business-place fields need the company source join (T2). BeneficiaryCnpj is
            // supplied here by a lookup keyed on the T8 beneficiary's card code, not by an empty
            // literal.
            AddBusinessPlaceFields(tbQry, companySource, rentDistFilter.CompanyDb);
            AddBusinessPartnerCnpj(tbQry, tbQryUndertakingPrdtBeneficiary.Alias);

            tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], rentDistFilter.ContractId));
            tbQry.Where.Add(new QueryParam(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Postable], true));
            tbQry.Where.Add(new QueryParam(undertakingProduct.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Status],
                Undertakings.Products.UndertakingProducts.UndertakingProductStatusEnum.Available));
            // Only periods with status Active contribute rows; products whose periods are all
            // inactive produce no row.
            tbQry.Where.Add(new QueryParam(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.Status], UndertakingProductPeriodStatusEnum.Active));

            return tbQry;
        }

        /// <summary>
        /// Partial beneficiary-level distribution. It uses the same measurement tables, joins and
        /// filters as the partial product-level builder, but the beneficiary code and name come
        /// from the measurement beneficiary row instead of from the contract.
        /// </summary>
        private TableQuery GetRentDistributionsProductsBeneficiariesPartial(RentDistributionFilter rentDistFilter)
        {
            var rentDistribution = DBContractOne.CreateObject<RentDistribution>();
            var contract = DBContractOne.CreateObject<Contract>();
            var rentMeasurement = DBContractOne.CreateObject<RentMeasurement>();
            var rentMsrUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();
            var rentMsrProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
            var rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
            var rentMsrTaxValueRange = DBContractOne.CreateObject<RentMeasurementTaxValueRange>();

            var tbQry = new TableQuery(contract, false, "T0");
            var tbQryRentMsr = new TableQuery(rentMeasurement, false, "T1");
            var tbQryRentMsrUndertaking = new TableQuery(rentMsrUndertaking, false, "T2");
            var tbQryRentMsrProduct = new TableQuery(rentMsrProduct, false, "T3");
            var tbQryRentMsrBeneficiary = new TableQuery(rentMsrBeneficiary, false, "T4");
            var tbQryRentMsrTaxValRange = new TableQuery(rentMsrTaxValueRange, false, "T5");

            contract.Collumns[Contract.FieldsName.Id].Alias = RentDistribution.FieldsName.ContractId;

            rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingId].Alias = RentDistribution.FieldsName.UndertakingId;
            rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingCode].Alias = RentDistribution.FieldsName.UndertakingCode;
            rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingName].Alias = RentDistribution.FieldsName.UndertakingName;

            rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.ProductId].Alias = RentDistribution.FieldsName.ProductId;
            rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Code].Alias = RentDistribution.FieldsName.ProductCode;
            rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Name].Alias = RentDistribution.FieldsName.ProductName;

            // Unlike the partial product-level builder, CardCode and CardName of the measurement
            // beneficiary are renamed to the beneficiary fields here.
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.BeneficiaryId].Alias = RentDistribution.FieldsName.BeneficiaryId;
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode].Alias = RentDistribution.FieldsName.BeneficiaryCardCode;
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardName].Alias = RentDistribution.FieldsName.BeneficiaryCardName;

            rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id].Alias = RentDistribution.FieldsName.RentMeasurementProductId;

            rentMeasurement.Collumns[RentMeasurement.FieldsName.Id].Alias = RentDistribution.FieldsName.RentMeasurementId;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.DocTotal].Alias = RentDistribution.FieldsName.BaseValue;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.Cnpj].Alias = RentDistribution.FieldsName.BusinessPlaceCnpj;

            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id].Alias = RentDistribution.FieldsName.RentMeasurementBeneficiaryId;
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status].Alias = RentDistribution.FieldsName.RentMeasurementBeneficiaryStatus;
            rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.PercentageRent].Alias = RentDistribution.FieldsName.PercentageParticipationRent;

            rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.WtCode].Alias = RentDistribution.FieldsName.DistributionTaxWtCode;
            rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.WtName].Alias = RentDistribution.FieldsName.DistributionTaxWtName;

            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
            tbQry.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);

            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingId]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingCode]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingName]);

            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.ProductId]);
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Code]);
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Name]);

            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.BeneficiaryId]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardName]);

            // The beneficiary CNPJ is an empty literal; AddBusinessPartnerCnpj is not called in
            // this builder.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.BeneficiaryCnpj])
            {
                FieldType = eFieldType.Udt,
                Value = $"''"
            });

            // Stored product weight and transfer value, and stored undertaking distribution
            // figures, replace the zero placeholders used on the non-partial path.
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id]);
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Weight]);
            tbQry.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.TransferValue]);

            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionPrct]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionValue]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.WeightSum]);
            tbQry.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.WeightValue]);

            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.BusinessPlaceId]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.BusinessPlaceName]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Cnpj]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.DocTotal]);
            tbQry.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ClassificationProvisionType]);

            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.PercentageRent]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentTotal]);
            tbQry.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxSum]);

            tbQry.Fields.Add(rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.WtCode]);
            tbQry.Fields.Add(rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.WtName]);
            tbQry.Fields.Add(rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.TaxBase]);

            // There is no period or owner on the measurement tables, so these columns are zero or
            // empty literals, and the dates come from SqlFormat.GetCurrentDateField.
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.PeriodId])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(SqlFormat.GetCurrentDateField(RentDistribution.FieldsName.EffectiveDateInitial));
            tbQry.Fields.Add(SqlFormat.GetCurrentDateField(RentDistribution.FieldsName.EffectiveDateFinal));
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerId])
            {
                FieldType = eFieldType.Udt,
                Value = Decimal.Zero
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerCode])
            {
                FieldType = eFieldType.Udt,
                Value = $"''"
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.OwnerName])
            {
                FieldType = eFieldType.Udt,
                Value = $"''"
            });
            tbQry.Fields.Add(new TableAdapterField(rentDistribution.Collumns[RentDistribution.FieldsName.ValidToTax])
            {
                FieldType = eFieldType.Udt,
                Value = decimal.Zero
            });

            // The join chain is the same as in the partial product-level builder: contract,
            // measurement, measurement undertaking, measurement product, measurement beneficiary.
            tbQry.Joins.Add(new Join(tbQryRentMsr, new WhereCollection()
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                {
                    Value1Column = new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryRentMsrUndertaking, new WhereCollection()
            {
                new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id])
                {
                    Value1Column = new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryRentMsrProduct, new WhereCollection()
            {
                new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.Id])
                {
                    Value1Column = new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId])
                }
            }));
            tbQry.Joins.Add(new Join(tbQryRentMsrBeneficiary, new WhereCollection()
            {
                new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id])
                {
                    Value1Column = new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId])
                }
            }));
            // A left join, so beneficiaries without a matching tax range are kept, with null tax
            // code, tax name and tax base.
            tbQry.Joins.Add(new Join(tbQryRentMsrTaxValRange, new WhereCollection
            {
                new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxValueRangeId])
                {
                    Value1Column = new QueryParam(rentMsrTaxValueRange.Collumns[RentMeasurementTaxValueRange.FieldsName.Id])
                }
            })
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });

            // Same restriction as the partial product-level builder: one contract, one
            // measurement, and only beneficiaries in WaitingRelease.
            tbQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], rentDistFilter.ContractId));
            tbQry.Where.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id], rentDistFilter.RentMeasurementId));
            tbQry.Where.Add(new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status],
                RentMeasurementBeneficiaryStatusEnum.WaitingRelease));
            return tbQry;
        }

        private string GetBeneficiaryStatusSprayedQuery(String rentMsrProductAlias, string rentMsrBeneficiaryAlias, int rentMsrId)
        {
            var query = SqlFormat.FormatQuery(
                                @$"(
				            SELECT MAX(BENEF.[{RentMeasurementBeneficiary.FieldsName.Status}]) 
                            FROM [{RentMeasurementProduct.Definition.TableName}] PRODUCT
				            INNER JOIN [{RentMeasurementBeneficiary.Definition.TableName}] BENEF ON PRODUCT.[{RentMeasurementProduct.FieldsName.Id}] = BENEF.[{RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId}]
				            WHERE PRODUCT.[{RentMeasurementProduct.FieldsName.RentMeasurementId}] = {rentMsrId}
				            AND PRODUCT.[{RentMeasurementProduct.FieldsName.ProductId}] = {rentMsrProductAlias}.[{Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id}]
				            AND BENEF.[{RentMeasurementBeneficiary.FieldsName.BeneficiaryId}] = {rentMsrBeneficiaryAlias}.[{Undertakings.Products.UndertakingProducts.UndertakingProductBeneficiary.FieldsName.Id}]
                            AND BENEF.[{RentMeasurementBeneficiary.FieldsName.Status}] = {(int)RentMeasurementBeneficiaryStatusEnum.WaitingRelease}
			               )"); // => RentMeasurementBeneficiaryStatusEnum.WaitingRelease = 3

            return query;
        }

        private string GetBeneficiaryStatusCentralizedQuery(String rentMsrProductAlias, int rentMsrId)
        {
            var query = SqlFormat.FormatQuery(
                                @$"(
				            SELECT MAX(BENEF.[{RentMeasurementBeneficiary.FieldsName.Status}]) 
                            FROM [{RentMeasurementProduct.Definition.TableName}] PRODUCT
				            INNER JOIN [{RentMeasurementBeneficiary.Definition.TableName}] BENEF ON PRODUCT.[{RentMeasurementProduct.FieldsName.Id}] = BENEF.[{RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId}]
				            WHERE PRODUCT.[{RentMeasurementProduct.FieldsName.RentMeasurementId}] = {rentMsrId}
				            AND PRODUCT.[{RentMeasurementProduct.FieldsName.ProductId}] = {rentMsrProductAlias}.[{Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id}]
                            AND BENEF.[{RentMeasurementBeneficiary.FieldsName.Status}] = {(int)RentMeasurementBeneficiaryStatusEnum.WaitingRelease}
			               )"); // => RentMeasurementBeneficiaryStatusEnum.WaitingRelease = 3

            return query;
        }

        private string GetBeneficiaryAllowedProvisionedSprayedQuery(String rentMsrProductAlias, string rentMsrBeneficiaryAlias, int rentMsrId)
        {
            var query = SqlFormat.FormatQuery(
                                @$"(
				            SELECT COUNT(*)  
                            FROM [{RentMeasurementProduct.Definition.TableName}] PRODUCT
				            INNER JOIN [{RentMeasurementBeneficiary.Definition.TableName}] BENEF ON PRODUCT.[{RentMeasurementProduct.FieldsName.Id}] = BENEF.[{RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId}]
				            WHERE PRODUCT.[{RentMeasurementProduct.FieldsName.RentMeasurementId}] = {rentMsrId}
				            AND PRODUCT.[{RentMeasurementProduct.FieldsName.ProductId}] = {rentMsrProductAlias}.[{Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id}]
				            AND BENEF.[{RentMeasurementBeneficiary.FieldsName.BeneficiaryId}] = {rentMsrBeneficiaryAlias}.[{Undertakings.Products.UndertakingProducts.UndertakingProductBeneficiary.FieldsName.Id}]
                            AND (BENEF.[{RentMeasurementBeneficiary.FieldsName.Status}] = {(int)RentMeasurementBeneficiaryStatusEnum.Allowed}
                            OR BENEF.[{RentMeasurementBeneficiary.FieldsName.Status}] = {(int)RentMeasurementBeneficiaryStatusEnum.Provisioned})
			               )"); // => RentMeasurementBeneficiaryStatusEnum.Allowed = 1; Provisioned = 2

            return query;
        }

        private string GetBeneficiaryAllowedProvisionedCentralizedQuery(String rentMsrProductAlias, int rentMsrId)
        {
            var query = SqlFormat.FormatQuery(
                                @$"(
				            SELECT COUNT(*) 
                            FROM [{RentMeasurementProduct.Definition.TableName}] PRODUCT
				            INNER JOIN [{RentMeasurementBeneficiary.Definition.TableName}] BENEF ON PRODUCT.[{RentMeasurementProduct.FieldsName.Id}] = BENEF.[{RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId}]
				            WHERE PRODUCT.[{RentMeasurementProduct.FieldsName.RentMeasurementId}] = {rentMsrId}
				            AND PRODUCT.[{RentMeasurementProduct.FieldsName.ProductId}] = {rentMsrProductAlias}.[{Undertakings.Products.UndertakingProducts.UndertakingProduct.FieldsName.Id}]
                            AND (BENEF.[{RentMeasurementBeneficiary.FieldsName.Status}] = {(int)RentMeasurementBeneficiaryStatusEnum.Allowed}
                            OR BENEF.[{RentMeasurementBeneficiary.FieldsName.Status}] = {(int)RentMeasurementBeneficiaryStatusEnum.Provisioned})
			               )"); // => RentMeasurementBeneficiaryStatusEnum.Allowed = 1; Provisioned = 2

            return query;
        }

        /// <summary>
        /// Adds the business-place id, name and CNPJ columns to a non-partial query. It expects
        /// companySrc to be the company source already joined into mainTbQry, because the
        /// multi-branch branch reads its columns.
        /// </summary>
        private void AddBusinessPlaceFields(TableQuery mainTbQry, CompanySource companySrc, string companyDb)
        {
            if (IsMultiBranch)
            {
                // A business place object is created for the given company database and joined
                // under alias BUS_PLACE. Each row then gets the business place linked to the
                // contract's company source.
                var businessPlace = new BusinessPlace(companyDb);
                var tbQryBusPlace = new TableQuery(businessPlace, false, "BUS_PLACE");

                // The business place's TaxIdNum is renamed so that it fills BusinessPlaceCnpj in
                // the outer select.
                businessPlace.Collumns[BusinessPlace.FieldsName.TaxIdNum].Alias = RentDistribution.FieldsName.BusinessPlaceCnpj;

                mainTbQry.Fields.Add(businessPlace.Collumns[BusinessPlace.FieldsName.TaxIdNum]);
                mainTbQry.Fields.Add(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
                mainTbQry.Fields.Add(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceName]);

                // Matches the company source's BusinessPlaceId to the business place BPLId. Which
                // contract rows survive depends on the default join relationship used by Join.
                mainTbQry.Joins.Add(new Join(tbQryBusPlace, new WhereCollection()
                {
                    new QueryParam(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceId])
                    {
                        Value1Column = new QueryParam(businessPlace.Collumns[BusinessPlace.FieldsName.BPLId])
                    }
                }));
            }
            else
            {
                // Single-branch case. Each of the three fields is a TOP 1 scalar subquery over the
                // whole business place table with no Where clause, so every row of the result
                // carries the same business-place values.
                mainTbQry.Fields.Add(new TableAdapterField(RentDistribution.FieldsName.BusinessPlaceId,
                                    RentDistribution.FieldsDescription.BusinessPlaceId, DbType.String)
                {
                    FieldType = eFieldType.Udt,
                    Value = $"(SELECT TOP 1 \"{BusinessPlace.FieldsName.BPLId}\" FROM \"{BusinessPlace.Definition.TableName}\")"
                });
                mainTbQry.Fields.Add(new TableAdapterField(RentDistribution.FieldsName.BusinessPlaceName,
                                    RentDistribution.FieldsDescription.BusinessPlaceName, DbType.String)
                {
                    FieldType = eFieldType.Udt,
                    Value = $"(SELECT TOP 1 \"{BusinessPlace.FieldsName.BPLName}\" FROM \"{BusinessPlace.Definition.TableName}\")"
                });
                mainTbQry.Fields.Add(new TableAdapterField(RentDistribution.FieldsName.BusinessPlaceCnpj,
                                    RentDistribution.FieldsDescription.BusinessPlaceCnpj, DbType.String)
                {
                    FieldType = eFieldType.Udt,
                    Value = $"(SELECT TOP 1 \"{BusinessPlace.FieldsName.TaxIdNum}\" FROM \"{BusinessPlace.Definition.TableName}\")"
                });
            }
        }

        /// <summary>
        /// Adds BeneficiaryCnpj as a scalar subquery that takes the first TaxId0 from the partner
        /// fiscal-id table whose CardCode equals the CardCode of the row aliased by
        /// beneficiaryAlias.
        /// </summary>
        private void AddBusinessPartnerCnpj(TableQuery mainTbQry, string beneficiaryAlias)
        {
            // The null description is cast to string to pick the constructor overload that takes a
            // description. Example: with alias T8 the condition compares against [T8].[CardCode];
            // a partner with no fiscal-id row gives NULL for that beneficiary.
            mainTbQry.Fields.Add(new TableAdapterField(RentDistribution.FieldsName.BeneficiaryCnpj, (string)null, DbType.String)
            {
                FieldType = eFieldType.Udt,
                Value = SqlFormat.FormatQuery($"(SELECT TOP 1 [{BusinessPartnerFiscalID.FieldsName.TaxId0}] FROM [{BusinessPartnerFiscalID.Definition.TableName}] WHERE [{BusinessPartnerFiscalID.FieldsName.CardCode}] = [{beneficiaryAlias}].[{UndertakingProductBeneficiary.FieldsName.CardCode}])")
            });
        }

        /// <summary>
        /// Treats DateTime.MinValue, which is also the default DateTime, as a date that was not
        /// provided. It throws instead of adding a notification, so callers of GetRentDistributions
        /// must handle exceptions.
        /// </summary>
        private void ValidDates(DateTime effDateInitial, DateTime effDateFinal)
        {
            // The both-missing case is checked first so it gets its own message. Example: initial
            // date set and final date equal to MinValue skips this check and the next, then throws
            // the final-date message.
            if (DateTime.MinValue.Equals(effDateInitial) && DateTime.MinValue.Equals(effDateFinal))
                throw new Exception("Datas para liberação não informadas. É necessário informar datas para liberação em processo de distribuição.");

            if (DateTime.MinValue.Equals(effDateInitial))
                throw new Exception("Data inicial para liberação não informada. É necessário informar datas para liberação em processo de distribuição.");

            if (DateTime.MinValue.Equals(effDateFinal))
                throw new Exception("Data final para liberação não informada. É necessário informar datas para liberação em processo de distribuição.");
        }

        /// <summary>
        /// Reads only the provision type column for the given classification id and converts it to
        /// the enum.
        /// </summary>
        private ClassificationProvisionTypeEnum GetClassificationProvisionType(int classificationId)
        {
            var classification = DBContractOne.CreateObject<Classification>();
            var tbQryClassifi = new TableQuery(classification, false, "T0");

            tbQryClassifi.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            tbQryClassifi.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.Id],
                classificationId));

            // With no matching row the method returns None rather than throwing. Otherwise the
            // first row's value is converted with To<int> and cast. The cast is not range-checked,
            // so a stored integer outside the enum's defined values still becomes an enum value.
            var classificationDataTable = classification.GetData(tbQryClassifi);
            if (0 < classificationDataTable.Rows.Count)
                return (ClassificationProvisionTypeEnum)classificationDataTable.Rows[0][Classification.FieldsName.ClassificationProvisionType].To<int>();
            else
                return ClassificationProvisionTypeEnum.None;
        }
    }
}
