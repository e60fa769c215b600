/*
 * Windows user name and password that WindowTokenHelper puts into token claims.
 */
namespace ContractOne.Shared.Web.Admin.Dtos;

public class WindowLoginDto
{
    public string? Usuario { get; set; }
    public string? Senha { get; set; }
}
