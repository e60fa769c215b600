/*
 * Posts and cancels SAP Business One journal entries through the DI JournalEntries object taken
 * from the shared SboCompany, and lists open journal lines for distribution events. Creation, and
 * cancellation by default, follow one order: open a transaction from IConnectionControl, start the
 * SBO transaction, build or load the entry, call Add or Cancel, then Complete. Any exception leads
 * to RollBack, is logged through LogSystem and is rethrown. The query method builds SQL
 * Server-style text, appends filters by string concatenation, passes it through ToSQLAnsi and runs
 * it with LinqToDB.
 */
namespace ContractOne.Business.Accountings;

using System;
using System.Collections.Generic;
using System.Linq;
using Domain;
using Domain.Extensions;
using Domain.Sbo;
using LinqToDB.Data;
using SAPbobsCOM;



/// <summary>
/// Every method uses the same injected SboCompany, so GetSboLastError and GetKey are read right
/// after the DI call they report on; IDbConnectionString only decides the date format used in
/// queries.
/// </summary>
public class AccountingEntryService : IAccountingEntryService
{
    private readonly IConnectionControl _connectionControl;
    private readonly IDbConnectionString _dbConnectionString;
    private readonly SboCompany _sboCompany;
    public AccountingEntryService(IConnectionControl connectionControl, 
                           IDbConnectionString dbConnectionString, 
                           SboCompany sboCompany)
    {
        _connectionControl = connectionControl;
        _sboCompany = sboCompany;
        _dbConnectionString = dbConnectionString;
    }
    
    /// <summary>
    /// Cria um lançamento de contabil
    /// </summary>
    /// <exception cref="Exception"></exception>
    public int CreateAccountingEntry(IAccountingEntry accountingEntry)
    {
        // An entry with no lines returns 0 before any transaction opens; otherwise the result is
        // the new TransId, so 0 means nothing was posted.
        if (!accountingEntry.Lines.Any())
            return 0;

        int transId = 0;
        // The connection transaction opens first and the SBO transaction second; both end through
        // con, with Complete on success or RollBack in the catch.
        using var con = _connectionControl.StartTrans();
        try
        {
            _connectionControl.StartTransactionSbo(_sboCompany);

            var journalEntries = GetCreateJournalEntries(_sboCompany);
            journalEntries.TaxDate =   accountingEntry.TaxDate;
            journalEntries.DueDate =   accountingEntry.DueDate;
            journalEntries.ReferenceDate = accountingEntry.RefDate;
            // The DI Lines collection starts with one current line, so the line with LineNum 0
            // fills it and each later line calls Add and then SetCurrentLine(LineNum); lines
            // numbered 0, 1, 2 give three rows, while two lines both numbered 0 write into the
            // same row.
            accountingEntry.Lines.ForEach(line =>
            {

                if (line.LineNum > 0)
                {
                    journalEntries.Lines.Add();
                    journalEntries.Lines.SetCurrentLine(line.LineNum);
                }

                // A BranchCode of zero or less leaves BPLID at its default.
                if (line.BranchCode > 0)
                    journalEntries.Lines.BPLID = line.BranchCode;

                // Nature chooses the side: a Debit line of 150 gives Debit 150 and Credit 0, a
                // Credit line the reverse, and any other Nature leaves both at zero.
                var debit = line.Nature == TypeNatureEnum.Debit ? line.Value : decimal.Zero;
                var credit = line.Nature == TypeNatureEnum.Credit ? line.Value : decimal.Zero;

                journalEntries.Lines.TaxPostAccount = BoTaxPostAccEnum.botpNo;
                // The DI amount fields are doubles, so the decimal values are converted here.
                journalEntries.Lines.Debit = debit.To<double>();
                journalEntries.Lines.Credit = credit.To<double>();
                journalEntries.Lines.AccountCode = line.Account;
                journalEntries.Lines.LineMemo = line.LineMemo;
                // An empty ShortName is not written, which leaves the DI default for that line.
                if (!string.IsNullOrEmpty(line.ShortName))
                {
                    journalEntries.Lines.ShortName = line.ShortName;
                }

                journalEntries.Lines.CostingCode = line.CostingCode;
                journalEntries.Lines.CostingCode2 = line.CostingCode2;
                journalEntries.Lines.CostingCode3 = line.CostingCode3;
                journalEntries.Lines.CostingCode4 = line.CostingCode4;
                journalEntries.Lines.CostingCode5 = line.CostingCode5;
                journalEntries.Lines.ProjectCode = line.ProjectCode;

            });
            // Add returns non-zero on failure; the exception carries the DI error text and is
            // caught below, so RollBack runs.
            if (journalEntries.Add() != 0)
                throw new Exception($"Erro [{_sboCompany.GetSboLastError()}] ao tentar gerar o lançamento contábil]");

            // GetKey is read right after a successful Add, so it gives the key of the entry just
            // added, converted to int.
            transId = _sboCompany.GetKey().To<int>();
            
            con.Complete();
        }
        catch (Exception e)
        {
            con.RollBack();
            LogSystem.InstanceLog.LogError(e.ToString());
            throw;
        }

        return transId;
    }

    /// <summary>
    /// Cria / retorna objeto de lançamento contábil.
    /// </summary>
    /// <exception cref="Exception"></exception>
    private JournalEntries GetCreateJournalEntries(SboCompany sboCompany)
    {
        // The as-cast gives null when the business object is not JournalEntries, and that null
        // becomes an exception here instead of a later null reference.
        return sboCompany.GetBusinessObject(Domain.Enums.ObjectType.oJournalEntries) as JournalEntries
               ?? throw new Exception("Não foi possivel criar o objeto para o lancamento contábil");
    }

    /// <summary>
    /// Cancela um lançamento contábil
    /// </summary>
    /// <exception cref="Exception"></exception>
    public void CancelAccountingEntry(int transId, bool startTransaction = true)
    {
        // With startTransaction false, con is null and no transaction is opened, so the caller
        // must already hold one; the null-conditional calls then skip Complete and RollBack.
        using var con = startTransaction ? _connectionControl.StartTrans() : null;
        try
        {
            if (startTransaction)
                _connectionControl.StartTransactionSbo(_sboCompany);

            var journalEntries = GetCreateJournalEntries(_sboCompany);
            journalEntries.GetByKey(transId);
            // Cancel returns non-zero on failure; the message names the TransId, and the catch
            // logs it and rethrows.
            if (journalEntries.Cancel() != 0)
                throw new Exception($"Erro [{_sboCompany.GetSboLastError()}] ao tentar cancelar o lançamento contábil Nº [{transId}] ]");

            con?.Complete();
        }
        catch (Exception e)
        {
            con?.RollBack();
            LogSystem.InstanceLog.LogError(e.ToString());
            throw;
        }
    }

    /// <summary>
    /// Retorna informaçoes de todos os lancamentos a serem distribuidos no investidores
    /// </summary>
    public List<AccountingEntryMap> GetAccountingEntryForDistributionEvent(IAccountingEntryFilters filters)
    {
        // The transaction is opened here only to reach the DataConnection; nothing is written.
        using var con = _connectionControl.StartTrans();

        var context = con.DataConnection();
        // isHana only picks the date literal format below: yyyy-MM-dd for HANA, yyyyMMdd
        // otherwise.
        var isHana = _dbConnectionString.IsHana();
        // ShortName is looked up both as an account and as a business partner, so LongName is the
        // partner name when one matches and the account name otherwise. NOT EXISTS drops lines
        // already linked to a distribution event unless that event is Canceled, so cancelling an
        // event frees its line again; the outer WHERE keeps only lines with Closed = 'N'.
        var sqlBase = $@"SELECT * FROM (
                                    SELECT 
	                                      T1.[BatchNum]  
	                                    , T1.[TransId]  
	                                    , T1.[BtfStatus]  
	                                    , T1.[TransType]  
	                                    , T1.[BaseRef]  
	                                    , T1.[RefDate]  
	                                    , T1.[Memo]  
	                                    , T1.[Ref1]  
	                                    , T1.[Ref2]  
	                                    , T1.[Number]  
	                                    , T1.[Project]	                                  
	                                    , T1.[TaxDate]  
	                                    , T1.[CreateDate]  
	                                    , T1.[DataSource]  
	                                    , T2.[Line_ID] AS [LineId] 
	                                    , T2.[DueDate]  
	                                    , T2.[ShortName]  
										, T2.[Debit]  
	                                    , T2.[Credit]  
	                                    , T2.[BalDueCred]  
	                                    , T2.[BalDueDeb]  
	                                    , T2.[LineMemo]  
	                                    , T2.[Closed]
										, T3.[AcctName]  
										, T4.[CardName]  
	                                    , CASE ISNULL(T4.[CardName],'#') WHEN '#' THEN  T3.[AcctName] ELSE  T4.[CardName] END AS [LongName]
                                    FROM 
                                      OJDT T1 WITH (NOLOCK)  INNER JOIN JDT1 T2 WITH (NOLOCK)  ON T2.[TransId] = T1.[TransId]
                                      LEFT JOIN OACT T3 WITH (NOLOCK)  ON T3.[AcctCode] = T2.[ShortName]
                                      LEFT JOIN OCRD T4 WITH (NOLOCK)  ON T4.[CardCode] = T2.[ShortName]
									  WHERE NOT EXISTS (SELECT 
									                      1 
													    FROM 
													       [IV_C1_DistributionEvent] EV WITH (NOLOCK) 
											             WHERE EV.[TransId] = T2.[TransId] 
											             AND   EV.[LineId]   = T2.[Line_ID] 
											             AND   EV.[Status] != {(int)DistributionInvestors.DistributionEvents.DistributionEventStatusEnum.Canceled}) 
											            ) RL
                                    WHERE RL.[Closed] = 'N'  ";

        // Each supplied criterion appends one AND clause to the outer WHERE; with no criteria the
        // base query runs as it is.
        var filter = string.Empty;
        // Both bounds give an inclusive range, so equal start and end keep only that day; a single
        // bound gives an open-ended comparison.
        if (filters.RefDateStr.HasValue)
        {
            if (filters.RefDateEnd.HasValue)
            {
                var refDateStr = isHana ? filters.RefDateStr.To<DateTime>().ToString("yyyy-MM-dd"): filters.RefDateStr.To<DateTime>().ToString("yyyyMMdd");
                var refDateEnd = isHana ? filters.RefDateEnd.To<DateTime>().ToString("yyyy-MM-dd"): filters.RefDateEnd.To<DateTime>().ToString("yyyyMMdd");
                filter += $" AND ( RL.[RefDate] >= '{refDateStr}'  AND  RL.[RefDate] <= '{refDateEnd}') ";
            }
            else
            {
                var refDateStr = isHana ? filters.RefDateStr.To<DateTime>().ToString("yyyy-MM-dd"): filters.RefDateStr.To<DateTime>().ToString("yyyyMMdd");
                filter += " AND  ( RL.[RefDate] >= '" + refDateStr + "') ";
            }
        }
        else if (filters.RefDateEnd.HasValue)
        {
            var refDateEnd = isHana ? filters.RefDateEnd.To<DateTime>().ToString("yyyy-MM-dd"): filters.RefDateEnd.To<DateTime>().ToString("yyyyMMdd");
            filter += " AND  ( RL.[RefDate] <= '" + refDateEnd + "') ";
        }

        // Account and CardCode both test ShortName, so setting both to different codes returns no
        // rows; single quotes are doubled before the value is embedded.
        if (!string.IsNullOrEmpty(filters.Account))
        {
            filter += " AND  ( RL.[ShortName] = '" + filters.Account.Replace("'", "''") + "') ";
        }

        if (!string.IsNullOrEmpty(filters.CardCode))
        {
            filter += " AND ( RL.[ShortName] = '" + filters.CardCode.Replace("'", "''") + "') ";
        }

        if (filters.DueDateStr.HasValue)
        {
            if (filters.DueDateEnd.HasValue)
            {
                var dueDateStr = isHana ? filters.DueDateStr.To<DateTime>().ToString("yyyy-MM-dd") : filters.DueDateStr.To<DateTime>().ToString("yyyyMMdd");
                var dueDateEnd = isHana ? filters.DueDateEnd.To<DateTime>().ToString("yyyy-MM-dd") : filters.DueDateEnd.To<DateTime>().ToString("yyyyMMdd");
                filter += $" AND  ( RL.[DueDate] >= '{dueDateStr}'  AND  RL.[DueDate] <= '{dueDateEnd}' )";
            }
            else
            {
                var dueDateStr = isHana ? filters.DueDateStr.To<DateTime>().ToString("yyyy-MM-dd"): filters.DueDateStr.To<DateTime>().ToString("yyyyMMdd");
                filter += " AND  ( RL.[DueDate\" >= '" + dueDateStr + "')  ";
            }
        }
        else if (filters.DueDateEnd.HasValue)
        {
            var dueDateEnd = isHana ? filters.DueDateEnd.To<DateTime>().ToString("yyyy-MM-dd"): filters.DueDateEnd.To<DateTime>().ToString("yyyyMMdd");
            filter += " AND  ( RL.[DueDate\" <= '" + dueDateEnd + "') ";
        }

        var orderBy = " ORDER BY RL.[TransId\", RL.[LineId\" ";
        // The text is joined as base query, filters and ordering, and then goes through ToSQLAnsi
        // before it runs.
        var sql = $"{sqlBase}{filter}{orderBy}"
            .ToSQLAnsi();
        // Columns map to AccountingEntryMap by name, and ToList reads every row before the
        // connection is disposed.
        return context.Query<AccountingEntryMap>(sql).ToList();
    }

    /// <summary>
    /// Pairs an object type id with a DocEntry number.
    /// </summary>
    public struct ResultDocument
    {
        public string ObjTypeId { get; set; }
        public int DocEntry { get; set; }
    }
}
