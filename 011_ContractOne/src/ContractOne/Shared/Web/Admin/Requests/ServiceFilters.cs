/*
 * Extends the inherited paging fields with one optional Nome filter.
 */
namespace ContractOne.Shared.Web.Admin.Requests;

public class ServiceFilters : PagingFilters
{
    public string? Nome { get; set; }
}
