/*
 * Reads tax code determination rows and picks the one that applies to an amount.
 * TaxCodeDeterminationService builds a query over OWHT, WHT1 and WHT3 in the company database
 * named by the connection. The query is limited to the requested codes and to each code's latest
 * effective date on or before a reference date. GetTaxDeterminations passes it through ToHana,
 * runs it with Connection.Instance.SqlServerQuery and fills TaxCodeDetermination objects from the
 * rows, whose column names match FieldsName. FilterByValue then selects the row with the highest
 * ValueFrom not above a given amount.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.DI.B1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.DistributionInvestors.TaxCodeDeterminations
{
    /// <summary>
    /// Row type for one query result line. Create is overridden with an empty body, and the
    /// properties wrap the typed fields declared below.
    /// </summary>
    public class TaxCodeDetermination : TableAdapter
    {
        public struct FieldsName
        {
            public static readonly string AbsId = "AbsId";
            public static readonly string LineNum = "LineNum";
            public static readonly string SeqNum = "SeqNum";
            public static readonly string WTCode = "WTCode";
            public static readonly string WTName = "WTName";
            public static readonly string Account = "Account";
            public static readonly string EffecDate = "EffecDate";
            public static readonly string ValueFrom = "ValueFrom";
            public static readonly string Deduct = "Deduct";
            public static readonly string Rate = "Rate";
            public static readonly string WTCur = "WTCur";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Each description passes through i18n once, when the struct's statics are
            /// initialised, so the text is fixed for the process from then on.
            /// </summary>
            public static readonly string AbsId = "Código".i18n();
            public static readonly string LineNum = "Linha".i18n();
            public static readonly string SeqNum = "Sequência".i18n();
            public static readonly string WTCode = "Cod. Imposto".i18n();
            public static readonly string WTName = "Nome do Imposto".i18n();
            public static readonly string Account = "Conta Contábil".i18n();
            public static readonly string EffecDate = "Data Vigência".i18n();
            public static readonly string ValueFrom = "Valor".i18n();
            public static readonly string Deduct = "Dedução".i18n();
            public static readonly string Rate = "Taxa".i18n();
            public static readonly string WTCur = "Cod. Moeda".i18n();
        }

        /// <summary>
        /// AbsId is the only field given the extra arguments 11, 0 and true. ValueFrom, Deduct and
        /// Rate share 19 and 6 as their last two arguments.
        /// </summary>
        readonly TableAdapterField m_AbsId = new(FieldsName.AbsId, FieldsDescription.AbsId, DbType.Int32, 11, 0, true);
        readonly TableAdapterField m_LineNum = new(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        readonly TableAdapterField m_SeqNum = new(FieldsName.SeqNum, FieldsDescription.SeqNum, DbType.Int32);
        readonly TableAdapterField m_WTCode = new(FieldsName.WTCode, FieldsDescription.WTCode, 10);
        readonly TableAdapterField m_WTName = new(FieldsName.WTName, FieldsDescription.WTName, 50);
        readonly TableAdapterField m_Account = new(FieldsName.Account, FieldsDescription.Account, 30);
        readonly TableAdapterField m_EffecDate = new(FieldsName.EffecDate, FieldsDescription.EffecDate, DbType.DateTime);
        readonly TableAdapterField m_ValueFrom = new(FieldsName.ValueFrom, FieldsDescription.ValueFrom, DbType.Decimal, 19, 6);
        readonly TableAdapterField m_Deduct = new(FieldsName.Deduct, FieldsDescription.Deduct, DbType.Decimal, 19, 6);
        readonly TableAdapterField m_Rate = new(FieldsName.Rate, FieldsDescription.Rate, DbType.Decimal, 19, 6);
        readonly TableAdapterField m_WTCur = new(FieldsName.WTCur, FieldsDescription.WTCur, 10);

        public override void Create()
        {
        }

        public int AbsId { get => m_AbsId.GetInt32(); set => m_AbsId.Value = value; }
        public int LineNum { get => m_LineNum.GetInt32(); set => m_LineNum.Value = value; }
        public int SeqNum { get => m_SeqNum.GetInt32(); set => m_SeqNum.Value = value; }
        public string WTCode { get => m_WTCode.GetString(); set => m_WTCode.Value = value; }
        public string WTName { get => m_WTName.GetString(); set => m_WTName.Value = value; }
        public string Account { get => m_Account.GetString(); set => m_Account.Value = value; }
        public DateTime EffecDate { get => m_EffecDate.GetDateTime(); set => m_EffecDate.Value = value; }
        public decimal ValueFrom { get => m_ValueFrom.GetDecimal(); set => m_ValueFrom.Value = value; }
        public decimal Deduct { get => m_Deduct.GetDecimal(); set => m_Deduct.Value = value; }
        public decimal Rate { get => m_Rate.GetDecimal(); set => m_Rate.Value = value; }
        public string WTCur { get => m_WTCur.GetString(); set => m_WTCur.Value = value; }
    }

    public class TaxCodeDeterminationService : ITaxCodeDeterminationService
    {
        /// <summary>
        /// Dates are formatted as yyyy-MM-dd for Hana and as yyyyMMdd otherwise. The same formatted
        /// value is compared against EffecDate inside the subquery.
        /// </summary>
        string GetQueryBy(List<string> wtCodes, DateTime referenceDate)
        {
            var isHana = Connection.Instance.IsHana;
            var refenceDateForQuery = isHana ? referenceDate.ToString("yyyy-MM-dd") : referenceDate.ToString("yyyyMMdd");
            var sapDatabase = Connection.Instance.ConnectionParameter.CompanyDb;
            // Without Hana the prefix already ends in a dot. The template adds another dot before
            // each table name, giving the quoted database name followed by two dots and the table.
            var fromDatabase = Connection.Instance.IsHana ? $"\"{sapDatabase}\"" : $"\"{sapDatabase}\".";
            // Each code is wrapped in single quotes, and any quote inside it is doubled. For
            // example, AB'C becomes 'AB''C', so the quote stays inside the literal in the IN list.
            var wtCodesCondition = string.Join(",", wtCodes.Select(x => $"'{x?.Replace("'", "''")}'"));
            // For each code, the subquery keeps only WHT1 rows whose EffecDate equals the latest
            // date on or before the reference date. Older validity periods are left out, and a
            // code with no such date returns no rows. WHT3 rows join on both WTCode and LineNum.
            // Results come sorted by code and then by ascending ValueFrom.
            var query = @$"SELECT
									 T1.""WTCode"" 
							        ,T1.""WTName""  
							        ,T1.""Account"" 
							        ,T2.""EffecDate"" 
							        ,T3.""AbsId""  
							        ,T3.""ValueFrom""  
							        ,T3.""Deduct"" 
							        ,T3.""Rate""  
							        ,T3.""WTCur"" 
							        ,T3.""LineNum"" 
							        ,T3.""SeqNum""  
						            FROM 
							            {fromDatabase}.OWHT T1 WITH (NOLOCK) INNER JOIN {fromDatabase}.WHT1 T2 WITH (NOLOCK)
							            ON T2.""WTCode"" = T1.""WTCode""
						            INNER JOIN {fromDatabase}.WHT3 T3 WITH (NOLOCK) 
						            ON (T3.""WTCode"" = T2.""WTCode"" AND T3.""LineNum"" = T2.""LineNum"")
						            WHERE T2.""EffecDate"" = (SELECT MAX(TD.""EffecDate"") FROM {fromDatabase}.WHT1 TD WITH (NOLOCK) WHERE TD.""WTCode""=T1.""WTCode"" AND TD.""EffecDate"" <= '{refenceDateForQuery}')
                                AND   T1.""WTCode"" in ({wtCodesCondition})
                                ORDER BY 
                                      T1.""WTCode"", 
                                      T3.""ValueFrom"" ";
            return query;
        }

        /// <summary>
        /// Fetches one code's rows and narrows them to a single one. The result is null when the
        /// code has no rows or when every ValueFrom exceeds value.
        /// </summary>
        public TaxCodeDetermination GetBy(string wtCode, DateTime referenceDate, decimal value)
        {
            var taxDeterminations = GetTaxDeterminations(new List<string>() { wtCode }, referenceDate);
            return FilterByValue(taxDeterminations, value);
        }

        /// <summary>
        /// Same query as the other overloads, but all rows for the one code come back without
        /// filtering by amount.
        /// </summary>
        public List<TaxCodeDetermination> GetBy(string wtCode, DateTime referenceDate)
        {
            var taxDeterminations = GetTaxDeterminations(new List<string>() { wtCode }, referenceDate);
            return taxDeterminations;
        }

        /// <summary>
        /// Rows for several codes come back in one list, ordered by code and then ValueFrom. The
        /// caller must split them by WTCode before applying FilterByValue.
        /// </summary>
        public List<TaxCodeDetermination> GetBy(List<string> wtCodes, DateTime referenceDate)
        {
            return GetTaxDeterminations(wtCodes, referenceDate);
        }

        List<TaxCodeDetermination> GetTaxDeterminations(List<string> wtCodes, DateTime referenceDate)
        {
            var query = GetQueryBy(wtCodes, referenceDate);
            var dataTable = Connection.Instance.SqlServerQuery(query.ToHana());
            // The object created by Factory.DBContractOne is used to call FillCollection, which
            // turns the DataTable rows into the returned list.
            var table = Factory.DBContractOne.CreateObject<TaxCodeDetermination>();
            var taxDeterminations = table.FillCollection<TaxCodeDetermination>(dataTable.Rows);
            return taxDeterminations;
        }

        /// <summary>
        /// Sorting by ValueFrom descending makes FirstOrDefault return the largest ValueFrom not
        /// above value. With rows at 0, 1000 and 5000 and a value of 2500, the order is 5000, 1000,
        /// 0, and 1000 is returned. The sort is stable, so with equal ValueFrom the earlier input
        /// row wins. Rows from different codes in the same list compete as if they were one set.
        /// </summary>
        public TaxCodeDetermination FilterByValue(List<TaxCodeDetermination> taxCodeDeterminations, decimal value)
        {
            var orderList = taxCodeDeterminations.OrderByDescending(x => x.ValueFrom).ToList();
            return orderList.FirstOrDefault(x => x.ValueFrom <= value);
        }
    }
}
