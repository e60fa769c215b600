/*
 * Builds SQL text for reading document headers, drafts, approval-workflow records and attachments;
 * every member is a static string factory and none of them runs a query. A table name is picked
 * from an object type number by GetTableByDraftKey or GetTable. Most queries either read that one
 * table or union ODRF rows with it into a derived [T0], which is then left-joined to OBPL, OPRJ,
 * OHEM, OUSR or OCTG. String arguments placed inside quoted literals are passed through
 * EscapeQuotes, while int arguments are interpolated as bare numbers. Some builders are meant to
 * be combined: GetAllJoined ends with no WHERE so GetAllJoinedWithStatusBy can append one, and
 * HistoricByUser only runs inside GetAllDocumentsByUserAprove, which supplies the [DOC] alias it
 * refers to.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using Setting = ContractOne.Domain.Settings.Setting;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using ContractOne.Domain.DocumentsPurchase;

namespace ContractOne.Infra.DocumentsPurchases.Selects
{
    /// <summary>
    /// Holds no fields or state, so each builder's output depends only on its arguments, the
    /// DocumentPurchase or Setting members it reads, and Runtime.IsHana. The same inputs always
    /// give the same text, and the methods can be called in any order.
    /// </summary>
    public static class SQLDocumentsSap93
    {
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal: o'k becomes
        /// o''k, which the database reads back as o'k. A null input returns null, and C#
        /// interpolation or concatenation turns that null into nothing, so a null argument ends up
        /// between the quotes as no text at all. Nothing but single quotes is changed.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Lists the non-cancelled headers of one object type, numbered by ascending DocEntry, from
        /// the table GetTableByDraftKey picks, optionally limited to one owner. Example: objType
        /// 22, ownerCode 7, isDraft false reads OPOR and ends with AND [T0].[OwnerCode] = 7. With
        /// isDraft true the same call reads ODRF instead, still filtered on ObjType 22.
        /// </summary>
        public static string GetAllByOnwerCode(int objType, int ownerCode, bool isDraft)
        {
            // The aliases (Id, DocObjectCode, CompanyId, PrjCode, RequesterId, StatusId, DateNeed,
            // DateAdd, ContractId, ProcessId) and the constants Urgent 0 and SourceId 1 set the
            // row shape the caller receives, so renaming one changes that shape. RequesterName is
            // the OUSR user code linked through UserSign when ObjType is '22', and the Requester
            // column otherwise. The LEFT JOIN keeps rows whose UserSign has no OUSR match, and for
            // type 22 those rows get a null name.
            var sql = @$"
                SELECT 
                 ROW_NUMBER() OVER (ORDER BY [T0].[DocEntry] ASC) AS [ROWNUM],
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
				    [T0].[U_WorkPlanId],
				    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
				    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
				    [BPLId] as [CompanyId],
                    [Project] as [PrjCode],
                    [T0].[UserSign]  as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],                    
                    [DocStatus] as [StatusId],
                    [T0].[ReqDate] as [DateNeed],
                    0 as [Urgent],
				    [DocDate] as [DateAdd], 
                    [T0].[Comments],                               
                    [U_ContractId] as [ContractId],
                    [U_ProcessId] as [ProcessId],
                    1 as [SourceId]
                    
                  FROM [{GetTableByDraftKey(objType, isDraft)}] [T0] 
                    LEFT JOIN [OUSR] ON [OUSR].[USERID] = [T0].[UserSign]
                    WHERE [T0].[CANCELED] = 'N' 
                        AND [T0].[ObjType] = {objType}".ToSQLAnsi();

            // An ownerCode of 0 means no owner filter, so documents of every owner of that type
            // are returned. Any other value, negatives included, is compared literally with
            // OwnerCode. The fragment begins with a space so it joins onto the ObjType condition
            // that ends the main text.
            if (ownerCode != 0)
                sql += $" AND [T0].[OwnerCode] = {ownerCode}".ToSQLAnsi();

            // The owner fragment goes through ToSQLAnsi separately before being appended, so the
            // returned text is the two converted pieces joined together.
            return sql;
        }


        /// <summary>
        /// Uses the same column set and table choice as GetAllByOnwerCode, but the optional filter
        /// is on the Requester text column instead of OwnerCode. Example: requesterCode "abc" with
        /// objType 1470000113 and isDraft false reads OPRQ and ends with AND [T0].[Requester] =
        /// 'abc'.
        /// </summary>
        public static string GetAllByRequesterCode(int objType, string requesterCode, bool isDraft)
        {
            // The column list matches the one in GetAllByOnwerCode item for item, so both methods
            // return the same row shape. Keep the two lists in step when changing either of them.
            var sql = @$"
                SELECT
                 ROW_NUMBER() OVER (ORDER BY [T0].[DocEntry] ASC) AS [ROWNUM],
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
				    [T0].[U_WorkPlanId],
				    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
				    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
				    [BPLId] as [CompanyId],
                    [Project] as [PrjCode],
                    [T0].[UserSign]  as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],
                    [DocStatus] as [StatusId],
                    [T0].[ReqDate] as [DateNeed],
                    0 as [Urgent],
				    [DocDate] as [DateAdd], 
                    [T0].[Comments],                               
                    [U_ContractId] as [ContractId],
                    [U_ProcessId] as [ProcessId],
                    1 as [SourceId]
                  FROM [{GetTableByDraftKey(objType, isDraft)}] [T0] 
                    LEFT JOIN [OUSR] ON [OUSR].[USERID] = [T0].[UserSign]
                    WHERE [T0].[CANCELED] = 'N'
                        AND[T0].[ObjType] = {objType}".ToSQLAnsi();

            // A null or empty requesterCode adds no filter, so documents of all requesters come
            // back. Otherwise the value is escaped and quoted: o'k is sent as 'o''k' and is
            // compared as the original text.
            if (!string.IsNullOrEmpty(requesterCode))
                sql += (" AND [T0].[Requester] = '" + EscapeQuotes(requesterCode) + "'").ToSQLAnsi();

            return sql;
        }
        /// <summary>
        /// Maps an object type number to the header table to read. isDraft true always gives ODRF,
        /// whatever the type. Otherwise six type numbers have their own table, and any other
        /// number, 0 included, also gives ODRF. Example: (17, false) gives ORDR, (17, true) gives
        /// ODRF, (999, false) gives ODRF. Most builders here call it, often several times in one
        /// query, so a change here moves all of them together.
        /// </summary>
        private static string GetTableByDraftKey(int objType, bool isDraft)
        {
            // The draft check comes before the switch, so a draft request never reaches the type
            // mapping.
            if (isDraft)
                return "ODRF";

            // Each case is an exact match on the int; a type must be listed here to get its own
            // table.
            switch (objType)
            {
                case 1470000113:
                    return "OPRQ";
                case 22:
                    return "OPOR";
                case 204:
                    return "ODPO";
                case 23:
                    return "OQUT";
                case 17:
                    return "ORDR";
                case 540000006:
                    return "OPQT";
                default:
                    // An unlisted objType does not throw. The query reads ODRF, and its ObjType
                    // filter then selects only drafts of that type, if there are any.
                    return "ODRF";

            }
        }

        /// <summary>
        /// A shorter mapping with no draft flag, used by HistoricByUser and GetDocumentDraftByKey.
        /// It lists only 1470000113, 22 and 204. Types 23, 17 and 540000006, which
        /// GetTableByDraftKey maps to their own tables, fall through to ODRF here. Example:
        /// GetTable(23) gives ODRF, while GetTableByDraftKey(23, false) gives OQUT.
        /// </summary>
        private static string GetTable(int objType)
        {
            switch (objType)
            {
                case 1470000113:
                    return "OPRQ";
                case 22:
                    return "OPOR";
                case 204:
                    return "ODPO";
                default:
                    return "ODRF";

            }
        }

        /// <summary>
        /// Returns only the DocStatus of every row of one object type, renamed StatusId. There is
        /// no CANCELED filter, so cancelled rows are included, and there is no ORDER BY, so rows
        /// come back in no set order.
        /// </summary>
        public static string GetAllOnlyStatus(int objType, bool isDraft)
        {
            var sql = @$"SELECT [T0].[DocStatus] as [StatusId] FROM [{GetTableByDraftKey(objType, isDraft)}] [T0] WHERE [T0].[ObjType] = {objType}";
            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Lists each approval line of one WDD1 workflow record together with the approver's OUSR
        /// name and id. The INNER JOIN drops lines whose UserID has no OUSR row. A wddCode with no
        /// lines gives an empty result, not an error.
        /// </summary>
        internal static string GetApprovalStatusResumeLines(int wddCode)
        {
            // The empty string pieces add nothing. The text is built by plain concatenation, and
            // the tab after FROM [WDD1] only serves as whitespace.
            var sql = $"SELECT " +
                                $"[WDD1].[Status] as [LineStatus] ,[OUSR].[U_NAME], [OUSR].[USERID] " +
                           $"FROM [WDD1]\t " +
                           "" +
                           $"INNER JOIN " +
                               $"[OUSR] ON ([OUSR].[USERID] = [WDD1].[UserID])" +
                           "" +
                           $"where [WDD1].[WddCode]={wddCode}";
            return sql.ToSQLAnsi();
        }


        /// <summary>
        /// Lists the documents a user may see, from three UNION ALL branches told apart by
        /// StatusDoc. The first two take ODRF drafts that have a workflow header in status 'W'
        /// (tagged 'W') or in status 'N' (tagged 'N'). The third takes rows of the
        /// GetTableByDraftKey table, tagged with their own DocStatus. For objType 22 each branch
        /// keeps rows with OwnerCode = ownerCode; for any other type it keeps rows with Requester =
        /// userCode. The outer WHERE keeps only StatusDoc O, W, Y, N or C.
        /// </summary>
        public static string GetAllJoinedAllowViewUsers(int objType, string userCode, int ownerCode, Setting setting, bool isDraft)
        {
            // UNION ALL needs every branch to yield the same number of columns in the same order,
            // so ODRF.* and the chosen table's .* must line up, each followed by StatusDoc and
            // IsDraft. UNION ALL also keeps duplicates: a draft with headers in both 'W' and 'N'
            // comes back twice. With isDraft true the third branch reads ODRF as well, so a draft
            // can appear once more with its own DocStatus. The EXISTS tests join OWDD to WDD1, so
            // a header with no lines does not qualify a draft.
            var sql = $@"

               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [T0].[UserSign] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],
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
                	SELECT [ODRF].*, 'W' AS [StatusDoc],  {(Runtime.IsHana ? "true" : "1")} as [IsDraft] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                    WHERE  [OWDD].[Status] = 'W') AND [ODRF].[CANCELED] ='N'

                                     {(22 == objType ? $" AND [ODRF].[OwnerCode] = { ownerCode }" : $" AND [ODRF].[Requester] = '" + EscapeQuotes(userCode) + "'")}

                  UNION ALL 

                    SELECT [ODRF].*, 'N' AS [StatusDoc],  {(Runtime.IsHana ? "true" : "1")} as [IsDraft] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                    WHERE  [OWDD].[Status] = 'N') AND [ODRF].[CANCELED] ='N'

                                     {(22 == objType ? $" AND [ODRF].[OwnerCode] = { ownerCode }" : $" AND [ODRF].[Requester] = '" + EscapeQuotes(userCode) + "'")}


                  UNION ALL 



                	SELECT [{GetTableByDraftKey(objType, isDraft)}].*, [{GetTableByDraftKey(objType, isDraft)}].[DocStatus] AS [StatusDoc],  {(Runtime.IsHana ? "false" : "0")} as [IsDraft] FROM [{GetTableByDraftKey(objType, isDraft)}]
                    WHERE [{GetTableByDraftKey(objType, isDraft)}].[ObjType] = {objType} 
                        AND [{GetTableByDraftKey(objType, isDraft)}].[CANCELED] = 'N'

                         {(22 == objType ? $" AND [{GetTableByDraftKey(objType, isDraft)}].[OwnerCode] = { ownerCode }" : $" AND [{GetTableByDraftKey(objType, isDraft)}].[Requester] = '{ EscapeQuotes(userCode) }'")}
                        

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 

                    LEFT JOIN [OUSR]
                        ON [OUSR].[USERID] = [T0].[UserSign]

                    WHERE ([T0].[StatusDoc] = 'O'
                       OR [T0].[StatusDoc] = 'W'
                       OR [T0].[StatusDoc] = 'Y'
                       OR [T0].[StatusDoc] = 'N'
                       OR [T0].[StatusDoc] = 'C')

 
            ";

            // IsDraft is written true or false when Runtime.IsHana is set and 1 or 0 otherwise:
            // drafts from the first two branches get true/1 and third-branch rows false/0. The
            // assembled text goes through ToSQLAnsi in one piece.
            return sql.ToSQLAnsi();
        }



        /// <summary>
        /// Filters GetAllJoined by one StatusDoc value. GetAllJoined ends after its LEFT JOINs with
        /// no WHERE, so the clause appended here is the outer query's only filter. Adding a WHERE
        /// inside GetAllJoined would make this appended WHERE invalid. With count true the result
        /// is a single COUNT(*) of the matching rows. Example: docStatus O keeps table rows whose
        /// DocStatus is 'O' and drafts whose WddStatus is 'O'.
        /// </summary>
        public static string GetAllJoinedWithStatusBy(int objType, string userCode, string docStatus, bool isDraft, bool count = false)
        {
            return (GetAllJoined(objType, userCode, isDraft, count) + " WHERE [T0].[StatusDoc] = '" + EscapeQuotes(docStatus) + "' ").ToSQLAnsi();
        }

        /// <summary>
        /// Returns the GetAllJoined rows that userCode either requested or holds an approval line
        /// on. The inner GetAllJoined is always called with count false, so [DOC] exposes
        /// RequesterName, Id and draftKey, which the filter and HistoricByUser need. The count flag
        /// only switches the outer SELECT between * and COUNT(*).
        /// </summary>
        public static string GetAllDocumentsByUserAprove(int objType, string userCode, bool isDraft, bool count = false)
        {
            // RequesterName in GetAllJoined is OHEM.firstName for type '22' and Requester for
            // other types, so userCode is compared with those columns. The closing parenthesis
            // after the HistoricByUser text ends the EXISTS.
            return
            $@"SELECT {(count ? "COUNT(*)" : "*")} 
                            FROM({ GetAllJoined(objType, userCode, isDraft) }) DOC
                             WHERE [DOC].[RequesterName] = '{EscapeQuotes(userCode)}'
                             OR
                             EXISTS
                             (
            { HistoricByUser(objType, userCode) })";
        }

        /// <summary>
        /// Builds a correlated subquery, not a standalone query. It refers to [DOC].[Id] and
        /// [DOC].[draftKey], so it only runs inside a statement that names a derived table DOC with
        /// those columns, as GetAllDocumentsByUserAprove does. It matches workflow headers whose
        /// DocEntry equals the document Id and whose DraftEntry equals its draftKey, with a line
        /// belonging to the OUSR user whose USER_CODE equals userCode. GetTable picks the joined
        /// table, so types other than 1470000113, 22 and 204 join ODRF.
        /// </summary>
        public static string HistoricByUser(int objType, string userCode)
        {
            // When objType is 0 the conditional yields null, which interpolates as nothing, so the
            // ObjType test disappears and the WHERE starts at the DocEntry test. Any other value
            // adds [OWDD].[ObjType] = n AND. The UserLastName and UserMiddleName subqueries each
            // need at most one OHEM row whose firstName equals the user code.
            return $@"SELECT
                    [OUSR].[USERID] AS[UserId],
                    [OUSR].[USER_CODE] AS[UserName],
                    (SELECT[OHEM].[lastName] FROM[OHEM] WHERE[OHEM].[firstName] = [OUSR].[USER_CODE]) AS[UserLastName],
                    (SELECT[OHEM].[middleName] FROM[OHEM] WHERE[OHEM].[firstName] = [OUSR].[USER_CODE]) AS[UserMiddleName]
                        FROM[OWDD]
                         INNER JOIN[WDD1] ON[WDD1].[WddCode] = [OWDD].[WddCode]
                         INNER JOIN[{GetTable(objType)}] ON [{GetTable(objType)}].[DocEntry] = [OWDD].[DocEntry]
                         INNER JOIN[OWST] ON[OWST].[WstCode] = [WDD1].[StepCode]
                         INNER JOIN[OWTM] ON[OWTM].[WtmCode] = [OWDD].[WtmCode]
                         INNER JOIN[OUSR] ON[OUSR].[USERID] = [WDD1].[UserID]
                         --LEFT JOIN[OHEM] ON[OHEM].[empID] = [OPRQ].[OwnerCode]
                         WHERE {(objType == 0 ? null : $"[OWDD].[ObjType] = {objType} AND ")} [OWDD].[DocEntry] = [DOC].[Id] AND[OWDD].[DraftEntry] = [DOC].[draftKey]

                         AND[OUSR].[USER_CODE] = '{EscapeQuotes(userCode)}'";
        }
        /// <summary>
        /// Builds the base list of drafts and documents of one type for userCode, with no outer
        /// WHERE so callers can append one. Both branches keep non-cancelled rows whose BPLId has a
        /// USR6 row for the user code, or all such rows when the largest OADM MltpBrnchs value is
        /// 'N'. The ODRF branch takes StatusDoc and StatusId from WddStatus. The table branch takes
        /// them from DocStatus and skips rows whose WddStatus is 'W'. Rows are numbered by DocEntry
        /// descending, unlike the ascending order used elsewhere.
        /// </summary>
        public static string GetAllJoined(int objType, string userCode, bool isDraft, bool count = false)
        {
            // This full column list is used when count is false. RequesterId comes from OHEM
            // joined on OwnerCode. For types other than 22, middleName and lastName come from
            // subqueries matching OHEM.firstName to Requester, so each needs at most one OHEM row
            // with that first name. For type 22 they come from the joined OHEM row.
            string complete =
                @"ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] DESC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [OBPL].[BPLName] as [CompanyName],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [OHEM].[empID] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OHEM].[firstName] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],
                    " +
                    (objType != 22 ?
                              @"(SELECT [OHEM].[middleName] FROM [OHEM] WHERE [OHEM].[firstName] = [T0].[Requester]) AS [middleName],
                              (SELECT [OHEM].[lastName] FROM [OHEM] WHERE [OHEM].[firstName] = [T0].[Requester]) AS [lastName],"
                              :
                              @"[OHEM].[middleName], 
                                  [OHEM].[lastName],"
                    ) + @"
                    [T0].[StatusId],
                    [T0].[DocDueDate] as [DateNeed],
                    [T0].[DocDate] as [DateAdd], 
                    [T0].[Comments],                               
                    [T0].[U_ContractId] as [ContractId],
                    [T0].[U_ProcessId] as [ProcessId],
                    1 as [SourceId],
                    0 as [Urgent],
                    [T0].[CANCELED],
                    [T0].[StatusDoc],
                    [T0].[IsDraft],
                    [T0].[DocNum],
                        (CASE 
                            WHEN [T0].[draftKey] = -1
                            THEN [T0].[DocEntry]
                            ELSE [T0].[draftKey]
                            END) AS [draftKey]";
            // With count true this replaces the column list, so the statement returns one row
            // holding the number of rows the union and joins produce. A WHERE appended by the
            // caller, as in GetAllJoinedWithStatusBy, is applied before that count.
            string query =
                " COUNT(*) ";

            // Both branches put ID, StatusDoc, StatusId and IsDraft ahead of T0.* so the union
            // lines up column by column. IsDraft here is the literal 1 or 0 whatever
            // Runtime.IsHana is. In the full list, draftKey -1 is replaced by the row's own
            // DocEntry: draftKey -1 with DocEntry 15 gives 15, and any other value stays as
            // stored.
            return
            $@"
                

               SELECT 
                    {(count ? query : complete)}        	  
                FROM(


                SELECT [T0].[DocEntry] AS [ID], [T0].[WddStatus] AS [StatusDoc], [T0].[WddStatus] AS [StatusId], 1 AS [IsDraft], [T0].*   FROM [ODRF] T0 
                        WHERE [T0].[ObjType] = {objType}
                        AND [T0].[CANCELED] = 'N'
                        AND (EXISTS(SELECT [UserCode] FROM [USR6] WHERE [USR6].[UserCode] = '{EscapeQuotes(userCode)}' AND [USR6].[BPLId] = T0.[BPLId]) OR (SELECT MAX([MltpBrnchs]) FROM [OADM]) = 'N')

                 UNION ALL



                SELECT [T0].[DocEntry] AS [ID],  [T0].[DocStatus] AS [StatusDoc], [T0].[DocStatus] AS [StatusId], 0 AS [IsDraft], [T0].* 
                  FROM [{GetTableByDraftKey(objType, false)}] T0 
                    WHERE [T0].[ObjType] = {objType}
                        AND [T0].[CANCELED] = 'N'
                        AND [T0].[WddStatus] != 'W'
                        AND (EXISTS(SELECT [UserCode] FROM [USR6] WHERE [USR6].[UserCode] = '{EscapeQuotes(userCode)}' AND [USR6].[BPLId] = T0.[BPLId]) OR (SELECT MAX([MltpBrnchs]) FROM [OADM]) = 'N')

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
            ";
        }

        /// <summary>
        /// Reads one document of a type by DocEntry from a union of the non-cancelled ODRF rows of
        /// that type and the non-cancelled GetTable rows whose draftKey is 0. The DocEntry filter
        /// runs after the union, so a draft and a document that share a DocEntry both come back,
        /// told apart by IsDraft 1 or 0. RequesterName uses OHEM.firstName for types '22' and '204'
        /// and Requester for other types. draftKey -1 is reported as 0.
        /// </summary>
        public static string GetDocumentDraftByKey(int objType, int docEntry, bool isDraft)
        {
            // The text is returned with ToString rather than ToSQLAnsi, so it reaches the caller
            // as written here. OCTG is left-joined on GroupNum for PymntGroup, which is null when
            // no payment group matches.
            return $@"

               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [OHEM].[empID] as [RequesterId],
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OHEM].[firstName]
                            WHEN [T0].[ObjType] = '204' 
                            THEN [OHEM].[firstName]
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName], 
                    [T0].[StatusId],
                    [T0].[DocDueDate] as [DateNeed],
                    [T0].[DocDate] as [DateAdd], 
                    [T0].[Comments],                               
                    [T0].[U_ContractId] as [ContractId],
                    [T0].[U_ProcessId] as [ProcessId],
                    1 as [SourceId],
                    0 as [Urgent],
                    [T0].[CANCELED],
                    [T0].[StatusDoc],
                    [T0].[IsDraft],
                    [T0].[DocNum],
                    [OCTG].[PymntGroup],
                    [T0].[DocDueDate],
                        (CASE 
                            WHEN [T0].[draftKey] = -1
                            THEN 0
                            ELSE [T0].[draftKey]
                            END) AS [draftKey]
                                                       	  
                FROM(


                SELECT [T0].[DocEntry] AS [ID], [T0].[WddStatus] AS [StatusDoc], [T0].[WddStatus] AS [StatusId], 1 AS [IsDraft], [T0].*   FROM [ODRF] T0 
                        WHERE [T0].[ObjType] = {objType}
                        AND [T0].[CANCELED] = 'N'

                 UNION ALL



                SELECT [T0].[DocEntry] AS [ID],  [T0].[DocStatus] AS [StatusDoc], [T0].[DocStatus] AS [StatusId], 0 AS [IsDraft], [T0].* 
                  FROM [{GetTable(objType)}] T0 
                    WHERE [T0].[ObjType] = {objType}
                        AND [T0].[CANCELED] = 'N'
                        AND [T0].[draftKey] = 0

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
                    LEFT JOIN [OCTG] 
	                ON [OCTG].[GroupNum] = [T0].[GroupNum]

                    WHERE [T0].[DocEntry] = {docEntry}

            ".ToString();
        }

        /// <summary>
        /// Works like GetDocumentDraftByKey, except that neither branch filters CANCELED, the
        /// second table comes from GetTableByDraftKey, and OUSR is joined on UserSign so
        /// RequesterName for type '22' is the OUSR user code. Example: with isDraft true the second
        /// branch reads ODRF too, so an ODRF row with draftKey 0 can appear twice, once with
        /// IsDraft 1 and once with 0.
        /// </summary>
        public static string GetDocumentDraft(int objType, int docEntry, bool isDraft)
        {
            // The second branch keeps only rows whose draftKey is 0, and the outer list reports
            // draftKey -1 as 0. DateNeed comes from ReqDate here instead of DocDueDate, and the
            // project code is aliased ProjectCode instead of PrjCode.
            return $@"

               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [ProjectCode],
                    [OPRJ].[PrjName],
                    [T0].[UserSign] as [RequesterId], 
                    [T0].[UserSign] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName], 
                    [T0].[StatusId],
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
                    [T0].[DocNum],
                        (CASE 
                            WHEN [T0].[draftKey] = -1
                            THEN 0
                            ELSE [T0].[draftKey]
                            END) AS [draftKey]
                                                       	  
                FROM(

                SELECT [T0].[DocEntry] AS [ID], [T0].[WddStatus] AS [StatusDoc], [T0].[WddStatus] AS [StatusId], 1 AS [IsDraft], [T0].*   FROM [ODRF] T0 
                        WHERE [T0].[ObjType] = {objType}

                 UNION ALL

                SELECT [T0].[DocEntry] AS [ID],  [T0].[DocStatus] AS [StatusDoc], [T0].[DocStatus] AS [StatusId], 0 AS [IsDraft], [T0].* 
                  FROM [{GetTableByDraftKey(objType, isDraft)}] T0 
                    WHERE [T0].[ObjType] = {objType}
                    AND [T0].[draftKey] = 0

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
                    LEFT JOIN [OUSR]
                        ON [OUSR].[USERID] = [T0].[UserSign]

                    WHERE [T0].[DocEntry] = {docEntry}

            ".ToString();
        }

        /// <summary>
        /// Reads one non-cancelled document by DocEntry from a single table, adding the card's
        /// TaxId0 from CRD7 and the payment group from OCTG. StatusId is WddStatus unless that is
        /// '-', in which case DocStatus is used: WddStatus 'W' gives 'W', while WddStatus '-' with
        /// DocStatus 'O' gives 'O'. draftKey -1 is replaced by the docEntry argument, so docEntry
        /// 40 with draftKey -1 reports 40.
        /// </summary>
        public static string GetDocumentByKey(int objType, int docEntry, bool isDraft)
        {
            // IsDraft follows the isDraft argument, written true/false when Runtime.IsHana is set
            // and 1/0 otherwise. CRD7 is left-joined on CardCode only, so each CRD7 row for that
            // card produces its own result row, and a card with none gives one row with a null
            // TaxId0.
            return $@"

               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T1].[TaxId0],
                    [T0].[VATRegNum],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [OHEM].[empID] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OHEM].[firstName]
                            WHEN [T0].[ObjType] = '204' 
                            THEN [OHEM].[firstName]
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],
                    [OHEM].[middleName],
                    [OHEM].[lastName],
                    (CASE WHEN [T0].[WddStatus] = '-' THEN [T0].[DocStatus] ELSE [T0].[WddStatus] END) AS [StatusId],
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
                    [T0].[DocNum],
                    (CASE WHEN [T0].[draftKey] = -1 THEN {docEntry} ELSE [T0].[draftKey] END) AS [draftKey],
                    [T0].[DocDueDate],
                    [T0].[PeyMethod],
                    [OCTG].[PymntGroup]

                FROM(

                SELECT [{GetTableByDraftKey(objType, isDraft)}].*, [{GetTableByDraftKey(objType, isDraft)}].[DocStatus] AS [StatusDoc],  {(Runtime.IsHana ? (isDraft ? "true" : "false") : (isDraft ? "1" : "0"))} as [IsDraft] FROM [{GetTableByDraftKey(objType, isDraft)}]                  
                    WHERE [{GetTableByDraftKey(objType, isDraft)}].[ObjType] = {objType} 
                        AND [{GetTableByDraftKey(objType, isDraft)}].[CANCELED] = 'N'

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
                    LEFT JOIN [OCTG] 
	                ON [OCTG].[GroupNum] = [T0].[GroupNum]
                    LEFT JOIN [CRD7] AS [T1]
                        ON [T1].[CardCode] = [T0].[CardCode]

                    WHERE [T0].[DocEntry] = {docEntry}

            ".ToSQLAnsi();
        }
        /// <summary>
        /// Runs the same query as GetDocumentByKey without the CRD7 join, so it returns no TaxId0
        /// or VATRegNum columns and no extra rows per card. The table choice, StatusId rule,
        /// IsDraft literal and draftKey replacement are the same.
        /// </summary>
        public static string GetDocumentByKeySurname(int objType, int docEntry, bool isDraft, List<ApprovalFlowDetailHistory> Historic)
        {
            // The outer DocEntry filter runs after the derived table has already filtered on
            // ObjType and CANCELED, so a DocEntry of another type, or of a cancelled row, returns
            // no rows.
            return $@"

               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [OHEM].[empID] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OHEM].[firstName]
                            WHEN [T0].[ObjType] = '204' 
                            THEN [OHEM].[firstName]
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],
                    [OHEM].[middleName],
                    [OHEM].[lastName],
                    (CASE WHEN [T0].[WddStatus] = '-' THEN [T0].[DocStatus] ELSE [T0].[WddStatus] END) AS [StatusId],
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
                    [T0].[DocNum],
                    (CASE WHEN [T0].[draftKey] = -1 THEN {docEntry} ELSE [T0].[draftKey] END) AS [draftKey],
                    [T0].[DocDueDate],
                    [T0].[PeyMethod],
                    [OCTG].[PymntGroup]

                FROM(

                SELECT [{GetTableByDraftKey(objType, isDraft)}].*, [{GetTableByDraftKey(objType, isDraft)}].[DocStatus] AS [StatusDoc],  {(Runtime.IsHana ? (isDraft ? "true" : "false") : (isDraft ? "1" : "0"))} as [IsDraft] FROM [{GetTableByDraftKey(objType, isDraft)}]                  
                    WHERE [{GetTableByDraftKey(objType, isDraft)}].[ObjType] = {objType} 
                        AND [{GetTableByDraftKey(objType, isDraft)}].[CANCELED] = 'N'

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
                    LEFT JOIN [OCTG] 
	                ON [OCTG].[GroupNum] = [T0].[GroupNum]

                    WHERE [T0].[DocEntry] = {docEntry}

            ".ToSQLAnsi();
        }
        /// <summary>
        /// Reads one non-cancelled document by DocEntry from the chosen table. Unlike
        /// GetDocumentByKey it applies no WddStatus replacement and no draftKey mapping: StatusId
        /// is DocStatus and draftKey -1 comes back as -1.
        /// </summary>
        public static string GetDocumentByKeyAdd(int objType, int docEntry, bool isDraft)
        {
            // RequesterName is OHEM.firstName, reached through OwnerCode, for types '22' and
            // '204', and the Requester column for other types. For those two types the name is
            // null when the owner has no OHEM row.
            return $@"

               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [OHEM].[empID] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OHEM].[firstName]
                            WHEN [T0].[ObjType] = '204' 
                            THEN [OHEM].[firstName]
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName], 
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
                    [T0].[DocNum],
                    [T0].[draftKey],
                    [T0].[DocDueDate],
                    [OCTG].[PymntGroup]
                    

                FROM(



                SELECT [{GetTableByDraftKey(objType, isDraft)}].*, [{GetTableByDraftKey(objType, isDraft)}].[DocStatus] AS [StatusDoc],  {(Runtime.IsHana ? "false" : "0")} as [IsDraft] FROM [{GetTableByDraftKey(objType, isDraft)}]                  
                    WHERE [{GetTableByDraftKey(objType, isDraft)}].[ObjType] = {objType} 
                        AND [{GetTableByDraftKey(objType, isDraft)}].[CANCELED] = 'N'

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
                    LEFT JOIN [OCTG] 
	                ON [OCTG].[GroupNum] = [T0].[GroupNum]

                    WHERE [T0].[DocEntry] = {docEntry}

            ".ToSQLAnsi();
        }

        /// <summary>
        /// Reads one document by DocEntry from the chosen table, unioned with the ODRF rows of the
        /// same type whose WddStatus is not '-'. Neither branch filters CANCELED. The draftKey
        /// column is the stored draftKey only when it equals 1 and the DocEntry otherwise: draftKey
        /// 1 gives 1, while 0 or -1 with DocEntry 40 both give 40.
        /// </summary>
        public static string GetDocument(int objType, int docEntry, bool isDraft)
        {
            // Rows from the first branch are tagged IsDraft false and rows from the ODRF branch
            // true, or 0 and 1 when Runtime.IsHana is not set, so the caller can tell which branch
            // a row came from.
            return $@"

               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [T0].[UserSign] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName], 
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
                    [T0].[DocNum],
                        (CASE 
                            WHEN [T0].[draftKey] = 1
                            THEN [T0].[draftKey]
                            ELSE [T0].[DocEntry]
                            END) AS [draftKey]

                FROM(

                SELECT [{GetTableByDraftKey(objType, isDraft)}].*, [{GetTableByDraftKey(objType, isDraft)}].[DocStatus] AS [StatusDoc],  {(Runtime.IsHana ? "false" : "0")} as [IsDraft] FROM [{GetTableByDraftKey(objType, isDraft)}]                  
                    WHERE [{GetTableByDraftKey(objType, isDraft)}].[ObjType] = {objType} 

                UNION ALL
                    
                SELECT [ODRF].*, [ODRF].[DocStatus] AS [StatusDoc],  {(Runtime.IsHana ? "true" : "1")} as [IsDraft] FROM [ODRF]                  
                    WHERE [ODRF].[ObjType] = {objType} 
                        AND [ODRF].[WddStatus] <> '-'

                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
                    LEFT JOIN [OUSR]
                        ON [OUSR].[USERID] = [T0].[UserSign]

                    WHERE [T0].[DocEntry] = {docEntry}

            ".ToSQLAnsi();
        }

        /// <summary>
        /// Lists the ODRF drafts of one type that are waiting on a given approver: the draft's
        /// workflow header (OWDD with DraftType 112 and IsDraft 'Y') has a WDD1 line for userID in
        /// status 'W'. Each such line gives one row. When setting.UserViewOnlyOwnDocuments is true
        /// the list is narrowed to drafts whose OwnerCode equals userID or whose Requester equals
        /// requester.
        /// </summary>
        public static string AllPending(string requester, int userID, int ownerCode, Setting setting, int objType)
        {
            // Starts as the converted empty string, so nothing is added when the setting is off.
            var add = "".ToSQLAnsi();

            // Comparing with true keeps the filter off for false, and also for null if the
            // property is nullable. The owner test compares OwnerCode with the userID argument,
            // and the requester text is escaped before being quoted.
            if (setting.UserViewOnlyOwnDocuments == true)
                add = $@"AND ([ODRF].[OwnerCode] = {userID} OR [ODRF].[Requester] = '{EscapeQuotes(requester)}')".ToSQLAnsi();


            // Because of the INNER JOINs, a draft is listed only if it has a workflow header, at
            // least one line, an OUSR row whose INTERNAL_K matches the line's UserID, and an OWST
            // step. A draft with several waiting lines for the same user gives one row per line,
            // numbered by ascending DocEntry.
            var sql = $@"

                    SELECT
                      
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
                    INNER JOIN [OWDD] ON [OWDD].[DraftEntry]=[ODRF].[DocEntry] AND [OWDD].[DraftType]=112 
                    INNER JOIN [WDD1] ON [WDD1].[WddCode]=[OWDD].[WddCode]
                    INNER JOIN [OUSR] ON [OUSR].[INTERNAL_K] = [WDD1].[UserID]
                    INNER JOIN [OWST] ON [OWST].[WstCode] = [WDD1].[StepCode]
					LEFT JOIN [OBPL] ON [OBPL].[BPLId] = [ODRF].[BPLId]
					LEFT JOIN [OPRJ] ON [OPRJ].[PrjCode] = [ODRF].[Project]

                    WHERE
                        [ODRF].[ObjType] = {objType} AND [OWDD].[IsDraft] = 'Y' AND [WDD1].[Status]='W' AND [WDD1].[UserID]={userID}

                ".ToSQLAnsi();

            // With the setting on, the owner/requester condition is appended after the UserID
            // test; without it the text ends at that test.
            if (setting.UserViewOnlyOwnDocuments == true)
                sql += add;

            return sql;
        }




        /// <summary>
        /// Builds the shared header list for whatever table name the caller passes: non-cancelled
        /// rows, with RequesterName from OUSR for type '22'. tableName is concatenated between
        /// brackets as given. No ObjType or owner filter is added, so callers append further AND
        /// conditions after CANCELED = 'N'.
        /// </summary>
        public static string GetDefaultQuery(string tableName)
        {
            return (@"

                SELECT
                 ROW_NUMBER() OVER (ORDER BY [T0].[DocEntry] ASC) AS [ROWNUM]
                 ,[T0].[CardCode]
                 ,[T0].[CardName]
                 ,[T0].[DocEntry] as [Id]
				 ,[T0].[U_WorkPlanId]
				 ,[T0].[ObjType]
                 ,[T0].[ObjType] as [DocObjectCode]
                 ,[T0].[DocTotal]
                 ,[T0].[U_WorkPlanId] as [WorkPlanId]
				 ,[BPLId] as [CompanyId]
                 ,[Project] as [PrjCode]
                 ,[T0].[UserSign]  as [RequesterId] 
                        ,(CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName]
                 ,[DocStatus] as [StatusId]
                 ,[T0].[ReqDate] as [DateNeed]
                 ,0 as [Urgent]
				 ,[DocDate] as [DateAdd] 
                 ,[T0].[Comments]                               
                 ,[U_ContractId] as [ContractId]
                 ,[U_ProcessId] as [ProcessId]
                 ,1 as [SourceId]
                    FROM [" + tableName + @"] T0 LEFT JOIN [OUSR] ON [OUSR].[USERID] = [T0].[UserSign] WHERE [T0].[CANCELED] = 'N'").ToSQLAnsi();
        }
        /// <summary>
        /// Builds a line-level list from tableName, which must have every line column read here
        /// (LineStatus, PQTReqDate, FreeTxt, ItemCode, the OcrCode columns, Quantity, Price,
        /// unitMsr, Dscription, U_WorkPlanLineItemId). No WHERE is added, so unless the caller
        /// appends one, every line of the table comes back, numbered by DocEntry.
        /// </summary>
        public static string GetDefaultLineQuery(string tableName)
        {
            return $@"
                SELECT
				ROW_NUMBER() OVER (ORDER BY [{tableName}].[DocEntry] ASC) AS ROWNUM
                 ,[{tableName}].[DocEntry] as [Id]
				 ,[{tableName}].[ObjType] 
                , [Project] as [PrjCode]                
                , [LineStatus] as [StatusId]
                , [{tableName}].[PQTReqDate] as [DateNeed]
                , 0 as [Urgent]
				, [DocDate] as [DateAdd] 
                ,[FreeTxt] as [Comments]          
                ,[ItemCode]
				,[OcrCode]
				,[OcrCode2]
				,[OcrCode3]
				,[OcrCode4]
				,[OcrCode5]
				,[Quantity]
                ,[Price]
                ,[U_WorkPlanLineItemId] as [WorkPlanItemLineId]
				,[unitMsr] [MeasureUnitId]
				,[Dscription] as [ItemName]
                ,1 as [SourceId]
                FROM [{tableName}]".ToSQLAnsi();
        }

        /// <summary>
        /// Reads the workflow headers for one DocEntry with the current step's name and the MaxReqr
        /// and MaxRejReqr counts. The INNER JOIN on CurrStep drops headers whose current step has
        /// no OWST row. There is no ObjType filter, so headers of different types that share that
        /// DocEntry all come back.
        /// </summary>
        internal static string GetApprovalStatusResume(bool is93Version, int docEntry)
        {
            // The \r\n and tab inside the pieces only serve as whitespace. Each piece carries its
            // own separator, so the concatenation stays valid SQL.
            var sql = $"SELECT " +
                                $"[OWDD].[WddCode], " +
                                $"[OWDD].[CurrStep], " +
                                $"[OWDD].[Status], " +
                                $"[OWST].[Name],\r\n" +
                                $"[OWDD].[MaxRejReqr],\r\n" +
                                $"[OWDD].[MaxReqr]\r\n" +
                           $"FROM [OWDD]\t " +
                           "" +
                           $"INNER JOIN " +
                                $"[OWST] ON [OWST].[WstCode] = [OWDD].[CurrStep] WHERE [OWDD].[DocEntry] = {docEntry}";
            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Lists drafts with a WDD1 line for userID in status 'W'. It differs from AllPending in
        /// four ways: ObjType is filtered on OWDD instead of ODRF, OWDD.IsDraft 'Y' is not
        /// required, there is no setting-based narrowing, and both OWDD.Remarks and ODRF.Comments
        /// are returned instead of aliasing Remarks as Comments.
        /// </summary>
        public static string GetAllPendingApproval(int userID, int objType)
        {
            var sql = $@"

                    SELECT
                      
                        ROW_NUMBER() OVER (ORDER BY  [ODRF].[DocEntry] ASC) AS ROWNUM
                        ,[ODRF].[CardCode]
                        ,[ODRF].[OwnerCode]
                        ,[ODRF].[CardName]
	                    ,[OWDD].[WddCode]						
	                    ,[OWDD].[Remarks]  
                        ,[ODRF].[Comments]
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

                        INNER JOIN [OWDD] ON [OWDD].[DraftEntry] = [ODRF].[DocEntry] AND [OWDD].[DraftType]=112
                        INNER JOIN [WDD1] ON [WDD1].[WddCode]=[OWDD].[WddCode]
                        INNER JOIN [OUSR] ON [OUSR].[INTERNAL_K] = [WDD1].[UserID]
                        INNER JOIN [OWST] ON [OWST].[WstCode] = [WDD1].[StepCode]
					    LEFT JOIN [OBPL] ON [OBPL].[BPLId] = [ODRF].[BPLId]
					    LEFT JOIN [OPRJ] ON [OPRJ].[PrjCode] = [ODRF].[Project]

                    WHERE
                        [OWDD].[ObjType] = {objType} AND ([WDD1].[Status]='W') AND [WDD1].[UserID]={userID}

                ";

            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Returns DocStatus and ObjType for each open row of OPCH, OPOR and OPRQ whose ObjType has
        /// an active entry in IV_C1_AllowedMarketingDocuments; the counting itself is left to the
        /// caller. When UserViewOnlyOwnDocuments is true, each branch keeps only rows whose
        /// OwnerCode equals ownerCode or whose Requester equals requester.
        /// </summary>
        internal static string GetAllToCount(int ownerCode, string requester, Setting setting)
        {
            // With SELECT * in each branch, the three tables need the same column count and order
            // for the UNION ALL to run. The OR in each branch's WHERE needs no parentheses because
            // nothing else in that WHERE is combined with it. The status and allowed-type filters
            // apply outside the union.
            var sql = $@"
                SELECT 
                [TBL].[DocStatus], 
                [TBL].[ObjType] 
                FROM(
                    SELECT * FROM [OPCH] {(setting.UserViewOnlyOwnDocuments == true ? $"WHERE [OPCH].[OwnerCode] = {ownerCode} OR [OPCH].[Requester] = '{EscapeQuotes(requester)}'" : "")} 
                UNION ALL
                    SELECT * FROM [OPOR] {(setting.UserViewOnlyOwnDocuments == true ? $"WHERE [OPOR].[OwnerCode] = {ownerCode} OR [OPOR].[Requester] = '{EscapeQuotes(requester)}'" : "")}
                UNION ALL
                    SELECT * FROM [OPRQ] {(setting.UserViewOnlyOwnDocuments == true ? $"WHERE [OPRQ].[OwnerCode] = {ownerCode} OR [OPRQ].[Requester] = '{EscapeQuotes(requester)}'" : "")}
                ) AS [TBL]
                WHERE  
                    EXISTS (SELECT * FROM [IV_C1_AllowedMarketingDocuments]  
                        WHERE [IV_C1_AllowedMarketingDocuments].[ObjType] = [TBL].[ObjType]
                            AND [IV_C1_AllowedMarketingDocuments].[Active] = 1
                    )
                AND [TBL].[DocStatus] = 'O'
            ";

            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Lists drafts, or counts them when count is true, that have a WDD1 line for userID in
        /// status 'W', a workflow header in status 'W', CANCELED 'N' and a WddStatus other than
        /// 'C'. Rows are numbered by DocEntry descending. The outer EXISTS keeps only object types
        /// listed in IV_C1_AllowedMarketingDocuments, without the Active test that GetAllToCount
        /// applies.
        /// </summary>
        public static string GetAllPendingToApproval(int userID, bool count = false)
        {
            // complete selects the derived row through [TBL].*, and query replaces it with a
            // single count. Either way, the allowed-type EXISTS filter applies first.
            string complete = " [TBL].* ";
            string query = " COUNT(*) ";


            // The userID test sits in the INNER JOIN to OWST. Together with WDD1.Status = 'W' in
            // the WHERE, it turns the earlier LEFT JOINs to OWDD and WDD1 into a required match: a
            // draft with no such line for the user gives no row, and one with several gives one
            // row per line. The EXISTS separately requires a header in status 'W' with a line for
            // that user.
            return $@"
                SELECT {(count ? query : complete)} 
	                FROM (SELECT
                            DISTINCT
                                 ROW_NUMBER() 
				                 OVER (ORDER BY  
				                 [ODRF].[DocEntry] DESC) AS ROWNUM,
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
                                        ,[ODRF].[GroupNum] as [GroupNum]
                                        ,[OCTG].[PymntGroup]
                                        ,[OWDD].[IsDraft]						

                                        FROM [ODRF]
						                LEFT JOIN [OWDD] 
						                ON [OWDD].[WddCode] = [OWDD].[WddCode]
						                AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
						                LEFT JOIN [OCTG]
                                        ON [OCTG].[GroupNum] = [ODRF].[GroupNum]
                                        LEFT JOIN [WDD1] 
						                ON [WDD1].[WddCode] = [OWDD].[WddCode]
						                INNER JOIN [OWST]
						                ON [OWST].[WstCode] = [WDD1].[StepCode] AND [WDD1].[UserID] = {userID}

                                        LEFT JOIN [OPRJ]
						                ON [ODRF].[Project] = [OPRJ].[PrjCode] 
					                LEFT JOIN [OUSR]
						                ON [OUSR].[USERID] = [ODRF].[UserSign]
					                LEFT JOIN [OBPL]
						                ON [OBPL].[BPLId] = [ODRF].[BPLId]

                                        WHERE 
						                EXISTS(SELECT 1 FROM [OWDD]
                                          INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                           AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                      WHERE 
                                        [OWDD].[Status] = 'W' 
                                           AND [WDD1].[UserID] = {userID}) AND [ODRF].[CANCELED] ='N' AND [ODRF].[WddStatus] != 'C' AND [WDD1].[Status] = 'W'

                                ) AS [TBL]
                                WHERE EXISTS(
                                    SELECT * FROM [IV_C1_AllowedMarketingDocuments] AS [AMD]
                                        WHERE [AMD].[ObjType] = [TBL].[ObjType])

                    ".ToSQLAnsi();
        }

        /// <summary>
        /// Works like GetAllPendingToApproval, but the approver test accepts userID and every user
        /// it currently substitutes for. That set is the AuthrID of each active OAAR row with
        /// SubsttID = userID whose FromDate to ToDate range contains dateActualDb, plus userID
        /// itself. Example: userID 5 with one active OAAR row (AuthrID 9, SubsttID 5) covering the
        /// date gives IN (9, 5), so lines waiting on user 9 or user 5 are listed.
        /// </summary>
        public static string GetAllPendingToApprovalSubstitute(int userID, string dateActualDb, bool count = false)
        {
            // authr is a one-row SELECT that returns userID as AuthrID. UNION ALL adds it to the
            // OAAR set, so the user's own lines count even when there is no substitution.
            var authr = string.Empty;
            // When Runtime.IsHana is set, the constant row is selected FROM DUMMY because that
            // database needs a FROM clause; otherwise a bare SELECT is used.
            if (Runtime.IsHana)
            {
                authr = $@"select {userID} [AuthrID] FROM DUMMY";
            }
            else
            {
                authr = $@"select {userID} [AuthrID]";
            }

            // complete returns every column of the derived row, and query replaces them with one
            // count.
            string complete = " [TBL].* ";
            string query = " COUNT(*) ";


            // dateActualDb is escaped and placed as a quoted literal, compared with FromDate and
            // ToDate in both the join and the EXISTS. It must be text the database can compare
            // with those columns, and both bounds are inclusive.
            return  $@"
                SELECT {(count ? query : complete)} 
	                FROM (SELECT
                            DISTINCT
                                 ROW_NUMBER() 
				                 OVER (ORDER BY  
				                 [ODRF].[DocEntry] DESC) AS ROWNUM,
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
                                        ,[ODRF].[GroupNum] as [GroupNum]
                                        ,[OCTG].[PymntGroup]
                                        ,[OWDD].[IsDraft]						

                                        FROM [ODRF]
						                LEFT JOIN [OWDD] 
						                ON [OWDD].[WddCode] = [OWDD].[WddCode]
						                AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
						                LEFT JOIN [OCTG]
                                        ON [OCTG].[GroupNum] = [ODRF].[GroupNum]
                                        LEFT JOIN [WDD1] 
						                ON [WDD1].[WddCode] = [OWDD].[WddCode]
						                INNER JOIN [OWST]
						                ON [OWST].[WstCode] = [WDD1].[StepCode] AND [WDD1].[UserID]  in ((select [AuthrID] from [OAAR] Where '{EscapeQuotes(dateActualDb)}' >= [FromDate] and  '{EscapeQuotes(dateActualDb)}' <= [ToDate] and [Active] = 'Y' and [SubsttID] = {userID}
                                                                                                                   union all {authr}   ))
                                            LEFT JOIN [OPRJ]
						                ON [ODRF].[Project] = [OPRJ].[PrjCode] 
					                LEFT JOIN [OUSR]
						                ON [OUSR].[USERID] = [ODRF].[UserSign]
					                LEFT JOIN [OBPL]
						                ON [OBPL].[BPLId] = [ODRF].[BPLId]

                                        WHERE 
						                EXISTS(SELECT 1 FROM [OWDD]
                                          INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                           AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                      WHERE 
                                        [OWDD].[Status] = 'W' 
                                           AND [WDD1].[UserID] in ((select [AuthrID] from [OAAR] Where '{EscapeQuotes(dateActualDb)}' >= [FromDate] and  '{EscapeQuotes(dateActualDb)}' <= [ToDate] and [Active] = 'Y' and [SubsttID] = {userID}
                                                                    union all {authr} ))) AND [ODRF].[CANCELED] ='N' AND [ODRF].[WddStatus] != 'C' AND [WDD1].[Status] = 'W'
                                                                    

                                ) AS [TBL]
                                WHERE EXISTS(
                                    SELECT * FROM [IV_C1_AllowedMarketingDocuments] AS [AMD]
                                        WHERE [AMD].[ObjType] = [TBL].[ObjType])

                    ".ToSQLAnsi();
        }

        /// <summary>
        /// Lists non-cancelled ODRF drafts of one type that have a workflow header in status 'W'
        /// with at least one line. StatusDoc is the draft's own DocStatus, not the workflow status.
        /// The query is wrapped as SELECT * FROM (...) AS [T0] so that a WHERE or ORDER BY appended
        /// by the caller can use computed aliases such as Id, RequesterName and StatusId, which SQL
        /// does not allow in the SELECT that defines them.
        /// </summary>
        public static string GetDocumentPendings(int objType)
        {
            // draftKey is the stored value only when it equals 1 and the draft's DocEntry
            // otherwise: DocEntry 30 with draftKey -1 reports 30. The outer alias [T0] names the
            // wrapped result, so appended conditions are written as [T0].[alias].
            return $@"
               SELECT * FROM (
               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [T0].[UserSign] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],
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
                    [T0].[DocNum],
                    (CASE 
                                 WHEN [T0].[draftKey] = 1
                                 THEN [T0].[draftKey]
                                 ELSE [T0].[DocEntry]
                                 END) AS [draftKey] 

                                                       	  
                FROM(
                	SELECT [ODRF].*, [ODRF].[DocStatus] AS [StatusDoc], {(Runtime.IsHana ? "true" : "1")} as [IsDraft],[DocDate] as [DateAdd] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                    WHERE  [OWDD].[Status] = 'W') AND [ODRF].[CANCELED] ='N'

            ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
                    LEFT JOIN [OUSR]
                        ON [OUSR].[USERID] = [T0].[UserSign]
            ) AS [T0]      

            ".ToString();
        }

        /// <summary>
        /// Has the same shape as GetDocumentPendings, but selects drafts with a workflow header in
        /// status 'N', and StatusDoc is the literal 'N' instead of the draft's DocStatus, so every
        /// row reports 'N'.
        /// </summary>
        public static string GetDocumentRejecteds(int objType)
        {
            // EXISTS only tests whether a match is present, so a draft with several headers, one
            // of them in 'N', still appears once.
            return $@"
            
            SELECT * FROM (
               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [T0].[UserSign] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],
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
                    [T0].[DocNum],
                    (CASE 
                                 WHEN [T0].[draftKey] = 1
                                 THEN [T0].[draftKey]
                                 ELSE [T0].[DocEntry]
                                 END) AS [draftKey] 

                                                       	  
                FROM(



                SELECT [ODRF].*, 'N' AS [StatusDoc],  {(Runtime.IsHana ? "true" : "1")} as [IsDraft],[DocDate] as [DateAdd] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]
                                    WHERE  [OWDD].[Status] = 'N') AND [ODRF].[CANCELED] ='N'
        
                    ) AS [T0]
            	            LEFT JOIN [OBPL] 
               		            ON [OBPL].[BPLId] = [T0].[BPLId]
                         LEFT JOIN [OPRJ]
                	            ON [OPRJ].[PrjCode] = [T0].[Project] 
                         LEFT JOIN [OHEM]
                             ON [T0].[OwnerCode] = [OHEM].[empID]
                         LEFT JOIN [OUSR]
                             ON [OUSR].[USERID] = [T0].[UserSign]
                    ) AS [T0]
                   

            ".ToString();
        }

        /// <summary>
        /// Combines two sets. The first is the ODRF rows of the type with CANCELED 'Y' that have
        /// any workflow header with a line, tagged StatusDoc 'C'. The second is the rows of the
        /// GetTableByDraftKey table whose DocStatus is 'C', whatever their CANCELED value. With
        /// isDraft true the second branch also reads ODRF, so a cancelled draft whose DocStatus is
        /// 'C' can appear in both branches.
        /// </summary>
        public static string GetDocumentCanceleds(int objType, bool isDraft)
        {
            // The first branch has no OWDD status test, so a cancelled draft counts whatever stage
            // its workflow reached. The outer SELECT * wrapper lets callers filter on the computed
            // aliases.
            return $@"
               SELECT * FROM (
               SELECT 
                    ROW_NUMBER() OVER (ORDER BY  [T0].[DocEntry] ASC) AS ROWNUM,
                    [T0].[CardCode],
                    [T0].[CardName],
                    [T0].[DocEntry] as [Id],
                    [T0].[U_WorkPlanId],
                    [T0].[ObjType],
                    [T0].[ObjType] as [DocObjectCode],
                    [T0].[OwnerCode],
                    [T0].[DocTotal],
                    [T0].[U_WorkPlanId] as [WorkPlanId],
                    [T0].[BPLId] as [CompanyId],
                    [T0].[Project] as [PrjCode],
                    [OPRJ].[PrjName],
                    [T0].[UserSign] as [RequesterId], 
                        (CASE 
                            WHEN [T0].[ObjType] = '22' 
                            THEN [OUSR].[USER_CODE] 
                            ELSE [T0].[Requester] 
                            END) AS [RequesterName],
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
                    [T0].[DocNum],
                    (CASE 
                                 WHEN [T0].[draftKey] = 1
                                 THEN [T0].[draftKey]
                                 ELSE [T0].[DocEntry]
                                 END) AS [draftKey] 
                                                       	  
                FROM(



                SELECT [ODRF].*, 'C' AS [StatusDoc],  {(Runtime.IsHana ? "true" : "1")} as [IsDraft],[DocDate] as [DateAdd] FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = {objType}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]) AND [ODRF].[CANCELED] ='Y'

                UNION ALL


                SELECT [{GetTableByDraftKey(objType, isDraft)}].*, [{GetTableByDraftKey(objType, isDraft)}].[DocStatus] AS [StatusDoc],  {(Runtime.IsHana ? "false" : "0")} as [IsDraft], [DocDate] as [DateAdd] FROM [{GetTableByDraftKey(objType, isDraft)}]
                    WHERE [{GetTableByDraftKey(objType, isDraft)}].[ObjType] = {objType} 
                        AND [{GetTableByDraftKey(objType, isDraft)}].[DocStatus]= 'C'

                
                ) AS [T0]
                	LEFT JOIN [OBPL] 
                		ON [OBPL].[BPLId] = [T0].[BPLId]
                    LEFT JOIN [OPRJ]
                    	ON [OPRJ].[PrjCode] = [T0].[Project] 
                    LEFT JOIN [OHEM]
                        ON [T0].[OwnerCode] = [OHEM].[empID]
                    LEFT JOIN [OUSR]
                        ON [OUSR].[USERID] = [T0].[UserSign]
                 ) AS [T0]
                   

            ".ToString();
        }

        /// <summary>
        /// Lists the non-cancelled rows of the chosen table with DocStatus 'O', tagged IsDraft
        /// false (or 0 when Runtime.IsHana is not set). Unlike the other list builders, its column
        /// list has no DocObjectCode, so its rows carry no such column.
        /// </summary>
        public static string GetDocumentsOpen(int objType, bool isDraft)
        {
            // draftKey is the stored value only when it is 1 and DocEntry otherwise, as in
            // GetDocumentPendings. The outer SELECT * wrapper lets appended conditions use the
            // aliases.
            return $@"SELECT * FROM (
                    SELECT 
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
                             (CASE 
                                 WHEN [T0].[ObjType] = '22' 
                                 THEN [OUSR].[USER_CODE] 
                                 ELSE [T0].[Requester] 
                                 END) AS [RequesterName], 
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
                         [T0].[DocNum],
                             (CASE 
                                 WHEN [T0].[draftKey] = 1
                                 THEN [T0].[draftKey]
                                 ELSE [T0].[DocEntry]
                                 END) AS [draftKey]             

                     FROM(



                     SELECT [{GetTableByDraftKey(objType, isDraft)}].*, [{GetTableByDraftKey(objType, isDraft)}].[DocStatus] AS [StatusDoc],  {(Runtime.IsHana ? "false" : "0")} as [IsDraft],[DocDate] as [DateAdd] FROM [{GetTableByDraftKey(objType, isDraft)}]                  
                         WHERE [{GetTableByDraftKey(objType, isDraft)}].[ObjType] = {objType} 
                             AND [{GetTableByDraftKey(objType, isDraft)}].[CANCELED] = 'N'
                             AND [{GetTableByDraftKey(objType, isDraft)}].[DocStatus] = 'O'


                     ) AS [T0]
            	            LEFT JOIN [OBPL] 
               		            ON [OBPL].[BPLId] = [T0].[BPLId]
                         LEFT JOIN [OPRJ]
                	            ON [OPRJ].[PrjCode] = [T0].[Project] 
                         LEFT JOIN [OHEM]
                             ON [T0].[OwnerCode] = [OHEM].[empID]
                         LEFT JOIN [OUSR]
                             ON [OUSR].[USERID] = [T0].[UserSign]
                    ) AS [T0]
               


            ".ToString();
        }

        /// <summary>
        /// Returns an extra WHERE for object type 22 only. objType 22 with ownerCode 7 gives "
        /// WHERE [T0].[OwnerCode] = 7"; any other type gives the converted empty string. It can
        /// therefore be appended to a query that has no WHERE of its own without checking the type
        /// first. The leading space keeps it from joining onto the previous token.
        /// </summary>
        public static string GetClause(int objType, int ownerCode, string userCode)
        {
            if (objType != 22)
                return "".ToSQLAnsi();

            return $" WHERE [T0].[OwnerCode] = {ownerCode}";
        }



        /// <summary>
        /// Builds the approval history for one document: every WDD1 line of its workflow headers,
        /// with step, template, approver and requester names. documentPurchase supplies ObjType
        /// (read with To&lt;int&gt;()), IsDraft, Id and draftKey. IsDraft picks the table through
        /// GetTableByDraftKey and also picks which OWDD column is joined and filtered: DraftEntry
        /// for drafts, DocEntry otherwise. Example: ObjType 22, IsDraft true, Id 40 joins ODRF on
        /// OWDD.DraftEntry and filters OWDD.DraftEntry = 40.
        /// </summary>
        public static string GetQueryStringFlowDetailHistorical(DocumentPurchase documentPurchase)
        {
            // The \r\n and \t escapes in this one-line literal are only formatting. The INNER
            // JOINs mean a line appears only when the document row, step, template and OUSR user
            // all match. OHEM is left-joined on the document's OwnerCode, so middleName, lastName,
            // and the Requester name for types '22' and '204', are null when the owner has no OHEM
            // row. The user-name subqueries need at most one OHEM row per firstName.
            var sql = $" SELECT \r\n                    [WDD1].[Status] AS [StatusDesc],\r\n                    [OWDD].[IsDraft],\r\n                    [OWST].[Name] AS [StepName],  \r\n                    [WDD1].[StepCode] AS [Step],\r\n                    [WDD1].[Status], \r\n                    [WDD1].[Remarks], \r\n                    [WDD1].[UpdateDate], \r\n                    [WDD1].[UpdateTime],\r\n\t                [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[DocNum] as [Id],\r\n\t                [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[U_ProcessId] as [ProcessId],\r\n\t                [OWTM].[Name] AS [ModelName],\r\n\t                [OWTM].[Name] AS [StepName],\r\n                    CASE WHEN [OWTM].[Active] = 'Y' THEN 1 ELSE 0 END AS [WtmActive],\r\n                    CASE WHEN [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[ObjType] = '22' THEN [OHEM].[firstName]\r\n                    WHEN [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[ObjType] = '204' THEN [OHEM].[firstName]\r\n                    ELSE [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[Requester] END AS [Requester],\r\n                    [OHEM].[middleName],\r\n                    [OHEM].[lastName],\r\n                    [OWST].[MaxReqr] AS [MaxAcceptReq],\r\n\t                [OWST].[MaxRejReqr] as [MaxRejectReq],\r\n                    [OWDD].[Status] AS [DocStatus],\r\n                    [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[DocDate] AS [DocDate],\r\n\t                [OWDD].[CreateDate],\r\n\t                [OWDD].[WtmCode],\r\n                    [OWDD].[WddCode],\r\n\t\t\t\t\t[OWDD].[DraftEntry],\r\n                    [OUSR].[USERID] AS [UserId],\r\n\t\t\t\t\t[OUSR].[USER_CODE] AS [UserName],\r\n                    (SELECT [OHEM].[lastName] FROM [OHEM] WHERE [OHEM].[firstName] = [OUSR].[USER_CODE]) AS [UserLastName],\r\n                    (SELECT [OHEM].[middleName] FROM [OHEM] WHERE [OHEM].[firstName] = [OUSR].[USER_CODE]) AS [UserMiddleName]\r\n                        FROM [OWDD]  \r\n \r\n                         INNER JOIN [WDD1] ON [WDD1].[WddCode]=[OWDD].[WddCode]\r\n                         INNER JOIN [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}] ON [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[DocEntry]=[OWDD].[{(documentPurchase.IsDraft ? "DraftEntry" : "DocEntry")}]\r\n                         INNER JOIN [OWST] ON [OWST].[WstCode]=[WDD1].[StepCode]\r\n                         INNER JOIN [OWTM] ON [OWTM].[WtmCode]=[OWDD].[WtmCode]\r\n                         INNER JOIN [OUSR] ON [OUSR].[USERID] =[WDD1].[UserID] \r\n                         LEFT JOIN[OHEM] ON[OHEM].[empID] = [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[OwnerCode] ";
            // ObjType is compared as a quoted literal, while Id is interpolated as a bare number.
            // The WHERE is appended as its own piece so the type-specific condition below can
            // follow it.
            sql += $" WHERE [OWDD].[ObjType]='{documentPurchase.ObjType.To<int>()}' AND [OWDD].[{(documentPurchase.IsDraft ? "DraftEntry" : "DocEntry")}] = {documentPurchase.Id}";

            // For type 1470000113 only, the match is also limited to headers whose DraftEntry
            // equals draftKey. With IsDraft false, both OWDD.DocEntry = Id and OWDD.DraftEntry =
            // draftKey must hold. With IsDraft true, both tests are on DraftEntry, so rows come
            // back only when Id equals draftKey.
            if(documentPurchase.ObjType.To<int>() == 1470000113)
                sql += $" AND [OWDD].[DraftEntry] = {documentPurchase.draftKey}";

            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Uses the same joins and filters as GetQueryStringFlowDetailHistorical but returns only
        /// WtmActive: 1 when the OWTM template's Active is 'Y', 0 otherwise. The joins still run
        /// through WDD1 and OUSR, so there is one row per approval line, each carrying its header's
        /// flag. A document with no lines returns no rows.
        /// </summary>
        public static string GetQueryStringModelApprovalDocument(DocumentPurchase documentPurchase)
        {
            // These joins match the history query, so a flag comes back for exactly the lines that
            // appear there. The OHEM LEFT JOIN selects no columns.
            var sql = $" SELECT \r\n                    CASE WHEN [OWTM].[Active] = 'Y' THEN 1 ELSE 0 END AS [WtmActive]\r\n                        FROM [OWDD]  \r\n \r\n                         INNER JOIN [WDD1] ON [WDD1].[WddCode]=[OWDD].[WddCode]\r\n                         INNER JOIN [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}] ON [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[DocEntry]=[OWDD].[{(documentPurchase.IsDraft ? "DraftEntry" : "DocEntry")}]\r\n                         INNER JOIN [OWST] ON [OWST].[WstCode]=[WDD1].[StepCode]\r\n                         INNER JOIN [OWTM] ON [OWTM].[WtmCode]=[OWDD].[WtmCode]\r\n                         INNER JOIN [OUSR] ON [OUSR].[USERID] =[WDD1].[UserID] \r\n                         LEFT JOIN[OHEM] ON[OHEM].[empID] = [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[OwnerCode] ";
            sql += $" WHERE [OWDD].[ObjType]='{documentPurchase.ObjType.To<int>()}' AND [OWDD].[{(documentPurchase.IsDraft ? "DraftEntry" : "DocEntry")}] = {documentPurchase.Id}";

            // As in the history query, type 1470000113 is also filtered on DraftEntry = draftKey.
            if (documentPurchase.ObjType.To<int>() == 1470000113)
                sql += $" AND [OWDD].[DraftEntry] = {documentPurchase.draftKey}";

            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Builds the same history row shape from IV_C1_DocConfirmation and
        /// IV_C1_DocConfirmationAuthorizer instead of OWDD and WDD1. Workflow rows are chosen by
        /// ObjType and DraftEntry = draftKey, whatever IsDraft is. The document table is joined by
        /// DocEntry = Id, a constant condition rather than a link to the workflow row. Example: Id
        /// 40 with draftKey 12 reads the confirmation rows with DraftEntry 12 and attaches the
        /// document whose DocEntry is 40.
        /// </summary>
        public static string GetQueryStringFlowDetailHistoricalAlternative(DocumentPurchase documentPurchase)
        {
            // The two interpolated strings are concatenated with no space between [WddCode] and
            // INNER JOIN; the closing bracket ends the identifier, so the keywords still parse.
            // The joins to OWST, OWTM and OUSR are INNER, so authorizer rows whose step, template
            // or user is missing are dropped.
            return (@$" SELECT 
                    [IV_C1_DocConfirmationAuthorizer].[Status] AS [StatusDesc],
                    [IV_C1_DocConfirmation].[IsDraft],
                    [OWST].[Name] AS [StepName],  
                    [IV_C1_DocConfirmationAuthorizer].[StepCode] AS [Step],
                    [IV_C1_DocConfirmationAuthorizer].[Status], 
                    [IV_C1_DocConfirmationAuthorizer].[Remarks], 
                    [IV_C1_DocConfirmationAuthorizer].[UpdateDate], 
                    [IV_C1_DocConfirmationAuthorizer].[UpdateTime],
	                [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[DocNum] as [Id],
	                [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[U_ProcessId] as [ProcessId],
	                [OWTM].[Name] AS [ModelName],
	                [OWTM].[Name] AS [StepName],
                    CASE WHEN [OWTM].[Active] = 'Y' THEN 1 ELSE 0 END AS [WtmActive],
                    CASE WHEN [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[ObjType] = '22' THEN [OHEM].[firstName]
                    WHEN [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[ObjType] = '204' THEN [OHEM].[firstName]
                    ELSE [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[Requester] END AS [Requester],
                    [OHEM].[middleName],
                    [OHEM].[lastName],
                    [OWST].[MaxReqr] AS [MaxAcceptReq],
	                [OWST].[MaxRejReqr] as [MaxRejectReq],
                    [IV_C1_DocConfirmation].[Status] AS [DocStatus],
                    [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[DocDate] AS [DocDate],
	                [IV_C1_DocConfirmation].[CreateDate],
	                [IV_C1_DocConfirmation].[WtmCode],
                    [IV_C1_DocConfirmation].[WddCode],
					[IV_C1_DocConfirmation].[DraftEntry],
                    [OUSR].[USERID] AS [UserId],
					[OUSR].[USER_CODE] AS [UserName],
                    (SELECT [OHEM].[lastName] FROM [OHEM] WHERE [OHEM].[firstName] = [OUSR].[USER_CODE]) AS [UserLastName],
                    (SELECT [OHEM].[middleName] FROM [OHEM] WHERE [OHEM].[firstName] = [OUSR].[USER_CODE]) AS [UserMiddleName]
                        FROM [IV_C1_DocConfirmation]  
 
                         INNER JOIN [IV_C1_DocConfirmationAuthorizer] ON [IV_C1_DocConfirmationAuthorizer].[WddCode]=[IV_C1_DocConfirmation].[WddCode]" +
             $@"INNER JOIN[{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}] ON[{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[DocEntry] = {documentPurchase.Id}
                         INNER JOIN[OWST] ON[OWST].[WstCode] = [IV_C1_DocConfirmationAuthorizer].[StepCode]
                         INNER JOIN[OWTM] ON[OWTM].[WtmCode] = [IV_C1_DocConfirmation].[WtmCode]
                         INNER JOIN[OUSR] ON[OUSR].[USERID] = [IV_C1_DocConfirmationAuthorizer].[UserID]
                         LEFT JOIN[OHEM] ON[OHEM].[empID] = [{GetTableByDraftKey(documentPurchase.ObjType.To<int>(), documentPurchase.IsDraft)}].[OwnerCode] 
                         WHERE [IV_C1_DocConfirmation].[ObjType]='{documentPurchase.ObjType.To<int>()}' 
                         AND [IV_C1_DocConfirmation].[DraftEntry] = {documentPurchase.draftKey}").ToSQLAnsi();

        }

        /// <summary>
        /// Reads the ATC1 attachment row whose AbsEntry is id and whose FileName equals fileName
        /// exactly, renaming the columns for the attachment model. Both conditions must hold, so a
        /// matching id with a different file name returns nothing.
        /// </summary>
        public static string GetQueryStringByIdAttachments2(int id, string fileName)
        {
            return $@"

            SELECT 
                   T1.[AbsEntry] AS [Id], 
                   T1.[trgtPath] AS [DirectoryName], 
                   T1.[FileName], 
                   T1.[Date] AS [FileDate], 
                   T1.[FileExt] AS [FileType], 
                   T1.[FreeText]  
                        FROM  [ATC1] T1 
                    
                WHERE
                (T1.[AbsEntry] = {id} and 
                 T1.[FileName] = '{EscapeQuotes(fileName)}') 
                   

        ".ToSQLAnsi();
        }

        /// <summary>
        /// Returns one WtmActive flag per OWDD row whose DraftEntry equals docEntry: 1 when the
        /// linked OWTM template's Active is 'Y', else 0. The INNER JOIN drops headers with no
        /// matching template row.
        /// </summary>
        public static string GetQueryStringFlowActive( int docEntry, int objType, int draftKey)
        {
            return $@"

                SELECT 
	                CASE WHEN [OWTM].[Active] = 'Y' THEN 1 ELSE 0 END AS [WtmActive]
                        FROM [OWDD]  
                         INNER JOIN [OWTM] ON [OWTM].[WtmCode]=[OWDD].[WtmCode]
                 WHERE [OWDD].[DraftEntry]={docEntry} ".ToSQLAnsi();
        }

        /// <summary>
        /// Returns the ODRF rows of type 1470000113 that carry the given U_ProcessId and have at
        /// least one workflow header with a line. An empty result means no such draft exists; a
        /// process whose drafts have no workflow lines also yields no rows.
        /// </summary>
        public static string SqlCheckIfDocumentExistInProcess(int processId)
        {
            return $@"

			SELECT [ODRF].* FROM [ODRF] 
                    WHERE [ODRF].[ObjType] = 1470000113 AND [ODRF].[U_ProcessId] = {processId}
                             AND EXISTS(SELECT 1 FROM [OWDD]
                                 INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                                      AND [OWDD].[DraftEntry] = [ODRF].[DocEntry]) ".ToSQLAnsi();
        }

        /// <summary>
        /// Lists the ATC1 attachments of one document. The table from GetTableByDraftKey is joined
        /// through its AtcEntry to ATC1.AbsEntry, so a document with no matching AtcEntry returns
        /// nothing. The document row must also have ReqType 12 and DocSubType '--'. The table name
        /// is interpolated without brackets, which the names GetTableByDraftKey returns do not
        /// need.
        /// </summary>
        public static string GetQueryStringAttachments2(int docEntry, int objType, bool isDraft)
        {
            return $@"

            SELECT 
                   T1.[AbsEntry] AS [Id], 
                   T1.[trgtPath] AS [DirectoryName], 
                   T1.[FileName], 
                   T1.[Date] AS [FileDate], 
                   T1.[FileExt] AS [FileType], 
                   T1.[FreeText]  
                        FROM  {GetTableByDraftKey(objType, isDraft)} T0
                            INNER JOIN [ATC1] T1 ON T0.[AtcEntry] = T1.[AbsEntry]
                    
                WHERE
                (T0.[DocEntry] = {docEntry} ) AND  (T0.[ReqType] = 12 ) AND  T0.[DocSubType] = '--'
                   

        ".ToSQLAnsi();
        }
    }
}
