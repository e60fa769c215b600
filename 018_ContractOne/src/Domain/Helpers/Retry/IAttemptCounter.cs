/*
 * Declares a retry counter that tracks attempts against a maximum and can pause between tries.
 */
namespace ContractOne.Domain.Helpers.Retry
{
    public interface IAttemptCounter
    {
        int CurrentAttempts { get; }
        
        int MaxAttempts { get; }

        void Increment();

        void Reset();

        bool HasReachedMaxAttempts();

        /// <summary>
        /// The timeout defaults to 500 milliseconds when none is passed.
        /// </summary>
        void Sleep(int millisecondsTimeout = 500);
    }
}
