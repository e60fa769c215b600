/*
 * Builds raw SQL text that reads work plan line items together with the cost center and budget id
 * of the budget work line each item's line points to. Two balance queries differ only in their
 * null function (ISNULL for SQL Server, IFNULL for HANA) and in the casing of the journal balance
 * view name. A third query returns the same item columns without balances, for a whole plan. Every
 * string is passed through ToSQLAnsi before it is returned, and each id is formatted into the text
 * as an integer literal in the WHERE clause.
 */
using ContractOne.Domain.WorkPlans;
using ContractOne.Domain.Extensions;

namespace ContractOne.Infra.WorkPlans
{
    public static class WorkPlanSQLDocument
    {
        /// <summary>
        /// Committed and Realized are debit minus credit, and the balance is LineTotal plus both
        /// credits minus both debits. For example, LineTotal 1000 with DebitCommitted 300,
        /// CreditCommitted 50, DebitRealized 200 and no credit realized gives Committed 250,
        /// Realized 200 and balance 1000 + 50 - 500 = 550, which equals LineTotal less Committed
        /// and Realized.
        /// </summary>
        public static string GetQueryLineItemsForSql(int workPlanLineId)
        {
            // The inner joins drop any item whose ItemCode has no [OITM] row or whose line lacks a
            // budget work line and budget. The left-joined subquery sums journal amounts per item
            // id, so items with no journal rows still appear, with NULL sums that ISNULL turns
            // into 0.
            return @$"
                            SELECT [WPLItem].*
	                            ,[BWLine].[CostCenter]
	                            ,[BWLine].[BudgetId]
	                            ,(ISNULL([DebitCommitted],0)- ISNULL([CreditCommitted],0)) as [Committed]
	                            ,(ISNULL([DebitRealized],0) -ISNULL([CreditRealized],0)) as [Realized]
	                            ,([WPLItem].[LineTotal]) + (ISNULL([CreditCommitted], 0) + ISNULL([CreditRealized], 0)) - (ISNULL([DebitCommitted], 0) + ISNULL([DebitRealized], 0)) AS [WorkPlanLineBalance]
                            FROM [OITM] [ITM]
                            INNER JOIN [IV_C1_WorkPlanLineItem] [WPLItem] ON [WPLItem].[ItemCode] = [ITM].[ItemCode]
                            INNER JOIN [IV_C1_WorkPlanLine] [WKLine] ON [WKLine].[Id] = [WPLItem].[WorkPlanLineId]
                            INNER JOIN [IV_C1_BudgetWorkLine] [BWLine] ON [BWLine].[Id] = [WKLine].[BudgetLineId]
                            INNER JOIN [IV_C1_BudgetWork] [BW] ON [BW].[Id] = [BWLine].[BudgetId]
                            LEFT JOIN (
	                            SELECT Sum([CreditCommitted]) AS [CreditCommitted]
		                            ,Sum([DebitCommitted]) AS [DebitCommitted]
		                            ,Sum([DebitRealized]) AS [DebitRealized]
		                            ,Sum([CreditRealized]) AS [CreditRealized]
		                            ,[U_WorkPlanLineItemId] AS [WorkPlanLineItemId]
	                            FROM [IV_C1_JournalBalance]
	                            GROUP BY [U_WorkPlanLineItemId]
	                            ) [BC] ON [WPLItem].[Id] = [BC].[WorkPlanLineItemId]
                            WHERE [WorkPlanLineId] = {workPlanLineId}"
                    .ToSQLAnsi();
        }

        public static string GetQueryLineItemsForHana(int workPlanLineId)
        {
            // This is the same statement as the SQL Server variant, with IFNULL in place of ISNULL
            // and the journal balance view named in upper case. The columns, joins and balance
            // arithmetic, including the worked figures, are therefore identical.
            return @$"
                            SELECT [WPLItem].*
	                            ,[BWLine].[CostCenter]
	                            ,[BWLine].[BudgetId]
	                            ,(IFNULL([DebitCommitted],0)- IFNULL([CreditCommitted],0)) as [Committed]
	                            ,(IFNULL([DebitRealized],0) -IFNULL([CreditRealized],0)) as [Realized]
	                            ,([WPLItem].[LineTotal]) + (IFNULL([CreditCommitted], 0) + IFNULL([CreditRealized], 0)) - (IFNULL([DebitCommitted], 0) + IFNULL([DebitRealized], 0)) AS [WorkPlanLineBalance]
                            FROM [OITM] [ITM]
                            INNER JOIN [IV_C1_WorkPlanLineItem] [WPLItem] ON [WPLItem].[ItemCode] = [ITM].[ItemCode]
                            INNER JOIN [IV_C1_WorkPlanLine] [WKLine] ON [WKLine].[Id] = [WPLItem].[WorkPlanLineId]
                            INNER JOIN [IV_C1_BudgetWorkLine] [BWLine] ON [BWLine].[Id] = [WKLine].[BudgetLineId]
                            INNER JOIN [IV_C1_BudgetWork] [BW] ON [BW].[Id] = [BWLine].[BudgetId]
                            LEFT JOIN (
	                            SELECT Sum([CreditCommitted]) AS [CreditCommitted]
		                            ,Sum([DebitCommitted]) AS [DebitCommitted]
		                            ,Sum([DebitRealized]) AS [DebitRealized]
		                            ,Sum([CreditRealized]) AS [CreditRealized]
		                            ,[U_WorkPlanLineItemId] AS [WorkPlanLineItemId]
	                            FROM [IV_C1_JOURNALBALANCE]
	                            GROUP BY [U_WorkPlanLineItemId]
	                            ) [BC] ON [WPLItem].[Id] = [BC].[WorkPlanLineItemId]
                            WHERE [WorkPlanLineId] = {workPlanLineId}"
                    .ToSQLAnsi();
        }

        public static string GetQueryLines(int workPlanId)
        {
            // Returns item rows rather than line rows: every item of every line whose WorkPlanId
            // matches, with that line's cost center and budget id and no journal balance columns.
            // The same inner joins apply, so items without an [OITM] row or a budget line are left
            // out.
            return @$"
                SELECT 
                [WPLItem].*,
                [BWLine].[CostCenter],
                [BWLine].[BudgetId]
                FROM [OITM] [ITM]
                    INNER JOIN [IV_C1_WorkPlanLineItem] [WPLItem] ON [WPLItem].[ItemCode]=[ITM].[ItemCode]
                    INNER JOIN [IV_C1_WorkPlanLine] [WKLine] ON [WKLine].[Id]=[WPLItem].[WorkPlanLineId]
                    INNER JOIN [IV_C1_BudgetWorkLine] [BWLine] ON [BWLine].[Id] = [WKLine].[BudgetLineId] 
                    INNER JOIN [IV_C1_BudgetWork] [BW] ON [BW].[Id] = [BWLine].[BudgetId]
                WHERE
                    [WKLine].[WorkPlanId] = {workPlanId}"
                    .ToSQLAnsi(); 
        }
    }
}
