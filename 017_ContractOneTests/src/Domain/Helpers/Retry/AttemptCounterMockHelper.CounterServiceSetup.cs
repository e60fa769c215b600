/*
 * Wires a Moq attempt-counter service to one in-memory counter shared by its four setups,
 * whichever entity is passed.
 */
using ContractOne.Domain.Entity.Interface;
using ContractOne.Domain.Services.Entity.Interface;
using Moq;

namespace ContractOne.Tests.Domain.Helpers.Retry;

public static class AttemptCounterMockHelper
{
    public static void ConfigureAttemptCounter<TEntity>(
        Mock<IAttemptCounterService<TEntity>> service,
        int maxAttempts = 3)
        where TEntity : class, IAttemptCounter
    {
        // Captured by every lambda below. With maxAttempts 3, three RecordAttempt calls bring it
        // to 3 and make AttemptLimitReached true, and a fourth call leaves it at 3.
        int attempts = 0;

        service.Setup(s => s.GetCurrentAttempt(It.IsAny<TEntity>()))
               .Returns(() => attempts);

        service.Setup(s => s.RecordAttempt(It.IsAny<TEntity>()))
               .Callback(() => { if (attempts < maxAttempts) attempts++; });

        service.Setup(s => s.ResetAttempts(It.IsAny<TEntity>()))
               .Callback(() => attempts = 0);

        service.Setup(s => s.AttemptLimitReached(It.IsAny<TEntity>()))
               .Returns(() => attempts >= maxAttempts);
    }
}
