/*
 * Posts and cancels journal entries through the SAP Business One DI API Company object, and reads
 * open journal lines for distribution events with direct SQL. CreateAccountingEntry fills a
 * JournalEntries object line by line from an IAccountingEntry. It picks local or foreign-currency
 * amounts by comparing each line's currency with the system currency from AdministrationSbo, then
 * returns the new entry's key. CancelAccountingEntry loads an entry by key and cancels it,
 * optionally opening a transaction that it never ends itself.
 * GetAccountingEntryForDistributionEvent builds filtered SQL text and maps the rows into
 * AccountingEntryMap objects.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.AdministrationServices;
using Obberel.DI;
using SAPbobsCOM;

namespace ContractOne.DI.Accountings
{
    public class AccountingEntryService : IAccountingEntryService
    {
        /// <summary>
        /// Shared by all methods: it creates business objects, reports the last error, returns the
        /// new object key and controls transactions.
        /// </summary>
        private readonly Company _company;

        /// <summary>
        /// Serves both as the empty-input return value of CreateAccountingEntry and as the success
        /// code expected from Add.
        /// </summary>
        private const int Zero = 0;

        public AccountingEntryService(Company company)
        {
            _company = company;
        }

        public int CreateAccountingEntry(IAccountingEntry accountingEntry, int measurementId)
        {            
            // With no lines, nothing is sent to the database and 0 is returned, so callers must
            // treat 0 as "no entry created".
            if (accountingEntry.Lines.Any() == false)
                return Zero;

            // The system currency is loaded once per call. If no administration row exists this is
            // null, and the first SysCurrncy access below throws.
            var administration = GetAdministrationSbo();

            var journalEntries = GetCreateJournalEntries();            
            journalEntries.TaxDate = accountingEntry.TaxDate;
            journalEntries.DueDate = accountingEntry.DueDate;
            journalEntries.ReferenceDate = accountingEntry.RefDate;

            accountingEntry.Lines.ForEach(line =>
            {
                if (line.LineNum > 0)
                {
                    journalEntries.Lines.Add();
                    journalEntries.Lines.SetCurrentLine(line.LineNum);
                }

                // A BranchCode of 0 or less leaves BPLID unset for that line.
                if (line.BranchCode > 0)
                    journalEntries.Lines.BPLID = line.BranchCode;

                var debit = line.Nature == TypeNatureEnum.Debit ? line.Value : decimal.Zero;
                var credit = line.Nature == TypeNatureEnum.Credit ? line.Value : decimal.Zero;

                // Sets TaxPostAccount to tNO on every line.
                journalEntries.Lines.TaxPostAccount = BoTaxPostAccEnum.tNO;

                // A line whose currency differs from the system currency posts FCDebit, FCCredit
                // and FCCurrency; otherwise it posts Debit and Credit. The decimal amounts are
                // converted to double because the DI properties take double.
                if (administration.SysCurrncy != line.Currency)
                {
                    journalEntries.Lines.FCDebit = debit.To<double>();
                    journalEntries.Lines.FCCredit = credit.To<double>();
                    journalEntries.Lines.FCCurrency = line.Currency;
                }
                else
                {
                    journalEntries.Lines.Debit = debit.To<double>();
                    journalEntries.Lines.Credit = credit.To<double>();
                }

                journalEntries.Lines.AccountCode = line.Account;
                journalEntries.Lines.LineMemo = line.LineMemo;


                // ShortName is assigned only when given; otherwise this code leaves it unset.
                if (!string.IsNullOrEmpty(line.ShortName))
                journalEntries.Lines.ShortName = line.ShortName;
                
                // Dimension and project codes are copied as given, including null or empty values.
                journalEntries.Lines.CostingCode = line.CostingCode;
                journalEntries.Lines.CostingCode2 = line.CostingCode2;
                journalEntries.Lines.CostingCode3 = line.CostingCode3;
                journalEntries.Lines.CostingCode4 = line.CostingCode4;
                journalEntries.Lines.CostingCode5 = line.CostingCode5;
                journalEntries.Lines.ProjectCode = line.ProjectCode;                
            });

            // Add returns 0 on success. Any other value raises an exception carrying the company's
            // last error code and description.
            if (journalEntries.Add() != Zero)
            {
                throw new Exception(
                    $"Erro [{_company.GetLastErrorCode()} - {_company.GetLastErrorDescription()}] ao tentar gerar o lançamento contábil]");
            }

            // GetNewObjectCode returns the just-added entry's key as a string, converted to int
            // for the caller.
            _company.GetNewObjectCode(out var retVal);
            return retVal.To<int>();
        }

        private JournalEntries GetCreateJournalEntries()
        {
            // Throws when the business object cannot be created as JournalEntries, so callers
            // never receive null.
            if (_company.GetBusinessObject(BoObjectTypes.oJournalEntries) is not JournalEntries journalEntries)
                throw new Exception("Não foi possivel criar o objeto para o lancamento contábil");

            return journalEntries;
        }

        public void CancelAccountingEntry(int transId, bool startTransaction = true)
        {
            var journalEntries = GetCreateJournalEntries();
            journalEntries.GetByKey(transId);

            // A transaction is started only when none is open and startTransaction is true. This
            // method never commits or rolls back, so the caller must end it. A nonzero Cancel
            // result throws with the company's last error.
            if(!_company.InTransaction & startTransaction)
                _company.StartTransaction();

            if (journalEntries.Cancel() != 0)
            {
                throw new Exception(
                    $"Erro [{_company.GetLastErrorCode()} - {_company.GetLastErrorDescription()}] ao tentar cancelar o lançamento contábil Nº [{transId}] ]");
            }
        }

        public List<AccountingEntryMap> GetAccountingEntryForDistributionEvent(IAccountingEntryFilters filters)
        {
            
            // Builds the table qualifier from CompanyDB X. SQL Server gets "X." and so reads
            // "X..OJDT", the default schema; HANA gets "X.OJDT". A null CompanyDB becomes empty
            // only on HANA.
            var isHana = Connection.Instance.IsHana;
            var dbName = !isHana ? _company.CompanyDB + "." : _company.CompanyDB ?? "";

            // The inner query joins headers OJDT to lines JDT1 and left-joins accounts OACT and
            // partners OCRD on ShortName. It drops lines referenced by a distribution event whose
            // Status is not Canceled, so a line reappears once its event is canceled. The outer
            // query keeps only lines with Closed = 'N'.
            string commandText = $@"SELECT * FROM (
                                    SELECT 
	                                      T1.""BatchNum""  
	                                    , T1.""TransId""  
	                                    , T1.""BtfStatus""  
	                                    , T1.""TransType""  
	                                    , T1.""BaseRef""  
	                                    , T1.""RefDate""  
	                                    , T1.""Memo""  
	                                    , T1.""Ref1""  
	                                    , T1.""Ref2""  
	                                    , T1.""Number""  
	                                    , T1.""Project""	                                  
	                                    , T1.""TaxDate""  
	                                    , T1.""CreateDate""  
	                                    , T1.""DataSource""  
	                                    , T2.""Line_ID"" AS ""LineId"" 
	                                    , T2.""DueDate""  
	                                    , T2.""ShortName""  
		                                , T2.""Debit""  
	                                    , T2.""Credit""  
	                                    , T2.""BalDueCred""  
	                                    , T2.""BalDueDeb""  
	                                    , T2.""LineMemo""  
	                                    , T2.""Closed""
		                                , T3.""AcctName""  
		                                , T4.""CardName""  
	                                    , CASE ISNULL(T4.""CardName"",'#') WHEN '#' THEN  T3.""AcctName"" ELSE  T4.""CardName"" END AS ""LongName""
                                    FROM 
                                      {dbName}.OJDT T1 WITH (NOLOCK)  INNER JOIN {dbName}.JDT1 T2 WITH (NOLOCK)  ON T2.""TransId"" = T1.""TransId""
                                      LEFT JOIN {dbName}.OACT T3 WITH (NOLOCK)  ON T3.""AcctCode"" = T2.""ShortName""
                                      LEFT JOIN {dbName}.OCRD T4 WITH (NOLOCK)  ON T4.""CardCode"" = T2.""ShortName""
				                      WHERE NOT EXISTS (SELECT 
				                                      1 
							                                      FROM 
							                                       {dbName}.""IV_C1_DistributionEvent"" EV WITH (NOLOCK) 
				                                             WHERE EV.""TransId"" = T2.""TransId"" 
				                                             AND   EV.""LineId""   = T2.""Line_ID"" 
				                                             AND   EV.""Status"" != {DistributionEventStatusEnum.Canceled.To<int>()}) 
				                            ) RL
                                    WHERE RL.""Closed"" = 'N'  ";


            // Each filter appends an AND clause on the outer alias RL. Dates are written as
            // yyyy-MM-dd for HANA and yyyyMMdd for SQL Server.
            string filter = string.Empty;

            // Both bounds give an inclusive range, a single bound gives an open-ended comparison,
            // and no bound adds no clause.
            if (filters.RefDateStr.HasValue && filters.RefDateEnd.HasValue)
            {
                var dateStr = isHana ? filters.RefDateStr.To<DateTime>().ToString("yyyy-MM-dd") : filters.RefDateStr.To<DateTime>().ToString("yyyyMMdd");
                var dateEnd = isHana ? filters.RefDateEnd.To<DateTime>().ToString("yyyy-MM-dd") : filters.RefDateEnd.To<DateTime>().ToString("yyyyMMdd");
                filter += $" AND ( RL.\"RefDate\" >= '{dateStr}'  AND  RL.\"RefDate\" <= '{dateEnd}') ";
            }
            else if (filters.RefDateStr.HasValue)
            {
                var dateStr = isHana ? filters.RefDateStr.To<DateTime>().ToString("yyyy-MM-dd") : filters.RefDateStr.To<DateTime>().ToString("yyyyMMdd");
                filter += " AND  ( RL.\"RefDate\" >= '" + dateStr + "') ";
            }
            else if (filters.RefDateEnd.HasValue)
            {
                var dateEnd = isHana ? filters.RefDateEnd.To<DateTime>().ToString("yyyy-MM-dd") : filters.RefDateEnd.To<DateTime>().ToString("yyyyMMdd");
                filter += " AND  ( RL.\"RefDate\" <= '" + dateEnd + "') ";
            }

            // Account and CardCode both test ShortName, with single quotes doubled. If both are
            // set and differ, no row can match.
            if (!string.IsNullOrEmpty(filters.Account))
            {
                filter += " AND  ( RL.\"ShortName\" = '" + filters.Account.Replace("'", "''") + "') ";
            }

            if (!string.IsNullOrEmpty(filters.CardCode))
            {
                filter += " AND ( RL.\"ShortName\" = '" + filters.CardCode.Replace("'", "''") + "') ";
            }

            // DueDate follows the same bound rules as RefDate.
            if (filters.DueDateStr.HasValue && filters.DueDateEnd.HasValue)
            {
                var dateStr = isHana ? filters.DueDateStr.To<DateTime>().ToString("yyyy-MM-dd") : filters.DueDateStr.To<DateTime>().ToString("yyyyMMdd");
                var dateEnd = isHana ? filters.DueDateEnd.To<DateTime>().ToString("yyyy-MM-dd") : filters.DueDateEnd.To<DateTime>().ToString("yyyyMMdd");
                filter += $" AND  ( RL.\"DueDate\" >= '{dateStr}'  AND  RL.\"DueDate\" <= '{dateEnd}' )";
            }
            else if (filters.DueDateStr.HasValue)
            {
                var dateStr = isHana ? filters.DueDateStr.To<DateTime>().ToString("yyyy-MM-dd") : filters.DueDateStr.To<DateTime>().ToString("yyyyMMdd");
                filter += " AND  ( RL.\"DueDate\" >= '" + dateStr + "')  ";
            }
            else if (filters.DueDateEnd.HasValue)
            {
                var dateEnd = isHana ? filters.DueDateEnd.To<DateTime>().ToString("yyyy-MM-dd") : filters.DueDateEnd.To<DateTime>().ToString("yyyyMMdd");
                filter += " AND  ( RL.\"DueDate\" <= '" + dateEnd + "') ";
            }                   
          
            // Orders by TransId then LineId, the pair that identifies each mapped row.
            var order = " ORDER BY RL.\"TransId\", RL.\"LineId\" ";

            // The SELECT, the filters and the ordering each pass through ToHana and then run as
            // one statement via SqlServerQuery.
            var dataTable = Connection.Instance.SqlServerQuery(commandText.ToHana() + filter.ToHana() + order.ToHana());
            
            // An empty AccountingEntryMap from DBContractOne is the instance used to call
            // FillCollection, which maps the returned rows into the result list.
            var accountingEntryMap = DBContractOne.CreateObject<AccountingEntryMap>();
            
            var result = accountingEntryMap.FillCollection<AccountingEntryMap>(dataTable.Rows);

            return result;
        }

        /// <summary>
        /// Reads administration settings for the connected company database and returns the first
        /// row, or null when none is found.
        /// </summary>
        private AdministrationSbo GetAdministrationSbo()
        {
            var adm = new AdministrationSbo(Connection.Instance.ConnectionParameter.CompanyDb);
            var tableQuery = new TableQuery(adm, false);
            return adm.FillCollection(tableQuery).FirstOrDefault();
        }
    }
}
