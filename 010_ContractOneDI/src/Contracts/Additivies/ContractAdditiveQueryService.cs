/*
 * Builds and runs the database queries behind contract additive lists, approval screens and
 * pending-additive checks. Every query centres on the additive table and joins contract,
 * date-conclusion, business partner, project or approval tables, then adds filters only for the
 * arguments that are set. GetTableQuery backs the general list (GetAll and GetAllColumns), while
 * GetByFilter builds its own approval-flow query and reuses GetAdditiveFields and
 * AddCreatedByContractModificationColumn. The Exist methods and
 * ValidAdditiveMultipleAdjustmentOrPartnerChange look for additives still pending approval or
 * correction, with AddTypes building their OR group of additive types.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ConvertExtentions = Obberel.Framework.ConvertExtentions;

namespace ContractOne.DI.Contracts.Additivies
{
    /// <summary>
    /// Holds no state, so each call creates fresh adapters and builds its query from scratch;
    /// callers can share one instance.
    /// </summary>
    public class ContractAdditiveQueryService
    {
        /// <summary>
        /// Returns the unexecuted list query for additives: additive T0 joined to contract T1,
        /// project-user T2, date conclusion T3 and business partner T4. A zero contractId or
        /// pStatusId, or an empty searchValue, adds no filter for that argument.
        /// </summary>
        private static TableQuery GetTableQuery(int contractId, int pStatusId,
            string pUserName, IClassificationService classificationService,
            string searchValue = null)
        {
            // Read before any join is built, because its RestrictAdditiveByClassification flag
            // decides whether the classification join is added further down.
            var restrictInfo = classificationService.GetClassificationUserRestrictAccess();

            var adapterAdditive = DBContractOne.CreateObject<ContractAdditive>();
            // Distinct removes repeated additive rows that the one-to-many left joins (date
            // conclusions, project users) could otherwise produce.
            var tableQueryAdditive = new TableQuery(adapterAdditive, alias: "T0")
            {
                Distinct = true
            };

            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.Id]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.ContractId]);
            var adapterContract = DBContractOne.CreateObject<Contract>();

            var tableQueryContract = new TableQuery(adapterContract, alias: "T1");

            // Contract, date-conclusion and business-partner columns are added to T0's field list
            // before their tables are joined; they resolve once the joins below exist.
            tableQueryAdditive.Fields.Add(adapterContract.Collumns[Contract.FieldsName.AlternateNumber]);
            tableQueryAdditive.Fields.Add(adapterContract.Collumns[Contract.FieldsName.DateConclusion]);

            var adapterContractAdditiveDateConclusion = DBContractOne.CreateObject<ContractAdditiveDateConclusion>();
            var tableQueryContractAdditiveDateConclusion = new TableQuery(adapterContractAdditiveDateConclusion, alias: "T3");

            tableQueryAdditive.Fields.Add(adapterContractAdditiveDateConclusion.Collumns[ContractAdditiveDateConclusion.FieldsName.NewDate]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.SequenceNumber]);

            tableQueryAdditive.Fields.Add(adapterContract.Collumns[Contract.FieldsName.CompanyId]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.CardCode]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.CardName]);

            // The business partner adapter is built against the company database from the shared
            // connection, not through DBContractOne like the other tables.
            var businessPartner = new BusinessPartner(Connection.Instance.ConnectionParameter.CompanyDb);
            var tableQueryBusinessPartner = new TableQuery(businessPartner, alias: "T4");

            tableQueryAdditive.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.State1]);

            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.DateAdd]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.StatusId]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.UserName]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.Comments]);

            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.TypeId]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.DocTotal]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.CreateDate]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.DocEntrySbo]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.ObjTypeSbo]);

            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.CreatedBy]);
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.ApprovalBy]);

            tableQueryAdditive.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode]);
            tableQueryAdditive.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode2]);
            tableQueryAdditive.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode3]);
            tableQueryAdditive.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode4]);
            tableQueryAdditive.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode5]);

            // Appends the boolean CreatedByContractModification column, built from the query's own
            // alias "T0".
            AddCreatedByContractModificationColumn(tableQueryAdditive, adapterAdditive);

            tableQueryAdditive.Distinct = true;

            // Links each additive to its contract through ContractId = Contract.Id; no
            // RelationShip is set here, unlike the left joins below.
            var joinExpenseEntries = new Join(tableQueryContract, new WhereCollection(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.ContractId])
            {
                Value1Column = new QueryParam(adapterContract.Collumns[Contract.FieldsName.Id])
            }));

            tableQueryAdditive.Joins.Add(joinExpenseEntries);

            // The classification join goes in right after the contract join and takes the contract
            // adapter, so it can work on contract columns.
            if (restrictInfo.RestrictAdditiveByClassification)
                classificationService.AddJoinRestrictAccessByClassification(tableQueryAdditive, adapterContract, pUserName);

            // Left join, so additives with no date-conclusion row are still listed and NewDate is
            // null for them.
            var joinContractAdditiveDateConclusion = new Join(tableQueryContractAdditiveDateConclusion, new WhereCollection(
                new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.Id])
                {
                    Value1Column = new QueryParam(adapterContractAdditiveDateConclusion
                                                 .Collumns[ContractAdditiveDateConclusion.FieldsName.ContractAdditiveId])
                }))
            {
                RelationShip = eJoinRelationShip.Left
            };

            tableQueryAdditive.Joins.Add(joinContractAdditiveDateConclusion);

            // The project-user table is joined on the contract's ProjectId = PrjCode; it also
            // supplies the UserName used by the project restriction below.
            var adapterProject = DBContractOne.CreateObject<UndertakingUser>();
            var tableQueryProject = new TableQuery(adapterProject, alias: "T2");

            tableQueryAdditive.Joins.Add(new Join(tableQueryProject, new WhereCollection(new QueryParam(adapterContract.Collumns[Contract.FieldsName.ProjectId])
            {
                Value1Column = new QueryParam(adapterProject.Collumns[UndertakingUser.FieldsName.PrjCode])
            })));

            // Joins.Last() is the join added just above, so this makes the project-user join a
            // left join.
            tableQueryAdditive.Joins.Last().RelationShip = eJoinRelationShip.Left;

            // Business partner is matched on the contract's CardCode, not the additive's, so
            // State1 reflects the contract's partner.
            var joinBusinessPartner = new Join(tableQueryBusinessPartner, new WhereCollection(new QueryParam(adapterContract.Collumns[Contract.FieldsName.CardCode])
            {
                Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            }))
            {
                RelationShip = eJoinRelationShip.Left
            };

            tableQueryAdditive.Joins.Add(joinBusinessPartner);

            // Zero means no status filter; GetAll gets here through pStatus.To<int>().
            if (pStatusId != 0)
                tableQueryAdditive.Where.Add(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.StatusId], pStatusId));

            // With the global RestrictContractByProject setting on, only rows whose project-user
            // entry has pUserName pass.
            if (Settings.Setting.GetSetting().RestrictContractByProject)
                tableQueryAdditive.Where.Add(new QueryParam(adapterProject.Collumns[UndertakingUser.FieldsName.UserName], pUserName));

            // GetAllColumns passes -1, which still adds this filter; that query's fields are read
            // but it is never executed.
            if (contractId != 0)
                tableQueryAdditive.Where.Add(new QueryParam(adapterContract.Collumns[Contract.FieldsName.Id], contractId));

            // The search terms go in as one grouped collection in Wheres, so their ORs stay apart
            // from the AND filters in Where.
            if (!string.IsNullOrEmpty(searchValue))
                tableQueryAdditive.Wheres.Add(GetSearchWheres(adapterAdditive, adapterContract, searchValue));

            // Newest additives first, by descending Id.
            tableQueryAdditive.OrderBy.Add(new OrderBy(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.Id]), eOrder.Desc));

            return tableQueryAdditive;
        }

        /// <summary>
        /// Builds an OR group of "contains" tests on the contract's number, partner code, partner
        /// names and comments. For example, "123" also matches Contract.Id = 123 or Additive.Id =
        /// 123, while "abc" only gets the five text tests.
        /// </summary>
        private static WhereCollection GetSearchWheres(ContractAdditive additive, Contract contract, string searchValue)
        {
            var wheres = new WhereCollection();
            
            // The whole collection is ORed internally; the first item's relationship is reset
            // below so the group joins the query with AND.
            wheres.Relation = eRelationship.Or;

            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Contains, searchValue));
            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardCode], eCondition.Contains, searchValue));
            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardName], eCondition.Contains, searchValue));
            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CardFName], eCondition.Contains, searchValue));
            wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Comments], eCondition.Contains, searchValue));

            // Exact id matches are added only for text that int.TryParse accepts, so a non-numeric
            // search never compares text with the integer Id columns.
            if (int.TryParse(searchValue, out int intValue))
            {
                wheres.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], eCondition.Equal, intValue));
                wheres.Add(new QueryParam(additive.Collumns[ContractAdditive.FieldsName.Id], eCondition.Equal, intValue));
            }

            // Only the first item is set to And, so the OR group is joined to the rest of the query
            // with And while its items stay ORed with each other.
            wheres.First().Relationship = eRelationship.And;

            return wheres;
        }

        /// <summary>
        /// Exposes only the field list of the list query, for column setup. The dummy arguments do
        /// not change the fields, but classificationService is still called inside GetTableQuery.
        /// </summary>
        public TableAdapterFieldCollection GetAllColumns(IClassificationService classificationService) 
            => GetTableQuery(contractId: -1, pStatusId: ConvertExtentions.To<int>(ContractStatusEnum.None),
                     pUserName: string.Empty, classificationService: classificationService).Fields;

        /// <summary>
        /// Runs the list query through a fresh additive adapter; pStatus is converted to int, so a
        /// status whose value is 0 lists all statuses.
        /// </summary>
        public DataTable GetAll(int contractId, ContractStatusEnum pStatus, string pUserName, IClassificationService classificationService, string searchValue = null)
        {
            var adapter = DBContractOne.CreateObject<ContractAdditive>();
            return adapter.GetData(GetTableQuery(
                contractId, pStatus.To<int>(), pUserName, classificationService, searchValue));
        }

        /// <summary>
        /// Lists additives in approval flows that the user, or anyone whose approvals the user can
        /// act for, must approve. Each row carries flow data (PendingSeq, Reason, EffectiveDate,
        /// FlowId, FlowStatusId) next to the additive and contract fields. statusFlow None shows
        /// every flow status.
        /// </summary>
        public static DataTable GetByFilter(FiltersContractApproval filter, string userName,
            ApprovalFlowStatusEnum statusFlow = ApprovalFlowStatusEnum.None)
        {
            IApprovalSubstituteService approvalSService = new ApprovalSubstituteService();
            // The returned codes include the current user; the list drives the final IN filter and
            // decides whether rows are grouped at the end.
            var usersName = approvalSService.GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum.ContractAdditive, userName);

            var adapteAdditive = DBContractOne.CreateObject<ContractAdditive>();
            var adapterContract = DBContractOne.CreateObject<Contract>();
            var adpaeterContractAdditiveDateConclusion = DBContractOne.CreateObject<ContractAdditiveDateConclusion>();
            var adapterApprovalFlow = DBContractOne.CreateObject<ApprovalFlow>();
            var adapterUserApprovalSequence = DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            var adapterBusinessPartner = new BusinessPartner(Connection.Instance.ConnectionParameter.CompanyDb);

            var query = new TableQuery(adapteAdditive, true, "T0");
            var tableQueryContract = new TableQuery(adapterContract, alias: "T1");
            var tableQueryContractAdditiveDateConclusion = new TableQuery(adpaeterContractAdditiveDateConclusion, alias: "T2");
            var tableQueryApprovalFlow = new TableQuery(adapterApprovalFlow, alias: "T3");
            var tableQueryApprovalSequenceUser = new TableQuery(adapterUserApprovalSequence, alias: "T4");
            var tableQueryBusinessPartner = new TableQuery(adapterBusinessPartner, alias: "T5");

            // Takes the contract-side field list from GetAdditiveFields, so both methods expose
            // the same contract columns.
            query.Fields.AddRange(GetAdditiveFields());

            // Computed column: true when the flow row (T3) has StatusId 2, else false.
            // FunctionFormat receives "BIT" and "TINYINT" so the CAST can be adjusted for the
            // database in use.
            query.Fields.Add(new TableAdapterField("PendingSeq", LanguageExtension.i18n("Pend. Sequência Inferior"), System.Data.DbType.Boolean)
            {
                Value = SqlFormat.FunctionFormat(
                            SqlFormat.FormatQuery("CAST((CASE [T3].[StatusId] WHEN 2 THEN 1 ELSE 0 END) AS BIT)"),
                            "BIT", "TINYINT"),
                FieldType = eFieldType.Select
            });
            query.Fields.Add(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.Reason]);
            query.Fields.Add(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.EffectiveDate]);

            // Flow Id and StatusId get the aliases FlowId and FlowStatusId so they do not clash
            // with the additive's Id and StatusId; the grouping step at the end refers to these
            // names.
            query.Fields.Add(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.Id], "T3", "FlowId");
            query.Fields.Add(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], "T3", "FlowStatusId");
            query.Fields.Add(adapterBusinessPartner.Collumns[BusinessPartner.FieldsName.State1]);
            AddCreatedByContractModificationColumn(query, adapteAdditive);

            // Inner chain: additive to contract, then (below) additive Id to flow DocId and flow
            // SequenceId to sequence users. An additive with no flow, or a flow with no sequence
            // user, therefore yields no row.
            query.Joins.Add(new Join(tableQueryContract, new WhereCollection(
                new QueryParam(adapterContract.Collumns[Contract.FieldsName.Id])
                {
                    Value1Column = new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.ContractId])
                })));

            query.Joins.Add(new Join(tableQueryContractAdditiveDateConclusion, new WhereCollection(
                new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.Id])
                {
                    Value1Column = new QueryParam(adpaeterContractAdditiveDateConclusion.Collumns[ContractAdditiveDateConclusion.FieldsName.ContractAdditiveId])
                }))
            {
                 RelationShip = eJoinRelationShip.Left
            });

            query.Joins.Add(new Join(tableQueryApprovalFlow, new WhereCollection(
                new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.Id])
                {
                    Value1Column = new QueryParam(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.DocId])
                })));

            // One flow sequence can have several users, so an additive may appear once per
            // matching user in usersName.
            query.Joins.Add(new Join(tableQueryApprovalSequenceUser, new WhereCollection(
                new QueryParam(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(adapterUserApprovalSequence.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId])
                })));

            // The classification join is added only when the filter asks for both approval and
            // additive restriction.
            if (filter.RestrictApprovalByClassification && filter.RestrictAdditiveByClassification)
                filter.ClassificationService.AddJoinRestrictAccessByClassification(query, adapterContract, userName);

            query.Joins.Add(new Join(tableQueryBusinessPartner, new WhereCollection(
                    new QueryParam(adapterContract.Collumns[Contract.FieldsName.CardCode])
                    {
                        Value1Column = new QueryParam(adapterBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
                    }))
            {
                RelationShip = eJoinRelationShip.Left
            });

            // Flow DocId holds only an id, so fixing PlaceId to the literal 5 keeps flows of other
            // places that happen to share the id out of the result.
            query.Where.Add(new QueryParam(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.PlaceId], 5));

            // Zero StatusId, non-positive CompanyId or ContractId, and an empty PrjCode each add
            // no filter.
            if (filter.StatusId != 0)
                query.Where.Add(new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.StatusId], eCondition.Equal, filter.StatusId));

            if (filter.CompanyId > 0)
                query.Where.Add(new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.CompanyId], eCondition.Equal, filter.CompanyId));

            if (!string.IsNullOrEmpty(filter.PrjCode))
                query.Where.Add(new QueryParam(adapterContract.Collumns[Contract.FieldsName.ProjectId], filter.PrjCode));

            if (filter.ContractId > 0)
                query.Where.Add(new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.ContractId], filter.ContractId));

            // Any status other than None and Pending is compared as the enum value; Pending is
            // handled in its own branch, and None adds nothing.
            if (statusFlow != ApprovalFlowStatusEnum.None && statusFlow != ApprovalFlowStatusEnum.Pending)
            {
                query.Where.Add(new QueryParam(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.StatusId],
                    statusFlow));
            }
            else if (statusFlow == ApprovalFlowStatusEnum.Pending)
            {
                // Pending is compared through its int conversion, inside a separate where
                // collection added to Wheres.
                var wheres = new WhereCollection();
                wheres.Add(new QueryParam(adapterApprovalFlow.Collumns[ApprovalFlow.FieldsName.StatusId],
                    ConvertExtentions.To<int>(ApprovalFlowStatusEnum.Pending)));

                query.Wheres.Add(wheres);
            }

            // The search joins the project-code table so project names can be searched. The
            // contract number must match exactly, while partner code, partner name, comments and
            // project name only need to contain the text.
            if (!string.IsNullOrEmpty(filter.SerchValue))
            {
                var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
                var projectCode = new ProjectCode(companyDb);
                var tableQueryProjectCode = new TableQuery(projectCode, false);

                // This join uses the project table's own TableQuery with no alias given, and it is
                // added only when a search value is present.
                query.Joins.Add(new Join(tableQueryProjectCode, new WhereCollection(
                        new QueryParam(adapterContract.Collumns[Contract.FieldsName.ProjectId])
                        {
                            Value1Column = new QueryParam(projectCode.Collumns[ProjectCode.FieldsName.PrjCode])
                        })));

                var wheres = new WhereCollection();
                wheres.Relation = eRelationship.Or;
                // The OR group starts here; the first item is reset to And below so the group
                // joins the other filters with AND.
                wheres.Add(new QueryParam(adapterContract.Collumns[Contract.FieldsName.AlternateNumber], eCondition.Equal, filter.SerchValue));
                wheres.Add(new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.CardCode],
                    eCondition.Contains, filter.SerchValue));
                wheres.Add(new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.CardName],
                    eCondition.Contains, filter.SerchValue));
                wheres.Add(new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.Comments],
                    eCondition.Contains, filter.SerchValue));
                wheres.Add(new QueryParam(projectCode.Collumns[ProjectCode.FieldsName.PrjName],
                    eCondition.Contains, filter.SerchValue));

                wheres.First().Relationship = eRelationship.And;

                query.Wheres.Add(wheres);
            }

            // Keeps only flows whose sequence includes one of the collected users, e.g. {"u1"} for
            // user u1 alone, or {"u1", "u2"} when u1 can act for u2.
            query.Where.Add(new QueryParam(adapterUserApprovalSequence.Collumns[ApprovalSequenceUser.FieldsName.UserName], eCondition.In, usersName));

            query.OrderBy.Add(new OrderBy(new QueryParam(adapteAdditive.Collumns[ContractAdditive.FieldsName.Id]), eOrder.Desc));

            var data = adapteAdditive.GetData(query);

            // Grouping runs only when another user's approvals are included, e.g. {"u1", "u2"};
            // DataTableFormat.GetFirstAfterGroup reduces the rows by additive Id, FlowId and
            // FlowStatusId. With just the current user the raw rows are returned.
            if (usersName.Any(c => c != userName))
                return DataTableFormat.GetFirstAfterGroup(data,
                    ContractAdditive.FieldsName.Id, "FlowId", "FlowStatusId");

            return data;
        }

        /// <summary>
        /// Returns column objects only, for callers such as GetByFilter to add to their own
        /// queries; the query built here is never executed.
        /// </summary>
        public static TableAdapterFieldCollection GetAdditiveFields()
        {
            var adapteAdditive = DBContractOne.CreateObject<ContractAdditive>();
            var adapterContract = DBContractOne.CreateObject<Contract>();

            var query = new TableQuery(adapteAdditive, true, "T0");
            var tableQueryContract = new TableQuery(adapterContract, alias: "T1");
            var adpaeterContractAdditiveDateConclusion = DBContractOne.CreateObject<ContractAdditiveDateConclusion>();
            var tableQueryContractAdditiveDateConclusion = new TableQuery(adpaeterContractAdditiveDateConclusion, alias: "T2");

            // Cleared first so only the nine columns listed below are returned.
            query.Fields.Clear();

            query.Fields.Add(adapterContract.Collumns[Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(adapterContract.Collumns[Contract.FieldsName.DateConclusion]);
            query.Fields.Add(adpaeterContractAdditiveDateConclusion.Collumns[ContractAdditiveDateConclusion.FieldsName.NewDate]);
            query.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode]);
            query.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode2]);
            query.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode3]);
            query.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode4]);
            query.Fields.Add(adapterContract.Collumns[Contract.FieldsName.OcrCode5]);
            query.Fields.Add(adapterContract.Collumns[ContractAdditive.FieldsName.DocEntrySbo]);

            return query.Fields;
        }

        /// <summary>
        /// Loads every approval row whose ContractAdditiveId equals AdditiveId, in any status.
        /// </summary>
        public static List<ContractAdditiveApproval> GetAllSequencesApprovalByAdditive(int AdditiveId)
            => DBContractOne.GetAll<ContractAdditiveApproval>(new KeyValuePair<string, object>(
                ContractAdditiveApproval.FieldsName.ContractAdditiveId, AdditiveId));

        /// <summary>
        /// Loads additive approval rows whose sequence lists userName and whose status is
        /// ContractStatusEnum.PendingApproval. It goes approval (T0) to ApprovalSequence (T1) by
        /// ApprovalSequenceId, then to its users (T2) by sequence Id.
        /// </summary>
        public static List<ContractAdditiveApproval> GetAdditiveAppByUserName(string userName)
        {
            var adapteAdditive = DBContractOne.CreateObject<ContractAdditiveApproval>();
            var adapterSequence = DBContractOne.CreateObject<ApprovalSequence>();
            var adapterUser = DBContractOne.CreateObject<ApprovalSequenceUser>();

            var query = new TableQuery(adapteAdditive, true, "T0");
            var tableQuerySequence = new TableQuery(adapterSequence, alias: "T1");

            query.Joins.Add(new Join(tableQuerySequence, new WhereCollection(
                new QueryParam(adapteAdditive.Collumns[ContractAdditiveApproval.FieldsName.ApprovalSequenceId])
                {
                    Value1Column = new QueryParam(adapterSequence.Collumns[ApprovalSequence.FieldsName.Id])
                })));

            var tableQueryUser = new TableQuery(adapterUser, alias: "T2");

            query.Joins.Add(new Join(tableQueryUser, new WhereCollection(
                new QueryParam(adapterSequence.Collumns[ApprovalSequence.FieldsName.Id])
                {
                    Value1Column = new QueryParam(adapterUser.Collumns[ApprovalSequenceUser.FieldsName.SequenceId])
                })));

            // Checks only this one name; unlike GetByFilter, it does not add the users the given
            // user can act for.
            query.Where.Add(new QueryParam(adapterUser.Collumns[ApprovalSequenceUser.FieldsName.UserName], userName));

            query.Where.Add(new QueryParam(
                adapteAdditive.Collumns[ContractAdditiveApproval.FieldsName.StatusId],
                ContractStatusEnum.PendingApproval
                ));

            // FillCollection maps the rows to ContractAdditiveApproval objects instead of
            // returning a DataTable.
            var adapters = adapteAdditive.FillCollection<ContractAdditiveApproval>(query);

            return adapters;
        }

        /// <summary>
        /// Tells whether a contract line is already part of an additive, of one of the given types,
        /// that is pending approval or correction. The query starts from additive lines (T0) joined
        /// to their additive (T1).
        /// </summary>
        public bool ExistAdditivePendingByTypeAndLine(int contractLineId, List<ContractAdditiveTypeEnum> additiveTypes)
        {
            var adapterLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            var tableQueryLine = new TableQuery(adapterLine, alias: "T0");
            var adapterAdditive = DBContractOne.CreateObject<ContractAdditive>();
            var tableQueryAdditive = new TableQuery(adapterAdditive, alias: "T1");

            tableQueryLine.Fields.Add(adapterLine.Collumns[ContractAdditiveLine.FieldsName.Id]);

            tableQueryLine.Joins.Add(new Join(tableQueryAdditive, new WhereCollection(
                new QueryParam(adapterLine.Collumns[ContractAdditiveLine.FieldsName.ContractAdditiveId])
                {
                    Value1Column = new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.Id])
                })));

            var wheresType = new WhereCollection();

            // Type conditions go on the joined additive query's Wheres; an empty additiveTypes
            // list adds no type condition.
            AddTypes(wheresType, additiveTypes, adapterAdditive);

            tableQueryAdditive.Wheres.Add(wheresType);

            // The two statuses are ORed inside one collection, so the group works as
            // (PendingApproval OR PendingCorrection) next to the other filters.
            var wheresStatus = new WhereCollection();

            wheresStatus.Add(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.PendingApproval));
            wheresStatus.Add(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.PendingCorrection)
            {
                Relationship = eRelationship.Or
            });

            tableQueryLine.Wheres.Add(wheresStatus);

            var wheresLineContract = new WhereCollection();

            // Limits the check to additive lines for the given contract line.
            wheresLineContract.Add(new QueryParam(adapterLine.Collumns[ContractAdditiveLine.FieldsName.ContractLineId], contractLineId));

            tableQueryLine.Wheres.Add(wheresLineContract);

            var data = adapterAdditive.GetData(tableQueryLine);

            // A null or DBNull result, or an empty table, means nothing pending.
            return !Verify.IsNullOrDbNull(data) && data.Rows.Count > 0;
        }

        /// <summary>
        /// Tells whether the contract has another additive, of one of the given types, pending
        /// approval or correction. additiveId excludes the additive being edited, so saving it does
        /// not block itself.
        /// </summary>
        public bool ExistAdditivePendingBy(List<ContractAdditiveTypeEnum> additiveTypes, int contractId, int additiveId)
        {
            var adapterAdditive = DBContractOne.CreateObject<ContractAdditive>();
            var tableQueryAdditive = new TableQuery(adapterAdditive, alias: "T0");

            // The Id column is aliased to TableAdapterInt's IntColumn so
            // FillCollection<TableAdapterInt> can map each row. This changes the column on this
            // fresh adapter only.
            adapterAdditive.Collumns[ContractAdditive.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;
            tableQueryAdditive.Fields.Add(adapterAdditive.Collumns[ContractAdditive.FieldsName.Id]);

            var wheresType = new WhereCollection();

            AddTypes(wheresType, additiveTypes, adapterAdditive);

            tableQueryAdditive.Wheres.Add(wheresType);

            var wheresStatus = new WhereCollection();

            wheresStatus.Add(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.StatusId],
                                            ContractStatusEnum.PendingApproval));
            wheresStatus.Add(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.StatusId],
                                            ContractStatusEnum.PendingCorrection)
            {
                Relationship = eRelationship.Or
            });

            tableQueryAdditive.Wheres.Add(wheresStatus);

            var wheres = new WhereCollection();

            wheres.Add(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.ContractId], contractId));

            // Adds Id <> additiveId. ValidAdditiveMultipleAdjustmentOrPartnerChange passes 0, so
            // every matching additive counts there.
            wheres.Add(new QueryParam(adapterAdditive.Collumns[ContractAdditive.FieldsName.Id], eCondition.Different, additiveId));

            tableQueryAdditive.Wheres.Add(wheres);

            // Only the count of filled items is used.
            var data = adapterAdditive.FillCollection<TableAdapterInt>(tableQueryAdditive);

            return data.Count > 0;
        }

        /// <summary>
        /// Fills wheresType with one TypeId test per type. Every test after the first is ORed, so
        /// [MultipleAdjustments, BusinessPartnerChange] becomes TypeId = MultipleAdjustments OR
        /// TypeId = BusinessPartnerChange; the first keeps its default relationship to the rest of
        /// the query.
        /// </summary>
        private void AddTypes(WhereCollection wheresType, List<ContractAdditiveTypeEnum> additiveTypes, ContractAdditive additive)
        {
            // Tracks whether the first condition has been added yet, since only later ones get the
            // Or relationship.
            var imFirst = true;
            foreach (var additiveType in additiveTypes)
            {
                var type = new QueryParam(additive.Collumns[ContractAdditive.FieldsName.TypeId], additiveType);
                if (imFirst)
                    imFirst = false;
                else
                    type.Relationship = eRelationship.Or;

                wheresType.Add(type);
            }
        }

        /// <summary>
        /// Throws when the contract already has a multiple-adjustment or business-partner-change
        /// additive pending approval or correction; otherwise it returns without doing anything.
        /// </summary>
        public void ValidAdditiveMultipleAdjustmentOrPartnerChange(int contractId)
        {
            var additiveTypes = new List<ContractAdditiveTypeEnum>
                                {
                                    ContractAdditiveTypeEnum.MultipleAdjustments,
                                    ContractAdditiveTypeEnum.BusinessPartnerChange
                                };

            // additiveId 0 means no additive is excluded, and the localized message includes
            // contractId.
            if (this.ExistAdditivePendingBy(additiveTypes, contractId, 0))
                throw new Exception(LanguageExtension.i18n("Existe aditivo pendente de aprovação/correção para o processo de múltiplos ajustes ou alteração de PN vinculado ao contrato {0}.",
                                                           contractId));
        }

        /// <summary>
        /// Adds a computed CreatedByContractModification field with the column's own name,
        /// description and type, whose SQL casts "alias"."column" to BIT. It uses
        /// additiveQuery.Alias, so the query passed in must be the one whose alias points at the
        /// additive table, as the "T0" queries of both callers do.
        /// </summary>
        public static void AddCreatedByContractModificationColumn(TableQuery additiveQuery, ContractAdditive additive)
        {
            // FunctionFormat receives "BIT" and "BOOLEAN", so the cast can be adapted to the
            // database in use while the field name stays the real column name.
            additiveQuery.Fields.Add(
                new TableAdapterField(additive.Collumns[ContractAdditive.FieldsName.CreatedByContractModification].Name,
                    additive.Collumns[ContractAdditive.FieldsName.CreatedByContractModification].Description,
                    additive.Collumns[ContractAdditive.FieldsName.CreatedByContractModification].DbType)
                {
                    FieldType = eFieldType.Select,
                    Value = SqlFormat.FunctionFormat(
                        SqlFormat.FormatQuery(
                            $"CAST(\"{additiveQuery.Alias}\".\"{additive.Collumns[ContractAdditive.FieldsName.CreatedByContractModification].Name}\" AS BIT)")
                        , "BIT", "BOOLEAN")
                }
            );
        }
    }
}
