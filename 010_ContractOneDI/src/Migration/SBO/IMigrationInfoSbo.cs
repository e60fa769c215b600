using System;

namespace ContractOne.DI.Migration.SBO;

/// <summary>
/// Describes one migration; Version must be unique and is the ordering key.
/// </summary>
public interface IMigrationInfoSbo
{
    /// <summary>
    /// Número de controle desse versionamento, não pode repetir e segue a regra de yyyyMMddhhmmss
    /// </summary>
    long Version { get; }

    /// <summary>
    /// Descrição da mudança que a migration está realizando
    /// </summary>
    string Description { get; }

    /// <summary>
    /// Subscrição da classe que vai executar a migration
    /// </summary>
    MigrationSbo Migration { get; }
}

/// <summary>
/// GetName as an extension: netstandard2.0 has no default interface members.
/// </summary>
public static class MigrationInfoSboExtensions
{
    /// <summary>
    /// Nome da migration formado pela versão e pelo nome da classe da migration
    /// </summary>
    public static string GetName(this IMigrationInfoSbo migrationInfo)
    {
        // A class name ending in "Migration", in any letter case, loses those 9 letters: for
        // example version 20240101000000 and class AddFieldMigration give
        // "20240101000000_AddField".
        var name = migrationInfo.GetType().Name;
        name = name.EndsWith("migration", StringComparison.InvariantCultureIgnoreCase)
                   ? $"{migrationInfo.Version}_{name.Substring(0, name.Length - 9)}"
                   : $"{migrationInfo.Version}_{name}";

        return name;
    }
}
