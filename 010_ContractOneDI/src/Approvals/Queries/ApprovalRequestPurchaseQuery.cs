/*
 * Builds the query that lists purchase-requisition lines waiting for approval, together with the
 * user and approval-flow data needed to filter them. GetRequestQuery joins the requisition header
 * (T0), project users (T1), lines (T2), company (T3), project (T4), the approval flow of each line
 * (T5) and sequence users (T6). It adds a calculated stock column and turns each filled field of
 * QuotationApprovalFilter into a condition. GetPendingBy and GetAllBy wrap that query with
 * Distinct and read it through the RequestPurchase table; GetAllBy also passes the result through
 * FormatColumnSel. GetCollumns builds the same query but returns only its field list.
 */
using System;
using System.Data;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using ContractOne.DI.Supply;
using Obberel.DI;
using ContractOne.DI.Factory;
using Obberel.DI.B1.Projects;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Filters;
using System.Linq;

namespace ContractOne.DI.Approvals.Queries
{
    public class ApprovalRequestPurchaseQuery
    {

        /// <summary>
        /// Builds the query with a pending status and the user name "-1" and returns only its
        /// Fields. The filter values shape the WHERE clauses, not the columns, so this list matches
        /// the one GetAllBy returns.
        /// </summary>
        public TableAdapterFieldCollection GetCollumns()
        {
            QuotationApprovalFilter quotationApprovalFilter = new QuotationApprovalFilter();
            quotationApprovalFilter.Status = ApprovalFlowStatusEnum.Pending;
            quotationApprovalFilter.UserName = "-1";
            return GetRequestQuery(quotationApprovalFilter).Fields;
        }

        /// <summary>
        /// Lists pending lines for one user; the Pending status also lets lines in PengingSeq
        /// through (see the status branch in GetRequestQuery).
        /// </summary>
        public DataTable GetPendingBy(string userName)
        {
            var currentService = DBContractOne.CreateObject<RequestPurchase>();
            var quotationApprovalFilter = new QuotationApprovalFilter();
            quotationApprovalFilter.Status = ApprovalFlowStatusEnum.Pending;
            quotationApprovalFilter.UserName = userName;
            var Query = new TableQuery(GetRequestQuery(quotationApprovalFilter));
            // The joins to project users and sequence users can return the same line more than
            // once; Distinct merges rows that are identical.
            Query.Distinct = true;
            return currentService.GetData(Query);
        }

        public TableQuery GetRequestQuery(QuotationApprovalFilter filter)
        {
            var TableRequestPurchase = DBContractOne.CreateObject<RequestPurchase>();
            var QueryTable = new TableQuery(TableRequestPurchase, false, "T0");
            var TableUndertakingUser = DBContractOne.CreateObject<UndertakingUser>();
            var QueryTablePrjUser = new TableQuery(TableUndertakingUser, false, "T1");
            var TableRequestPurchaseLine = DBContractOne.CreateObject<RequestPurchaseLine>();
            var TableQueryLines = new TableQuery(TableRequestPurchaseLine, false, "T2");
            var TableCompanySource = DBContractOne.CreateObject<CompanySource>();
            var TableCompanyQuery = new TableQuery(TableCompanySource, false, "T3");
            // The company database name from the current connection is used both for the project
            // table and inside the stock subquery.
            var localCompanyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            var TableProject = new ProjectCode(localCompanyDB);
            var TableProjectQuery = new TableQuery(TableProject, false, "T4");
            var TableApprovalFlow = DBContractOne.CreateObject<ApprovalFlow>();
            var TableApprovalFlowQuery = new TableQuery(TableApprovalFlow, false, "T5");
            var ApprovalPatternSeqUser = DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            var QueryApprovalPatternSeqUser = new TableQuery(ApprovalPatternSeqUser, false, "T6");
            // Calculated column that sums OnHand minus IsCommited over the OITW rows whose
            // ItemCode matches the line item (T2), with NULL differences counted as 0.00.
            // SqlFormat.FunctionFormat is given the ISNULL/IFNULL pair.
            var fieldQuantityOnStock = new TableAdapterField("QuantityOnStock", "Estoque", DbType.Decimal)
            {
                Value = SqlFormat.FunctionFormat(SqlFormat.FormatQuery($"(SELECT " +
                                     $" SUM(ISNULL([T7].[OnHand] - [T7].[IsCommited], 0.00)) " +
                                     $"FROM [{localCompanyDB}]..[OITW] AS [T7] " +
                                     $"WHERE [T7].[ItemCode] = [T2].[ItemCode])"), "ISNULL", "IFNULL"),
                FieldType = eFieldType.Calculated
            };
            // Constant false boolean view column named Sel, added as the first field; GetAllBy
            // passes the result to DataTableFormat.FormatColumnSel.
            QueryTable.Fields.Add(new TableAdapterField("Sel", "Sel", DbType.Boolean)
            {
                Value = SqlFormat.FunctionFormat("CAST(0 AS BIT)", "BIT", "TINYINT"),
                FieldType = eFieldType.View
            });
            // Company, stock, then approval-flow document and line ids, whose Description values
            // are replaced with requisition and line captions.
            QueryTable.Fields.Add(TableCompanySource.Collumns[CompanySource.FieldsName.CompanyName]);
            QueryTable.Fields.Add(fieldQuantityOnStock);

            QueryTable.Fields.Add(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.DocId]);
            QueryTable.Fields[ApprovalFlow.FieldsName.DocId].Description = "Nº da Requisição";
            QueryTable.Fields.Add(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.DocLineId]);
            QueryTable.Fields[ApprovalFlow.FieldsName.DocLineId].Description = "Nº da Linha";
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.StatusId]);

            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.ItemCode]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.ItemName]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.Quantity]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.QuantityApproval]);
            QueryTable.Fields.Add(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.EffectiveDate]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.AddInfo]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.Mark]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.Comments]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode2]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode3]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode4]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.OcrCode5]);
            QueryTable.Fields.Add(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.Quantity]);

            QueryTable.Fields.Add(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.PrjCode]);
            QueryTable.Fields.Add(TableProject.Collumns[ProjectCode.FieldsName.PrjName]);
            QueryTable.Fields.Add(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.Reason]);
            QueryTable.Fields.Add(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.DateUpdate]);
            QueryTable.Fields.Add(TableProject.Collumns[ProjectCode.FieldsName.PrjCode]);
            QueryTable.Fields.Add(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.Id]);
            QueryTable.Fields[ApprovalFlow.FieldsName.Id].Description = "Fluxo Aprovação";


            // Left join to project users on PrjCode, so a requisition whose project has no users
            // still matches at this step.
            QueryTable.Joins.Add(new Join(QueryTablePrjUser, new WhereCollection(
                new QueryParam(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.PrjCode])
                {
                    Value1Column = new QueryParam(TableUndertakingUser.Collumns[UndertakingUser.FieldsName.PrjCode])
                })));
            QueryTable.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;

            // The line, company and approval-flow joins keep the Join default relationship; only
            // the project-user and project joins are set to LeftJoin.
            QueryTable.Joins.Add(new Join(TableQueryLines, new WhereCollection(
                new QueryParam(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.Id])
                {
                    Value1Column = new QueryParam(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.RequestId])
                })));
            QueryTable.Joins.Add(new Join(TableCompanyQuery, new WhereCollection(
            new QueryParam(TableCompanySource.Collumns[CompanySource.FieldsName.Id])
            {
                Value1Column = new QueryParam(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.CompanyId])
            })));
            // Left join to the project table, so a requisition with no matching project code keeps
            // PrjName empty instead of being dropped.
            QueryTable.Joins.Add(new Join(TableProjectQuery, new WhereCollection(
            new QueryParam(TableProject.Collumns[ProjectCode.FieldsName.PrjCode])
            {
                Value1Column = new QueryParam(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.PrjCode])
            })));
            QueryTable.Joins.Last().RelationShip = eJoinRelationShip.LeftJoin;

            // The approval flow is matched on both the requisition id and the line id, so each
            // flow row belongs to exactly one requisition line.
            QueryTable.Joins.Add(new Join(TableApprovalFlowQuery, new WhereCollection(
                new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.DocId])
                {
                    Value1Column = new QueryParam(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.Id]),
                },
                new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.DocLineId])
                {
                    Value1Column = new QueryParam(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.Id])
                })));

            // Joins the sequence users of the flow row's approval sequence; this is where the
            // approver user name comes from.
            QueryTable.Joins.Add(new Join(QueryApprovalPatternSeqUser, new WhereCollection(
                new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(ApprovalPatternSeqUser.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId])
                })));

            // This user-name condition on the sequence-user table is always added. The condition
            // on the project-user table below is added only when the name is not null or empty.
            QueryTable.Where.Add(new QueryParam(ApprovalPatternSeqUser.Collumns[UndertakingUser.FieldsName.UserName], filter.UserName));
            if (!String.IsNullOrEmpty(filter.UserName))
                QueryTable.Where.Add(new QueryParam(TableUndertakingUser.Collumns[UndertakingUser.FieldsName.UserName], filter.UserName));

            // Pending and PengingSeq are treated as one choice: they are added as a separate
            // condition group, with the second status joined by Or, so either status matches.
            if (filter.Status == ApprovalFlowStatusEnum.Pending || filter.Status == ApprovalFlowStatusEnum.PengingSeq)
            {
                QueryTable.Wheres.Add(new WhereCollection(
                    new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.Pending),
                    new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.PengingSeq) { Relationship = eRelationship.Or }));
            }
            else
            {
                // A status of 0 means no status filter; any other value is compared as its int
                // code.
                if (filter.Status != 0)
                    QueryTable.Where.Add(new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.StatusId], (int)filter.Status));
            }

            // Search text matches ItemCode or ItemName with Like. ForEach sets Or on every entry
            // of the group, so a line passes if either column matches.
            if (!string.IsNullOrEmpty(filter.SerchValue))
            {
                WhereCollection wCollect = new WhereCollection(new QueryParam(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.ItemCode], eCondition.Like, filter.SerchValue));
                wCollect.Add(new QueryParam(TableRequestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.ItemName], eCondition.Like, filter.SerchValue));
                wCollect.ForEach(c => c.Relationship = eRelationship.Or);
                QueryTable.Wheres.Add(wCollect);
            }

            // DateTime.MinValue marks an unset date. With both dates set, DateAdd must fall
            // Between them; with only a start date, on or after it; with only an end date, on or
            // before it; with neither set, no date condition is added.
            if (filter.StartDate > DateTime.MinValue && filter.EndDate > DateTime.MinValue)
                QueryTable.Where.Add(new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.DateAdd], eCondition.Between, filter.StartDate, filter.EndDate));

            if (filter.StartDate > DateTime.MinValue && filter.EndDate == DateTime.MinValue)
                QueryTable.Where.Add(new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.DateAdd], eCondition.GreaterEqual, filter.StartDate));

            if (filter.StartDate == DateTime.MinValue && filter.EndDate > DateTime.MinValue)
                QueryTable.Where.Add(new QueryParam(TableApprovalFlow.Collumns[ApprovalFlow.FieldsName.DateAdd], eCondition.LowerEqual, filter.EndDate));

            // A ContractId or CompanyId of 0 or below, or an empty PrjCode, adds no condition for
            // that field.
            if (filter.ContractId > 0)
                QueryTable.Where.Add(new QueryParam(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.ContractId], eCondition.Equal, filter.ContractId));

            if (filter.CompanyId > 0)
                QueryTable.Where.Add(new QueryParam(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.CompanyId], eCondition.Equal, filter.CompanyId));

            if (!string.IsNullOrEmpty(filter.PrjCode))
                QueryTable.Where.Add(new QueryParam(TableRequestPurchase.Collumns[RequestPurchase.FieldsName.PrjCode], eCondition.Equal, filter.PrjCode));

            return QueryTable;
        }

        /// <summary>
        /// Same Distinct read as GetPendingBy but with any caller filter, after which the Sel
        /// column is formatted by DataTableFormat.FormatColumnSel before the table is returned.
        /// </summary>
        public DataTable GetAllBy(QuotationApprovalFilter filter)
        {
            var currentService = DBContractOne.CreateObject<RequestPurchase>();
            var Query = new TableQuery(GetRequestQuery(filter));
            Query.Distinct = true;
            var data = currentService.GetData(Query);
            DataTable dataTable = DataTableFormat.FormatColumnSel(data);
            return dataTable;
        }
    }
}
