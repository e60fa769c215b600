/*
 * Checks whether a currency code exists by querying the Currency table through the DBContractOne
 * factory for rows whose CurrCode equals the given string. Any turns the result into true when one
 * or more rows match.
 */
using System.Linq;
using Obberel.DI;

namespace ContractOne.Infra.Currencies
{
    /// <summary>
    /// Repository para as moedas
    /// </summary>
    public class CurrenciesRepository : DI.Sbo.Currencies.ICurrenciesRepository
    {
        /// <summary>
        /// Verifica se existe a Currencie informada
        /// </summary>
        public bool ExistCurrencie(string currencie)
        {
            var currency = DI.Factory.DBContractOne.CreateObject<Obberel.DI.B1.Administrations.Currency>();

            var q = new Obberel.DI.TableQuery(currency, false);
            q.Where.Add(new Obberel.DI.QueryParam(currency.Collumns[Obberel.DI.B1.Administrations.Currency.FieldsName.CurrCode], currencie));

            return currency.FillCollection(q).Any();
        }
    }
}
