/*
 * Reads and saves contract records through the DBContractOne data layer and builds filtered
 * contract listings returned as DataTables. Single-record calls hand off to the entity's own Add,
 * Update and GetByKey, or run a one-column TableQuery. Each listing method follows the same steps.
 * It creates fresh entity instances and roots a TableQuery at Contract.GetQuery for the user. It
 * joins the main representative and the classification, and joins the company source only when a
 * business place is given. It then adds a WHERE clause only for each filter value that is non-zero
 * or non-empty, and sorts by contract id, highest first.
 */
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using AdapterHelper = ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Sbo;

namespace ContractOne.Infra.Contracts
{
    /// <summary>
    /// Has no fields, so calls share no state; every query object is built per call and dropped
    /// when the method returns.
    /// </summary>
    public class ContractRepository : IContractRepository
    {
        #region Get auxiliary functions

        #region Get

        /// <summary>
        /// Filters GetAll on the Id field alone and takes the first row, so a missing id yields
        /// null rather than an exception.
        /// </summary>
        public Contract Get(int id) => DBContractOne.GetAll<Contract>(new KeyValuePair<string, object>(Contract.FieldsName.Id, id)).FirstOrDefault();

        #endregion Get

        #region GetByKey

        /// <summary>
        /// Returns the very instance passed in when its GetByKey reports success, so the caller
        /// gets back its own object, not a new one; on failure the caller receives null.
        /// </summary>
        public Contract GetByKey(Contract contract) => contract.GetByKey() ? contract : null;

        #endregion GetByKey

        #region GetContractType
        /// <summary>
        /// Reads just the type column of one contract instead of loading the whole record.
        /// </summary>
        public ContractTypeEnum GetContractType(int contractId)
        {
            var contractTest = DBContractOne.CreateObject<Contract>();

            //monta a query para verificar
            var tqContract = new TableQuery(contractTest, false, "T0");
            // The alias is set on the column of the local contractTest instance, so that
            // FillCollection can map the selected value onto TableAdapterInt.IntColumn.
            contractTest.Collumns[Contract.FieldsName.ContractTypeId].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;

            tqContract.Fields.Add(contractTest.Collumns[Contract.FieldsName.ContractTypeId]);

            // Restricts the query to the requested id; without this every contract's type would
            // come back and only the first would be used.
            tqContract.Where.Add(new QueryParam(contractTest.Collumns[Contract.FieldsName.Id], contractId));

            // A null collection or an empty result both fall through to 0. For example, an id with
            // no row returns (ContractTypeEnum)0, whatever that member is, so callers cannot tell
            // "not found" from a type whose value is 0.
            return (ContractTypeEnum)(contractTest.FillCollection<AdapterHelper.TableAdapterInt>(tqContract)?.FirstOrDefault()?.IntColumn ?? 0);
        }
        #endregion GetContractType

        #endregion Get auxiliary functions

        #region Save

        /// <summary>
        /// Insert and update both run on the entity itself; the repository adds no validation or
        /// key handling of its own.
        /// </summary>
        public void Add(Contract contract) => contract.Add();

        public void Update(Contract contract) => contract.Update();

        #endregion Save


        #region AddBlockHist

        /// <summary>
        /// The history row is written by the entity's own Add, with nothing checked or filled in
        /// here first.
        /// </summary>
        public void AddBlockHist(ContractBlockHist contractBlockHist) => contractBlockHist.Add();

        #endregion AddBlockHist


        /// <summary>
        /// Lists active contracts of one contract type for the given user and company database.
        /// Every filter field left at zero or empty is skipped, so an all-empty BillingFilters
        /// returns every active contract of that type that has a main representative.
        /// </summary>
        public DataTable GetContracts(BillingFilters filters, string pUserName, string companyDb, ContractTypeEnum contractType, ClassificationTypeEnum classificationType, DimensionService dimensionService)
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var representative = DBContractOne.CreateObject<ContractRepresentative>();
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var classification = DBContractOne.CreateObject<Classification>();
            var tq = Contract.GetQuery(contract, pUserName);
            var tq_Representative = new TableQuery(representative, false, "REP");
            var tq_CompanySource = new TableQuery(companySource, false, "CMPSRC");
            var tq_classification = new TableQuery(classification, false, "CLASSIF");
            var uf = new UserFieldHelper();

            // Adds the state column for the company database named in companyDb to the select list
            // of tq.
            Contract.AddColumnState(contract, tq, companyDb);

            // Cost-center fields are qualified with the main query's alias, so they refer to the
            // contract table and not to a joined one.
            dimensionService.AddFieldsCenterCost(tq, tq.Alias);

            // Appends the header-level user-defined fields configured for contracts, so the column
            // set can change with configuration.
            uf.AddUserFieldsColumns(tq, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);

            // This inner join on Main = 1 drops contracts that have no main representative. A
            // contract with two representatives flagged main would produce two rows.
            tq.Joins.Add(new Join(tq_Representative, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id], representative.Collumns[ContractRepresentative.FieldsName.ContractId])
                 , new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.EqualTo, 1)))
            {
                RelationShip = eJoinRelationShip.InnerJoin
            });

            // The company-source join is added only together with its business-place condition,
            // because nothing else in the query reads that table.
            if (!decimal.Zero.Equals(filters.BplId))
            {
                tq.Joins.Add(new Join(tq_CompanySource, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], companySource.Collumns[CompanySource.FieldsName.Id]))));
                tq.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            // Joined unconditionally, since the classification type filter below reads a column of
            // this join.
            tq.Joins.Add(new Join(tq_classification, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], classification.Collumns[Classification.FieldsName.Id]))));

            // When classificationType is None, every classification type is listed.
            if (!ClassificationTypeEnum.None.Equals(classificationType))
                tq.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], classificationType));

            // Each optional filter is an exact equality match. With ContractId 42 and the rest
            // empty, only contract 42 is returned, provided it also passes the fixed conditions
            // below.
            if (!decimal.Zero.Equals(filters.ContractId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], filters.ContractId));

            if (!string.IsNullOrEmpty(filters.CardCode))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));

            if (!string.IsNullOrEmpty(filters.ProjectId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], filters.ProjectId));

            // Matches the card code of the main representative from the join above, not the
            // contract's own CardCode.
            if (!string.IsNullOrEmpty(filters.Representative))
                tq.Where.Add(new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative));

            if(!decimal.Zero.Equals(filters.ClassificationId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            // These two conditions are always applied: only active contracts of the requested type
            // are listed, whatever the filters hold.
            tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], contractType));
            // Sorts by id descending, so the most recently numbered contracts come first.
            tq.OrderBy.Add(new OrderBy(new QueryParam(contract.Collumns[Contract.FieldsName.Id]), eOrder.Desc));

            return contract.GetData(tq);
        }

        /// <summary>
        /// Same query as GetContracts, with one optional end-date condition added near the end.
        /// Only classificationType None lifts the classification restriction here too.
        /// </summary>
        public DataTable GetContractClientActve(BillingFilters filters, string pUserName, string companyDb, ContractTypeEnum contractType, ClassificationTypeEnum classificationType
            , DimensionService dimensionService, bool ListAllContract)
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var representative = DBContractOne.CreateObject<ContractRepresentative>();
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var classification = DBContractOne.CreateObject<Classification>();
            // tq comes from Contract.GetQuery with the user name, as in the other listings, so the
            // same user-based setup applies to this list.
            var tq = Contract.GetQuery(contract, pUserName);                       
            var tq_Representative = new TableQuery(representative, false, "REP");
            var tq_CompanySource = new TableQuery(companySource, false, "CMPSRC");
            var tq_classification = new TableQuery(classification, false, "CLASSIF");
            var uf = new UserFieldHelper();

            // The steps here follow GetContracts in the same order, adding the state column,
            // cost-center fields and header user fields.
            Contract.AddColumnState(contract, tq, companyDb);

            dimensionService.AddFieldsCenterCost(tq, tq.Alias);

            uf.AddUserFieldsColumns(tq, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);

            tq.Joins.Add(new Join(tq_Representative, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id], representative.Collumns[ContractRepresentative.FieldsName.ContractId])
                 , new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.EqualTo, 1)))
            {
                RelationShip = eJoinRelationShip.InnerJoin
            });

            if (!decimal.Zero.Equals(filters.BplId))
            {
                // Joined only when a business place is given, paired with the BusinessPlaceId
                // condition on the next line.
                tq.Joins.Add(new Join(tq_CompanySource, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], companySource.Collumns[CompanySource.FieldsName.Id]))));
                tq.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            tq.Joins.Add(new Join(tq_classification, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], classification.Collumns[Classification.FieldsName.Id]))));

            // As in GetContracts, None allows every type.
            if (!ClassificationTypeEnum.None.Equals(classificationType))
                tq.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], classificationType));


            if (!decimal.Zero.Equals(filters.ContractId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], filters.ContractId));

            if (!string.IsNullOrEmpty(filters.CardCode))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));

            if (!string.IsNullOrEmpty(filters.ProjectId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], filters.ProjectId));

            if (!string.IsNullOrEmpty(filters.Representative))
                tq.Where.Add(new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative));

            if (!decimal.Zero.Equals(filters.ClassificationId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            // Status and type are fixed conditions, independent of the filters.
            tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], contractType));

            // When ListAllContract is true, only contracts whose DateEnd is on or after the date
            // part of filters.EndDate remain. Any time of day in EndDate is dropped, so a contract
            // ending earlier that same day still matches. When it is false, there is no end-date
            // limit.
            if (ListAllContract)
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.DateEnd], eCondition.GreaterThanOrEqualTo, filters.EndDate.Date));

            tq.OrderBy.Add(new OrderBy(new QueryParam(contract.Collumns[Contract.FieldsName.Id]), eOrder.Desc));

            return contract.GetData(tq);
        }

        /// <summary>
        /// Lists contracts eligible for beneficiary provisions. Type, classification type and
        /// several classification settings are fixed here instead of taken from parameters, and
        /// there is no classification-type argument.
        /// </summary>
        public DataTable GetContractsToBeneficiaryProvision(IProvisionFilter filters, string pUserName, string companyDb, DimensionService dimensionService)
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var representative = DBContractOne.CreateObject<ContractRepresentative>();
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var classification = DBContractOne.CreateObject<Classification>();
            var businessPartner = DBContractOne.CreateObject<BusinessPartner>();
            var tq = Contract.GetQuery(contract, pUserName);
            var tq_Representative = new TableQuery(representative, false, "REP");
            var tq_CompanySource = new TableQuery(companySource, false, "CMPSRC");
            var tq_classification = new TableQuery(classification, false, "CLASSIF");
            var tq_BusinessPartner = new TableQuery(businessPartner, false, "T2");
            var uf = new UserFieldHelper();

            // Adds the provision type so callers can see which provision kind each row carries; it
            // comes from the classification join added below.
            tq.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);

            // The boolean field is added with the classification join's alias, so it is read from
            // the joined classification row.
            SqlFormat.AddFieldBoolean(classification.Collumns[Classification.FieldsName.UseMarketingDocNumbering], tq, tq_classification.Alias);

            Contract.AddColumnState(contract, tq, companyDb);

            dimensionService.AddFieldsCenterCost(tq, tq.Alias);

            uf.AddUserFieldsColumns(tq, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);

            tq.Joins.Add(new Join(tq_Representative, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id], representative.Collumns[ContractRepresentative.FieldsName.ContractId])
                 , new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.Main], eCondition.EqualTo, 1)))
            {
                RelationShip = eJoinRelationShip.InnerJoin
            });

            if (!decimal.Zero.Equals(filters.BplId))
            {
                tq.Joins.Add(new Join(tq_CompanySource, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], companySource.Collumns[CompanySource.FieldsName.Id]))));
                tq.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
            }

            tq.Joins.Add(new Join(tq_classification, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], classification.Collumns[Classification.FieldsName.Id]))));
            // Links each contract to its business partner by CardCode, so the validFor condition
            // below can filter on the partner.
            tq.Joins.Add(new Join(tq_BusinessPartner, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]))));

            // Excludes classifications with no provision type, since they cannot produce a
            // provision.
            tq.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.ClassificationProvisionType], eCondition.NotEqualTo, ClassificationProvisionTypeEnum.None));
            // Only classifications flagged to use marketing document numbering qualify.
            tq.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.UseMarketingDocNumbering], true));
            // Restricts the list to Buy classifications, the only ones that may use that numbering.
            tq.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Buy));

            // The optional filters behave as in GetContracts: zero or empty means no condition.
            if (!decimal.Zero.Equals(filters.ContractId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], filters.ContractId));

            if (!string.IsNullOrEmpty(filters.CardCode))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], filters.CardCode));

            if (!string.IsNullOrEmpty(filters.ProjectId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], filters.ProjectId));

            if (!string.IsNullOrEmpty(filters.Representative))
                tq.Where.Add(new QueryParam(representative.Collumns[ContractRepresentative.FieldsName.CardCode], filters.Representative));

            if (!decimal.Zero.Equals(filters.ClassificationId))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
                tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            // Fixed conditions: active contracts of the Provider type only.
            tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            tq.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider));
            // Keeps only contracts whose business partner has validFor equal to 'Y'.
            tq.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.validFor], 'Y'));

            tq.OrderBy.Add(new OrderBy(new QueryParam(contract.Collumns[Contract.FieldsName.Id]), eOrder.Desc));

            // Returns the same DataTable that GetData produced; the local only names it.
            var ds = contract.GetData(tq);

            return ds;
        }
    }
}
