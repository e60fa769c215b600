/*
 * Reads and writes contract modification records through DBContractOne and builds the joined
 * queries behind the contract management list and the approval list. Both list methods first read
 * the classification access settings from the injected classification user repository. They then
 * assemble a TableQuery whose aliases T0, T1 and so on name the modification, contract and
 * approval tables, add filters only for arguments that carry a value, order by modification Id and
 * fill view models. The approval list is then reduced to one row per modification by
 * GetFirstAfterGroup. Add, Update and the approval send methods hand off to the entity itself or
 * to an approval service from ApprovalServiceFactory.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.Infra.Contracts
{
    public class ContractModificationRepository : IContractModificationRepository
    {
        /// <summary>
        /// Sentinel meaning no filter for contract ids and filter status, and passed as the second
        /// argument to both approval service calls.
        /// </summary>
        private const int ZERO = 0;
        /// <summary>
        /// Supplies the restrict-access settings and the classification join for both list queries;
        /// set once in the constructor.
        /// </summary>
        private IClassificationUserRepository _classificationUserRepository; 
        public ContractModificationRepository(IClassificationUserRepository classificationUserRepository)
        {
            _classificationUserRepository = classificationUserRepository;
        }

        public List<ContractModification> GetAll()
        {
            return DBContractOne.GetAll<ContractModification>();
        }

        public List<ContractModification> GetByContractId(int contractId)
        {
            // Equality filter on ContractId, passed as a column name and value pair.
            return DBContractOne.GetAll<ContractModification>(new KeyValuePair<string, object>(ContractModification.FieldsName.ContractId, contractId));
        }

        public List<ContractModification> GetByStatus(ContractStatusEnum status)
        {
            // The enum is cast to int so the parameter carries its numeric value.
            return DBContractOne.GetAll<ContractModification>(new KeyValuePair<string, object>(ContractModification.FieldsName.StatusId, (int)status));
        }

        /// <summary>
        /// Lists modifications joined to their contract for the management form. A contractId of 0,
        /// status None and a null, empty or whitespace search each leave out their own filter.
        /// </summary>
        public List<ContractModificationViewModel> GetContractModificationViewModelsToContractManagentForm(int contractId, EContractModificationStatus status, string userName, string searchValue = null)
        {
            ClassificationUserRestrictAccess classificationUserRestrictAccess = _classificationUserRepository.GetClassificationUserRestrictAccess();
            var cnt = DBContractOne.CreateObject<ContractModification>();
            var cntDoc = DBContractOne.CreateObject<Contract>();
            // T0 is the modification table the rows are filled from; T1 is the contract it is
            // joined to.
            var selectQuery = new TableQuery(cnt, true, "T0");
            var joinQuery = new TableQuery(cntDoc, false, "T1");

            // Matches each modification's ContractId to the contract's Id so that contract columns
            // can be filtered and searched.
            selectQuery.Joins.Add(new Join(joinQuery, new WhereCollection { new QueryParam(cnt.Collumns[ContractModification.FieldsName.ContractId]) { Value1Column = new QueryParam(cntDoc.Collumns[Contract.FieldsName.Id]) } }));

            // The restriction join is built against the contract object and the user name, and
            // only when the setting for contract modifications is on.
            if (classificationUserRestrictAccess.RestrictCntModificationByClassification)
                _classificationUserRepository.AddJoinRestrictAccessByClassification(selectQuery, cntDoc, userName);

            // None (all statuses) adds no status condition.
            if (status != EContractModificationStatus.None)
                selectQuery.Where.Add(new QueryParam(cnt.Collumns[ContractModification.FieldsName.StatusId], (int)status));

            // Filters on the joined contract's Id, which equals the modification's ContractId
            // through the join above.
            if (contractId != ZERO)
                selectQuery.Where.Add(new QueryParam(cntDoc.Collumns[Contract.FieldsName.Id], contractId));

            // The trimmed search goes into Wheres as a separate where collection rather than into
            // Where.
            if (!string.IsNullOrWhiteSpace(searchValue))
                selectQuery.Wheres.Add(GetSearchWheres(cnt, selectQuery.Alias, cntDoc, joinQuery.Alias, searchValue.Trim()));

            // Ordering by modification Id gives the list a fixed order.
            selectQuery.OrderBy.Add(new OrderBy(new QueryParam(cnt.Collumns[ContractModification.FieldsName.Id])));

            return cnt.FillCollection<ContractModificationViewModel>(selectQuery);
        }

        /// <summary>
        /// Builds the free-text search. It adds a Like condition on five contract columns and, when
        /// the text parses as an int, equality on contract Id and modification Id; every condition
        /// gets the Or relationship. Example: "123" yields seven conditions, while "ABC" yields
        /// five.
        /// </summary>
        private static WhereCollection GetSearchWheres(ContractModification contractModification, string modificationAlias, Contract contract, string contractAlias, string searchValue)
        {
            var whereCollection = new WhereCollection();
            whereCollection.Add(new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Like, searchValue));
            whereCollection.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.Like, searchValue));
            whereCollection.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardName], eCondition.Like, searchValue));
            whereCollection.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardFName], eCondition.Like, searchValue));
            whereCollection.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Comments], eCondition.Like, searchValue));
            // anyValueFilter refers to the same collection, not a copy, so the alias set next
            // reaches the five Like conditions already added.
            var anyValueFilter = whereCollection;
            anyValueFilter.ForEach(c => c.AliasTableName = contractAlias);

            int docEntryValue;
            bool canConvertValue = int.TryParse(searchValue, out docEntryValue);
            if (canConvertValue)
            {
                // The id conditions are added after the alias loop, so each sets its own alias;
                // the modification Id must point at the modification table rather than the
                // contract.
                anyValueFilter.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], eCondition.Equal, docEntryValue) { AliasTableName = contractAlias });
                anyValueFilter.Add(new QueryParam(contractModification.Collumns[ContractModification.FieldsName.Id], eCondition.Equal, docEntryValue) { AliasTableName = modificationAlias});
            }
            // Set after all additions so the id conditions also get Or.
            anyValueFilter.ForEach(c => c.Relationship = eRelationship.Or);

            return anyValueFilter;
        }
        
        /// <summary>
        /// Lists modifications with their approval flow rows for approval. It joins T0
        /// modification, T1 contract, T2 approval flow on DocId and T3 pattern sequence users on
        /// SequenceId. A value of 0, an empty string or None in a filter means no filter, and the
        /// rows are reduced to one per modification at the end.
        /// </summary>
        public List<ContractModificationFlowViewModel> GetContractModificationFlowViewModelsToApprovation(FiltersContractApproval filter, string userName, ApprovalFlowStatusEnum statusFlow = ApprovalFlowStatusEnum.None)
        {
            ClassificationUserRestrictAccess classificationUserRestrictAccess = _classificationUserRepository.GetClassificationUserRestrictAccess();
            IApprovalSubstituteService _approvalSubstituteService = new ApprovalSubstituteService();
            // Fetched on every call but used only by the PendingApproval user filter further down.
            var approvalUserCodes = _approvalSubstituteService.GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum.ContractModification, userName);

            var cntModification = DBContractOne.CreateObject<ContractModification>();
            var cntDoc = DBContractOne.CreateObject<Contract>();
            var approvalFlow = DBContractOne.CreateObject<ApprovalFlow>();
            var approvalPatternSeqUser = DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            var selectQuery = new TableQuery(cntModification, true, "T0");
            var joinCnt = new TableQuery(cntDoc, false, "T1");
            var joinApprovalFlow = new TableQuery(approvalFlow, false, "T2");
            var joinApprovalPatternSeqUser = new TableQuery(approvalPatternSeqUser, false, "T3");

            
            selectQuery.Fields.Add(cntDoc.Collumns[Contract.FieldsName.AlternateNumber]);
            selectQuery.Fields.Add(approvalFlow.Collumns[ApprovalFlow.FieldsName.Reason]);
            selectQuery.Fields.Add(approvalFlow.Collumns[ApprovalFlow.FieldsName.EffectiveDate]);

            // Flow Id and StatusId are aliased to FlowId and FlowStatusId so they stay apart from
            // the modification's own Id and StatusId in the view model.
            selectQuery.Fields.Add(approvalFlow.Collumns[ApprovalFlow.FieldsName.Id], joinApprovalFlow.Alias, ContractModificationFlowViewModel.FieldsName.FlowId);

            selectQuery.Fields.Add(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], joinApprovalFlow.Alias, ContractModificationFlowViewModel.FieldsName.FlowStatusId);
            // PendingSeq is computed in SQL from the flow's StatusId as a 1 or 0 bit;
            // FunctionFormat receives BIT and TINYINT as format arguments.
            selectQuery.Fields.Add(new TableAdapterField(ContractModificationFlowViewModel.FieldsName.PendingSeq, ContractModificationFlowViewModel.FieldsDescription.PendingSeq, DbType.Boolean)
            {
                Value = ContractOne.DI.Migration.QueriesFormat.SqlFormat.FunctionFormat(ContractOne.DI.Migration.QueriesFormat.SqlFormat.FormatQuery($"CAST((CASE [{joinApprovalFlow.Alias}].[StatusId] WHEN 2 THEN 1 ELSE 0 END) AS BIT)"), "BIT", "TINYINT"),
                FieldType = eFieldType.KeywordUnderline
            });

            selectQuery.Joins.Add(new Join(joinCnt, new WhereCollection { new QueryParam(cntModification.Collumns[ContractModification.FieldsName.ContractId]) { Value1Column = new QueryParam(cntDoc.Collumns[Contract.FieldsName.Id]) } }));
            // These joins can give several rows per modification, one per matching flow and
            // sequence user; GetFirstAfterGroup reduces them afterwards.
            selectQuery.Joins.Add(new Join(joinApprovalFlow, new WhereCollection { new QueryParam(cntModification.Collumns[ContractModification.FieldsName.Id]) { Value1Column = new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.DocId]) } }));
            selectQuery.Joins.Add(new Join(joinApprovalPatternSeqUser, new WhereCollection { new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.SequenceId]) { Value1Column = new QueryParam(approvalPatternSeqUser.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId]) } }));

            // Here the classification restriction needs both the approval setting and the contract
            // modification setting on.
            if (classificationUserRestrictAccess.RestrictApprovalByClassification && classificationUserRestrictAccess.RestrictCntModificationByClassification)
                _classificationUserRepository.AddJoinRestrictAccessByClassification(selectQuery, cntDoc, userName);

            // Always added, so only flows whose place is contract modification are matched to
            // modification ids through DocId.
            selectQuery.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.PlaceId], (int)ApprovalPlaceEnum.ContractModification));

            if (filter.StatusId != ZERO)
                selectQuery.Where.Add(new QueryParam(cntModification.Collumns[ContractModification.FieldsName.StatusId], eCondition.Equal, filter.StatusId));

            if (filter.CompanyId >  0)
                selectQuery.Where.Add(new QueryParam(cntModification.Collumns[ContractModification.FieldsName.CompanyId], eCondition.Equal, filter.CompanyId));

            if (!string.IsNullOrEmpty(filter.PrjCode))
                selectQuery.Where.Add(new QueryParam(cntDoc.Collumns[Contract.FieldsName.ProjectId], filter.PrjCode));

            if (filter.ContractId > 0)
                selectQuery.Where.Add(new QueryParam(cntModification.Collumns[ContractModification.FieldsName.ContractId], filter.ContractId));

            // Pending goes into its own where collection while any other defined flow status goes
            // into the main Where; None adds no flow status condition.
            if (statusFlow != ApprovalFlowStatusEnum.None && statusFlow != ApprovalFlowStatusEnum.Pending)
                selectQuery.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], statusFlow));
            else if (statusFlow == ApprovalFlowStatusEnum.Pending)
                selectQuery.Wheres.Add(new WhereCollection(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.Pending)));

            // Searches AlternateNumber on the contract by equality, and card code, card name and
            // comments on the modification with Like. The collection's relation is set to And,
            // while each condition in it gets Or.
            if (!string.IsNullOrEmpty(filter.SerchValue))
            {
                var valueWhereCollection = new WhereCollection();
                valueWhereCollection.Relation = eRelationship.And;
                valueWhereCollection.Add(new QueryParam(cntDoc.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Equal, filter.SerchValue));
                valueWhereCollection.Add(new QueryParam(cntModification.Collumns[ContractModification.FieldsName.CardCode], eCondition.Like, filter.SerchValue));
                valueWhereCollection.Add(new QueryParam(cntModification.Collumns[ContractModification.FieldsName.CardName], eCondition.Like, filter.SerchValue));
                valueWhereCollection.Add(new QueryParam(cntModification.Collumns[ContractModification.FieldsName.Comments], eCondition.Like, filter.SerchValue));
                valueWhereCollection.ForEach(c => c.Relationship = eRelationship.Or);

                selectQuery.Wheres.Add(valueWhereCollection);
            }

            // With PendingApproval, only rows whose sequence user name is among the fetched
            // approval codes are kept.
            if (filter.StatusId == (int)EContractModificationStatus.PendingApproval)
                selectQuery.Where.Add(new QueryParam(approvalPatternSeqUser.Collumns[ApprovalSequenceUser.FieldsName.UserName], eCondition.In, approvalUserCodes));


            selectQuery.OrderBy.Add(new OrderBy(new QueryParam(cntModification.Collumns[ContractModification.FieldsName.Id])));

            var contracts = cntModification.FillCollection<ContractModificationFlowViewModel>(selectQuery);

            return GetFirstAfterGroup(contracts);
        }

        /// <summary>
        /// Groups rows by modification Id, in order of first appearance, and within each group
        /// looks at flows by ascending FlowId. It takes the first flow that is pending or a
        /// correction request when the group has one, otherwise the lowest FlowId. Example: flow 3
        /// not pending and flow 5 pending picks 5; flows 2 and 4 with neither pending picks 2. An
        /// empty list is returned as it is.
        /// </summary>
        public List<ContractModificationFlowViewModel> GetFirstAfterGroup(List<ContractModificationFlowViewModel> contractModifications)
        {
            return (contractModifications.Any()) ? contractModifications.GroupBy(r => r.Id)
                            .Select(g => g.OrderBy(r => r.FlowId)
                                          .First(row => g.Any(c => c.IsFlowStatusPending() || c.IsFlowStatusCorrectionRequest()) ? row.IsFlowStatusPending() || row.IsFlowStatusCorrectionRequest() : true))
                                          .ToList() : contractModifications;
        }


        public ContractModification GetById(int id)
        {
            var contractModification = DBContractOne.CreateObject<ContractModification>();
            var selectQuery = new TableQuery(contractModification);
            selectQuery.Where.Add(new QueryParam(contractModification.Collumns[ContractModification.FieldsName.Id], id));
            // FirstOrDefault gives null when no row has the id.
            return contractModification.FillCollection<ContractModification>(selectQuery).FirstOrDefault();
        }

        public void Add(ContractModification contractModification)
        {
            // The entity persists itself; the repository adds no checks of its own.
            contractModification.Add();
        }

        public void Update(ContractModification contractModification)
        {
            contractModification.Update();
        }


        public void SendToApprovalFlowProcess(ContractModification contractModification)
        {
            var approvalService = ApprovalServiceFactory.CreateApprovalForContractModification();
            // The sending user comes from the current connection parameters, not from a caller
            // argument.
            approvalService.SendDocToApproval(contractModification.Id, ZERO, Connection.Instance.ConnectionParameter.UserName, contractModification.ContractTypeEnum);
        }

        public void ReSendToApprovalFlowProcess(int contractModificationId)
        {
            var approvalService = ApprovalServiceFactory.CreateApprovalForContractModification();
            // Uses the same user source as the send above; only the modification id is needed to
            // resend.
            approvalService.ReSendToApproval(contractModificationId, ZERO, Connection.Instance.ConnectionParameter.UserName);
        }
    }
}
