/*
 * Counts retry attempts up to a fixed maximum and waits longer as the count grows. RetryHelper
 * resets it, checks it, sleeps and then increments it on each accepted failure.
 */
using System;
using System.Threading;

namespace ContractOne.Domain.Helpers.Retry;

public class AttemptCounter : IAttemptCounter
{
    private int _attempts;

    public int CurrentAttempts => _attempts;
    public int MaxAttempts { get; }

    public AttemptCounter(int maxAttempts = 5)
    {
        if (maxAttempts <= 0)
        {
            throw new ArgumentException("Máximo de tentativas deve ser maior que zero.", nameof(maxAttempts));
        }

        MaxAttempts = maxAttempts;
        _attempts = 0;
    }

    public void Increment()
    {
        // The count stops at MaxAttempts, so extra calls leave it unchanged.
        if (_attempts < MaxAttempts)
        {
            _attempts++;
        }
    }

    public void Reset()
    {
        _attempts = 0;
    }

    public bool HasReachedMaxAttempts()
    {
        return _attempts >= MaxAttempts;
    }

    public void Sleep(int millisecondsTimeout = 500)
    {
        // The wait is the base times the current count. With the default, that is 0 ms at count 0,
        // then 500, 1000 and so on.
        Thread.Sleep(millisecondsTimeout * CurrentAttempts);
    }
}
