/*
 * Wraps one authorization code string, with a parameterless constructor.
 */
namespace ContractOne.Domain.Common;

public class CodeAuthorizations
{
    public CodeAuthorizations()
    { }

    public string CodeAuthorization { get; set; }
}
