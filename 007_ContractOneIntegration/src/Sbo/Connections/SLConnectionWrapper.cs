/*
 * Keeps one service-layer connection per settings key in a process-wide dictionary, so repeated
 * calls reuse the same session object. GetInstance returns the cached wrapper or creates one, and
 * ExecuteAsync runs a caller's request against the wrapped connection. Invalidate drops the entry
 * so that the next GetInstance builds a fresh connection.
 */
using B1SLayer;
using ContractOne.Integration.Sbo.Connections.Exceptions;
using System.Collections.Concurrent;

namespace ContractOne.Integration.Sbo.Connections;

public sealed class SLConnectionWrapper
{
    static readonly ConcurrentDictionary<string, SLConnectionWrapper> _instances = new();

    readonly ISLConnectionSettings _settings;
    SLConnection _connection;

    private SLConnectionWrapper(ISLConnectionSettings settings)
    {
        _settings = settings;
        _connection = CreateConnection();
    }

    private SLConnection CreateConnection()
    {
        return new SLConnection(
            _settings.ServiceLayerRoot,
            _settings.CompanyDb,
            _settings.UserName,
            _settings.Password,
            _settings.Language
        );
    }

    public static SLConnectionWrapper GetInstance(ISLConnectionSettings settings)
    {
        // Under contention GetOrAdd may run the factory more than once, but only one wrapper is
        // stored and handed to every caller. A stored wrapper keeps the settings it was first
        // created with.
        return _instances.GetOrAdd(
            settings.Key,
            _ => new SLConnectionWrapper(settings)
        );
    }

    public async Task<T> ExecuteAsync<T>(
        Func<SLConnection, Task<T>> action)
    {
        return await action(_connection);
    }

    public void Invalidate()
    {
        _instances.TryRemove(_settings.Key, out _);
    }
}
