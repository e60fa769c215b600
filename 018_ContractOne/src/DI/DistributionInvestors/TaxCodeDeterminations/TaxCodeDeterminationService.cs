/*
 * Loads withholding tax rate brackets from the OWHT, WHT1 and WHT3 tables for given codes. For
 * each code it keeps only the rows of its latest effective date on or before a reference date.
 * Every GetBy overload funnels into GetTaxDeterminations, which builds the SQL text, runs it in a
 * transaction from the connection control and maps rows to TaxCodeDetermination. The overload that
 * takes a value then picks one bracket through FilterByValue.
 */
using ContractOne.Domain;
using ContractOne.Domain.DistributionInvestors.TaxCodeDeterminations;
using ContractOne.Domain.Extensions;
using LinqToDB;
using LinqToDB.Data;

namespace ContractOne.DI.DistributionInvestors.TaxCodeDeterminations
{
    public class TaxCodeDeterminationService : ITaxCodeDeterminationService
    {
        private readonly IConnectionControl _connectionControl;

        public TaxCodeDeterminationService(IConnectionControl connectionControl)
        {
            _connectionControl = connectionControl;
        }

        private string GetQueryBy(List<string> wtCodes, DateTime referenceDate)
        {
            // The date is embedded in the SQL as text, so its format follows the database: dashed
            // for HANA, compact yyyyMMdd otherwise.
            var date = Runtime.IsHana ? referenceDate.ToString("yyyy-MM-dd") : referenceDate.ToString("yyyyMMdd");
            // Each code is wrapped in quotes with its single quotes doubled, so O'X becomes
            // 'O''X'. A null code becomes '', and the codes are joined with commas for the IN
            // list.
            var wtCodesParam = string.Join(",", wtCodes.Select(x => $"'{x?.Replace("'", "''")}'"));

            return $@"SELECT
								     T1.[WTCode] 
						            ,T1.[WTName]  
						            ,T1.[Account] 
						            ,T2.[EffecDate] 
						            ,T3.[AbsId]  
						            ,T3.[ValueFrom]  
						            ,T3.[Deduct] 
						            ,T3.[Rate]  
						            ,T3.[WTCur] 
						            ,T3.[LineNum] 
						            ,T3.[SeqNum]  
					            FROM 
						            [OWHT] T1 WITH (NOLOCK) INNER JOIN [WHT1] T2 WITH (NOLOCK)
						            ON T2.[WTCode] = T1.[WTCode]
					            INNER JOIN [WHT3] T3 WITH (NOLOCK) 
					            ON (T3.[WTCode] = T2.[WTCode] AND T3.[LineNum] = T2.[LineNum])
					            WHERE T2.[EffecDate] = (SELECT MAX(TD.[EffecDate]) FROM [WHT1] TD WITH (NOLOCK) WHERE TD.[WTCode]=T1.[WTCode] AND TD.[EffecDate] <= '{date}')
                                AND   T1.[WTCode] in ({wtCodesParam})
                                ORDER BY 
                                      T1.[WTCode], 
                                      T3.[ValueFrom] ";
        }
        public TaxCodeDetermination GetBy(string wtCode, DateTime referenceDate, decimal value)
        {
            var datas = GetTaxDeterminations(new List<string>() { wtCode }, referenceDate);
            return FilterByValue(datas, value);
        }

        public List<TaxCodeDetermination> GetBy(string wtCode, DateTime referenceDate)
        {
            return GetTaxDeterminations(new List<string>() { wtCode }, referenceDate);
        }

        public List<TaxCodeDetermination> GetBy(List<string> wtCodes, DateTime referenceDate)
        {
            return GetTaxDeterminations(wtCodes, referenceDate);
        }

        private List<TaxCodeDetermination> GetTaxDeterminations(List<string> wtCodes, DateTime referenceDate)
        {
            using (var trans = _connectionControl.StartTrans())
            {
                var db = trans.DataConnection();
                string sql = GetQueryBy(wtCodes, referenceDate);
                // ToList runs inside the using block, so all rows are read before the transaction
                // is disposed.
                return db
                    .Query<TaxCodeDetermination>(sql.ToSQLAnsi()).ToList();
            }
        }

        /// <summary>
        /// Picks the bracket with the highest ValueFrom that does not exceed value. With brackets
        /// 0, 1000 and 5000 and a value of 2500, the descending order 5000, 1000, 0 makes 1000 the
        /// first match. Returns null when the list is empty or value is below every ValueFrom.
        /// </summary>
        public TaxCodeDetermination FilterByValue(List<TaxCodeDetermination> taxCodeDeterminations, decimal value)
        {
            return taxCodeDeterminations
                .OrderByDescending(x => x.ValueFrom)
                .ToList()
                .FirstOrDefault(x => x.ValueFrom <= value);
        }
    }
}
