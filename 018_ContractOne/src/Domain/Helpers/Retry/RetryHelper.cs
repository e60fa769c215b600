/*
 * Runs an action or function and retries only when the predicate accepts the exception; any other
 * exception propagates unchanged. The counter is reset on entry. Each accepted failure then either
 * throws RetryAttemptException once the maximum is reached, or sleeps and increments the counter.
 */
using System;
using System.Threading.Tasks;

namespace ContractOne.Domain.Helpers.Retry;

public static class RetryHelper
{
    public static void ExecuteWithRetry(
        IAttemptCounter attemptCounter,
        Action actionToExecute,
        Func<Exception, bool> shouldRetryOn)
    {
        // The action overload wraps the action in a function that returns null, so it shares the
        // same retry loop.
        ExecuteWithRetry<object?>(attemptCounter, () =>
        {
            actionToExecute();
            return null;
        }, shouldRetryOn);
    }

    public static T ExecuteWithRetry<T>(
        IAttemptCounter attemptCounter,
        Func<T> funcToExecute,
        Func<Exception, bool> shouldRetryOn)
    {
        attemptCounter.Reset();

        while (true)
        {
            try
            {
                return funcToExecute();
            }
            catch (Exception ex) when (shouldRetryOn(ex))
            {
                if (attemptCounter.HasReachedMaxAttempts())
                {
                    throw new RetryAttemptException(attemptCounter.CurrentAttempts, ex);
                }

                // Sleeping before incrementing makes the first retry immediate. With a maximum of
                // 5, six calls run with waits of 0, 500, 1000, 1500 and 2000 ms between them, and
                // the sixth failure throws with count 5.
                attemptCounter.Sleep();
                attemptCounter.Increment();
            }
        }
    }

    public static async Task<T> ExecuteWithRetryAsync<T>(
    this IAttemptCounter attemptCounter,
    Func<Task<T>> funcToExecute,
    Func<Exception, bool> shouldRetryOn)
    {
        attemptCounter.Reset();

        while (true)
        {
            try
            {
                return await funcToExecute().ConfigureAwait(false);
            }
            catch (Exception ex) when (shouldRetryOn(ex))
            {
                if (attemptCounter.HasReachedMaxAttempts())
                {
                    throw new RetryAttemptException(attemptCounter.CurrentAttempts, ex);
                }

                attemptCounter.Sleep();
                attemptCounter.Increment();
            }
        }
    }
}
