/*
 * Reports whether the database connection is HANA or SQL Server.
 */
namespace ContractOne.DI.Migration.SBO;

public interface ITiposDeConexaoComBancoDeDados
{
    bool IsHana();

    bool IsSqlServer();
}
