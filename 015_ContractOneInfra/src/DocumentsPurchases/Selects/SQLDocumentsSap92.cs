/*
 * Produces SQL text for purchasing documents and their approval records, and never runs it: each
 * public method interpolates its arguments into a fixed template and returns the string for the
 * caller to execute. GetTable maps an object type to the header table that the list and lookup
 * queries read. EscapeLiteral doubles quotes in the requester and user codes placed inside quoted
 * literals, while integer arguments are interpolated directly. The methods share no state and can
 * be called in any order. Several queries merge draft rows with rows of the mapped table through
 * UNION ALL and then filter on a derived status column.
 */
using ContractOne.Domain;
using ContractOne.Domain.Security.Settings;
using Setting = ContractOne.Domain.Settings.Setting;
using SAPbobsCOM;
using ContractOne.Domain.Extensions;
using static ContractOne.Domain.Extensions.ConvertionsExtensions;

namespace ContractOne.Infra.DocumentsPurchases.Selects
{
    /// <summary>
    /// Builds SQL text for purchasing documents. Every query is written with bracketed identifiers
    /// and passed through ToSQLAnsi, so one template can serve both supported database engines. The
    /// only engine-specific pieces are the boolean literals picked with Runtime.IsHana; ToDate's date
    /// conversion reads alike on both.
    /// </summary>
    public static class SQLDocumentsSap92
    {


        /// <summary>
        /// Lists uncancelled headers of the given object type from the table GetTable picks, with a
        /// fixed 0 for Urgent, a fixed 1 for SourceId, and ROWNUM numbered by DocEntry ascending.
        /// An ownerCode of 0 means no owner filter; any other value narrows the list to documents
        /// with that OwnerCode.
        /// </summary>
        public static string GetAllByOnwerCode(int objType, int ownerCode)
        {
            // The template ends on the object type condition, so the optional filter below can be
            // appended as another AND term without a WHERE of its own.
            string sql = $@"
                SELECT
                 ROW_NUMBER() OVER (ORDER BY [T0].[DocEntry] ASC) AS [ROWNUM],
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
				    [T0].[U_WorkPlanId],
				    [T0].[ObjType],
				    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
				    [BPLId] as [CompanyId],
                    [Project] as [PrjCode],
                    [T0].[UserSign]  as [RequesterId], 
                    [T0].[Requester] as [RequesterName],
                    [DocStatus] as [StatusId],
                    [T0].[ReqDate] as [DateNeed],
                    0 as [Urgent],
				    [DocDate] as [DateAdd], 
                    [T0].[Comments],                               
                    [U_ContractId] as [ContractId],
                    [U_ProcessId] as [ProcessId],
                    1 as [SourceId]
                    
                  FROM [{GetTable(objType)}] [T0] 
                    WHERE [T0].[CANCELED] = 'N' 
                        AND [T0].[ObjType] = {objType}".ToSQLAnsi();
            // The fragment is converted on its own and concatenated after the converted base. For
            // ownerCode 7 the text ends with AND [T0].[OwnerCode] = 7.
            if (ownerCode != 0) sql += $" AND [T0].[OwnerCode] = {ownerCode}".ToSQLAnsi();
            return sql;
        }

        /// <summary>
        /// Uses the same column list and table choice as GetAllByOnwerCode, but narrows by the
        /// Requester column instead of OwnerCode. A null or empty requesterCode returns every
        /// uncancelled document of the type.
        /// </summary>
        public static string GetAllByRequesterCode(int objType, string requesterCode)
        {
            string sql = $@"
                SELECT
                 ROW_NUMBER() OVER (ORDER BY [T0].[DocEntry] ASC) AS [ROWNUM],
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
				    [T0].[U_WorkPlanId],
				    [T0].[ObjType],
				    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
				    [BPLId] as [CompanyId],
                    [Project] as [PrjCode],
                    [T0].[UserSign]  as [RequesterId], 
                    [T0].[Requester] as [RequesterName],
                    [DocStatus] as [StatusId],
                    [T0].[ReqDate] as [DateNeed],
                    0 as [Urgent],
				    [DocDate] as [DateAdd], 
                    [T0].[Comments],                               
                    [U_ContractId] as [ContractId],
                    [U_ProcessId] as [ProcessId],
                    1 as [SourceId]
                  FROM [{GetTable(objType)}] [T0] 
                    WHERE [T0].[CANCELED] = 'N'
                        AND[T0].[ObjType] = {objType}".ToSQLAnsi();
            // The requester code sits inside a quoted literal, so it passes through EscapeLiteral
            // first; a code of a'b becomes 'a''b' in the SQL text.
            if (!string.IsNullOrEmpty(requesterCode)) sql += (" AND [T0].[Requester] = '" + EscapeLiteral(requesterCode) + "'").ToSQLAnsi();
            return sql;

        }

        /// <summary>
        /// Doubles each single quote so that a string value cannot close the surrounding SQL
        /// literal early. A null value stays null, and C# concatenation or interpolation turns null
        /// into an empty string, so such calls compare the column against ''.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Maps an object type to the header table used by GetAllByOnwerCode,
        /// GetAllByRequesterCode, GetAllOnlyStatus, both joined listings and GetDocumentByKey. Only
        /// two types are named, and every other value, including 0 or a negative number, falls
        /// through to ODRF; objType 18, for example, reads ODRF.
        /// </summary>
        private static string GetTable(int objType)
        {
            switch (objType)
            {
                case 1470000113:
                    return "OPRQ";
                case 22:
                    return "OPOR";
                default:
                    return "ODRF";
            }
        }

        /// <summary>
        /// Returns only the DocStatus of every document of the type in the mapped table. Unlike the
        /// list queries it has no CANCELED filter, so statuses of cancelled documents are included.
        /// </summary>
        public static string GetAllOnlyStatus(int objType)
        {
            return $@"SELECT [T0].[DocStatus] as [StatusId] FROM [{GetTable(objType)}] [T0] WHERE [T0].[ObjType] = {objType}".ToSQLAnsi();
        }

        /// <summary>
        /// Lists the lines of one approval record with each line's status and the user's name and
        /// id. Here the user is joined on OUSR.USERID, whereas the pending-approval queries match
        /// WDD1.UserID to OUSR.INTERNAL_K. Because the join is inner, a line whose user has no
        /// matching row drops out.
        /// </summary>
        internal static string GetApprovalStatusResumeLines(int wddCode)
        {
            return @$"SELECT 
                                [WDD1].[Status] as [LineStatus] ,[OUSR].[U_NAME], [OUSR].[USERID] 
                           FROM [WDD1]	                            
	                       INNER JOIN 
                               [OUSR] ON ([OUSR].[USERID] = [WDD1].[UserID])                          
                           where [WDD1].[WddCode]={wddCode}".ToSQLAnsi();
        }

        /// <summary>
        /// Lists documents of one type for a single user by merging three sources: drafts with an
        /// approval record of status W, drafts with a record of status N, and uncancelled rows of
        /// the mapped table. For objType 22 every branch filters on OwnerCode = ownerCode. For any
        /// other type every branch filters on Requester = userCode, so only one of the two
        /// identifiers matters on each call.
        /// </summary>
        public static string GetAllJoinedAllowViewUsers(int objType, string userCode, int ownerCode, Setting setting)
        {
            // The two draft branches set StatusDoc to the approval status and IsDraft to the
            // engine's true literal; the third copies DocStatus into StatusDoc and marks IsDraft
            // false. UNION ALL over SELECT * relies on ODRF and the mapped table having the same
            // column layout, and when GetTable falls back to ODRF the third branch reads the draft
            // table as well. Each EXISTS needs at least one WDD1 line. A draft with both W and N
            // records appears twice, and the outer WHERE drops any third-branch row whose
            // DocStatus is not among the five listed values.
            return @$"




               SELECT DISTINCT
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [T0].[UserSign] as [RequesterId], 
                    [T0].[Requester] as [RequesterName],
                    [T0].[DocStatus] as [StatusId],
                    [T0].[ReqDate] as [DateNeed],
                    [T0].[DocDate] as [DateAdd], 
                    [T0].[Comments],                               
                    [T0].[U_ContractId] as [ContractId],
                    [T0].[U_ProcessId] as [ProcessId],
                    1 as [SourceId],
                    0 as [Urgent],
                    [T0].[CANCELED],
                    [T0].[StatusDoc],
                    [T0].[IsDraft],
                    [T0].[DocNum]
                                                       	  
                FROM(
                	SELECT [ODRF].*, 'W' AS [StatusDoc], { (Runtime.IsHana ? $"true" : "1") } as [IsDraft] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                    WHERE  [OWDD].[Status] = 'W') AND [ODRF].[CANCELED] ='N'

                                     { ((22 == objType) ? ($" AND [ODRF].[OwnerCode] = {ownerCode}") : (" AND [ODRF].[Requester] = '" + EscapeLiteral(userCode) + "'")) } 

                  UNION ALL 

                    SELECT [ODRF].*, 'N' AS [StatusDoc], { (Runtime.IsHana ? $"true" : "1") } as [IsDraft] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                    WHERE  [OWDD].[Status] = 'N') AND [ODRF].[CANCELED] ='N'

                                     { ((22 == objType) ? ($" AND [ODRF].[OwnerCode] = {ownerCode}") : (" AND [ODRF].[Requester] = '" + EscapeLiteral(userCode) + "'")) }


                  UNION ALL 



                	SELECT [{GetTable(objType)}].*, [{GetTable(objType)}].[DocStatus] AS [StatusDoc], { (Runtime.IsHana ? $"false" : "0") } as [IsDraft] FROM [{GetTable(objType)}]
                    WHERE [{GetTable(objType)}].[ObjType] = {objType} 
                        AND [{GetTable(objType)}].[CANCELED] = 'N'

                         { ((22 == objType) ? ($" AND [{GetTable(objType)}].[OwnerCode] = {ownerCode}") : $" AND [{GetTable(objType)}].[Requester] = '{EscapeLiteral(userCode)}'") }
                        

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 


                       WHERE [T0].[StatusDoc] = 'O'
                       OR [T0].[StatusDoc] = 'W'
                       OR [T0].[StatusDoc] = 'Y'
                       OR [T0].[StatusDoc] = 'N'
                       OR [T0].[StatusDoc] = 'C'


            ".ToSQLAnsi();
        }

        /// <summary>
        /// Builds the same three-branch union as GetAllJoinedAllowViewUsers without any owner or
        /// requester filter. The draft branches here also keep cancelled drafts, because only the
        /// third branch checks CANCELED.
        /// </summary>
        public static string GetAllJoined(int objType)
        {
            // OPRJ supplies PrjName through a left join, so a document without a project still
            // appears, with a null PrjName. ROWNUM is numbered over the merged rows after the
            // outer filter.
            return @$"





               SELECT DISTINCT
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [T0].[UserSign] as [RequesterId], 
                    [T0].[Requester] as [RequesterName],
                    [T0].[DocStatus] as [StatusId],
                    [T0].[ReqDate] as [DateNeed],
                    [T0].[DocDate] as [DateAdd], 
                    [T0].[Comments],                               
                    [T0].[U_ContractId] as [ContractId],
                    [T0].[U_ProcessId] as [ProcessId],
                    1 as [SourceId],
                    0 as [Urgent],
                    [T0].[CANCELED],
                    [T0].[StatusDoc],
                    [T0].[IsDraft],
                    [T0].[DocNum]

                                                       	  
                FROM(
                	SELECT [ODRF].*, 'W' AS [StatusDoc], { (Runtime.IsHana ? $"true" : "1") } as [IsDraft] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                    WHERE  [OWDD].[Status] = 'W') 

                  UNION ALL 

                    SELECT [ODRF].*, 'N' AS [StatusDoc], { (Runtime.IsHana ? $"true" : "1") } as [IsDraft] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                    WHERE  [OWDD].[Status] = 'N')


                  UNION ALL 



                	SELECT [{GetTable(objType)}].*, [{GetTable(objType)}].[DocStatus] AS [StatusDoc], { (Runtime.IsHana ? $"false" : "0") } as [IsDraft] FROM [{GetTable(objType)}]
                    WHERE [{GetTable(objType)}].[ObjType] = {objType} 
                        AND [{GetTable(objType)}].[CANCELED] = 'N'

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 


                       WHERE [T0].[StatusDoc] = 'O'
                       OR [T0].[StatusDoc] = 'W'
                       OR [T0].[StatusDoc] = 'Y'
                       OR [T0].[StatusDoc] = 'N'
                       OR [T0].[StatusDoc] = 'C'

            ".ToSQLAnsi();
        }

        /// <summary>
        /// Fetches one draft by DocEntry, but only while an approval record for it has status W or
        /// N; otherwise the result is empty. OWDD is matched on its DocEntry with ObjType fixed to
        /// 112, while ODRF is filtered to the given objType. StatusId comes from the approval
        /// record rather than from the draft, and several matching records give several rows.
        /// </summary>
        public static string GetPendingDocumentDraftByKey(int objType, int docEntry)
        {
            // The company, project and work-plan lookups are left joins, so a draft without a
            // branch, project or work plan is still returned, with null names.
            string sql = $@"

                    SELECT                      
                        ROW_NUMBER() OVER (ORDER BY  [ODRF].[DocEntry] ASC) AS ROWNUM
	                    ,[OWDD].[WddCode]					
	                    ,[OWDD].[Remarks] as [Comments]
	                    ,[ODRF].[DocNum] 
	                    ,[ODRF].[DocTotal] 	                    
	                    ,[ODRF].[CANCELED]
                        ,[ODRF].[Project] as [PrjCode]
                        ,[OPRJ].[PrjName] 
	                    ,[ODRF].[BPLId] as [CompanyId]
	                    ,[OBPL].[BPLName] as [CompanyName]						
	                    ,[ODRF].[DocType]						
	                    ,[ODRF].[ObjType]	                    
	                    ,[ODRF].[DocEntry] as [Id]
                        ,[ODRF].[UserSign]  as [RequesterId] 	                    
	                    ,[ODRF].[ReqName] as [RequesterName] 	                    	                    
	                    ,[ODRF].[DocDate] as [DateAdd]
	                    ,[ODRF].[ReqDate] as [DateNeed]	 								
                        ,[ODRF].[U_ProcessId] as [ProcessId]
                        ,[ODRF].[U_WorkPlanId] as [WorkPlanId]
                        ,[OWDD].[Status] as [StatusId]
                        ,[ODRF].[U_OcrCode] as [OcrCode]
                        ,[ODRF].[U_OcrCode2] as [OcrCode2]
                        ,[ODRF].[U_OcrCode3] as [OcrCode3]
                        ,[ODRF].[U_OcrCode4] as [OcrCode4]
                        ,[ODRF].[U_OcrCode5] as [OcrCode5]
                        ,[WPK].[BudgetName]
                    FROM [ODRF]
						INNER JOIN [OWDD] ON 
                            [OWDD].[DocEntry]=[ODRF].[DocEntry] AND 
                            [OWDD].[ObjType]=112 
                        LEFT JOIN [OBPL] on [OBPL].[BPLId] = [ODRF].[BPLId]
						LEFT JOIN [OPRJ] ON [OPRJ].[PrjCode] = [ODRF].[Project]
                        LEFT JOIN [IV_C1_WorkPlan] AS [WPK] ON [WPK].[Id] = [ODRF].[U_WorkPlanId]
                    WHERE
						[ODRF].[ObjType]= {objType} AND ([OWDD].[Status]='W' OR [OWDD].[Status] = 'N')
                        AND [ODRF].[DocEntry] = {docEntry}

            ";
            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Fetches one document from the mapped table by type and DocEntry. It has no cancellation
        /// filter, so cancelled documents are returned too. DateNeed comes from DocDueDate here,
        /// whereas the list queries take it from ReqDate, and StatusId is the document's own
        /// DocStatus.
        /// </summary>
        public static string GetDocumentByKey(int objType, int docEntry)
        {
            string sql = $@"
                    SELECT                      
	                    [T0].[Comments],
	                    [T0].[DocNum],
	                    [T0].[DocTotal], 	                    
	                    [T0].[CANCELED],
                        [T0].[Project] as [PrjCode],
                        [OPRJ].[PrjName],
	                    [T0].[BPLId] as [CompanyId],
	                    [OBPL].[BPLName] as [CompanyName],						
	                    [T0].[DocType],						
	                    [T0].[ObjType],                    
	                    [T0].[DocEntry] as [Id],
                        [T0].[UserSign]  as [RequesterId], 	                    
	                    [T0].[ReqName] as [RequesterName], 	                    	                    
	                    [T0].[DocDate] as [DateAdd],
	                    [T0].[DocDueDate] as [DateNeed],	 								
                        [T0].[U_ProcessId] as [ProcessId],
                        [T0].[U_WorkPlanId] as [WorkPlanId],
                        [T0].[U_OcrCode] as [OcrCode],
                        [T0].[U_OcrCode2] as [OcrCode2],
                        [T0].[U_OcrCode3] as [OcrCode3],
                        [T0].[U_OcrCode4] as [OcrCode4],
                        [T0].[U_OcrCode5] as [OcrCode5],
                        [WPK].[BudgetName],
                        [T0].[DocStatus] as [StatusId]

                    FROM[{GetTable(objType)}] AS [T0]
                        LEFT JOIN [OBPL] ON [OBPL].[BPLId] = [T0].[BPLId]
						LEFT JOIN [OPRJ] ON [OPRJ].[PrjCode] = [T0].[Project]
                        LEFT JOIN [IV_C1_WorkPlan] AS [WPK] ON [WPK].[Id] = [T0].[U_WorkPlanId]
                    WHERE
						[T0].[ObjType]= {objType}
                        AND [T0].[DocEntry] = {docEntry}

            ";
            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Lists drafts with an approval line waiting on the given user, one row per WDD1 line
        /// whose Status is W and whose UserID equals userID. OWDD is matched on ObjType = objType,
        /// the same value that filters ODRF. UserName comes from the approver's OUSR row through
        /// INTERNAL_K and StepName from the line's step, and the inner joins drop any line that
        /// lacks either.
        /// </summary>
        public static string GetAllPendingApproval(int userID, int objType)
        {
            // BPLId and BPLName keep their raw names here, unlike the CompanyId and CompanyName
            // aliases in the by-key queries, so code reading these rows must use the raw names.
            string sql = $@"

                    SELECT
                      DISTINCT
                        ROW_NUMBER() OVER (ORDER BY  [ODRF].[DocEntry] ASC) AS ROWNUM
                        ,[ODRF].[CardCode]
                        ,[ODRF].[OwnerCode]
                        ,[ODRF].[CardName]
	                    ,[OWDD].[WddCode]						
	                    ,[OWDD].[Remarks] as [Comments]
	                    ,[ODRF].[DocNum]                    
	                    ,[ODRF].[CANCELED]
                        ,[ODRF].[Project] as [PrjCode]
                        ,[OPRJ].[PrjName] 
	                    ,[ODRF].[BPLId]
	                    ,[OBPL].[BPLName]
	                    ,[ODRF].[DocType]	
                        ,[ODRF].[DocTotal]
	                    ,[ODRF].[ObjType]										
                        ,[ODRF].[UserSign] as [RequesterId]	                                        
	                    ,[ODRF].[ReqName]	                    	                    
	                    ,[ODRF].[DocEntry]
                        ,[ODRF].[Requester] as [RequesterName]
	                    ,[WDD1].[Status] as [StatusId]
	                    ,[ODRF].[DocDate] as [DateAdd]
	                    ,[ODRF].[ReqDate] as [DateNeed]	 
						,[WDD1].[StepCode]						                   
	                    ,[OWST].[Name] AS [StepName]
                        ,[OUSR].[USER_CODE] AS [UserName]
                        ,[ODRF].[U_ProcessId] as [ProcessId]
						
                    FROM [ODRF] 					
                    INNER JOIN [OWDD] ON [OWDD].[DocEntry]=[ODRF].[DocEntry] AND [OWDD].[ObjType]={objType}
                    INNER JOIN [WDD1] ON [WDD1].[WddCode]=[OWDD].[WddCode]
                    INNER JOIN [OUSR] ON [OUSR].[INTERNAL_K] = [WDD1].[UserID]
                    INNER JOIN [OWST] ON [OWST].[WstCode] = [WDD1].[StepCode]
					LEFT JOIN [OBPL] ON [OBPL].[BPLId] = [ODRF].[BPLId]
					LEFT JOIN [OPRJ] ON [OPRJ].[PrjCode] = [ODRF].[Project]

                    WHERE
                        [ODRF].[ObjType] ={objType} and [WDD1].[Status]='W' AND [WDD1].[UserID]={userID}

                ";
            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Produces the same waiting-line listing as GetAllPendingApproval, except that OWDD is
        /// matched on ObjType 112 instead of the objType argument, and an optional visibility
        /// filter is driven by the setting.
        /// </summary>
        public static string AllPending(string requester, int userID, int ownerCode, Setting setting, int objType)
        {
            string sql = $@"

                    SELECT
                      DISTINCT
                        ROW_NUMBER() OVER (ORDER BY  [ODRF].[DocEntry] ASC) AS ROWNUM
                        ,[ODRF].[CardCode]
                        ,[ODRF].[OwnerCode]
                        ,[ODRF].[CardName]
	                    ,[OWDD].[WddCode]						
	                    ,[OWDD].[Remarks] as [Comments]
	                    ,[ODRF].[DocNum]                    
	                    ,[ODRF].[CANCELED]
                        ,[ODRF].[Project] as [PrjCode]
                        ,[OPRJ].[PrjName] 
	                    ,[ODRF].[BPLId]
	                    ,[OBPL].[BPLName]
	                    ,[ODRF].[DocType]	
                        ,[ODRF].[DocTotal]
	                    ,[ODRF].[ObjType]										
                        ,[ODRF].[UserSign] as [RequesterId]	                                        
	                    ,[ODRF].[ReqName]	                    	                    
	                    ,[ODRF].[DocEntry]
                        ,[ODRF].[Requester] as [RequesterName]
	                    ,[WDD1].[Status] as [StatusId]
	                    ,[ODRF].[DocDate] as [DateAdd]
	                    ,[ODRF].[ReqDate] as [DateNeed]	 
						,[WDD1].[StepCode]						                   
	                    ,[OWST].[Name] AS [StepName]
                        ,[OUSR].[USER_CODE] AS [UserName]
                        ,[ODRF].[U_ProcessId] as [ProcessId]
						
                    FROM [ODRF] 					
                    INNER JOIN [OWDD] ON [OWDD].[DocEntry]=[ODRF].[DocEntry] AND [OWDD].[ObjType]=112
                    INNER JOIN [WDD1] ON [WDD1].[WddCode]=[OWDD].[WddCode]
                    INNER JOIN [OUSR] ON [OUSR].[INTERNAL_K] = [WDD1].[UserID]
                    INNER JOIN [OWST] ON [OWST].[WstCode] = [WDD1].[StepCode]
					LEFT JOIN [OBPL] ON [OBPL].[BPLId] = [ODRF].[BPLId]
					LEFT JOIN [OPRJ] ON [OPRJ].[PrjCode] = [ODRF].[Project]

                    WHERE
                        [ODRF].[ObjType] = {objType} and [WDD1].[Status]='W' AND [WDD1].[UserID]={userID}

                ".ToSQLAnsi();

            // The filter applies only when UserViewOnlyOwnDocuments compares equal to true; any
            // other value leaves the query limited only by the approver.
            if (setting.UserViewOnlyOwnDocuments == true)
            {
                // The base query ends inside its WHERE clause, so the appended condition joins it
                // with AND, and the parentheses keep the OR from escaping the other conditions.
                // With ownerCode 5 and requester x, a waiting line passes if OwnerCode is 5 or
                // Requester is 'x'.
                return sql + $" AND ([ODRF].[OwnerCode] = {ownerCode} OR [ODRF].[Requester] = '{EscapeLiteral(requester)}')".ToSQLAnsi();

            }

            // Without the setting, every line waiting on userID is returned, whoever owns or
            // requested the document.
            return sql;
        }

        /// <summary>
        /// Returns one row per open document (DocStatus O) across OPCH, OPOR and OPRQ, carrying
        /// only DocStatus and ObjType; it yields rows, not a number. When UserViewOnlyOwnDocuments
        /// is true, each table is first limited to rows with the given OwnerCode or Requester. A
        /// row survives only if its ObjType appears in IV_C1_AllowedMarketingDocuments with Active
        /// = 1.
        /// </summary>
        public static string GetAllToCount(int ownerCode, string requester, Setting setting)
        {
            // Each subquery's filter is its only WHERE, so its OR needs no parentheses, and when
            // the setting is off the empty string lets the whole table through. SELECT * under
            // UNION ALL requires the three tables to have matching columns.
            return $@"
                SELECT 
                [TBL].[DocStatus], 
                [TBL].[ObjType] 
                FROM(
                    SELECT * FROM [OPCH] {(setting.UserViewOnlyOwnDocuments == true ? $"WHERE [OPCH].[OwnerCode] = {ownerCode} OR [OPCH].[Requester] = '{EscapeLiteral(requester)}'" :
                    ""
                )}
                UNION ALL
                    SELECT * FROM [OPOR] {(setting.UserViewOnlyOwnDocuments == true ? $"WHERE [OPOR].[OwnerCode] = {ownerCode} OR [OPOR].[Requester] = '{EscapeLiteral(requester)}'" :
                    ""
                )}
                UNION ALL
                    SELECT * FROM [OPRQ] {(setting.UserViewOnlyOwnDocuments == true ? $"WHERE [OPRQ].[OwnerCode] = {ownerCode} OR [OPRQ].[Requester] = '{EscapeLiteral(requester)}'" :
                    ""
                )}
                ) AS [TBL]
                WHERE  
                    EXISTS (SELECT * FROM [IV_C1_AllowedMarketingDocuments]  
                        WHERE [IV_C1_AllowedMarketingDocuments].[ObjType] = [TBL].[ObjType]
                        AND [IV_C1_AllowedMarketingDocuments].[Active] = 1
                    )
                AND [TBL].[DocStatus] = 'O'
            ".ToSQLAnsi();
        }

        /// <summary>
        /// Returns the header list columns for any named table, filtered only by CANCELED = 'N' and
        /// ending inside that WHERE, so any further condition must start with AND. tableName goes
        /// into the identifier brackets as given, with no escaping, so it must be a plain table
        /// name.
        /// </summary>
        public static string GetDefaultQuery(string tableName)
        {
            return ($@"

                SELECT
                 ROW_NUMBER() OVER (ORDER BY [T0].[DocEntry] ASC) AS [ROWNUM]
                 ,[T0].[CardCode]
                 ,[T0].[CardName]
                 ,[T0].[DocEntry] as [Id]
				 ,[T0].[U_WorkPlanId]
				 ,[T0].[ObjType]
                 ,[T0].[DocTotal]
                 ,[T0].[U_WorkPlanId] as [WorkPlanId]
				 ,[BPLId] as [CompanyId]
                 ,[Project] as [PrjCode]
                 ,[T0].[UserSign]  as [RequesterId] 
                 ,[T0].[Requester] as [RequesterName]
                 ,[DocStatus] as [StatusId]
                 ,[T0].[ReqDate] as [DateNeed]
                 ,0 as [Urgent]
				 ,[DocDate] as [DateAdd] 
                 ,[T0].[Comments]                               
                 ,[U_ContractId] as [ContractId]
                 ,[U_ProcessId] as [ProcessId]
                 ,1 as [SourceId]
                    FROM [{tableName}] T0 WHERE [T0].[CANCELED] = 'N'").ToSQLAnsi();
        }

        /// <summary>
        /// Behaves like GetDefaultQuery narrowed to DocEntry = id; if that document is cancelled,
        /// no row comes back.
        /// </summary>
        public static string GetDefaultQueryDraft(string tableName, int id)
        {
            return ($@"

                SELECT
                 ROW_NUMBER() OVER (ORDER BY [T0].[DocEntry] ASC) AS [ROWNUM]
                 ,[T0].[CardCode]
                 ,[T0].[CardName]
                 ,[T0].[DocEntry] as [Id]
				 ,[T0].[U_WorkPlanId]
				 ,[T0].[ObjType]
                 ,[T0].[DocTotal]
                 ,[T0].[U_WorkPlanId] as [WorkPlanId]
				 ,[BPLId] as [CompanyId]
                 ,[Project] as [PrjCode]
                 ,[T0].[UserSign]  as [RequesterId] 
                 ,[T0].[Requester] as [RequesterName]
                 ,[DocStatus] as [StatusId]
                 ,[T0].[ReqDate] as [DateNeed]
                 ,0 as [Urgent]
				 ,[DocDate] as [DateAdd] 
                 ,[T0].[Comments]                               
                 ,[U_ContractId] as [ContractId]
                 ,[U_ProcessId] as [ProcessId]
                 ,1 as [SourceId]
                    FROM [{tableName}] T0 WHERE [T0].[CANCELED] = 'N'
                      AND [T0].[DocEntry]={id}").ToSQLAnsi();
        }

        /// <summary>
        /// Builds the line-level query for any named line table. It has no WHERE clause, so it
        /// reads every line of the table. The computed LineNum restarts at 0 for each DocEntry
        /// through PARTITION BY and the minus 1; a document with three lines yields 0, 1 and 2. The
        /// stored LineNum is exposed separately as LineId.
        /// </summary>
        public static string GetDefaultLineQuery(string tableName)
        {
            // The ShipDate CASE compares two literals, so tableName alone fixes the branch: POR1
            // and DRF1 take ShipDate, and any other name takes PQTReqDate, each passed through
            // ToDate. Both column names appear in the text, so the table needs both. LastPurPrc is
            // looked up in OITM by ItemCode for each line. The left join on OACT leaves AcctName
            // null for lines without a matching account.
            return ($@"
                SELECT
                ROW_NUMBER() OVER(PARTITION BY [DocEntry] ORDER BY [DocEntry]) -1 AS [LineNum],
				ROW_NUMBER() OVER (ORDER BY [{tableName}].[DocEntry] ASC) AS ROWNUM
                ,[{tableName}].[DocEntry] as [Id]
				,[{tableName}].[ObjType] 
                ,[{tableName}].[Project] as [ProjectCode]                
                ,[LineStatus] as [StatusId]
                ,[{tableName}].[PQTReqDate] as [DateNeed]
                ,0 as [Urgent]
				,[DocDate] as [DateAdd] 
                ,[FreeTxt] as [Comments]          
                ,[ItemCode]
				,[OcrCode]
				,[OcrCode2]
				,[OcrCode3]
				,[OcrCode4]
				,[OcrCode5]
                ,[Quantity] 
                ,[FreeTxt] as [FreeText]          
                ,[Price]
                ,[LineNum] as [LineId]
                ,[U_WorkPlanLineItemId] as [WorkPlanItemLineId]
                ,[U_IV_C1_NeedImpact] as [NeedImpact]
				,[unitMsr] [MeasureUnitId]
				,[Dscription] as [ItemName]
                ,1 as [SourceId]
                ,[Usage] as [UsageId]
				,[{tableName}].[AcctCode] as [AcctCode]
				,[AcctName]
                , (CASE 
                            WHEN '{tableName}' = 'POR1' OR '{tableName}' = 'DRF1'
                            THEN  {"[ShipDate]".ToDate()}  
                            ELSE  {"[PQTReqDate]".ToDate()}
                            END) AS [ShipDate]
                , (SELECT [T0].[LastPurPrc] FROM  [OITM] T0  WHERE T0.[ItemCode] = [{tableName}].[ItemCode]) AS [LastPurPrc]
                FROM [{tableName}]
                LEFT JOIN [OACT] ON [OACT].[AcctCode] = [{tableName}].[AcctCode]
                    ").ToSQLAnsi();
        }

        /// <summary>
        /// Returns the approval records for a DocEntry with their current step name, matched on
        /// DocEntry alone with no object type condition. The inner join to OWST drops any record
        /// whose CurrStep has no step row.
        /// </summary>
        internal static string GetApprovalStatusResume(bool is93Version, int docEntry)
        {
            return @$"SELECT 
                               [OWDD].[WddCode], 
                               [OWDD].[CurrStep], 
                               [OWDD].[Status], 
                               [OWST].[Name],
                               [OWDD].[MaxRejReqr],
                               [OWDD].[MaxReqr]
                           FROM [OWDD]	                            
	                       INNER JOIN 
                                [OWST] ON [OWST].[WstCode] = [OWDD].[CurrStep] WHERE [OWDD].[DocEntry] = {docEntry}".ToSQLAnsi();
        }

        /// <summary>
        /// Lists drafts, or counts them when count is true, that have an approval record with
        /// status W and UserSign equal to userID. Cancelled drafts and those with WddStatus C are
        /// excluded, and a null WddStatus also fails the != test under SQL comparison rules. The
        /// outer query keeps only object types listed in IV_C1_AllowedMarketingDocuments, without
        /// the Active check that GetAllToCount applies.
        /// </summary>
        public static string GetAllPendingToApproval(int userID, bool count = false)
        {
            // Both forms wrap the same inner query, so the count equals the number of rows the
            // list form returns for the same userID.
            var column = " [TBL].* ";
            var countColumn = " COUNT(*) ";

            // OWDD and WDD1 are left joined without a status filter, so a qualifying draft yields
            // one row for each approval line of each matching record, not just the waiting one.
            // UserName here is the author's name, taken from OUSR joined on ODRF.UserSign by
            // USERID, unlike the other pending queries, which name the approver.
            return $@"
                SELECT {(count ? countColumn : column)}
	                FROM (SELECT
                            DISTINCT
                                 ROW_NUMBER() 
				                 OVER (ORDER BY  
				                 [ODRF].[DocEntry] ASC) AS ROWNUM,
						                 [ODRF].[CardCode]
                                        ,[ODRF].[OwnerCode]
                                        ,[ODRF].[CardName]
	                                    ,[OWDD].[WddCode]						
	                                    ,[OWDD].[Remarks] as [Comments]
	                                    ,[ODRF].[DocNum]                    
	                                    ,[ODRF].[CANCELED]
                                        ,[ODRF].[Project] as [PrjCode]
                                        ,[OPRJ].[PrjName] 
	                                    ,[ODRF].[BPLId]
	                                    ,[OBPL].[BPLName]
	                                    ,[ODRF].[DocType]	
                                        ,[ODRF].[DocTotal]
	                                    ,[ODRF].[ObjType]										
                                        ,[ODRF].[UserSign] as [RequesterId]	                                        
	                                    ,[ODRF].[ReqName]	                    	                    
	                                    ,[ODRF].[DocEntry]
                                        ,[ODRF].[Requester] as [RequesterName]
	                                    ,[WDD1].[Status] as [StatusId]
	                                    ,[ODRF].[DocDate] as [DateAdd]
	                                    ,[ODRF].[ReqDate] as [DateNeed]	 
						                ,[WDD1].[StepCode]						                   
	                                    ,[OWST].[Name] AS [StepName]
                                        ,[OUSR].[USER_CODE] AS [UserName]
                                        ,[ODRF].[U_ProcessId] as [ProcessId]

						                FROM [ODRF]
						                LEFT JOIN [OWDD] 
						                ON [OWDD].[ObjType] = 112
										AND [OWDD].[DocEntry] = [ODRF].[DocEntry]
						                LEFT JOIN [WDD1] 
										ON [WDD1].[WddCode] = [OWDD].[WddCode]
										LEFT JOIN [OWST]
										ON [OWST].[WstCode] = [WDD1].[StepCode]
						                LEFT JOIN [OPRJ]
						                ON [ODRF].[Project] = [OPRJ].[PrjCode] 
						                LEFT JOIN [OUSR]
						                ON [OUSR].[USERID] = [ODRF].[UserSign]
						                LEFT JOIN [OBPL]
						                ON [OBPL].[BPLId] = [ODRF].[BPLId]
                                        WHERE 
						                EXISTS(SELECT 1 FROM [OWDD]
                                          INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                           AND [OWDD].[DocEntry] = [ODRF].[DocEntry]
                                      WHERE 
                                        [OWDD].[Status] = 'W' 
                                           AND [OWDD].[UserSign] = {userID}) AND [ODRF].[CANCELED] ='N' AND [ODRF].[WddStatus] != 'C' 

                                ) AS [TBL]
                                WHERE EXISTS(
                                    SELECT * FROM [IV_C1_AllowedMarketingDocuments] AS [AMD]
                                        WHERE [AMD].[ObjType] = [TBL].[ObjType])

                    ".ToSQLAnsi();
        }
    }
}
