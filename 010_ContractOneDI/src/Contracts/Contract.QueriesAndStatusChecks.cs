/*
 * Builds the contract list queries and holds the status checks and status changes of a contract.
 * GetQuery is the shared base query: it aliases the contract as T0, joins project users as T1 and,
 * depending on settings, classification users as T2. GetAllBy extends it with approval-flow joins
 * (T5 to T7), and GetContractsBy extends it with approval-sequence joins (T4, T3), so each alias
 * is used once per query. The static Add helpers append columns or joins to a TableQuery already
 * built on the contract table. The instance methods compare ContractStatusEnum, and some of them
 * persist changes through Update or through direct SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Transactions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.DI.Settings.SettingViewModels;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using User = Obberel.DI.B1.Users.User;

namespace ContractOne.DI.Contracts
{
    public partial class Contract : TableAdapter
    {
        public bool Sel { get; set; }
        public SettingViewContractLine SettingViewContractLine { get; set; }
        public Classification Classification { get; private set; }

        /// <summary>
        /// Copies State1 and the five OcrCode names from each row onto every contract in the list
        /// with the same Id. The contracts are changed in place and the same list is returned. Rows
        /// with no matching contract are ignored, and when two rows share an Id the later row's
        /// values win. Field&lt;int&gt; on the Id column throws if that cell is DBNull.
        /// </summary>
        public static List<Contract> AddStateAndCenterCost(DataTable dataTable, List<Contract> contracts)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                contracts.Where(c => c.Id.Equals(row.Field<int>(FieldsName.Id))).ToList()
                    .ForEach(c =>
                    {
                        c.State1 = row.Field<string>(FieldsName.State1);

                        c.OcrCodeName = row.Field<string>(FieldsName.OcrCodeName);
                        c.OcrCode2Name = row.Field<string>(FieldsName.OcrCode2Name);
                        c.OcrCode3Name = row.Field<string>(FieldsName.OcrCode3Name);
                        c.OcrCode4Name = row.Field<string>(FieldsName.OcrCode4Name);
                        c.OcrCode5Name = row.Field<string>(FieldsName.OcrCode5Name);
                    });
            }

            return contracts;
        }

        /// <summary>
        /// Adds the business partner's State1 to the contract query through a left join from
        /// CardCode to the partner's CardCode, aliased BP. Because the join is a left join,
        /// contracts with no matching partner still appear, with a null state.
        /// </summary>
        public static void AddColumnState(Contract contract, TableQuery tbQryContract, string companyDb)
        {
            var cntBP = new BusinessPartner(companyDb);
            var tbQryContractBP = new TableQuery(cntBP, false, "BP");

            tbQryContract.Fields.Add(cntBP.Collumns[BusinessPartner.FieldsName.State1]);

            var cntJoinBP = new QueryParam(contract.Collumns[FieldsName.CardCode])
            {
                Value1Column = new QueryParam(cntBP.Collumns[BusinessPartner.FieldsName.CardCode])
            };

            tbQryContract.Joins.Add(new Join(tbQryContractBP, new WhereCollection(cntJoinBP))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });
        }

        /// <summary>
        /// Appends two decimal fields whose Value is raw SQL text rather than a table column. Both
        /// are marked UNMAPPED and correlated to the query's own alias, so they must be added to a
        /// query built on the contract table.
        /// </summary>
        public static void AddColumnsFinancial(TableQuery tbQryContract)
        {
            var financialOpen = new TableAdapterField(FieldsName.FinancialOpen, FieldsDescription.FinancialOpen,
                DbType.Decimal)
            { FieldType = eFieldType.UNMAPPED, Value = GetFinancialOpenQuery(tbQryContract.Alias, true) };
            tbQryContract.Fields.Add(financialOpen);

            var financialPaid = new TableAdapterField(FieldsName.FinancialPaid, FieldsDescription.FinancialPaid,
                DbType.Decimal)
            { FieldType = eFieldType.UNMAPPED, Value = GetFinancialOpenQuery(tbQryContract.Alias, false) };
            tbQryContract.Fields.Add(financialPaid);
        }

        /// <summary>
        /// Returns a CASE expression that chooses the source by ContractTypeId. For type 1 it sums
        /// invoices in OPCH linked through measurements with StatusId 5. Otherwise it sums invoices
        /// in OINV linked through billings with BillingStatusId 5. Canceled invoices are skipped in
        /// both branches. When no invoice matches, SUM yields NULL rather than zero.
        /// </summary>
        private static string GetFinancialOpenQuery(string cntTbAlias, bool totalOpen)
        {
            // With totalOpen the result is DocTotal minus PaidSum, otherwise just PaidSum. For
            // example, invoices of 1000 and 500 with 600 paid give 900 open and 600 paid.
            var value = totalOpen
                ? $"SUM(INVOICE.[DocTotal]) - SUM(INVOICE.[PaidSum]) AS [{FieldsName.FinancialOpen}]"
                : $"SUM(INVOICE.[PaidSum]) AS [{FieldsName.FinancialPaid}]";

            return
                $"CASE WHEN {cntTbAlias}.[ContractTypeId] = 1\r\n\t                       THEN\r\n\t                        (SELECT {value}\r\n\t                         FROM [{Measurement.Definition.TableName}] MSR\r\n\t                         INNER JOIN [OPCH] INVOICE ON MSR.[DocEntry] = INVOICE.[DocEntry]\r\n\t                         WHERE MSR.[ContractId] = {cntTbAlias}.[Id]\r\n\t                         AND MSR.[StatusId] = 5\r\n\t                         AND INVOICE.[CANCELED] = 'N'    \r\n\t                         AND [ContractTypeId] = 1       \r\n\t                         )\r\n\t                       ELSE\r\n\t                        (SELECT {value}\r\n\t                         FROM [{Billing.Definition.TableName}] BILL\r\n\t                         INNER JOIN [OINV] INVOICE ON BILL.[DocEntry] = INVOICE.[DocEntry]\r\n\t                         WHERE BILL.[ContractId] = {cntTbAlias}.[Id]\r\n\t                         AND BILL.[BillingStatusId] = 5\r\n\t                         AND INVOICE.[CANCELED] = 'N'\r\n\t                         AND [ContractTypeId] = 2 \r\n\t                         )\r\n\t                       END".FormatQuery();
        }

        /// <summary>
        /// Adds an Id equality filter only when searchValue parses as an int. For example, "42"
        /// filters Id = 42, while "abc" leaves wheres unchanged.
        /// </summary>
        private static void TryAddQueryForId(Contract contract, WhereCollection wheres, string searchValue)
        {
            if (int.TryParse(searchValue, out var id))
                wheres.Add(new QueryParam(contract.Collumns[FieldsName.Id], eCondition.Equal, id));
        }

        /// <summary>
        /// Lists contracts in the approval flow for pUserName and for the codes the substitute
        /// service returns. It starts from GetQuery, joins flow (T5), sequence user (T6) and user
        /// (T7), and keeps only rows whose sequence user is in usersCode. pStatus, companyId,
        /// projectCode, status and searchValue each add a filter only when set. Results are ordered
        /// by contract Id descending.
        /// </summary>
        public static DataTable GetAllBy(ContractStatusEnum pStatus, int companyId, string projectCode, string pUserName, string companyDb, string searchValue = null, ApprovalFlowStatusEnum status = ApprovalFlowStatusEnum.None)
        {
            var service = new ApprovalSubstituteService();
            // usersCode feeds the IN filter at the end of the query. When it holds any code other
            // than pUserName, it also triggers the row reduction before the result is returned.
            var usersCode = service.GetUserApprovalCodesAndCurrentUser(ApprovalPlaceEnum.Contract, pUserName);

            var contractr = Factory.DBContractOne.CreateObject<Contract>();

            var setting = Setting.GetSetting();
            // Passing false stops GetQuery from applying RestrictContractByClassification, so
            // classification here depends only on RestrictApprovalByClassification and the T2 join
            // is added at most once.
            var query = GetQuery(contractr, pUserName, false, setting);

            if (setting.RestrictApprovalByClassification)
                AddClassificationConditionOnQuery(query, contractr, pUserName);

            // PendingSeq reads true when the T5 flow row has StatusId 2. FunctionFormat rewrites
            // the BIT type name to TINYINT. T5 is joined further down the method, before the query
            // runs.
            query.Fields.Add(
                new TableAdapterField("PendingSeq", "Pend. Sequência Inferior".i18n(), DbType.Boolean)
                {
                    Value =
                        "CAST((CASE [T5].[StatusId] WHEN 2 THEN 1 ELSE 0 END) AS BIT)".FormatQuery()
                            .FunctionFormat("BIT", "TINYINT"),
                    FieldType = eFieldType.MAPPED
                });

            var helper = new UserFieldHelper();
            helper.AddUserFieldsColumns(query, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);

            query.Distinct = true;

            var flow = Factory.DBContractOne.CreateObject<ApprovalFlow>();
            var cnFlow = new TableQuery(flow, false, "T5");

            var apst = Factory.DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            var cnApst = new TableQuery(apst, false, "T6");

            var userHana = new User(companyDb);
            var cnUserHana = new TableQuery(userHana, false, "T7");

            AddColumnState(contractr, query, companyDb);

            //Adiciona Colunas de Razao e Data de Aprovação
            query.Fields.Add(flow.Collumns[ApprovalFlow.FieldsName.Reason]);
            query.Fields.Add(flow.Collumns[ApprovalFlow.FieldsName.EffectiveDate]);

            // The flow Id and status are exposed under the names FlowId and FlowStatusId, which
            // are passed by name to GetFirstAfterGroup at the end.
            query.Fields.Add(flow.Collumns[ApprovalFlow.FieldsName.Id], "T5", "FlowId");
            query.Fields.Add(flow.Collumns[ApprovalFlow.FieldsName.StatusId], "T5", "FlowStatusId");
            query.Fields.Add(userHana.Collumns[User.FieldsName.U_NAME]);

            if (pStatus != ContractStatusEnum.None)
            {
                query.Where.Add(
                    new QueryParam(contractr.Collumns[FieldsName.ContractStatusId],
                        pStatus.To<int>()));
            }

            if (companyId > 0)
                query.Where.Add(new QueryParam(contractr.Collumns[FieldsName.CompanyId], companyId));

            if (!string.IsNullOrEmpty(projectCode))
                query.Where.Add(new QueryParam(contractr.Collumns[FieldsName.ProjectId], projectCode));  

            // The flow place is fixed to 1 here, whereas GetContractsBy filters sequences by
            // ApprovalPlaceEnum.Contract.
            query.Where.Add(new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.PlaceId], 1));

            // These three joins set no RelationShip, so they use Join's default. They chain in
            // order: flow on contract Id, sequence user on flow SequenceId, then user on the
            // sequence user's name matching USER_CODE.
            query.Joins.Add(new Join(cnFlow, new WhereCollection(
                new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.DocId])
                {
                    Value1Column = new QueryParam(contractr.Collumns[FieldsName.Id])
                })));

            query.Joins.Add(new Join(cnApst, new WhereCollection(
                new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(apst.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId])
                })));

            query.Joins.Add(new Join(cnUserHana, new WhereCollection(
                new QueryParam(apst.Collumns[ApprovalPatternSeqUser.FieldsName.UserName])
                {
                    Value1Column = new QueryParam(userHana.Collumns[User.FieldsName.USER_CODE])
                })));

            // None adds no flow filter. Pending matches either Pending or CorrectionRequest, added
            // as a separate where group. Any other value must match StatusId exactly.
            switch (status)
            {
                case ApprovalFlowStatusEnum.None:
                    break;
                case ApprovalFlowStatusEnum.Pending:
                    var other = new WhereCollection()
                    {
                        new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.StatusId], status.To<int>()),
                        new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.CorrectionRequest.To<int>()),
                    };
                    // Marking each parameter OR makes the two status checks alternatives inside
                    // their group, rather than both being required.
                    other.ForEach(c => c.Relationship = eRelationship.OR);
                    query.Wheres.Add(other);
                    break;
                default:
                    query.Where.Add(new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.StatusId], (int)status));
                    break;
            }

            // Free-text search joins project codes as PRJ only when a value is given. Its Contains
            // checks are ORed with each other, and the group is ANDed with the rest, so a match in
            // any one listed field is enough.
            if (!string.IsNullOrEmpty(searchValue))
            {
                var prjCode = new ProjectCode(companyDb);
                var cnPrjCode = new TableQuery(prjCode,false,"PRJ");

                query.Joins.Add(new Join(cnPrjCode, new WhereCollection(new QueryParam(contractr.Collumns[FieldsName.ProjectId])
                {
                    Value1Column = new QueryParam(prjCode.Collumns[ProjectCode.FieldsName.PrjCode])
                })));

                var wheres = new WhereCollection
                {
                    new QueryParam(contractr.Collumns[FieldsName.AlternateNumber], eCondition.Contains, searchValue),
                    new QueryParam(contractr.Collumns[FieldsName.CardCode], eCondition.Contains, searchValue),
                    new QueryParam(contractr.Collumns[FieldsName.CardName], eCondition.Contains, searchValue),
                    new QueryParam(contractr.Collumns[FieldsName.CardFName], eCondition.Contains, searchValue),
                    new QueryParam(contractr.Collumns[FieldsName.Comments], eCondition.Contains, searchValue),
                    new QueryParam(prjCode.Collumns[ProjectCode.FieldsName.PrjName], eCondition.Contains, searchValue)
                 };
                wheres.Relation = eRelationship.AND;
                wheres.ForEach(c => c.Relationship = eRelationship.OR);
                query.Wheres.Add(wheres);
            }

            // Several flows or sequence users can match one contract, so the query can still
            // return more than one row per contract despite Distinct.
            query.Where.Add(new QueryParam(apst.Collumns[ApprovalSequenceUser.FieldsName.UserName], eCondition.In, usersCode));

            query.OrderBy.Add(new OrderBy(new QueryParam(contractr.Collumns[FieldsName.Id]), eOrder.DESC));
            var data = contractr.GetData(query);


            // When substitute codes are present, the table is reduced by GetFirstAfterGroup using
            // Measurement.FieldsName.Id, FlowId and FlowStatusId. With only the current user, the
            // data is returned as queried.
            if (usersCode.Any(c => c != pUserName))
                return data.GetFirstAfterGroup(Measurement.FieldsName.Id, "FlowId", "FlowStatusId");

            return data;
        }

        /// <summary>
        /// Loads Contract objects visible to pUserName through GetQuery, which here applies the
        /// classification setting. The query is joined to the contract's approval sequences (T4)
        /// and their definitions (T3), limited to contract-place sequences. A status other than
        /// None must match both the sequence StatusId and ContractStatusId. A non-empty
        /// pApprovalName filters by sequence name.
        /// </summary>
        public static List<Contract> GetContractsBy(ContractStatusEnum pAprovalStatus, string pUserName, string pApprovalName)
        {
            Contract contract = Factory.DBContractOne.CreateObject<Contract>();
            TableQuery tableQueryContract = new TableQuery(GetQuery(contract, pUserName));
            tableQueryContract.Distinct = true;

            var apsq = Factory.DBContractOne.CreateObject<ContractApprovalSequence>();
            var cnApsq = new TableQuery(apsq, false, "T4");

            var seq = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            var cnSeq = new TableQuery(seq, false, "T3");

            tableQueryContract.Distinct = true;

            tableQueryContract.Joins.Add(
                new Join(cnApsq, new WhereCollection(new QueryParam(contract.Collumns[FieldsName.Id])
                {
                    Value1Column = new QueryParam(apsq.Collumns[ContractApprovalSequence.FieldsName.ContractId])
                })));

            tableQueryContract.Joins.Add(
                new Join(cnSeq, new WhereCollection(new QueryParam(apsq.Collumns[ContractApprovalSequence.FieldsName.SeqId])
                {
                    Value1Column = new QueryParam(seq.Collumns[ApprovalSequence.FieldsName.SeqId])
                })));

            if (pAprovalStatus != ContractStatusEnum.None)
            {
                tableQueryContract.Where.Add(new QueryParam(apsq.Collumns[ContractApprovalSequence.FieldsName.StatusId], pAprovalStatus.To<int>()));

                tableQueryContract.Where.Add(new QueryParam(contract.Collumns[FieldsName.ContractStatusId],
                    pAprovalStatus.To<int>()));
            }

            tableQueryContract.Where.Add(new QueryParam(seq.Collumns[ApprovalSequence.FieldsName.PlaceId],
                ApprovalPlaceEnum.Contract.To<int>()));

            if(!string.IsNullOrEmpty(pApprovalName))
                tableQueryContract.Where.Add(new QueryParam(seq.Collumns[ApprovalSequence.FieldsName.Name], pApprovalName));

            return contract.FillCollection<Contract>(tableQueryContract);
        }

        /// <summary>
        /// Base query shared by the list methods. The contract is aliased T0, rows are distinct,
        /// blob fields are formatted, and project users (T1) are joined on ProjectId. With
        /// RestrictContractByProject the join is inner and filtered to pUserName, so only contracts
        /// in that user's projects remain. Otherwise the join is a left join with no user filter,
        /// and a contract can match several project users. Callers may pass settings to avoid
        /// loading them again.
        /// </summary>
        public static TableQuery GetQuery(Contract pContract, string pUserName, bool useSettingParamToRestrictContractByClassification = true, Setting settings = null)
        {
            settings ??= Setting.GetSetting();
            var query = new TableQuery(pContract, false, "T0");
            
            var undertakingUser = Factory.DBContractOne.CreateObject<UndertakingUser>();
            var cnUndertakingUser = new TableQuery(undertakingUser, false, "T1");

            query.Distinct = true;
            pContract.FormatFieldsBlob<Contract>(query);
            query.Joins.Add(new Join(cnUndertakingUser, new WhereCollection(
                new QueryParam(pContract.Collumns[FieldsName.ProjectId])
                {
                    Value1Column = new QueryParam(undertakingUser.Collumns[UndertakingUser.FieldsName.PrjCode])
                }))
            {
                RelationShip = settings.RestrictContractByProject ? eJoinRelationShip.InnerJoin : eJoinRelationShip.LeftJoin
            });
       

            if (settings.RestrictContractByProject)
                query.Where.Add(new QueryParam(undertakingUser.Collumns[UndertakingUser.FieldsName.UserName], pUserName));

            // Classification filtering applies only when the caller allows it and the setting is
            // on.
            if (useSettingParamToRestrictContractByClassification && settings.RestrictContractByClassification)
                AddClassificationConditionOnQuery(query, pContract, pUserName);

            return query;
        }

        /// <summary>
        /// Joins classification users on ClassificationId and filters on UserCode. Because the
        /// filter sits in the WHERE clause, contracts with no classification row for userName are
        /// dropped whatever the join type.
        /// </summary>
        public static void AddClassificationConditionOnQuery(TableQuery contractQuery, Contract contract, string userName)
        {
            var classificationUser = Factory.DBContractOne.CreateObject<ClassificationUser>();
            // The alias T2 is reserved for this join, so other joins on the same query should not
            // use it.
            var cnClassificationUser = new TableQuery(classificationUser, false, "T2");

            contractQuery.Joins.Add(
                new Join(cnClassificationUser, new WhereCollection(
                    new QueryParam(contract.Collumns[FieldsName.ClassificationId])
                    {
                        Value1Column = new QueryParam(classificationUser.Collumns[ClassificationUser.FieldsName.ClassificationId])
                    })));

            contractQuery.Where.Add(new QueryParam(classificationUser.Collumns[ClassificationUser.FieldsName.UserCode], userName));
        }

        /// <summary>
        /// Same test as IsClosed: both compare against Closed.
        /// </summary>
        public bool IsFinalized()
        {
            return ContractStatusEnum == ContractStatusEnum.Closed;
        }

        /// <summary>
        /// Closes the contract when notValidBalance is true or no line has balance left, and
        /// returns early if it is already closed. For customer contracts with
        /// NotCloseContractPendingDocLinked, CheckPendingLinkedDocument runs before the status
        /// changes. This method calls no Update itself.
        /// </summary>
        internal void CloseContractIfNotPending(bool notValidBalance = false)
        {
            if (notValidBalance || AllAreLinesFinalized())
            {
                if (IsClosed())
                    return;
                var settings = Setting.GetSetting();

                if (ContractTypeEnum == ContractTypeEnum.Customer && settings.NotCloseContractPendingDocLinked)
                    CheckPendingLinkedDocument();
                SetStatusToClosed();
                SetProductsAvailable();
            }
        }

        private void SetStatusToClosed()
        {
            ContractStatusEnum = ContractStatusEnum.Closed;
        }

        /// <summary>
        /// True when no line HasBalance. On an empty Lines collection TrueForAll returns true, so a
        /// contract without lines counts as finalized.
        /// </summary>
        internal bool AllAreLinesFinalized()
        {
            return Lines.ToList().TrueForAll(c => !c.HasBalance());
        }

        /// <summary>
        /// Lines with zero or negative QuantityBalance count as without quantity, and an empty
        /// Lines collection also gives true.
        /// </summary>
        internal bool AllLinesWithoutQuantity()
        {
            return Lines.All(c => c.QuantityBalance <= 0);
        }

        internal bool AllCalculationsAreDisagreementTotalOrConclusion()
        {
            // Only lines billed by calculation are checked, so if there are none the result is
            // true.
            return Lines.Where(c => c.IsBillingByCalculation()).All(c => c.IsDisagreementTotalOrConclusion());
        }

        public bool IsBlocked()
        {
            return ContractStatusEnum == ContractStatusEnum.Blocked;
        }

        public CompanySource GetCompanySource()
        {
            // Reads the CompanySource keyed by this contract's CompanyId, and any exception is
            // rethrown unchanged.
            try
            {          
                var source = Factory.DBContractOne.GetByKey<CompanySource>(CompanyId);
                return source;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends a pending-approval contract back for correction. It validates the status and the
        /// reason, appends the reason to the given sequence and saves it, and resets every approval
        /// sequence of the contract. It then sets PendingCorrection and saves the contract.
        /// Complete is reached only after all of these steps succeed, so a throw leaves the scope
        /// without completing it.
        /// </summary>
        public void CorrectionRequest(User pUser, ContractApprovalSequence pContractApprovalSequence, string reason = null)
        {
            using (var transManager = TransManager.GetTrans())
            {
                if (!IsPendingApproval())
                    throw new Exception("Contrato não pode ser enviado para correção, somente contrato pendente de aprovação pode ser enviado para correção.".i18n());

                if (string.IsNullOrWhiteSpace(reason))
                    throw new Exception("Deve ser especificado o que deve ser corrigido no campo observações.".i18n());

                // The reason is appended after a space and trimmed. For example, "A" plus "B"
                // gives "A B", and a null or empty existing reason gives just "B".
                pContractApprovalSequence.Reason = $"{pContractApprovalSequence.Reason} {reason}".Trim();
                pContractApprovalSequence.Update();

                var contractApprovalSequences = GetContractApprovalSequences();

                foreach (var sequence in contractApprovalSequences)
                    sequence.UpdateToPendendApproval();

                ContractStatusEnum = ContractStatusEnum.PendingCorrection;
                Update();

                transManager.Complete();
            }
        }

        public bool IsEditbale()
        {
            // Editable while pending approval, pending correction or draft, and not in any other
            // status.
            return IsPendingApproval() || IsPendingCorrection() || IsDraft();
        }

        public bool IsPendingCorrection()
        {
            return ContractStatusEnum == ContractStatusEnum.PendingCorrection;
        }

        public bool IsDisagreement()
        {
            return ContractStatusEnum == ContractStatusEnum.Disagreement;
        }

        /// <summary>
        /// Writes MeasurementTotal and Balance straight to the contract table of the connection's
        /// company database with a SQL UPDATE, without going through Update. The row is chosen by
        /// the contractId argument, not by this instance's Id.
        /// </summary>
        internal void UpdateMeasurmentTotal(int contractId)
        {
            StringBuilder stb = new StringBuilder();

            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            string balance = ContractLineBalanceQuery.GetContracLineBalances(contractId).Sum(c => c.AmountIn - c.AmountOut).ToString().Replace(',', '.');
            BalanceData balanceData = new BalanceQuery().GetBalanceDataBy(contractId);

            stb.Append($"UPDATE [{companyDb}]..[{Definition.TableName}] ");
            // The measurement total gets the same comma-to-dot conversion as the balance before it
            // is put into the SQL text.
            stb.Append($"SET [{FieldsName.MeasurementTotal}] = {balanceData.Measurement.ToString().Replace(',','.')}, ");
            stb.Append($"[{FieldsName.Balance}] = {balance} ");
            stb.Append($"WHERE [{FieldsName.Id}] = {contractId}");

            var query = stb.ToString().FormatQuery();

            Connection.Instance.SqlServerExecute(query);
        }

        /// <summary>
        /// Recomputes AdditiveTotal from the balance data and saves it through the normal Update
        /// path.
        /// </summary>
        internal static void UpdateAdditiveTotal(Contract contract)
        {
            var balanceData = new BalanceQuery().GetBalanceDataBy(contract.Id);
            contract.AdditiveTotal = balanceData.Additive;
            contract.Update();
        }

        /// <summary>
        /// Changes only the in-memory status, with no Update call.
        /// </summary>
        internal void UpdateStatusDisagreement()
        {
            ContractStatusEnum = ContractStatusEnum.Disagreement;
        }

        /// <summary>
        /// Reopens only closed contracts by calling SetActive and then saving. In any other status
        /// nothing changes and nothing is saved.
        /// </summary>
        internal void UpdateStatusActive()
        {
            if (IsClosed())
            {
                SetActive();
                Update();
            }
        }

        internal bool IsClosed()
        {
            return ContractStatusEnum == ContractStatusEnum.Closed;
        }

        internal bool IsCanceled()
        {
            return ContractStatusEnum == ContractStatusEnum.Canceled;
        }

        /// <summary>
        /// Returns a DataTable holding the contract row with the given Id, queried through a new
        /// Contract object. The m_Id column definition supplies the Id condition.
        /// </summary>
        public DataTable GetByKey(int contractID)
        {
            Contract dbContract = Factory.DBContractOne.CreateObject<Contract>();
            TableQuery tableQueryContract = new TableQuery(dbContract, false);
            tableQueryContract.Where.Add(new QueryParam(m_Id, eCondition.Equal, contractID));
            return dbContract.GetData(tableQueryContract);
        }

        public bool IsConstumerContract()
        {
            // True only for the Customer type, while IsProviderContract is true only for Provider.
            return ContractTypeEnum == ContractTypeEnum.Customer;
        }

        public bool IsProviderContract()
        {
            return ContractTypeEnum == ContractTypeEnum.Provider;
        }
    }
}
