/*
 * Reads payment methods from OPYM, either alone or joined to CRD2, which links them to business
 * partners by CardCode. Most lookups build raw SQL text in the query methods, escape the partner
 * and method codes with EscapeSql, pass the text through ToSQLAnsi and run it with Query inside
 * the base repository's Get. The rest use LINQ helpers inherited from the base. The query variants
 * differ in join type and in whether they keep only active methods of Type O.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.PaymentMethods;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.BusinessOne.PaymentMethods
{
  public class PaymentMethodsRepository : BaseRepository<PaymentMethod>, IPaymentMethodsRepository
  {
    public PaymentMethodsRepository(IConnectionControl connectionControl)
      : base(connectionControl)
    {
    }

        /// <summary>
        /// Doubles single quotes so that a code such as A'B is embedded as 'A''B' and stays one
        /// literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        public string GetQuery(string cardCode)
        {
            // The partner filter sits in the LEFT JOIN's ON clause, so every OPYM row is returned,
            // and PymCode and CardCode are filled only for methods linked to that partner; e.g.
            // five methods with two linked give five rows, two of them with CardCode set.
            return $@"

            SELECT 
	            [T0].[PayMethCod],
	            [T1].[PymCode],
	            [T1].[CardCode],
	            [T0].[Descript],
	            [T0].[Active]
	             FROM [OPYM] AS [T0]
		            LEFT JOIN [CRD2] AS [T1]
			            ON [T1].[PymCode] = [T0].[PayMethCod]
				            AND [T1].[CardCode] = '{EscapeSql(cardCode)}'

        ".ToSQLAnsi();
        }

        public string GetQueryActiveType(string cardCode)
        {
            // Aliases PymCode as PayMethCod so rows map onto PaymentMethod, and keeps only active
            // methods of Type 'O' linked to the partner; GROUP BY folds duplicate CRD2 links into
            // one row per code.
            return $@"

           SELECT 
                T0.[PymCode] [PayMethCod], 
                T1.[Descript] 
                FROM [CRD2] T0 INNER  JOIN [OPYM] T1 ON  T0.[PymCode] = T1.[PayMethCod]
                WHERE T0.[CardCode] = '{EscapeSql(cardCode)}'  
                     AND T1.[Active] = 'Y'  
                     AND T1.[Type] = 'O'
                GROUP BY T0.[PymCode], T1.[Descript] ORDER BY T0.[PymCode]
        ".ToSQLAnsi();
        }

    public string GetQueryAllPaymentMethodsByPartner(string cardCode)
    {
      // Matches the active-type query but drops the Active and Type filters, so inactive methods
      // linked to the partner are included too.
      return $@"

           SELECT 
                T0.[PymCode] [PayMethCod], 
                T1.[Descript] 
                FROM [CRD2] T0 INNER  JOIN [OPYM] T1 ON  T0.[PymCode] = T1.[PayMethCod]
                WHERE T0.[CardCode] = '{EscapeSql(cardCode)}'  
                GROUP BY T0.[PymCode], T1.[Descript] ORDER BY T0.[PymCode]
        ".ToSQLAnsi();
    }


    public string QueryGetPaymentMethods()
        {
            // Has no partner filter: the inner join keeps methods linked to at least one partner,
            // and GROUP BY collapses them to one row per code.
            return @"

            SELECT 
                T0.[PymCode] [PayMethCod], 
                T1.[Descript] 
                FROM [CRD2] T0 INNER  JOIN [OPYM] T1 ON  T0.[PymCode] = T1.[PayMethCod]
                WHERE  T1.[Active] = 'Y'  
                     AND T1.[Type] = 'O'
                GROUP BY T0.[PymCode], T1.[Descript] ORDER BY T0.[PymCode]
        ".ToSQLAnsi();
        }

        /// <summary>
        /// Both conditions sit in the inner join, so only the OPYM row linked to the partner with
        /// that code is returned.
        /// </summary>
        public string GetQueryExistPayMethCodCardCode(string cardCode, string payMethCod)
        {
            return @$"

            SELECT 
	            [T0].[PayMethCod],
	            [T1].[PymCode],
	            [T1].[CardCode],
	            [T0].[Descript],
	            [T0].[Active]
	             FROM [OPYM] AS [T0]
		            INNER JOIN [CRD2] AS [T1]
			            ON [T1].[PymCode] = [T0].[PayMethCod]
				            AND [T1].[CardCode] = '{EscapeSql(cardCode)}'
                            AND [T0].[PayMethCod] = '{EscapeSql(payMethCod)}'

        ".ToSQLAnsi();
        }

        public List<PaymentMethod> GetAllPaymentMethods()
    {
      return GetAll();
    }

    public List<PaymentMethod> GetAllPaymentMethodsByCardCode(string cardCode)
    {
            // Runs the LEFT JOIN query, so methods not linked to the partner come back with null
            // partner columns.
            return base.Get(db => db.Query<PaymentMethod>(GetQuery(cardCode)).ToList());
        }

        public List<PaymentMethod> GetAllPaymentMethodsByCardCodeActiveType(string cardCode)
        {
            return base.Get(db => db.Query<PaymentMethod>(GetQueryActiveType(cardCode)).ToList());
        }
    public List<PaymentMethod> GetAllMethodPaymentsByPartner(string cardCode)
    {
      return base.Get(db => db.Query<PaymentMethod>(GetQueryAllPaymentMethodsByPartner(cardCode)).ToList());
    }

    /// <summary>
    /// Any() is true only when the partner has that payment method linked in CRD2.
    /// </summary>
    public bool GetExistPayMethCodCardCode(string cardCode, string payMethCod)
    {
            return base.Get(db => db.Query<PaymentMethod>(GetQueryExistPayMethCodCardCode(cardCode, payMethCod)).Any());
        }

        public List<PaymentMethod> GetPaymentMethods()
        {
            return base.Get(db =>
            {
                var query = QueryGetPaymentMethods();

                var payment = db.Query<PaymentMethod>(query);

                return payment.ToList();
            });
        }

        public PaymentMethod GetByCode(string code)
        {
            // Equals on the mapped column gives an exact match on PayMethCod.
            return GetRecordBy(x => x.PayMethCod.Equals(code));
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      var tableName = "OPYM";

      fluentMappingBuilder
        .Entity<PaymentMethod>()
          .HasTableName(tableName);
    }

    /// <summary>
    /// Compares the argument with Descript.
    /// </summary>
    public PaymentMethod GetByDescription(string descript)
    {
      return GetRecordBy(c => c.Descript == descript);
    }
  }
}
