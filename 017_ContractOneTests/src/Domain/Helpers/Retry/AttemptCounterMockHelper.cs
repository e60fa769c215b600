using ContractOne.Domain.Helpers.Retry;
using Moq;

namespace ContractOne.Tests.Domain.Helpers.Retry;

public class AttemptCounterMockHelper
{
    /// <summary>
    /// The mock counts like the real counter: Increment adds one, Reset starts over, and the
    /// limit is reached at maxTentativas; every call is recorded for Verify.
    /// </summary>
    public static Mock<IAttemptCounter> Create(int maxTentativas)
    {
        var mock = new Mock<IAttemptCounter>();
        var tentativas = 0;
        mock.Setup(c => c.CurrentAttempts).Returns(() => tentativas);
        mock.Setup(c => c.MaxAttempts).Returns(maxTentativas);
        mock.Setup(c => c.Increment()).Callback(() => tentativas++);
        mock.Setup(c => c.Reset()).Callback(() => tentativas = 0);
        mock.Setup(c => c.HasReachedMaxAttempts()).Returns(() => tentativas >= maxTentativas);
        return mock;
    }
}
