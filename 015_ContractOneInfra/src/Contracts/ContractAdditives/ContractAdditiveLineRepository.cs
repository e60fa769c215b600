/*
 * Loads and stores amendment lines and assembles each line with its child data.
 * GetAllContractAdditiveLines reads the lines of one amendment through the base mapping. It then
 * asks five injected repositories for each line's apportionments, installments, items, sales-rep
 * ranges and negotiations. GetAdditiveLinesByContract instead runs hand-written SQL that joins
 * lines to their amendment, filters by contract and optionally by amendment status, and returns
 * the lines without children. DefineMappingScheme keeps the entity's derived, enum and list
 * properties out of the column mapping.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractAdditives.ContractAdditives;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Services.Contracts.ContractAdditives;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Linq;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class ContractAdditiveLineRepository : BaseRepository<ContractAdditiveLine>, IContractAdditiveLineRepository
    {
        #region ATTRIBUTES

        /// <summary>
        /// The five child repositories are used only to fill the collections in
        /// GetAllContractAdditiveLines; no other method here touches them.
        /// </summary>
        private IContractAdditiveApportionmentRepository _contractAdditiveApportionmentRepository;
        private IInstallmentContractAdditiveRepository _installmentContractAdditiveRepository;
        private IContractAdditiveLineItemRepository _contractAdditiveLineItemRepository;
        private IAdditiveLineSaleRepRangeRepository _additiveLineSaleRepRangeRepository;
        private IAdditiveLineNegotiationRepository _additiveLineNegotiationRepository;

        #endregion ATTRIBUTES

        #region CONSTRUTOR

        /// <summary>
        /// All child repositories arrive by constructor injection. The connection control goes to
        /// the base class, which runs every query and write of this repository.
        /// </summary>
        public ContractAdditiveLineRepository(
            IConnectionControl connectionControl,
            IContractAdditiveApportionmentRepository contractAdditiveApportionmentRepository,
            IInstallmentContractAdditiveRepository installmentContractAdditiveRepository,
            IContractAdditiveLineItemRepository contractAdditiveLineItemRepository,
            IAdditiveLineSaleRepRangeRepository additiveLineSaleRepRangeRepository,
            IAdditiveLineNegotiationRepository additiveLineNegotiationRepository
        ) : base(connectionControl)
        {
            _contractAdditiveApportionmentRepository = contractAdditiveApportionmentRepository;
            _installmentContractAdditiveRepository = installmentContractAdditiveRepository;
            _contractAdditiveLineItemRepository = contractAdditiveLineItemRepository;
            _additiveLineSaleRepRangeRepository = additiveLineSaleRepRangeRepository;
            _additiveLineNegotiationRepository = additiveLineNegotiationRepository;
        }

        #endregion CONSTRUTOR

        #region METHODS

        public void Add(ContractAdditiveLine contractAdditiveLine)
        {
            Add(contractAdditiveLine, null);
        }

        public List<ContractAdditiveLine> GetAllContractAdditiveLines(int contractAdditiveId)
        {
            // A single query returns all lines of the amendment. If it finds none, the loop below
            // is skipped and an empty list comes back with no further queries.
            var linesItems = GetListBy(x => x.ContractAdditiveId == contractAdditiveId);

            // Each line costs five more queries, one per child repository, each keyed by the line
            // Id. For example, 10 lines make 1 + 50 = 51 round trips, and callers that loop over
            // many amendments multiply that cost.
            foreach (var item in linesItems)
            {
                item.Apportionments = _contractAdditiveApportionmentRepository.GetAllContractAdditiveApportionments(item.Id);
                item.Installments = _installmentContractAdditiveRepository.GetAllInstallmentContractAdditive(item.Id);
                item.LineItems = _contractAdditiveLineItemRepository.GetAllContractAdditiveLinesItem(item.Id);
                item.SaleRepRanges = _additiveLineSaleRepRangeRepository.GetSaleRepRangeByAdditiveLineId(item.Id);
                item.Negotiations = _additiveLineNegotiationRepository.GetAllByAdditiveLineId(item.Id);
            }


            // These are the same objects GetListBy returned, now carrying their child collections.
            return linesItems;
        }

        public void Remove(ContractAdditiveLine contractAdditiveLine)
        {
            // Here the entity is the second argument of the base overload, unlike in Add and
            // Update.
            Remove(null, contractAdditiveLine);
        }

        public void Update(ContractAdditiveLine contractAdditiveLine)
        {
            Update(contractAdditiveLine, null);
        }

        /// <summary>
        /// Unlike GetAllContractAdditiveLines, this method leaves the child collections of the
        /// returned lines unfilled. Its query names the columns itself instead of relying on the
        /// fluent mapping.
        /// </summary>
        public List<ContractAdditiveLine> GetAdditiveLinesByContract(int contractId, ContractStatusEnum additiveStatus)
        {
            var query = String.Empty;
            var sql = string.Empty;
            var addSqlWhere = string.Empty;

            // The tables are named literally with their prefix instead of through
            // AddonHelper.AddonPrefix. The inner join keeps only lines whose ContractAdditiveId
            // matches an existing amendment row, and the filters below read that row's StatusId
            // and ContractId.
            sql = @"

					  SELECT      [T1].[Id] 
                                , [T1].[ContractAdditiveId]
                                , [T1].[ContractAdditiveFatherId]
                                , [T1].[SourceId]
                                , [T1].[ContractLineId]
                                , [T1].[ContractId]
                                , [T1].[ItemCode]
                                , [T1].[ItemName]
                                , [T1].[Quantity]
                                , [T1].[MeasureUnitId]
                                , [T1].[MeasurementById]
                                , [T1].[PriceUnit]
                                , [T1].[LineTotal]
                                , [T1].[QuantityBalance]
                                , [T1].[LineTotalBalance]
                                , [T1].[AdditivePercent]
                                , [T1].[AdditiveQuantity]
                                , [T1].[AdditivePriceUnit]
                                , [T1].[AdditiveLineTotal]
                                , [T1].[AdditiveNewQuantityBalance]
                                , [T1].[AdditiveNewTotalBalance]
                                , [T1].[UsageId]
                                , [T1].[TaxRate]
                                , [T1].[SlpCode]
                                , [T1].[BillingType]
                                , [T1].[RecurrenceType]
                                , [T1].[DueDate]
                                , [T1].[InstallmentsTotal]
                                , [T1].[ApportionmentEffectiveId]
                                , [T1].[BirthdayDate]
                                , [T1].[OcrCode]
                                , [T1].[OcrCode2]
                                , [T1].[OcrCode3]
                                , [T1].[OcrCode4]
                                , [T1].[OcrCode5]
                                , [T1].[TypeId]
                                , [T1].[WhsCode]
                                , [T1].[QuantityHired]
                                , [T1].[Segment]
                                , [T1].[FinancialIndexId]
                                , [T1].[Readjustment]
                                , [T1].[SuggestedPercentage]
                                , [T1].[SuggestedReadJustment]
                                , [T1].[PercentageApplied]
                                , [T1].[ReadJustmentApplied]
                                , [T1].[ReadJustmentValue]
                                , [T1].[QuotationLineNum]
                                , [T1].[PrjCode]
                                , [T1].[MinimumValue]
                                , [T1].[MinimumValueTypeId]
                                , [T1].[AdditiveByParticipation]
                                , [T1].[AdditiveLineRefId]
                                , [T1].[DateBillingBase]
                                , [T1].[ParticipationPercent]
                                , [T1].[ByParticipation]
                                , [T1].[LineProcessType]
                                , [T1].[ReadjustmentValueType]
                                , [T1].[UseListItems]
                                , [T1].[CalculationTypeId]
                                , [T1].[ReferenceDate]
                                , [T1].[Guaranteed]
                                , [T1].[GuaranteedSeq]
                                , [T1].[ChargeNegativeBalance]
                                , [T1].[Prorated]
                                , [T1].[ProratedBaseValue]
                                , [T1].[SaleRepRangeType]
                                , [T1].[SaleReportValueSource]
                                , [T1].[SaleReportValueBase]
                                , [T1].[ProductPriceSource]
                                , [T1].[GuaranteedMinimumType] 
                                FROM [IV_C1_ContractAdditiveLine] T1 INNER JOIN [IV_C1_ContractAdditive] T0 ON [T1].[ContractAdditiveId] = [T0].[Id] ";

            // Example: contractId 42 and a status that converts to 3 give WHERE [T0].[StatusId] =
            // 3 AND [T0].[ContractId] = 42. Both values are integers written straight into the
            // text.
            addSqlWhere = $" WHERE [T0].[StatusId] = {additiveStatus.To<int>()} AND [T0].[ContractId] = {contractId} ";

            // When the status converts to 0 or less, the status filter is dropped and only
            // contractId is applied, so lines of every amendment of that contract are
            // returned. Only a positive status filters by both status and contract.
            query = additiveStatus.To<int>() > 0 ? sql + addSqlWhere : sql + $" WHERE [T0].[ContractId] = {contractId} ";

            // db.Query fills each entity property from the result column of the same name.
            // Properties with no selected column stay at their default values.
            return Get<List<ContractAdditiveLine>>(db => db.Query<ContractAdditiveLine>(query.ToSQLAnsi()).ToList());
        }

        #endregion METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// Each ignored property is kept off the column list, so inserts, updates and GetListBy
        /// reads neither write nor fill it. A new derived or enum-wrapper property on the entity
        /// must be added here, or LinqToDB maps it to a column of that name.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = AddonHelper.AddonPrefix("ContractAdditiveLine");

            fluentMappingBuilder
                .Entity<ContractAdditiveLine>()
                .HasTableName(tableName)
                .Ignore(x => x.ContractLineTemp)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.DueDateBase)
                .Ignore(x => x.InicialBalanceQuantity)
                .Ignore(x => x.TaxBase)
                .Ignore(x => x.TaxCalcBase)
                .Ignore(x => x.Guarantee)
                .Ignore(x => x.ApportionmentList)
                .Ignore(x => x.LineList)
                .Ignore(x => x.LineItemList)
                .Ignore(x => x.WeightDefList)
                .Ignore(x => x.SaleRepRangeList)
                .Ignore(x => x.NegotiationList)
                .Ignore(x => x.QuantityOfInstallmentsHasChanged)
                .Ignore(x => x.DisagreedStatusId)
                .Ignore(x => x.InicialBalance)
                .Ignore(x => x.CalcDaysProratedFromLastInst)
                .Ignore(x => x.LineProcessTypeEnum)
                .Ignore(x => x.BillingTypeEnum)
                .Ignore(x => x.TypeEnum)
                .Ignore(x => x.RecurrenceTypeEnum)
                .Ignore(x => x.MeasurementByEnum)
                .Ignore(x => x.SourceEnum)
                .Ignore(x => x.ReadjustmentValueTypeEnum)
                .Ignore(x => x.UseListItemsEnum)
                .Ignore(x => x.CalculationTypeEnum)
                .Ignore(x => x.SaleRepRangeTypeEnum)
                .Ignore(x => x.SaleReportValueSourceEnum)
                .Ignore(x => x.ProductPriceSourceEnum)
                .Ignore(x => x.GuaranteedMinimumTypeEnum)
                .Ignore(x => x.DisagreedStatusEnum);
        }

        #endregion PRIVATE METHODS
    }
}
