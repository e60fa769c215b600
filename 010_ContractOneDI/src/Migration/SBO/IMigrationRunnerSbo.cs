/*
 * Runs SBO migrations all up or all down and reports whether any migration has not run.
 */
namespace ContractOne.DI.Migration.SBO;

public interface IMigrationRunnerSbo
{
    void MigrateUpAll();

    void MigrateDownAll();

    bool TherIsMigrationWithoutRun();
}
