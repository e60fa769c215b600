/*
 * Marker service contract for dependency injection tests, combining IDisposable with a readable
 * Disposed flag.
 */
using System;

namespace ContractOne.Tests.DependencyInjection
{
    public interface IDisposableTestMarkerService : IDisposable
    {
        bool Disposed { get; }
    }
}
