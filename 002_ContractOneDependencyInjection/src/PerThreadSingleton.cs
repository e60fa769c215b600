/*
 * Keeps one lazily built T per thread: the first GetValue call on a thread runs the factory and
 * stores its result in thread-local storage, and later calls on that thread return the same
 * instance.
 */
using System;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.DependencyInjection
{
    // ref: https://github.com/dotnet/runtime/issues/47603#issuecomment-770025242
    // Pull request implementation: https://github.com/dotnet/runtime/pull/59750
    public sealed class PerThreadSingleton<T> where T : class
    {
        private readonly Func<IServiceProvider, T> _factory;
        private readonly ThreadLocal<T> _threadLocal;

        public PerThreadSingleton(Func<IServiceProvider, T> factory)
        {
            this._factory = factory;
            this._threadLocal = new ThreadLocal<T>();
        }

        public T GetValue(IServiceProvider serviceProvider)
        {
            var threadLocal = this._threadLocal;
            var value = threadLocal.Value;

            // Later calls on a thread ignore their provider argument. A null result from the
            // factory is not kept, so the factory runs again on the next call.
            if (value is null)
            {
                threadLocal.Value = value = this._factory(serviceProvider);
            }

            return value;
        }
    }
}
