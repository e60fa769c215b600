/*
 * Reports which database engine is in use through two checks and a settable flag.
 */
namespace ContractOne.Domain.ApplicationContext;

public interface IDatabaseConnectionTypes
{
    bool IsHana();
    bool IsSqlServer();
    bool EhHana { get; set; }
}
