/*
 * Wraps a MigrationSbo so it can be described without migration attributes: it reports no traits,
 * a fixed version of -1 and, as its name, the runtime type name of the wrapped migration.
 */
using System;

using FluentMigrator.Infrastructure;

namespace ContractOne.DI.Migration.SBO
{
    public class NonAttributedMigrationToMigrationInfoAdapterSbo
    {
        public NonAttributedMigrationToMigrationInfoAdapterSbo(MigrationSbo migration)
        {
            // A wrapper without a migration is rejected at construction.
            if (migration == null)
                throw new ArgumentNullException("migration");

            Migration = migration;
        }

        public string Description { get; private set; }

        public long Version
        {
            get { return -1; }
        }

        public MigrationSbo Migration { get; private set; }

        public object Trait(string name)
        {
            return null;
        }

        public bool HasTrait(string name)
        {
            return false;
        }

        public string GetName()
        {
            return string.Format("{0}", Migration.GetType().Name);
        }
    }
}
