/*
 * Checks the three RetryHelper entry points (an Action, a synchronous Func<T> and an async
 * Func<Task<T>>) against a counting IAttemptCounter mock that has a limit of MAX_ATTEMPTS. The
 * tests pin down a contract. Reset is called once before the first run. Increment is called once
 * for each failure that the filter accepts. A failure that the filter rejects is rethrown as the
 * same instance without using up an attempt. Running out of attempts throws RetryAttemptException,
 * and its InnerException is the last error.
 */
using System.Linq.Expressions;
using ContractOne.Domain.Helpers.Retry;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Helpers.Retry;

[TestFixture]
public class RetryHelperTests
{
    /// <summary>
    /// This limit is passed to the mock, and some expectations are built from it. The literal
    /// thresholds in the lambdas (execucoes &lt; 3) are separate, so changing this value means
    /// rechecking those tests too.
    /// </summary>
    private const int MAX_ATTEMPTS = 3;

    private Mock<IAttemptCounter> _attemptCounterMock = null!;

    [SetUp]
    public void Setup()
    {
        // A new mock is built before each test, so its attempt count and its Verify call history
        // do not carry over from earlier tests.
        _attemptCounterMock = AttemptCounterMockHelper.Create(MAX_ATTEMPTS);
    }

    #region ExecuteWithRetry (Action)

    [Test]
    public void ExecuteWithRetry_DeveExecutarUmaUnicaVez_QuandoNaoHouverErro()
    {
        var execucoes = 0;

        RetryHelper.ExecuteWithRetry(
            _attemptCounterMock.Object,
            () => execucoes++,
            _ => true);

        Assert.Multiple(() =>
        {
            Assert.That(execucoes, Is.EqualTo(1));
            // A run that succeeds first time still resets the counter once and never increments
            // it.
            _attemptCounterMock.Verify(counter => counter.Reset(), Times.Once);
            _attemptCounterMock.Verify(counter => counter.Increment(), Times.Never);
        });
    }

    [Test]
    public void ExecuteWithRetry_DeveReexecutarAteObterSucesso()
    {
        var execucoes = 0;

        RetryHelper.ExecuteWithRetry(
            _attemptCounterMock.Object,
            () =>
            {
                execucoes++;

                // The first two runs fail and the third succeeds, so the counter reaches 2 and
                // stays below the limit of 3.
                if (execucoes < 3) throw new InvalidOperationException("falha temporaria");
            },
            _ => true);

        Assert.Multiple(() =>
        {
            Assert.That(execucoes, Is.EqualTo(3));
            _attemptCounterMock.Verify(counter => counter.Reset(), Times.Once);
            // Each failed run that is retried costs exactly one Increment: two failures give two
            // increments.
            _attemptCounterMock.Verify(counter => counter.Increment(), Times.Exactly(2));
        });
    }

    [Test]
    public void ExecuteWithRetry_DeveLancarRetryAttemptException_QuandoEsgotarAsTentativas()
    {
        var erroOriginal = new InvalidOperationException("falha permanente");
        var execucoes = 0;

        RetryAttemptException excecao = Assert.Throws<RetryAttemptException>(() =>
            RetryHelper.ExecuteWithRetry(
                _attemptCounterMock.Object,
                () =>
                {
                    execucoes++;
                    throw erroOriginal;
                },
                _ => true));

        Assert.Multiple(() =>
        {
            // With a limit of 3, the operation runs 4 times: the first run plus three retries. The
            // limit therefore counts retries, not total runs.
            Assert.That(execucoes, Is.EqualTo(MAX_ATTEMPTS + 1));
            // SameAs requires the exception object that was thrown itself as the inner exception,
            // not a wrapper or a copy.
            Assert.That(excecao.InnerException, Is.SameAs(erroOriginal));
            // The message must mention the limit, here the text "3".
            Assert.That(excecao.Message, Does.Contain(MAX_ATTEMPTS.ToString()));
        });
    }

    [Test]
    public void ExecuteWithRetry_DevePropagarOErroOriginal_QuandoNaoForUmErroRetentavel()
    {
        var erroOriginal = new ArgumentException("erro nao retentavel");

        Assert.That(() => RetryHelper.ExecuteWithRetry(
            _attemptCounterMock.Object,
            () => throw erroOriginal,
            _ => false), Throws.TypeOf<ArgumentException>().With.SameAs(erroOriginal));

        // A failure the filter rejects leaves the counter untouched and is rethrown at once.
        _attemptCounterMock.Verify(counter => counter.Increment(), Times.Never);
    }

    [Test]
    public void ExecuteWithRetry_DeveRetentarSomenteOsErrosFiltrados()
    {
        var execucoes = 0;

        Assert.That(() => RetryHelper.ExecuteWithRetry(
            _attemptCounterMock.Object,
            () =>
            {
                execucoes++;
                // Only the first failure is a TimeoutException, which the filter accepts. The
                // second is an ArgumentException, which the filter rejects, so it escapes the
                // helper as is.
                if (execucoes == 1) throw new TimeoutException("retentavel");
                throw new ArgumentException("nao retentavel");
            },
            exception => exception is TimeoutException), Throws.TypeOf<ArgumentException>());

        // Two runs show that the filter is applied to each failure separately, not just to the
        // first one.
        Assert.That(execucoes, Is.EqualTo(2));
    }

    #endregion

    #region ExecuteWithRetry<T> (com retorno)

    [Test]
    public void ExecuteWithRetryGenerico_DeveRetornarOValor_QuandoNaoHouverErro()
    {
        // The explicit type argument selects the overload that returns a value instead of the
        // Action overload.
        var resultado = RetryHelper.ExecuteWithRetry<string>(
            _attemptCounterMock.Object,
            () => "ok",
            _ => true);

        Assert.Multiple(() =>
        {
            Assert.That(resultado, Is.EqualTo("ok"));
            _attemptCounterMock.Verify(counter => counter.Reset(), Times.Once);
            _attemptCounterMock.Verify(counter => counter.Increment(), Times.Never);
        });
    }

    [Test]
    public void ExecuteWithRetryGenerico_DeveRetornarOValorAposReexecutar()
    {
        var execucoes = 0;

        var resultado = RetryHelper.ExecuteWithRetry<int>(
            _attemptCounterMock.Object,
            () =>
            {
                execucoes++;
                if (execucoes < 2) throw new InvalidOperationException("falha temporaria");
                return 42;
            },
            _ => true);

        Assert.Multiple(() =>
        {
            Assert.That(resultado, Is.EqualTo(42));
            Assert.That(execucoes, Is.EqualTo(2));
            // One failure before the value 42 is returned gives exactly one Increment.
            _attemptCounterMock.Verify(counter => counter.Increment(), Times.Once);
        });
    }

    [Test]
    public void ExecuteWithRetryGenerico_DeveLancarRetryAttemptException_QuandoEsgotarAsTentativas()
    {
        var erroOriginal = new InvalidOperationException("falha permanente");

        RetryAttemptException excecao = Assert.Throws<RetryAttemptException>(() =>
            RetryHelper.ExecuteWithRetry<int>(
                _attemptCounterMock.Object,
                () => throw erroOriginal,
                _ => true));

        // The value-returning overload also has to wrap the last error when attempts run out.
        Assert.That(excecao.InnerException, Is.SameAs(erroOriginal));
    }

    [Test]
    public void ExecuteWithRetryGenerico_DevePropagarOErroOriginal_QuandoNaoForUmErroRetentavel()
    {
        var erroOriginal = new ArgumentException("erro nao retentavel");

        Assert.That(() => RetryHelper.ExecuteWithRetry<int>(
            _attemptCounterMock.Object,
            () => throw erroOriginal,
            _ => false), Throws.TypeOf<ArgumentException>().With.SameAs(erroOriginal));
    }

    #endregion

    #region ExecuteWithRetryAsync

    [Test]
    public async Task ExecuteWithRetryAsync_DeveRetornarOValor_QuandoNaoHouverErro()
    {
        // A value from a task that completed successfully is passed through unchanged, with one
        // Reset and no Increment.
        var resultado = await RetryHelper.ExecuteWithRetryAsync(
            _attemptCounterMock.Object,
            () => Task.FromResult("ok"),
            _ => true);

        Assert.Multiple(() =>
        {
            Assert.That(resultado, Is.EqualTo("ok"));
            _attemptCounterMock.Verify(counter => counter.Reset(), Times.Once);
            _attemptCounterMock.Verify(counter => counter.Increment(), Times.Never);
        });
    }

    [Test]
    public async Task ExecuteWithRetryAsync_DeveRetornarOValorAposReexecutar()
    {
        var execucoes = 0;

        var resultado = await RetryHelper.ExecuteWithRetryAsync<int>(
            _attemptCounterMock.Object,
            () =>
            {
                execucoes++;
                // The lambda is not async, so it throws synchronously before it returns any Task.
                // The helper has to treat a throw from the delegate call itself as a failed
                // attempt.
                if (execucoes < 3) throw new InvalidOperationException("falha temporaria");
                return Task.FromResult(42);
            },
            _ => true);

        Assert.Multiple(() =>
        {
            Assert.That(resultado, Is.EqualTo(42));
            // Three runs here come from the literal threshold 3 in the lambda, which happens to
            // equal MAX_ATTEMPTS, so there are two failures and two increments.
            Assert.That(execucoes, Is.EqualTo(MAX_ATTEMPTS));
            _attemptCounterMock.Verify(counter => counter.Increment(), Times.Exactly(MAX_ATTEMPTS - 1));
        });
    }

    [Test]
    public void ExecuteWithRetryAsync_DeveLancarRetryAttemptException_QuandoEsgotarAsTentativas()
    {
        var erroOriginal = new InvalidOperationException("falha permanente");
        var execucoes = 0;

        // Assert.ThrowsAsync waits for the async delegate to finish and returns the exception, so
        // this test does not need to be async itself.
        RetryAttemptException excecao = Assert.ThrowsAsync<RetryAttemptException>(async () =>
            await RetryHelper.ExecuteWithRetryAsync<int>(
                _attemptCounterMock.Object,
                () =>
                {
                    execucoes++;
                    throw erroOriginal;
                },
                _ => true));

        Assert.Multiple(() =>
        {
            // The async path uses the same count of 4 runs as the synchronous one when every
            // attempt fails.
            Assert.That(execucoes, Is.EqualTo(MAX_ATTEMPTS + 1));
            Assert.That(excecao.InnerException, Is.SameAs(erroOriginal));
        });
    }

    [Test]
    public void ExecuteWithRetryAsync_DevePropagarOErroOriginal_QuandoNaoForUmErroRetentavel()
    {
        var erroOriginal = new ArgumentException("erro nao retentavel");

        // NUnit awaits the async delegate before it checks the constraint. The check needs the
        // rejected error itself, not a RetryAttemptException.
        Assert.That(async () => await RetryHelper.ExecuteWithRetryAsync<int>(
            _attemptCounterMock.Object,
            () => throw erroOriginal,
            _ => false), Throws.TypeOf<ArgumentException>().With.SameAs(erroOriginal));

        _attemptCounterMock.Verify(counter => counter.Increment(), Times.Never);
    }

    [Test]
    public void ExecuteWithRetryAsync_DeveTratarErrosDaTaskRetornada()
    {
        var erroOriginal = new InvalidOperationException("falha na task");
        var execucoes = 0;

        RetryAttemptException excecao = Assert.ThrowsAsync<RetryAttemptException>(async () =>
            await RetryHelper.ExecuteWithRetryAsync<int>(
                _attemptCounterMock.Object,
                () =>
                {
                    execucoes++;
                    // Unlike the test above, the failure comes as a faulted Task and only shows
                    // when it is awaited. The helper must count it exactly as it counts a
                    // synchronous throw.
                    return Task.FromException<int>(erroOriginal);
                },
                _ => true));

        Assert.Multiple(() =>
        {
            Assert.That(execucoes, Is.EqualTo(MAX_ATTEMPTS + 1));
            // The inner exception is the one stored in the faulted task, not an AggregateException
            // around it.
            Assert.That(excecao.InnerException, Is.SameAs(erroOriginal));
        });
    }

    #endregion
}
