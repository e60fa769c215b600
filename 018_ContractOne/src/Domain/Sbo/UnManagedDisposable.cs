/*
 * Adds a finalizer to ManagedDisposable that runs only the unmanaged cleanup.
 */
namespace ContractOne.Domain.Sbo;
public abstract class UnManagedDisposable : ManagedDisposable
{
    /// <summary>
    /// Passes false so managed objects, which may already be finalized, are not touched; an
    /// explicit Dispose suppresses this call.
    /// </summary>
    ~UnManagedDisposable()
    {
        Dispose(false);
    }

    protected UnManagedDisposable()
    {
    }
}
