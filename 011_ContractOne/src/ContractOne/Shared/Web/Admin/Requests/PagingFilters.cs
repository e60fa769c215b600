/*
 * Nullable page number and page size, inherited by the admin filter requests.
 */
namespace ContractOne.Shared.Web.Admin.Requests
{
    public class PagingFilters
    {
        public int? Pagina { get; set; }
        public int? TamanhoDaPagina { get; set; }
    }
}
