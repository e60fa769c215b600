/*
 * Base for disposable types: Dispose(bool) runs cleanup once, with managed cleanup only when
 * disposing is true and unmanaged cleanup in both cases. The public Dispose passes true and
 * suppresses finalization. Subclasses override the two hooks and call ThrowIfDisposed at the start
 * of their members.
 */
namespace ContractOne.Domain.Sbo;
public abstract class ManagedDisposable : IDisposable
{
    private int _disposed;

    protected ManagedDisposable() => _disposed = 0;

    public bool IsDisposed => _disposed == 1;

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // The atomic swap from 0 to 1 lets only the first caller through, even when two threads
        // dispose at once; later calls return at once.
        if (Interlocked.CompareExchange(ref _disposed, 1, 0) != 0)
            return;
        if (disposing)
            DisposeManagedResources();
        DisposeUnmanagedResources();
    }
    protected void ThrowIfDisposed()
    {
        if (IsDisposed)
            throw new ObjectDisposedException(GetType().FullName);
    }
    protected virtual void DisposeManagedResources() { }
    protected virtual void DisposeUnmanagedResources() { }
}
