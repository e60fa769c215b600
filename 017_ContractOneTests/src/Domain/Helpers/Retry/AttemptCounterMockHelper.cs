using ContractOne.Domain.Helpers.Retry;
using Moq;

namespace ContractOne.Tests.Domain.Helpers.Retry;

public class AttemptCounterMockHelper
{
    /// <summary>
    /// The mock only answers the two properties; Increment and Reset do nothing and are just
    /// recorded for Verify.
    /// </summary>
    public static Mock<IAttemptCounter> Create(int maxTentativas)
    {
        var mock = new Mock<IAttemptCounter>();
        // CurrentAttempt always reports 1, whatever Increment calls were made.
        mock.Setup(c => c.CurrentAttempt).Returns(1);
        mock.Setup(c => c.Max).Returns(maxTentativas);
        return mock;
    }
}
