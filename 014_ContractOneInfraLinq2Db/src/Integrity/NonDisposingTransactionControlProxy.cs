using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;

namespace ContractOne.Infra.Linq2Db.Integrity;

/// <summary>
/// Hands every call to the shared (per-thread) transaction control, except Dispose: the owner of
/// the shared instance decides when it ends. StartTrans returns the real instance, so a using
/// block on its result releases a real reference.
/// </summary>
public sealed class NonDisposingTransactionControlProxy : ITransactionControl
{
    private readonly ITransactionControl _inner;

    public NonDisposingTransactionControlProxy(ITransactionControl inner)
    {
        _inner = inner;
    }

    public ITransactionControl StartTrans() => _inner.StartTrans();

    public T Company<T>(IConnectedSapCompany? sapCompany = null, IConnectedUser? userSapCompany = null) where T : class
        => _inner.Company<T>(sapCompany, userSapCompany);

    public T Company<T>(IConnectedSapCompany? empresaDoSap = null, IConnectedUser? usuEmpresaDoSap = null, bool openTransaction = false) where T : class
        => _inner.Company<T>(empresaDoSap, usuEmpresaDoSap, openTransaction);

    public T DataConnection<T>(IConnectedSapCompany? sapCompany = null) where T : class => _inner.DataConnection<T>(sapCompany);

    public T DataConnection<T>(string database) where T : class => _inner.DataConnection<T>(database);

    public void Complete() => _inner.Complete();

    public void RollBack() => _inner.RollBack();

    public void Dispose()
    {
    }
}
