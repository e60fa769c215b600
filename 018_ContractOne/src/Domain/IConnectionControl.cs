/*
 * Controls a disposable database connection and transaction: start, complete or roll back. It also
 * gives connection contexts by database name or connection settings, and starts an SBO company
 * transaction.
 */
using ContractOne.Domain.Sbo;

namespace ContractOne.Domain
{
    public interface IConnectionControl : IDisposable
    {
        void Complete();

        void RollBack();

        /// <summary>
        /// Returns an IConnectionControl, so a started transaction can be used in a using block
        /// through IDisposable.
        /// </summary>
        IConnectionControl StartTrans(string dbName = null);

        ContextoDoBanco DataConnection(string dbName = null);

        ContextoDoBanco GetConnectionBy(IDbConnectionString dbConnectionString);
        void StartTransactionSbo(SboCompany sboCompany);
    }
}
