/*
 * Reports the database type from one settable flag, with SQL Server meaning simply not HANA.
 */
using ContractOne.Domain.ApplicationContext;

namespace ContractOne.Infra.Linq2Db.Databases
{
    public class DatabaseConnectionTypes : IDatabaseConnectionTypes
    {
        public bool EhHana { get; set; }

        public bool IsHana()
        {
            return EhHana;
        }

        public bool IsSqlServer()
        {
            return !EhHana;
        }
    }
}
