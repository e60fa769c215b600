using System.Collections.Generic;

namespace ContractOne.DI.Migration.SBO;

/// <summary>
/// Record of applied migrations, by version number.
/// </summary>
public interface IVersionInfoSbo
{
    /// <summary>
    /// Adiciona uma versão de migration já aplicada
    /// </summary>
    /// <param name="migration">Número da migration já aplicada</param>
    void AddAppliedMigration(long migration);

    /// <summary>
    /// Lista das migrations aplicadas
    /// </summary>
    IEnumerable<long> AppliedMigrations();

    /// <summary>
    /// Verifica se a migration informada já foi aplicada
    /// </summary>
    /// <param name="migration">Número da migration já aplicada</param>
    bool HasAppliedMigration(long migration);

    /// <summary>
    /// Versão da migration com o maior número
    /// </summary>
    long Latest();
}
