/*
 * Unit-of-work contract, disposable, that opens a transaction, hands out typed company or
 * data-connection objects, and ends with Complete or RollBack.
 */
using ContractOne.Domain.ApplicationContext;

namespace ContractOne.Domain.Integrity
{
    public interface ITransactionControl : IDisposable
    {
        /// <summary>
        /// Returns an ITransactionControl, so further calls can chain on the result.
        /// </summary>
        ITransactionControl StartTrans();

        T Company<T>(IConnectedSapCompany? sapCompany = null, IConnectedUser? userSapCompany = null) where T : class;

        T Company<T>(IConnectedSapCompany? empresaDoSap = null, IConnectedUser? usuEmpresaDoSap = null, bool openTransaction = false) where T : class;

        T DataConnection<T>(IConnectedSapCompany? sapCompany = null) where T : class;

        T DataConnection<T>(string database) where T : class;

        void Complete();

        void RollBack();
    }
}
