/*
 * Adds optional page-based skip and limit to LiteDB queries.
 */
using ContractOne.Shared.Web.Admin.Requests;
using LiteDB;

namespace ContractOne.Shared.Web.Extensions.LiteDbQueries;

public static class CommonQueryExtensions
{
    public static ILiteQueryableResult<T> WithPagination<T>(this ILiteQueryable<T> query, PagingFilters paginacao)
        where T : class
    {
        // Without a page size the query is returned unpaged. Pagina counts from zero and a missing
        // page counts as 0, so a size of 10 with page 2 skips 20 records and takes 10.
        if (paginacao.TamanhoDaPagina.HasValue)
        {
            var paginaSize = paginacao.TamanhoDaPagina.GetValueOrDefault();
            var startPage = paginaSize * (paginacao.Pagina.GetValueOrDefault());
            return query.Skip(startPage).Limit(paginaSize);
        }

        return query;
    }
}
