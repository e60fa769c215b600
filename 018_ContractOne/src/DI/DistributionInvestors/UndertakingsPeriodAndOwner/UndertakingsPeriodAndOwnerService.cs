/*
 * Lists the owners of undertaking products for the product period in force on a reference date.
 * GetBy takes the products' ids, joins the undertaking, product, period and owner tables, and maps
 * the result to UndertakingPeriodAndOwner. It returns one row per owner of the chosen period. For
 * each product, the chosen period is the one with the latest initial date on or before the
 * reference date.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Extensions;
using LinqToDB;
using LinqToDB.Data;

namespace ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner
{
    /// <summary>
    /// Flat row shape whose property names match the column aliases in the query, which is how the
    /// query mapping pairs columns with properties.
    /// </summary>
    public class UndertakingPeriodAndOwner
    {
        public int UndertakingId { get; set; }
        public string UndertakingName { get; set; }
        public int PeriodId { get; set; }
        public int ProductId { get; set; }
        public int OwnerId { get; set; }
        public int Status { get; set; }
        public DateTime PeriodInitialDate { get; set; }
        public DateTime PeriodFinalDate { get; set; }
        public string OwnerCardCode { get; set; }
        public string OwnerCardName { get; set; }
        public decimal OwnerPercentPart { get; set; }
    }

    public class UndertakingPeriodAndOwnerService : IUndertakingPeriodAndOwnerService
    {
        private readonly IConnectionControl _connectionControl;
        public UndertakingPeriodAndOwnerService(IConnectionControl connectionControl)
        {
            _connectionControl = connectionControl;
        }

        public List<UndertakingPeriodAndOwner> GetBy(List<UndertakingProduct> undertakingProducts, DateTime referenceDate)
        {
            // An empty list returns at once, before a transaction is opened and before an IN list
            // with nothing in it could be built.
            if (undertakingProducts.Count == 0)
                return new List<UndertakingPeriodAndOwner>();
            using (var trans = _connectionControl.StartTrans())
            {
                var db = trans.DataConnection();
                var query = GetQuery(undertakingProducts.Select(x => x.Id).ToList(), referenceDate);
                // ToList runs inside the using block, so the rows are read before the transaction
                // is disposed.
                return db.Query<UndertakingPeriodAndOwner>(query).ToList();
            }
        }

        private string GetQuery(List<int> productIds, DateTime referenceDate) 
        {
            // The date goes into the SQL as text, dashed for HANA and yyyyMMdd otherwise, the same
            // choice the tax code service makes.
            var date = Runtime.IsHana ? referenceDate.ToString("yyyy-MM-dd") : referenceDate.ToString("yyyyMMdd");
            // If a product has two periods with the same latest initial date, both match the
            // subquery and the owners of both appear. A product with no period started by the date
            // gets a null maximum, which matches nothing, so it returns no rows.
            return $@"SELECT
                                PD.[UndertakingId],
                                UK.[Name] AS [UndertakingName],
                                PR.[Id] AS [PeriodId],
                                PR.[ProductId],
                                OW.[Id] AS [OwnerId],
                                PR.[EffectiveDateInitial] AS [PeriodInitialDate],
                                PR.[EffectiveDateFinal] AS [PeriodFinalDate],
                                PR.[Status],
                                OW.[CardCode] AS [OwnerCardCode],
                                OW.[CardName] AS [OwnerCardName],
                                OW.[PercentageParticipationProduct] AS [OwnerPercentPart]                  
                            FROM 
                                [IV_C1_Undertaking] UK WITH (NOLOCK),
                                [IV_C1_UndertakingProduct] PD WITH (NOLOCK),
                                [IV_C1_UndertakingProductPeriod] PR WITH (NOLOCK),
                                [IV_C1_UndertakingProductOwner] OW WITH (NOLOCK)
                            WHERE UK.[Id] = PD.[UndertakingId]
                            AND   PD.[Id] = PR.[ProductId]
                            AND   OW.[UndertakingProductPeriodId] = PR.[Id]
                            AND   PR.[EffectiveDateInitial] = (SELECT 
                                                                    MAX(PM.[EffectiveDateInitial]) 
                                                                  FROM [IV_C1_UndertakingProductPeriod] PM WITH (NOLOCK)
                                                                  WHERE PM.[ProductId] = PR.[ProductId] AND PM.[EffectiveDateInitial] <='{date}' )

                            AND PR.[ProductId] IN({string.Join(",", productIds.Select(x => x))})
                            AND PR.[EffectiveDateInitial] <= '{date}'"
           .ToSQLAnsi();
        }
    }
}
