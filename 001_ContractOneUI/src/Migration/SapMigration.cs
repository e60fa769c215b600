/*
 * Wraps an SBO migration runner and reports to a callback when its check finds no migration left
 * unrun.
 */
using System;
using ContractOne.DI.Migration.SBO;

namespace ContractOne.UI.Migration;

public class SapMigration
{
    private readonly MigrationRunnerSbo _ecfMigrationRunner;
    
    public SapMigration()
    {
        _ecfMigrationRunner = new MigrationRunnerSbo();
    }

    public void RunMigrationUp(Action<bool> runAfter) {

        // The callback gets true only when this check returns false.
        if (!_ecfMigrationRunner.TherIsMigrationWithoutRun()) {
            runAfter.Invoke(true);
            return;
        }
    }

}
