/*
 * Runs an async delegate to completion on the calling thread and returns its result. Run installs
 * a queue-backed synchronization context, so continuations posted by awaits are queued and
 * executed by a pump loop on that thread. When the task finishes, a thread-pool continuation
 * closes the queue, which ends the loop. The previous context is restored even if the task fails.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace ContractOne.DI.Contracts.Billings.AutomaticBillings;

public static class StaAsyncRunner
{
    public static T Run<T>(Func<Task<T>> action)
    {
        var oldContext = SynchronizationContext.Current;
        var context = new QueueSynchronizationContext();

        SynchronizationContext.SetSynchronizationContext(context);
        try
        {
            Task<T> task = action();
            // This continuation runs on the default scheduler rather than the queue, so it can
            // close the queue while the pump is waiting.
            task.ContinueWith(_ => context.Complete(), TaskScheduler.Default);
            context.RunOnCurrentThread();
            // The task has already finished here, and GetResult rethrows its exception unwrapped.
            return task.GetAwaiter().GetResult();
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(oldContext);
        }
    }

    private sealed class QueueSynchronizationContext : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback callback, object state)> _queue = new();
        private int _pumpThreadId;

        public override void Post(SendOrPostCallback callback, object state)
            => _queue.Add((callback, state));

        public override void Send(SendOrPostCallback callback, object state)
        {
            // On the pump thread the callback runs directly, because queuing it and waiting would
            // deadlock the pump.
            if (Thread.CurrentThread.ManagedThreadId == _pumpThreadId)
            {
                callback(state);
            }
            else
            {
                using var done = new ManualResetEventSlim();
                Exception error = null;
                Post(_ =>
                {
                    try { callback(state); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                }, null);
                // Blocks until the pump runs the callback, then rethrows any exception on the
                // caller's thread.
                done.Wait();
                if (error != null) throw error;
            }
        }

        public void Complete() => _queue.CompleteAdding();

        public void RunOnCurrentThread()
        {
            // This is recorded before pumping so that Send can recognize calls made from this
            // thread.
            _pumpThreadId = Thread.CurrentThread.ManagedThreadId;
            foreach (var item in _queue.GetConsumingEnumerable())
                item.callback(item.state);
        }
    }
}
