/*
 * Builds one SQL read that returns provision distribution rows for a single contract line, shaped
 * to match the BeneficiaryProvisionDistribution columns. GetDistributions nests the inner query
 * chosen by GetDistributionsQuery as a subquery aliased DISTRIBUTION and fills the collection from
 * it. The two inner builders share the same join chain from contract to contract product, the same
 * filters, and two helpers that add constant columns. They differ in where the period, owner and
 * beneficiary values come from: either constants and the contract's own card code, or the
 * product's period, owner and beneficiary records.
 */
using ContractOne.DI.Sbo.Repositories;
using System;
using System.Collections.Generic;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using Obberel.DI;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.Infra.Provisions
{
    /// <summary>
    /// Reads distribution rows for a contract line and keeps no state beyond the two injected
    /// repositories. Those repositories add business place columns and business partner name
    /// lookups to the queries it builds.
    /// </summary>
    public class BeneficiaryProvisionDistributionRepository : IBeneficiaryProvisionDistributionRepository
    {
        #region Private Fields

        /// <summary>
        /// Adds the business place columns tied to the company table, which is joined as T3, once
        /// all joins are in place.
        /// </summary>
        private readonly IBusinessPlaceRepository _businessPlaceRepository;
        /// <summary>
        /// Adds a card name column looked up from a card code SQL expression; the name columns for
        /// owner and beneficiary are produced this way.
        /// </summary>
        private readonly IBusinessPartnerSboRepository _businessPartnerSboRepository;
        /// <summary>
        /// Represents a whole share in percent, used wherever a single party holds the full
        /// participation.
        /// </summary>
        private const decimal ONE_HUNDRED = 100;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores both repositories; each query builder calls them while composing its query.
        /// </summary>
        public BeneficiaryProvisionDistributionRepository(IBusinessPlaceRepository businessPlaceRepository, IBusinessPartnerSboRepository businessPartnerSboRepository)
        {
            _businessPlaceRepository = businessPlaceRepository;
            _businessPartnerSboRepository = businessPartnerSboRepository;
        }

        #endregion

        /// <summary>
        /// Returns the rows for one contract line. The outer select lists exactly the
        /// distribution's own columns, and each inner query exposes matching names through its
        /// column aliases. For example, the T0 contract Id column is renamed ContractId, so the
        /// outer ContractId field reads it.
        /// </summary>
        public List<BeneficiaryProvisionDistribution> GetDistributions(IBeneficiaryProvisionDistributionFilter distFilter)
        {
            // This instance supplies the outer column list and performs the fill; it is not one of
            // the results.
            var distribution = DBContractOne.CreateObject<BeneficiaryProvisionDistribution>();
            var distQry = new TableQuery();

            var query = GetDistributionsQuery(distFilter);
            // Every distribution column is selected from the subquery, so both inner builders or
            // their shared helpers must supply a column under each of these names.
            distQry.Fields.AddRange(distribution.Collumns);
            distQry.InternalQuery.Add(query);
            // This alias names the subquery in the outer SQL, while the inner tables keep their T0
            // to T11 aliases.
            distQry.Alias = "DISTRIBUTION";
            var distributions = distribution.FillCollection<BeneficiaryProvisionDistribution>(distQry);
            return distributions;
        }

        /// <summary>
        /// Chooses the row source from the filter's classification provision type. Withdraw reads
        /// real period, owner and beneficiary records; any other value builds product rows in which
        /// the contract's partner is both owner and beneficiary.
        /// </summary>
        private TableQuery GetDistributionsQuery(IBeneficiaryProvisionDistributionFilter distFilter)
        {
            // Equals on the enum constant compares by value, so any type other than Withdraw falls
            // through to the product query.
            if (ClassificationProvisionTypeEnum.Withdraw.Equals(distFilter.ClassificationProvisionTypeEnum))
                return GetDistributionsProductsBeneficiaries(distFilter);
            else
                return GetDistributionsProducts(distFilter);
        }
        /// <summary>
        /// Builds the inner query for non-withdraw provisions. It produces a row for each postable,
        /// distributable product of the contract's undertakings that the joins tie to a contract
        /// product. Each row carries the contract's card code as both owner and beneficiary at 100
        /// percent, with no period: PeriodId is 0 and both effective dates are today.
        /// </summary>
        private TableQuery GetDistributionsProducts(IBeneficiaryProvisionDistributionFilter distFilter)
        {
            // Each entity object only provides column definitions. Two ContractUndertaking objects
            // are created so the same table can be joined twice, as T4 and T7.
            var distribution = DBContractOne.CreateObject<BeneficiaryProvisionDistribution>();
            var contract = DBContractOne.CreateObject<Contract>();
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var classification = DBContractOne.CreateObject<Classification>();
            var company = DBContractOne.CreateObject<CompanySource>();
            var sContractUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            var sUndertakingProduct = DBContractOne.CreateObject<UndertakingProduct>();
            var contractUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
            var contractProduct = DBContractOne.CreateObject<ContractProduct>();

            // contractQry is the root that all fields, joins and filters attach to. Its alias T0
            // is also read back into the SQL text built for OwnerCode and for the card name
            // lookups.
            var contractQry = new TableQuery(contract, false, "T0");
            var contractLineQry = new TableQuery(contractLine, false, "T1");
            var classificationQry = new TableQuery(classification, false, "T2");
            var companyQry = new TableQuery(company, false, "T3");
            var sContractUndertakingQry = new TableQuery(sContractUndertaking, false, "T4");
            var undertakingQry = new TableQuery(undertaking, false, "T5");
            var sUndertakingProductQry = new TableQuery(sUndertakingProduct, false, "T6");
            var contractUndertakingQry = new TableQuery(contractUndertaking, false, "T7");
            var contractProductQry = new TableQuery(contractProduct, false, "T8");

            // Renaming these columns to distribution field names lets the outer DISTRIBUTION
            // select find them. The column objects themselves are changed, so the new alias
            // applies wherever they appear in this query.
            contract.Collumns[Contract.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.ContractId;
            undertaking.Collumns[Undertaking.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.UndertakingId;
            undertaking.Collumns[Undertaking.FieldsName.Code].Alias = BeneficiaryProvisionDistribution.FieldsName.UndertakingCode;
            undertaking.Collumns[Undertaking.FieldsName.Name].Alias = BeneficiaryProvisionDistribution.FieldsName.UndertakingName;
            sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.ProductId;
            sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Code].Alias = BeneficiaryProvisionDistribution.FieldsName.ProductCode;
            sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Name].Alias = BeneficiaryProvisionDistribution.FieldsName.ProductName;

            // Only these contract, line, classification, undertaking and product columns are read
            // from tables; every other column in the row is a constant or a lookup added below.
            contractQry.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
            contractQry.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            contractQry.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.CondominiumIndexTypeId]);
            contractQry.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            contractQry.Fields.Add(classification.Collumns[Classification.FieldsName.UseMarketingDocNumbering]);
            contractQry.Fields.Add(classification.Collumns[Classification.FieldsName.DistributionTaxWtCode]);
            contractQry.Fields.Add(classification.Collumns[Classification.FieldsName.DistributionTaxWtName]);
            contractQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Id]);
            contractQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Code]);
            contractQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Name]);
            contractQry.Fields.Add(sContractUndertaking.Collumns[ContractUndertaking.FieldsName.DistributionPrct]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Id]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Code]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Name]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Weight]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.CommonCharges]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.CondominiumFee]);

            // Adds the zeroed value columns that the withdraw query shares.
            SetDefaultFieldValues(contractQry, distribution);

            // No product period is read in this query, so PeriodId is a fixed 0.
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.PeriodId])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });

            // Both effective dates come from the current-date expression, so the range starts and
            // ends today.
            contractQry.Fields.Add(SqlFormat.GetCurrentDateField(BeneficiaryProvisionDistribution.FieldsName.EffectiveDateInitial));

            contractQry.Fields.Add(SqlFormat.GetCurrentDateField(BeneficiaryProvisionDistribution.FieldsName.EffectiveDateFinal));

            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.OwnerId])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            // Value here is SQL text, not a literal. It resolves to T0 followed by the quoted
            // CardCode field name, so the owner is the contract's business partner.
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.OwnerCode])
            {
                FieldType = eFieldType.NotAlterable,
                Value = $"{contractQry.Alias}.\"{Contract.FieldsName.CardCode}\""
            });

            // The owner name is looked up from that same contract card code and added as a column
            // aliased OwnerName.
            _businessPartnerSboRepository.AddCardNameByBusinessPartner(contractQry,
                $"{contractQry.Alias}.\"{Contract.FieldsName.CardCode}\"",
                BeneficiaryProvisionDistribution.FieldsName.OwnerName);

            // The single owner holds the whole product, so its participation is 100.
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.OwnerPercentageParticipation])
            {
                FieldType = eFieldType.NotAlterable,
                Value = ONE_HUNDRED
            });

            // The beneficiary fields repeat the owner's: the same card code, a second name lookup
            // under BeneficiaryCardName, and 100 percent. Each product row therefore names the
            // contract's partner as sole beneficiary.
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BeneficiaryId])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardCode])
            {
                FieldType = eFieldType.NotAlterable,
                Value = $"{contractQry.Alias}.\"{Contract.FieldsName.CardCode}\""
            });

            _businessPartnerSboRepository.AddCardNameByBusinessPartner(contractQry,
                $"{contractQry.Alias}.\"{Contract.FieldsName.CardCode}\"",
                BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardName);

            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BeneficiaryPercentageParticipation])
            {
                FieldType = eFieldType.NotAlterable,
                Value = ONE_HUNDRED
            });

            // No contact person or bank data is read at this level. Numeric columns get 0m, and
            // text columns get a quoted empty literal written as SQL text.
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.CntctPrsnCode])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.CntctPrsnName])
            {
                FieldType = eFieldType.NotAlterable,
                Value = "''"
            });
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BankAbsEntry])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BankCode])
            {
                FieldType = eFieldType.NotAlterable,
                Value = "''"
            });
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BankAccount])
            {
                FieldType = eFieldType.NotAlterable,
                Value = "''"
            });
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BankAccountName])
            {
                FieldType = eFieldType.NotAlterable,
                Value = "''"
            });
            contractQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BankBranch])
            {
                FieldType = eFieldType.NotAlterable,
                Value = "''"
            });
            // Stores the filter's measurement id on each row and sets the other reference ids to
            // zero.
            SetDefaultRefValues(contractQry, distribution, distFilter.BenefProvMeasurementId);

            // Joins run outward from the contract: line, classification, company, the contract's
            // undertakings (T4), each undertaking, and then its products.
            contractQry.Joins.Add(new Join(contractLineQry, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId]) })));
            contractQry.Joins.Add(new Join(classificationQry, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id]) })));
            contractQry.Joins.Add(new Join(companyQry, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id]) })));
            contractQry.Joins.Add(new Join(sContractUndertakingQry, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(sContractUndertaking.Collumns[ContractUndertaking.FieldsName.ContractId]) })));
            contractQry.Joins.Add(new Join(undertakingQry, new WhereCollection(new QueryParam(sContractUndertaking.Collumns[ContractUndertaking.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) })));
            contractQry.Joins.Add(new Join(sUndertakingProductQry, new WhereCollection(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.UndertakingId]) })));

            // T7 joins ContractUndertaking again, this time on both undertaking and contract. T8
            // then matches a ContractProduct row by that contract-undertaking id and by
            // ProductUnitId against the product id, linking each product to the contract's own
            // product list.
            contractQry.Joins.Add(new Join(contractUndertakingQry, new WhereCollection() { new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.UndertakingId]) }, new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.ContractId]) } }));
            contractQry.Joins.Add(new Join(contractProductQry, new WhereCollection() { new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.Id]) { Value1Column = new QueryParam(contractProduct.Collumns[ContractProduct.FieldsName.ContractUndertakingId]) }, new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Id]) { Value1Column = new QueryParam(contractProduct.Collumns[ContractProduct.FieldsName.ProductUnitId]) } }));

            // Called after the joins, passing the company object joined as T3 and the company
            // database named in the filter.
            _businessPlaceRepository.AddBusinessPlaceFields(contractQry, company, distFilter.CompanyDb);

            // The contract and line ids narrow the read to one contract line. Each product must
            // also be postable and Distributable, and its undertaking must have
            // ProductStatusControl equal to 1. For example, an undertaking with three contract
            // products, one of them not postable, yields two rows.
            contractQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], distFilter.ContractId));
            contractQry.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.Id], distFilter.ContractLineId));
            contractQry.Where.Add(new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Postable], true));
            contractQry.Where.Add(new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Status], UndertakingProductStatusEnum.Distributable));
            contractQry.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.ProductStatusControl], 1));

            // The query is returned without being executed; GetDistributions nests it as its
            // subquery.
            return contractQry;
        }
        /// <summary>
        /// Builds the inner query for Withdraw provisions, reading rows from each product's
        /// periods, their owners and each owner's beneficiaries, so one product can yield several
        /// rows. For example, one active period with owners A and B, where A has two beneficiaries
        /// and B has one, gives three rows for that product. Each row carries its own owner and
        /// beneficiary ids and percentages.
        /// </summary>
        private TableQuery GetDistributionsProductsBeneficiaries(IBeneficiaryProvisionDistributionFilter distFilter)
        {
            var distribution = DBContractOne.CreateObject<BeneficiaryProvisionDistribution>();
            var contract = DBContractOne.CreateObject<Contract>();
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var classification = DBContractOne.CreateObject<Classification>();
            var company = DBContractOne.CreateObject<CompanySource>();
            var sContractUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            var sUndertakingProduct = DBContractOne.CreateObject<UndertakingProduct>();
            // Period, owner and beneficiary tables extend the product chain as T7 to T9. The
            // second ContractUndertaking and the ContractProduct table follow them as T10 and T11.
            var productPeriod = DBContractOne.CreateObject<UndertakingProductPeriod>();
            var productOwner = DBContractOne.CreateObject<UndertakingProductOwner>();
            var productBeneficiary = DBContractOne.CreateObject<UndertakingProductBeneficiary>();
            var contractUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
            var contractProduct = DBContractOne.CreateObject<ContractProduct>();

            var contractQry = new TableQuery(contract, false, "T0");
            var contractLineQry = new TableQuery(contractLine, false, "T1");
            var classificationQry = new TableQuery(classification, false, "T2");
            var companyQry = new TableQuery(company, false, "T3");
            var sContractUndertakingQry = new TableQuery(sContractUndertaking, false, "T4");
            var undertakingQry = new TableQuery(undertaking, false, "T5");
            var sUndertakingProductQry = new TableQuery(sUndertakingProduct, false, "T6");
            var productPeriodQry = new TableQuery(productPeriod, false, "T7");
            var productOwnerQry = new TableQuery(productOwner, false, "T8");
            var productBeneficiaryQry = new TableQuery(productBeneficiary, false, "T9");
            var contractUndertakingQry = new TableQuery(contractUndertaking, false, "T10");
            var contractProductQry = new TableQuery(contractProduct, false, "T11");

            contract.Collumns[Contract.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.ContractId;
            undertaking.Collumns[Undertaking.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.UndertakingId;
            undertaking.Collumns[Undertaking.FieldsName.Code].Alias = BeneficiaryProvisionDistribution.FieldsName.UndertakingCode;
            undertaking.Collumns[Undertaking.FieldsName.Name].Alias = BeneficiaryProvisionDistribution.FieldsName.UndertakingName;
            sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.ProductId;
            sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Code].Alias = BeneficiaryProvisionDistribution.FieldsName.ProductCode;
            sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Name].Alias = BeneficiaryProvisionDistribution.FieldsName.ProductName;
            // Here PeriodId and the owner and beneficiary fields come from real columns renamed to
            // distribution names, in place of the constants used by the product query.
            productPeriod.Collumns[UndertakingProductPeriod.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.PeriodId;
            productOwner.Collumns[UndertakingProductOwner.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.OwnerId;
            productOwner.Collumns[UndertakingProductOwner.FieldsName.CardCode].Alias = BeneficiaryProvisionDistribution.FieldsName.OwnerCode;
            productOwner.Collumns[UndertakingProductOwner.FieldsName.CardName].Alias = BeneficiaryProvisionDistribution.FieldsName.OwnerName;
            productOwner.Collumns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct].Alias = BeneficiaryProvisionDistribution.FieldsName.OwnerPercentageParticipation;
            productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.Id].Alias = BeneficiaryProvisionDistribution.FieldsName.BeneficiaryId;
            productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CardCode].Alias = BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardCode;
            productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CardName].Alias = BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardName;
            productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent].Alias = BeneficiaryProvisionDistribution.FieldsName.BeneficiaryPercentageParticipation;

            contractQry.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
            contractQry.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.CondominiumIndexTypeId]);
            contractQry.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            contractQry.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
            contractQry.Fields.Add(classification.Collumns[Classification.FieldsName.UseMarketingDocNumbering]);
            contractQry.Fields.Add(classification.Collumns[Classification.FieldsName.DistributionTaxWtCode]);
            contractQry.Fields.Add(classification.Collumns[Classification.FieldsName.DistributionTaxWtName]);
            contractQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Id]);
            contractQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Code]);
            contractQry.Fields.Add(undertaking.Collumns[Undertaking.FieldsName.Name]);
            contractQry.Fields.Add(sContractUndertaking.Collumns[ContractUndertaking.FieldsName.DistributionPrct]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Id]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Code]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Name]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Weight]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.CommonCharges]);
            contractQry.Fields.Add(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.CondominiumFee]);
            // Effective dates are taken from the period record rather than from the current date.
            contractQry.Fields.Add(productPeriod.Collumns[UndertakingProductPeriod.FieldsName.Id]);
            contractQry.Fields.Add(productPeriod.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateInitial]);
            contractQry.Fields.Add(productPeriod.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateFinal]);
            contractQry.Fields.Add(productOwner.Collumns[UndertakingProductOwner.FieldsName.Id]);
            contractQry.Fields.Add(productOwner.Collumns[UndertakingProductOwner.FieldsName.CardCode]);
            contractQry.Fields.Add(productOwner.Collumns[UndertakingProductOwner.FieldsName.CardName]);
            contractQry.Fields.Add(productOwner.Collumns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.Id]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CardCode]);

            // The beneficiary name is looked up through the T9 beneficiary card code. The
            // expression reads productBeneficiaryQry.Alias, so it follows any change to that
            // alias. The owner's name comes instead from its stored CardName column.
            _businessPartnerSboRepository.AddCardNameByBusinessPartner(contractQry, $"{productBeneficiaryQry.Alias}.\"{UndertakingProductBeneficiary.FieldsName.CardCode}\"",
                BeneficiaryProvisionDistribution.FieldsName.BeneficiaryCardName);

            // PercentageParticipationRent becomes the beneficiary percentage, and the contact and
            // bank columns come from the beneficiary record.
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CntctPrsnCode]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.CntctPrsnName]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.BankAbsEntry]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.BankCode]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.BankAccount]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.BankAccountName]);
            contractQry.Fields.Add(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.BankBranch]);

            // Adds the same zeroed values and reference ids as the product query, so both inner
            // queries expose the same set of distribution columns.
            SetDefaultFieldValues(contractQry, distribution);

            SetDefaultRefValues(contractQry, distribution, distFilter.BenefProvMeasurementId);

            contractQry.Joins.Add(new Join(contractLineQry, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId]) })));
            contractQry.Joins.Add(new Join(classificationQry, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classification.Collumns[Classification.FieldsName.Id]) })));
            contractQry.Joins.Add(new Join(companyQry, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id]) })));
            contractQry.Joins.Add(new Join(sContractUndertakingQry, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(sContractUndertaking.Collumns[ContractUndertaking.FieldsName.ContractId]) })));
            contractQry.Joins.Add(new Join(undertakingQry, new WhereCollection(new QueryParam(sContractUndertaking.Collumns[ContractUndertaking.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) })));
            contractQry.Joins.Add(new Join(sUndertakingProductQry, new WhereCollection(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.UndertakingId]) })));
            // The chain runs product, then period, then owner, then beneficiary: each owner hangs
            // off a period and each beneficiary off an owner.
            contractQry.Joins.Add(new Join(productPeriodQry, new WhereCollection(new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Id]) { Value1Column = new QueryParam(productPeriod.Collumns[UndertakingProductPeriod.FieldsName.ProductId]) })));
            contractQry.Joins.Add(new Join(productOwnerQry, new WhereCollection(new QueryParam(productPeriod.Collumns[UndertakingProductPeriod.FieldsName.Id]) { Value1Column = new QueryParam(productOwner.Collumns[UndertakingProductOwner.FieldsName.UndertakingProductPeriodId]) })));
            contractQry.Joins.Add(new Join(productBeneficiaryQry, new WhereCollection(new QueryParam(productOwner.Collumns[UndertakingProductOwner.FieldsName.Id]) { Value1Column = new QueryParam(productBeneficiary.Collumns[UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId]) })));


            // As in the product query, the second contract-undertaking join and the contract
            // product join link each product to the contract's product list.
            contractQry.Joins.Add(new Join(contractUndertakingQry, new WhereCollection() { new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.UndertakingId]) }, new QueryParam(contract.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.ContractId]) } }));
            contractQry.Joins.Add(new Join(contractProductQry, new WhereCollection() { new QueryParam(contractUndertaking.Collumns[ContractUndertaking.FieldsName.Id]) { Value1Column = new QueryParam(contractProduct.Collumns[ContractProduct.FieldsName.ContractUndertakingId]) }, new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Id]) { Value1Column = new QueryParam(contractProduct.Collumns[ContractProduct.FieldsName.ProductUnitId]) } }));

            // Added after all joins, with the company object joined as T3.
            _businessPlaceRepository.AddBusinessPlaceFields(contractQry, company, distFilter.CompanyDb);

            contractQry.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], distFilter.ContractId));
            contractQry.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.Id], distFilter.ContractLineId));
            contractQry.Where.Add(new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Postable], true));
            contractQry.Where.Add(new QueryParam(sUndertakingProduct.Collumns[UndertakingProduct.FieldsName.Status], UndertakingProductStatusEnum.Distributable));
            // Only active (beneficiary) periods are read, as in the rent distribution, so a product with no such period
            // produces no row in this query at all.
            contractQry.Where.Add(new QueryParam(productPeriod.Collumns[UndertakingProductPeriod.FieldsName.Status], UndertakingProductPeriodStatusEnum.Active));
            // Applies the same undertaking flag filter as the product query.
            contractQry.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.ProductStatusControl], 1));

            return contractQry;
        }
        /// <summary>
        /// Adds the value columns as constants: every amount starts at 0 and
        /// OwnerValueParticipation at 100. Both builders call it, so a value column added here
        /// appears in both inner queries.
        /// </summary>
        private void SetDefaultFieldValues(TableQuery tbQry, BeneficiaryProvisionDistribution distribution)
        {
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.DistributionValue])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.WeightSum])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.WeightValue])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BaseValue])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.TransferValue])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            // Unlike the amounts, the owner value participation starts at the full 100.
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.OwnerValueParticipation])
            {
                FieldType = eFieldType.NotAlterable,
                Value = ONE_HUNDRED
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.DocTotal])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
        }
        /// <summary>
        /// Adds the reference id columns. BenefProvDistributionId takes the caller's measurement
        /// id, while the product, owner and beneficiary references and the status are 0 on every
        /// row.
        /// </summary>
        private void SetDefaultRefValues(TableQuery tbQry, BeneficiaryProvisionDistribution distribution, int benefProvMeasurementId)
        {
            // The value passed in is an int, while the other constants here are decimals; it is
            // placed as given into the distribution id column.
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BenefProvDistributionId])
            {
                FieldType = eFieldType.NotAlterable,
                Value = benefProvMeasurementId
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BenefProvDistributionProductId])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BenefProvDistributionOwnerId])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BenefProvDistributionBeneficiaryId])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
            tbQry.Fields.Add(new TableAdapterField(distribution.Collumns[BeneficiaryProvisionDistribution.FieldsName.BenefProvDistributionBeneficiaryStatus])
            {
                FieldType = eFieldType.NotAlterable,
                Value = 0m
            });
        }
    }
}
