/*
 * Builds monthly distribution calculations for provider contracts and the query that selects
 * contracts eligible for them. CreateDistributionCalculations validates the parameters and loads
 * the contracts, optionally narrowed to the given ids and pruned by
 * RemoveContractInDistributionIfNeed. It then loads the active release types and the released
 * distribution event lines for the reference month end; the event lines go into a field before the
 * per-contract loop. Each contract gets a header plus one release row per base release type, child
 * rows under each base, and values for each undertaking of the contract. Headers are collected in
 * memory and saved with Add only after every contract has been processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;
using Obberel.Framework;
using Obberel.DI;
using Obberel.DI.B1;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts;
using ContractOne.Common.Extentions;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Migration.Integrity;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.DistributionInvestors.DocumentsInvoices;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Helpers.FileHelpers;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.DI.DistributionInvestors.TaxCodeDeterminations;
using ContractOne.DI.Settings.ClassificationsProductTypes;
using ContractOne.DI.Settings.TaxModelUsers;
using ReleaseTypeEnum = ContractOne.DI.DistributionInvestors.ReleaseTypes.ReleaseTypeEnum;
using ReleaseCalcMethodEnum = ContractOne.DI.DistributionInvestors.ReleaseTypes.ReleaseCalcMethodEnum;
using BaseReleaseTypeEnum = ContractOne.DI.DistributionInvestors.ReleaseTypes.BaseReleaseTypeEnum;
using DistributionReleaseType = ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType;
using ReleaseType = ContractOne.DI.DistributionInvestors.ReleaseTypes.ReleaseType;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{

    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        private readonly ISboRepository _sboRepository;
        private readonly IDocumentService _documentService;
        private readonly IPurchaseTaxModelUserService _purchaseTaxModelUserService;
        /// <summary>
        /// The only mutable collection field. CreateDistributionCalculations reassigns it on each
        /// run, but only after the early return for an empty contract list, so a run with no
        /// contracts leaves the previous run's lines in place.
        /// </summary>
        private List<DistributionEventLine> _distributionEventsLines;
        /// <summary>
        /// Bound in the constructor to the same UI company object that the user field repository
        /// wraps.
        /// </summary>
        private SAPbobsCOM.Company Company { get; set; }
        private readonly ICalculationTypeService _calculationTypeService;
        private readonly ITaxCodeDeterminationService _taxCodeDeterminationService;
        private readonly BusinessPartnerService _businessPartnerService;
        /// <summary>
        /// Company database and user name are copied from the connection parameters once at
        /// construction, so a later change of connection is not seen by this instance.
        /// </summary>
        private readonly string _companyDb;
        private readonly string _userName;

        private readonly UserFieldRepository _userFieldRepository;
        private readonly IContractLineDistributionValueService _contractLineDistributionValueService;
        private readonly IDistributionDocumentService _distributionDocumentService;
        private readonly ICompanySourceService _companySourceService;
        private readonly IFileHelper _fileHelper;
        private readonly IDistributionCalculationHistService _distributionCalculationHistService;
        private readonly IDistributionCalculationBeneficiaryHistService _distributionCalculationBeneficiaryHistService;
        private readonly ISettingService _settingService;
        private readonly IServiceLayerSetting _serviceLayerSetting;
        private const int NumeroCem = 100;
        /// <summary>
        /// Column-name constants. UIbAliasConta holds the field name without the "U_" prefix, while
        /// UIbConta holds the prefixed column name.
        /// </summary>
        private const string UIbBanco = "U_IB_Banco";
        private const string UIbAgencia = "U_IB_Agencia";
        private const string UIbAliasConta = "IB_Conta";
        private const string UIbConta = "U_IB_Conta";
        private const string UContractId = "U_ContractId";
        private const string TableOpch = "OPCH";
        private readonly IClassificationProductTypeService _classificationProductTypeService;

        /// <summary>
        /// Most collaborators are injected, but the SBO repository, tax code determination,
        /// business partner service and user field repository are created directly here. This ties
        /// every instance to the global connection and to SboCompany.SboCompanyFromUi. The
        /// ISboDiService argument is accepted but not stored.
        /// </summary>
        public DistributionCalculationService(IDocumentService documentService,
                                              ICalculationTypeService calculationTypeService,
                                              IPurchaseTaxModelUserService purchaseTaxModelUserService,
                                              IClassificationProductTypeService classificationProductTypeService,
                                              IContractLineDistributionValueService contractLineDistributionValueService,
                                              IDistributionDocumentService distributionDocumentService,
                                              ISboDiService sboDiService,
                                              ICompanySourceService companySourceService,
                                              IFileHelper fileHelper,
                                              IDistributionCalculationHistService distributionCalculationHistService,
                                              IDistributionCalculationBeneficiaryHistService distributionCalculationBeneficiaryHistService,
                                              ISettingService settingService,
                                              IServiceLayerSetting serviceLayerSetting)
        {
            _sboRepository = new SboRepository();
            _documentService = documentService;
            _calculationTypeService = calculationTypeService;
            _purchaseTaxModelUserService = purchaseTaxModelUserService;
            _classificationProductTypeService = classificationProductTypeService;
            _taxCodeDeterminationService = new TaxCodeDeterminationService();
            _businessPartnerService = new BusinessPartnerService();
            _companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            _userName = Connection.Instance.ConnectionParameter.UserName;
            // The user field repository is built over the same UI company object that Company is
            // set to further down.
            _userFieldRepository = new UserFieldRepository(new ControleDeTransacoes<SAPbobsCOM.Company>(SboCompany.SboCompanyFromUi));

            _contractLineDistributionValueService = contractLineDistributionValueService;
            _distributionDocumentService = distributionDocumentService;
            _companySourceService = companySourceService;
            _fileHelper = fileHelper;
            Company = SboCompany.SboCompanyFromUi;
            _distributionCalculationHistService = distributionCalculationHistService;
            _distributionCalculationBeneficiaryHistService = distributionCalculationBeneficiaryHistService;
            _settingService = settingService;
            _serviceLayerSetting = serviceLayerSetting;
        }

        /// <summary>
        /// Selects classifications that meet three ANDed conditions: the type is Buy, linked
        /// products are allowed, and the provision type is anything other than None. The query uses
        /// alias "TCL" so it can be joined into the contract query.
        /// </summary>
        public TableQuery GetClassificationQueryByDistributionCalculation()
        {
            var classification = DBContractOne.CreateObject<Contracts.Classification>();

            TableQuery tableQueryClassification = new TableQuery(classification, true, "TCL");
            tableQueryClassification.Where.Add(new QueryParam(classification.Collumns[Contracts.Classification.FieldsName.TypeId], eCondition.Equal, Contracts.ClassificationTypeEnum.Buy));
            // The allow-linked-product flag is compared as an integer, with true converted through
            // To<int>().
            tableQueryClassification.Where.Add(new QueryParam(classification.Collumns[Contracts.Classification.FieldsName.AllowLinkedProduct], eCondition.Equal, true.To<int>()));
            tableQueryClassification.Where.Add(new QueryParam(classification.Collumns[Contracts.Classification.FieldsName.ClassificationProvisionType], eCondition.NotEqual, Contracts.ClassificationProvisionTypeEnum.None.To<int>()));

            return tableQueryClassification;
        }

        /// <summary>
        /// Builds the contract selection used for distribution calculation: provider contracts
        /// joined to their lines and to qualifying classifications. With the default arguments it
        /// returns active provider contracts of any date, classification and id. Passing
        /// statusActive false switches to closed contracts.
        /// </summary>
        public TableQuery GetContractQueryByDistributionCalculation(DateTime? referenceDate = null, int classificationId = 0, int contractId = 0, bool statusActive = true)
        {
            var contract = DBContractOne.CreateObject<Contracts.Contract>();
            var contractLine = DBContractOne.CreateObject<Contracts.ContractLine>();

            TableQuery tableQueryContract = new TableQuery(contract, true, "T0");
            TableQuery tableQueryLineContract = new TableQuery(contractLine, true, "T1");

            tableQueryContract.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equal, Contracts.ContractTypeEnum.Provider));

            if (statusActive)
            {
                tableQueryContract.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.Equal, Contracts.ContractStatusEnum.Active));
            }
            else
            {
                // When the active filter is off, only closed contracts are selected, not every
                // other status.
                List<int> StatusNotDivOrAct4Cal = new List<int>() { Contracts.ContractStatusEnum.Closed.To<int>() };
                tableQueryContract.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], eCondition.In, StatusNotDivOrAct4Cal));
            }



            // The date window keeps only contracts that cover the whole reference day. A contract
            // must start at or before the first hour of day D and end at or after its last hour. A
            // contract ending at midday of D is therefore excluded.
            if (referenceDate != null)
            {
                tableQueryContract.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.DateStart], eCondition.LowerThanOrEqual, ((DateTime)referenceDate).FirstHour()));
                tableQueryContract.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.DateEnd], eCondition.GreaterThanOrEqual, ((DateTime)referenceDate).LastHour()));
            }

            // Joins each contract to its lines on contract Id = line ContractId. Value1Column
            // makes the condition compare against the line query's column instead of a literal
            // value.
            tableQueryContract.Joins.Add(new Join(tableQueryLineContract,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                {
                    Value1Column = new QueryParam(contractLine.Collumns[Contracts.ContractLineAbstract.FieldsName.ContractId])
                })));

            // The classification query from GetClassificationQueryByDistributionCalculation is
            // joined on the contract's ClassificationId. Its Buy, linked-product and provision
            // conditions therefore restrict which contracts come back.
            TableQuery tableQueryClassification = GetClassificationQueryByDistributionCalculation();
            tableQueryContract.Joins.Add(new Join(tableQueryClassification,
                new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
                {
                    Value1Column = new QueryParam(tableQueryClassification.Fields[Contracts.ContractLineAbstract.FieldsName.Id])
                })));

            // An id of 0 means no filter here. The classification filter is added to the joined
            // classification query.
            if (classificationId > 0)
            {
                tableQueryClassification.Where.Add(new QueryParam(tableQueryClassification.Fields[Contracts.Classification.FieldsName.Id], eCondition.Equal, classificationId));
            }

            // As with the classification, an id of 0 or less adds no contract filter.
            if (contractId > 0)
            {
                tableQueryContract.Where.Add(new QueryParam(contract.GetTableField(Contract.FieldsName.Id), eCondition.Equal, contractId));
            }

            // Only lines whose calculation type is DistributionInvestor take part in the join.
            tableQueryLineContract.Where.Add(new QueryParam(contractLine.Collumns[Contracts.ContractLineAbstract.FieldsName.CalculationTypeId], eCondition.Equal, Contracts.Billings.CalculationTypeEnum.DistributionInvestor.To<int>()));

            // Uses a separate where group so that the OR stays inside it. A line qualifies when
            // its disagreement status is null or None, and any other disagreement status drops the
            // line from the join.
            tableQueryLineContract.Wheres.Add(new WhereCollection(new QueryParam(contractLine.Collumns[Contracts.ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.IsNull) { },
                                                              new QueryParam(contractLine.Collumns[Contracts.ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.Equal, Contracts.DisagreementContractTypeEnum.None.To<int>()) { Relationship = eRelationship.Or }));


            return tableQueryContract;
        }

        /// <summary>
        /// Creates a new ReleaseType on each call. CreateCalculationDistributionByContract calls it
        /// once per contract to get the base release kinds.
        /// </summary>
        private List<BaseReleaseTypeEnum> GetBaseReleaseTypeEnums()
        {
            var baseReleaseTypes = new ReleaseType().GetBaseTypeEnums();
            return baseReleaseTypes;
        }

        /// <summary>
        /// Runs the whole calculation. The steps are: validate, load contracts, prune, load the
        /// shared release types and event lines, build one calculation per contract, then save them
        /// all. Because Add is called only after the loop, an exception while building any contract
        /// means nothing from this run is saved. The optional callback receives the total, the
        /// 1-based position and a localized message.
        /// </summary>
        public void CreateDistributionCalculations(IDistributionCalculationParam parameters, Action<int, int, string> barraProgresso = null)
        {
            List<DistributionCalculation> listDistributionCalculation = new List<DistributionCalculation>();

            ValidationParameters(parameters);

            Contracts.Contract contract = DBContractOne.CreateObject<Contracts.Contract>();
            TableQuery tableQueryContract = new TableQuery(contract, true, "CT");

            // An empty ContractIds list adds no filter, so every contract row is loaded at this
            // point, whatever its type or status.
            if (parameters.ContractIds.Any())
            {
                tableQueryContract.Where.Add(new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.Id], eCondition.In, parameters.ContractIds));
            }

            var contracts = DBContractOne.CreateObject<Contracts.Contract>().FillCollection<Contracts.Contract>(tableQueryContract).ToList();

            // Passed by ref so the helper can replace or shrink the list before anything is
            // calculated.
            RemoveContractInDistributionIfNeed(ref contracts, parameters);

            // No contracts means no release types or event lines are loaded and nothing is saved.
            if (!contracts.Any()) return;

            // Inactive release types are dropped once here. The same list supplies both base rows
            // and child rows for every contract in the run.
            var distributionReleaseTypes = DBContractOne.GetAll<DistributionReleaseType>().Where(x => !x.Inactive).ToList();
            // Event lines are matched by exact equality on the reference date, normalized to the
            // last hour of the month's last day, and by Released status. A parameter date anywhere
            // in a month therefore matches only lines stored with that month-end timestamp.
            _distributionEventsLines = DBContractOne.GetAll<DistributionEventLine>(new KeyValuePair<string, object>(DistributionEventLine.FieldsName.ReferenceDate, parameters.ReferenceDate.LastDayOfMonth().LastHour()), new KeyValuePair<string, object>(DistributionEventLine.FieldsName.LineStatus, DistributionEventStatusEnum.Released.To<int>())).ToList();
            int progresso = 0;
            int total = contracts.Count;
            // The progress counter is increased before the callback, so the first contract reports
            // position 1 of total.
            contracts.ForEach(actualContract =>
            {
                progresso++;

                // The message shows the contract id, the card name and the reference date in
                // dd/MM/yyyy form.
                barraProgresso?.Invoke(total, progresso, LanguageExtension.i18n("Aguarde enquanto a apuração do contrato [{0} - {1}] na referência [{2}] está sendo criada.",
                                              actualContract.Id,
                                              actualContract.CardName,
                                              $"{parameters.ReferenceDate:dd/MM/yyyy}"));

                CreateCalculationDistributionByContract(parameters, actualContract, listDistributionCalculation, distributionReleaseTypes);
            });

            // Headers are saved in the order their contracts were processed. Contracts without a
            // qualifying line add no header, so they are absent from this list.
            listDistributionCalculation.ForEach(d =>
            {
                d.Add();
            });
        }

        /// <summary>
        /// Builds one contract's calculation header and its release rows and appends the header to
        /// the shared list. Release rows are created in display order, and each child row is tied
        /// to its base row through Bundler. A single order counter spans all bases, undertakings
        /// and children. The base totals and undertaking distribution are calculated only after
        /// every row has its undertaking values.
        /// </summary>
        private void CreateCalculationDistributionByContract(IDistributionCalculationParam parameters, Contracts.Contract contract
                , List<DistributionCalculation> listDistributionCalculation, List<DistributionReleaseType> distributionReleaseTypes)
        {
            var baseReleaseTypes = GetBaseReleaseTypeEnums();

            // The contract is loaded by key and its undertakings are filled before Lines and
            // Undertakings are read below.
            contract.GetByKey();
            contract.FillContractUndertakings();
            // Only the first line that is a DistributionInvestor line with no disagreement is
            // used. Any further qualifying lines are ignored.
            var contractLine = contract.Lines.FirstOrDefault(x => x.CalculationTypeEnum == Contracts.Billings.CalculationTypeEnum.DistributionInvestor && x.DisagreedStatusEnum == DisagreementContractTypeEnum.None);
            

            // A contract with no such line produces no header at all and is skipped silently.
            if (contractLine is null) return;
            // The line's distribution values must be loaded here, because each child release type
            // is matched against them further down.
            contractLine.FillDistributionValues();

            #region Cabeçalho Apuração
            var distributionCalculation = DBContractOne.CreateObject<DistributionCalculation>();
            distributionCalculation.StatusEnum = DistributionCalculationStatusEnum.Open;
            distributionCalculation.ClassificationId = contract.ClassificationId;
            distributionCalculation.CardCode = contract.CardCode;
            distributionCalculation.CardName = contract.CardName;
            // The header stores the last day of the month without LastHour, unlike the event line
            // filter, which uses the last hour of that day.
            distributionCalculation.ReferenceDate = parameters.ReferenceDate.LastDayOfMonth();
            distributionCalculation.ContractId = contract.Id;
            distributionCalculation.ContractNumber = contract.AlternateNumber;
            distributionCalculation.ContractLineId = contractLine.Id;
            // The calculation date uses local time.
            distributionCalculation.CalculationDate = DateTime.Now;
            distributionCalculation.CalculationUser = parameters.UserName;
            distributionCalculation.DistributionPercent = contractLine.DistributionPercent;
            listDistributionCalculation.Add(distributionCalculation);
            #endregion

            var undertakings = GetUndertakings(contract);
            // Base rows come from the active release types whose type, cast to
            // BaseReleaseTypeEnum, is one of the base kinds, sorted by Type. The cast relies on
            // both enums sharing the same numeric values.
            var distributionBaseReleaseTypes = distributionReleaseTypes.Where(x => baseReleaseTypes.Contains((BaseReleaseTypeEnum)x.TypeEnum)).OrderBy(x => x.Type).ToList();

            #region GeraçãoValoresApuração
            // The single order counter gives increasing ReleaseTypeOrder values across the whole
            // calculation. It is also increased for children whose row already exists from an
            // earlier undertaking. For example, a base gets 1 and its child gets 2 on undertaking
            // one. Undertaking two raises the counter to 3 while reusing the child row, so the
            // next base gets 4.
            int order = 0;
            // These two release types are captured across all bases and undertakings of the
            // contract. Once set, accountingLossFromPastPeriod keeps its first match, while
            // rentChield can still be overwritten by a later MinimumRent.
            DistributionReleaseType rentChield = null;
            DistributionReleaseType accountingLossFromPastPeriod = null;
            var typesRent = new List<ReleaseTypeEnum>() { ReleaseTypeEnum.MinimumRent };
            var typesFinxedRent = new List<ReleaseTypeEnum>() { ReleaseTypeEnum.FixedRent };
            var baseReleaseFatherRent = new List<ReleaseTypeEnum>() { ReleaseTypeEnum.CalculatedBase, ReleaseTypeEnum.AccountingBase };
            var baseReleaseFatherLostAccount = new List<ReleaseTypeEnum>() { ReleaseTypeEnum.AccountingBase, ReleaseTypeEnum.SubTotalAccountingProfitOrLoss };

            distributionBaseReleaseTypes.ForEach(baseRelease =>
            {
                decimal undertakingValue;

                order++;

                // The base row is created once per base type, not once per undertaking, and
                // carries no (+) or (-) prefix.
                var distributionCalculationReleaseBase = DBContractOne.CreateObject<DistributionCalculationRelease>();
                distributionCalculationReleaseBase.DistributionReleaseTypeId = baseRelease.Id;
                distributionCalculationReleaseBase.ReleaseTypeDescription = baseRelease.Name;
                distributionCalculationReleaseBase.ReleaseTypeOrder = order;
                distributionCalculationReleaseBase.UserChange = parameters.UserName;
                distributionCalculationReleaseBase.DateChange = DateTime.Now;
                distributionCalculation.DistributionCalculationsRelease.Add(distributionCalculationReleaseBase);

                // The index advances only for undertakings that are found, so the positions passed
                // to the value methods run 1, 2, 3 with no gaps.
                int undertakingIndex = 0;
                contract.Undertakings.ForEach(contractUndertaking =>
                {
                    Undertaking undertaking = undertakings.FirstOrDefault(x => x.Id == contractUndertaking.UndertakingId); ;
                    // Contract undertakings missing from the GetUndertakings result get no values
                    // for this base.
                    if (undertaking is null) return;

                    undertakingIndex++;
                    undertakingValue = 0;

                    // The base row's value for this undertaking is set first, so the minimum rent
                    // check below can read it.
                    SetReleaseUndertakingValue(contractLine, baseRelease, distributionCalculation, distributionCalculationReleaseBase,
                      distributionBaseReleaseTypes, contractUndertaking, undertakingIndex, ref undertakingValue);

                    // Children of a base are the active release types whose CalcOrigin equals the
                    // base type's Id.
                    var releaseTypes = distributionReleaseTypes.Where(x => x.CalcOrigin == baseRelease.Id).ToList();
                    releaseTypes.ForEach(releaseType =>
                    {
                        bool isCalcRent = false;
                        var productLine = contractLine.DistributionValues.FirstOrDefault(x=>x.DistributionReleaseTypeId == releaseType.Id);
                        // A child type with no distribution value on the contract line is skipped
                        // before the order counter moves.
                        if (productLine is null) return;

                        order++;

                        // A MinimumRent under a CalculatedBase or AccountingBase parent always
                        // becomes the rent child and marks this pass as a rent calculation. The
                        // FixedRent branch below can only take effect when this one did not.
                        if (typesRent.Contains(releaseType.TypeEnum) && baseReleaseFatherRent.Contains(baseRelease.TypeEnum))
                        {
                            rentChield = releaseType;
                            isCalcRent = true;
                        }

                        if (rentChield is null && typesFinxedRent.Contains(releaseType.TypeEnum) && baseReleaseFatherRent.Contains(baseRelease.TypeEnum))
                        {
                            rentChield = releaseType;
                        }

                        if (accountingLossFromPastPeriod is null &&
                            releaseType.TypeEnum == ReleaseTypeEnum.AccountingLossPastPeriods
                            && baseReleaseFatherLostAccount.Contains(baseRelease.TypeEnum))
                        {
                            accountingLossFromPastPeriod = releaseType;
                        }

                        // Child rows are shared by all undertakings. The first undertaking creates
                        // the row and later ones find it by release type id and add their own
                        // values.
                        var distributionCalculationRelease = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == releaseType.Id);
                        if (distributionCalculationRelease is null)
                        {
                            distributionCalculationRelease = DBContractOne.CreateObject<DistributionCalculationRelease>();
                            distributionCalculationRelease.DistributionReleaseTypeId = releaseType.Id;
                            distributionCalculationRelease.CalcMethod = releaseType.CalcMethod;

                            // Add gives "(+) Name", ShootDown gives "(-) Name", and any other
                            // method leaves the description starting with a space.
                            var releaseSimbolOperation = string.Empty;
                            switch (distributionCalculationRelease.CalcMethodEnum)
                            {
                                case ReleaseCalcMethodEnum.Add: releaseSimbolOperation = "(+)"; break;
                                case ReleaseCalcMethodEnum.ShootDown: releaseSimbolOperation = "(-)"; break;
                            }
                            distributionCalculationRelease.ReleaseTypeDescription = releaseSimbolOperation + " " + releaseType.Name;
                            distributionCalculationRelease.ReleaseTypeOrder = order;
                            // Bundler stores the parent base row's order, which ties the child row
                            // to its base.
                            distributionCalculationRelease.Bundler = distributionCalculationReleaseBase.ReleaseTypeOrder;
                            distributionCalculationRelease.UserChange = parameters.UserName;
                            distributionCalculationRelease.DateChange = DateTime.Now;
                            distributionCalculation.DistributionCalculationsRelease.Add(distributionCalculationRelease);
                        }

                        undertakingValue = 0;

                        #region Calculo - Valor do Beneficiario Ref Item / Valor
                        SetReleaseUndertakingValue(contractLine, releaseType, distributionCalculation, distributionCalculationRelease,
                          distributionBaseReleaseTypes, contractUndertaking, undertakingIndex, ref undertakingValue);
                        #endregion

                        #region Calculo - Ajuste valor aluguel mínimo 
                        // The minimum rent adjustment applies only in the pass that marked this
                        // child as the rent calculation.
                        if (!isCalcRent) return;

                        // The child value is kept when it reaches the base's calculated value for
                        // this undertaking; otherwise the undertaking's field is set to 0. With a
                        // base of 1000, a minimum rent of 800 is zeroed and a minimum rent of 1200
                        // is kept.
                        var undertakingCalculateBaseValue = GetUndertakingCalculatedValue(distributionCalculationReleaseBase, undertakingIndex);
                        if (undertakingValue >= undertakingCalculateBaseValue) return;
                        FillDistibutionCalculateReleaseInUndertakingFields(distributionCalculationRelease, undertakingIndex, contractUndertaking, 0);

                        #endregion
                    });

                    // Both helpers run once per undertaking after its children, whatever the
                    // captured types hold at that point, which may be null. They take order by ref
                    // so any rows they add continue the shared numbering.
                    AddAccountingLossPastPeriodChieldIfNeed(accountingLossFromPastPeriod, baseRelease, distributionCalculation, distributionBaseReleaseTypes,
                                                              distributionCalculationReleaseBase, undertakingIndex, contractUndertaking, ref order);
                    AddReleaseRentChildIfNeed(rentChield, baseRelease, distributionCalculation, distributionBaseReleaseTypes,
                                                              distributionCalculationReleaseBase, undertakingIndex, contractUndertaking, ref order);
                });
            });

            // Base totals are calculated first and then the undertaking distribution, and both run
            // only after every base and child row has its per-undertaking values.
            CalculateDistributionReleaseBaseTotal(distributionCalculation, contract, undertakings, contractLine);

            CalculateDistributionReleaseUndertaking(contract, distributionCalculation, contractLine);

            #endregion
        }
    }
}
