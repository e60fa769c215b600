/*
 * Entry point contract with a single parameterless RunMigration call.
 */
namespace ContractOne.DI.Migration;

public interface IMigrationService
{
    void RunMigration();
}
