/*
 * Adds optional Nome, Servidor and ProvedorDb filters on top of the inherited paging fields.
 */
namespace ContractOne.Shared.Web.Admin.Requests;

public class ServiceConnectionFilters : PagingFilters
{
    public string? Nome { get; set; }
    public string? Servidor { get; set; }
    public int? ProvedorDb { get; set; }
}
