/*
 * Reads service calls and activities tied to a contract or a measurement from tables such as OSCL
 * and OCLG, filtering on a user field whose name is built from QueryUserService.UserFieldsName.
 * Each method assembles the SQL text and passes it through SqlFormat.FormatQuery. The result is
 * run via Connection.Instance.SqlServerQuery and returned as a DataTable. CASE expressions turn
 * one-letter codes into Portuguese labels. The two activity queries share the same column list and
 * can add a filter on the Closed flag, whose value is escaped by QuoteClosed.
 */
using System.Data;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;

namespace ContractOne.DI.Sbo;

public class SboQuery
{
    public DataTable GetCallServicesSbo(int contractId)
    {
        // The INNER JOINs on OSCS and OUSR drop calls whose status or assignee has no matching
        // row. The LEFT JOINs keep calls and yield null names when a problem type, subtype or call
        // type is missing. Priority 'M' becomes Médio, 'H' becomes Alto, and any other value,
        // including null, becomes Baixo. contractId is an int, so interpolating it puts only
        // digits into the SQL.
        var query = SqlFormat.FormatQuery
        (@$"SELECT
                                T0.[callID], 
                                T1.[Name] AS [StatusName], 
                                T0.[createDate], 
                                T0.[customer] AS [customerCode],
                                T0.[custmrName], 
                                T0.[subject], 
                                T2.[Descriptio] AS [ProblemTyp], 
                                T3.[Name] AS [ProSubType], 
                                T4.[Name] AS [CallType], 
                                T0.[itemCode], 
                                T0.[itemName], 
                                T0.[manufSN], 
                                T0.[internalSN], 
                                T0.[assignee], 
                                T5.[U_NAME] AS [Assignee], 
                                CASE T0.[priority]
									WHEN 'M' THEN 'Médio'
									WHEN 'H' THEN 'Alto'
									ELSE 'Baixo'
                                 END AS [Priority]
                           FROM [OSCL] AS T0
                           INNER JOIN [OSCS] AS T1 ON T0.[status] = T1.[statusID]
                           LEFT JOIN [OSCP] AS T2 ON T0.[problemTyp] = T2.[prblmTypID]
                           LEFT JOIN [OPST] AS T3 ON T0.[ProSubType] = T3.[ProSubTyId]
                           LEFT JOIN [OSCT] AS T4 ON T0.[callType] = T4.[callTypeID]
                           INNER JOIN [OUSR] AS T5 ON T0.[assignee] = T5.[USERID]
                           WHERE [U_{QueryUserService.UserFieldsName.ContractId}] = {contractId}");

        return Connection.Instance.SqlServerQuery(query);
    }

    public DataTable GetActivitiesSbo(int contractId, string? onlyOpen)
    {
        // BeginTime is stored as a number such as 930. It is padded to '000930', cut to its last
        // four characters '0930', and split into '09' + ':' + '30', which gives '09:30'. All joins
        // are LEFT, so activities with missing lookups still appear with null names.
        var query = $@"SELECT 
                            T0.[CntctDate],
                            CASE T0.[Closed]
								WHEN 'Y' THEN 'Sim'
								ELSE 'Não'
                            END AS [Closed],
                            T0.[DocType],
                            T0.[DocNum],
                            [prevActvty],
                            [ClgCode],
                            T6.[U_NAME] AS [AttendUser],
                            T1.[name] AS [Status],
                            T0.[Recontact],
                            T0.[endDate],
                            CONCAT(CONCAT((SUBSTRING(RIGHT(CONCAT('000', CAST(T0.[BeginTime] AS nvarchar)), 4), 1, 2)), ':'), (SUBSTRING(RIGHT(CONCAT('000', CAST(T0.[BeginTime] AS nvarchar)), 4), 3, 2))) AS [BeginTime],
                            T2.[Name] AS [CntctSbjct],
                            CASE T0.[Action]
								WHEN 'C' THEN 'Telefonema'
								WHEN 'M' THEN 'Reunião'
								WHEN 'T' THEN 'Tarefa'
								WHEN 'E' THEN 'Nota'
								WHEN 'P' THEN 'Campanha'
								ELSE 'Outros'
                            END AS [Action],
                            T3.[Name] AS [CntctType],
                            T0.[CardCode] AS [businessPartnerCode],
                            T4.[CardName] AS [BusinessPartner],
                            T5.[CardCode] AS [ContactPersonCode],
                            T5.[Name] AS [ContactPerson],
                            T0.[Details],
                            T0.[Notes],
                            CASE T0.[RecurPat]
								WHEN 'N' THEN 'Nenhum'
								WHEN 'D' THEN 'Diário'
								WHEN 'W' THEN 'Semanal'
								WHEN 'M' THEN 'Mensal'
								WHEN 'A' THEN 'Anual'
								ELSE 'Nenhum'
                            END AS [RecurPat],
                            T0.[CloseDate]
                            FROM [OCLG] AS T0
                            LEFT JOIN [OCLA] T1 ON T0.[status] = T1.[statusID]
                            LEFT JOIN [OCLS] T2 ON T0.[CntctSbjct] = T2.[Code]
                            LEFT JOIN [OCLT] T3 ON T0.[CntctType] = T3.[Code]
                            LEFT JOIN [OCRD] T4 ON T0.[CardCode] = T4.[CardCode]
                            LEFT JOIN [OCPR] T5 ON T0.[CntctCode] = T5.[CntctCode]
                            LEFT JOIN [OUSR] T6 ON T0.[AttendUser] = T6.[USERID]
                            WHERE [U_{QueryUserService.UserFieldsName.ContractId}] = {contractId}";

        // A null or empty onlyOpen returns every activity of the contract. Otherwise its value is
        // compared with Closed; for example "Y" appends AND T0.[Closed] = 'Y'. The condition is
        // appended before FormatQuery, so it is formatted along with the rest.
        if (!string.IsNullOrEmpty(onlyOpen))
            query += " AND T0.[Closed] = " + QuoteClosed(onlyOpen);

        query = SqlFormat.FormatQuery(query);

        return Connection.Instance.SqlServerQuery(query);
    }

    public DataTable GetActivitiesMeasurementSbo(int measurement, string? onlyOpen)
    {
        // Same columns and joins as GetActivitiesSbo; only the WHERE clause changes, filtering on
        // the MeasureId user field with the measurement number.
        var query = $@"SELECT 
                            T0.[CntctDate],
                            CASE T0.[Closed]
								WHEN 'Y' THEN 'Sim'
								ELSE 'Não'
                            END AS [Closed],
                            T0.[DocType],
                            T0.[DocNum],
                            [prevActvty],
                            [ClgCode],
                            T6.[U_NAME] AS [AttendUser],
                            T1.[name] AS [Status],
                            T0.[Recontact],
                            T0.[endDate],
                            CONCAT(CONCAT((SUBSTRING(RIGHT(CONCAT('000', CAST(T0.[BeginTime] AS nvarchar)), 4), 1, 2)), ':'), (SUBSTRING(RIGHT(CONCAT('000', CAST(T0.[BeginTime] AS nvarchar)), 4), 3, 2))) AS [BeginTime],
                            T2.[Name] AS [CntctSbjct],
                            CASE T0.[Action]
								WHEN 'C' THEN 'Telefonema'
								WHEN 'M' THEN 'Reunião'
								WHEN 'T' THEN 'Tarefa'
								WHEN 'E' THEN 'Nota'
								WHEN 'P' THEN 'Campanha'
								ELSE 'Outros'
                            END AS [Action],
                            T3.[Name] AS [CntctType],
                            T0.[CardCode] AS [businessPartnerCode],
                            T4.[CardName] AS [BusinessPartner],
                            T5.[CardCode] AS [ContactPersonCode],
                            T5.[Name] AS [ContactPerson],
                            T0.[Details],
                            T0.[Notes],
                            CASE T0.[RecurPat]
								WHEN 'N' THEN 'Nenhum'
								WHEN 'D' THEN 'Diário'
								WHEN 'W' THEN 'Semanal'
								WHEN 'M' THEN 'Mensal'
								WHEN 'A' THEN 'Anual'
								ELSE 'Nenhum'
                            END AS [RecurPat],
                            T0.[CloseDate]
                            FROM [OCLG] AS T0
                            LEFT JOIN [OCLA] T1 ON T0.[status] = T1.[statusID]
                            LEFT JOIN [OCLS] T2 ON T0.[CntctSbjct] = T2.[Code]
                            LEFT JOIN [OCLT] T3 ON T0.[CntctType] = T3.[Code]
                            LEFT JOIN [OCRD] T4 ON T0.[CardCode] = T4.[CardCode]
                            LEFT JOIN [OCPR] T5 ON T0.[CntctCode] = T5.[CntctCode]
                            LEFT JOIN [OUSR] T6 ON T0.[AttendUser] = T6.[USERID]
                            WHERE [U_{QueryUserService.UserFieldsName.MeasureId}] = {measurement}";

        // Same optional Closed filter as GetActivitiesSbo, also added before formatting.
        if (!string.IsNullOrEmpty(onlyOpen))
            query += " AND T0.[Closed] = " + QuoteClosed(onlyOpen);

        query = SqlFormat.FormatQuery(query);

        return Connection.Instance.SqlServerQuery(query);
    }

    private static string QuoteClosed(string value)
    {
        // Trims whitespace, then strips every leading and trailing single quote, doubles any quote
        // left inside, and wraps the result in quotes. For example, " 'Y' " becomes 'Y' and O'B
        // becomes 'O''B'. An input made only of quotes ends up as ''.
        return "'" + value.Trim().Trim('\'').Replace("'", "''") + "'";
    }
}
