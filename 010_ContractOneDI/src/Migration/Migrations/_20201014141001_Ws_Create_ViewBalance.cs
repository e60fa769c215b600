/*
 * Creates the IV_C1_JournalBalance view, which stacks line-level rows from three header/line pairs
 * with UNION ALL: OPCH with PCH1, OPOR with POR1, and OPRQ with PRQ1. Rows from the first pair
 * carry their LineTotal as realized amounts. Rows from the other two carry it as committed debit,
 * and appear only while the header is open and not cancelled. Every row also keeps the document,
 * partner, item, OcrCode, OcrCode2 and U_WorkPlanLineItemId values.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20201014141001)]
    public class _20201014141001_Ws_Create_ViewBalance : MigrationSbo
    {
        public override void Down() { }

        public override void Up()
        {
            // The view name passed here matches the name in the CREATE VIEW text.
            CreateView("IV_C1_JournalBalance", GetViewBalance());
        }

        /// <summary>
        /// The SQL text goes through SqlFormat.FormatQuery before CreateView receives it.
        /// </summary>
        private string GetViewBalance()
        {
            // UNION ALL matches columns by position, so any column that is added or moved must
            // change all three SELECTs alike. CreditCommitted is 0 in every branch. For an OPCH
            // line with LineTotal 100: CANCELED 'N' gives DebitRealized 100 and CreditRealized 0,
            // and any other value gives DebitRealized 0 and CreditRealized 100. OPCH rows are not
            // filtered by status, so cancelled ones still appear, on the credit side.
            return SqlFormat.FormatQuery(@"
                    CREATE VIEW IV_C1_JournalBalance
                    AS
                    SELECT [T0].[DocEntry]
	                    ,[T0].[ObjType]
	                    ,[T0].[U_ProcessId]
	                    ,[T0].[CardCode]
	                    ,[T0].[CardName]
	                    ,[T0].[DocDate]
	                    ,[T0].[Serial]
	                    ,[T1].[ItemCode]
	                    ,[T1].[Dscription]
	                    ,0 AS [DebitCommitted]
	                    ,0 AS [CreditCommitted]
	                    ,(
		                    CASE 
			                    WHEN [T0].[CANCELED] = 'N'
				                    THEN [T1].[LineTotal]
			                    ELSE 0
			                    END
		                    ) AS [DebitRealized]
	                    ,(
		                    CASE 
			                    WHEN [T0].[CANCELED] != 'N'
				                    THEN [T1].[LineTotal]
			                    ELSE 0
			                    END
		                    ) AS [CreditRealized]
	                    ,[T1].[OcrCode]
	                    ,[T1].[OcrCode2]
	                    ,[T1].[U_WorkPlanLineItemId]
	                    ,[T0].[CANCELED]
                    FROM [OPCH] [T0]
                    INNER JOIN [PCH1] [T1] ON [T0].[DocEntry] = [T1].[DocEntry]

                    UNION ALL

                    SELECT [T0].[DocEntry]
	                    ,[T0].[ObjType]
	                    ,[T0].[U_ProcessId]
	                    ,[T0].[CardCode]
	                    ,[T0].[CardName]
	                    ,[T0].[DocDate]
	                    ,[T0].[Serial]
	                    ,[T1].[ItemCode]
	                    ,[T1].[Dscription]
	                    ,[T1].[LineTotal] AS [DebitCommitted]
	                    ,0 AS [CreditCommitted]
	                    ,0 AS [DebitRealized]
	                    ,0 AS [CreditRealized]
	                    ,[T1].[OcrCode]
	                    ,[T1].[OcrCode2]
	                    ,[T1].[U_WorkPlanLineItemId]
	                    ,[T0].[CANCELED]
                    FROM [OPOR] [T0]
                    INNER JOIN [POR1] [T1] ON [T0].[DocEntry] = [T1].[DocEntry]
                    WHERE [T0].[CANCELED] = 'N'
	                    AND [T0].[DocStatus] = 'O'

                    UNION ALL

                    SELECT [T0].[DocEntry]
	                    ,[T0].[ObjType]
	                    ,[T0].[U_ProcessId]
	                    ,[T0].[CardCode]
	                    ,[T0].[CardName]
	                    ,[T0].[DocDate]
	                    ,[T0].[Serial]
	                    ,[T1].[ItemCode]
	                    ,[T1].[Dscription]
	                    ,[T1].[LineTotal] AS [DebitCommitted]
	                    ,0 AS [CreditCommitted]
	                    ,0 AS [DebitRealized]
	                    ,0 AS [CreditRealized]
	                    ,[T1].[OcrCode]
	                    ,[T1].[OcrCode2]
	                    ,[T1].[U_WorkPlanLineItemId]
	                    ,[T0].[CANCELED]
                    FROM [OPRQ] [T0]
                    INNER JOIN [PRQ1] [T1] ON [T0].[DocEntry] = [T1].[DocEntry]
                    WHERE [T0].[CANCELED] = 'N'
	                    AND [T0].[DocStatus] = 'O'");
        }
    }
}
