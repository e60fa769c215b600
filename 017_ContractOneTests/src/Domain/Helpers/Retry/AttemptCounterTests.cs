/*
 * Tests AttemptCounter as a bounded attempt counter. A positive maximum is accepted and the count
 * starts at zero, while zero or a negative maximum is rejected. Increment stops at the maximum,
 * Reset returns the count to zero, and HasReachedMaxAttempts reports when the count equals the
 * maximum. Sleep waits for a time that grows with the recorded attempts. Each test builds its own
 * instance, so no state is shared between tests, and the timing tests measure Sleep with a
 * Stopwatch.
 */
using System;
using System.Diagnostics;
using ContractOne.Domain.Helpers.Retry;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Helpers.Retry
{
    [TestFixture]
    public class AttemptCounterTests
    {
        [Test]
        public void Construtor_DeveIniciarComCincoTentativasMaximas_QuandoNaoInformado()
        {
            AttemptCounter sut = new(5);

            Assert.Multiple(() =>
            {
                Assert.That(sut.MaxAttempts, Is.EqualTo(5));
                Assert.That(sut.CurrentAttempts, Is.Zero);
            });
        }

        [Test]
        public void Construtor_DeveAceitarQuantidadeMaximaInformada()
        {
            AttemptCounter sut = new(3);

            Assert.Multiple(() =>
            {
                Assert.That(sut.MaxAttempts, Is.EqualTo(3));
                Assert.That(sut.CurrentAttempts, Is.Zero);
            });
        }

        [TestCase(0)]
        [TestCase(-1)]
        public void Construtor_DeveLancarArgumentException_QuandoMaximoNaoForMaiorQueZero(int maxAttempts)
        {
            // Both zero and a negative value fail, so the maximum must be strictly positive.
            // ParamName must equal the text "maxAttempts", so renaming that constructor parameter
            // breaks this test.
            Assert.That(() => new AttemptCounter(maxAttempts), Throws.TypeOf<ArgumentException>().With.Property("ParamName").EqualTo("maxAttempts"));
        }

        [Test]
        public void Increment_DeveIncrementarAsTentativas()
        {
            AttemptCounter sut = new(3);

            sut.Increment();
            sut.Increment();

            Assert.That(sut.CurrentAttempts, Is.EqualTo(2));
        }

        [Test]
        public void Increment_NaoDeveUltrapassarOMaximoDeTentativas()
        {
            AttemptCounter sut = new(2);

            sut.Increment();
            sut.Increment();
            // The third call goes past the maximum of 2, yet the count stays at 2. Increment
            // therefore stops at the limit instead of throwing or wrapping, since a throw would
            // fail this test.
            sut.Increment();

            Assert.That(sut.CurrentAttempts, Is.EqualTo(2));
        }

        [Test]
        public void Reset_DeveZerarAsTentativas()
        {
            AttemptCounter sut = new(3);

            sut.Increment();
            sut.Reset();

            Assert.That(sut.CurrentAttempts, Is.Zero);
        }

        [Test]
        public void HasReachedMaxAttempts_DeveRetornarFalso_QuandoAindaHouverTentativas()
        {
            AttemptCounter sut = new(2);

            // One of two attempts is used, so the limit is not reached yet. The next test shows it
            // turns true once the count equals the maximum.
            sut.Increment();

            bool resultado = sut.HasReachedMaxAttempts();

            Assert.That(resultado, Is.False);
        }

        [Test]
        public void HasReachedMaxAttempts_DeveRetornarVerdadeiro_QuandoAtingirOMaximo()
        {
            AttemptCounter sut = new(2);

            sut.Increment();
            sut.Increment();

            bool resultado = sut.HasReachedMaxAttempts();

            Assert.That(resultado, Is.True);
        }

        [Test]
        public void Sleep_NaoDeveAguardar_QuandoNaoHouverTentativasRegistradas()
        {
            AttemptCounter sut = new(3);
            Stopwatch cronometro = Stopwatch.StartNew();

            // With no attempts recorded, a 1000 ms request returns in under 500 ms, so the wait
            // scales with the count, which is 0 here.
            sut.Sleep(1000);
            cronometro.Stop();

            Assert.That(cronometro.ElapsedMilliseconds, Is.LessThan(500));
        }

        [Test]
        public void Sleep_DeveAguardarOTempoProporcionalAsTentativas()
        {
            AttemptCounter sut = new(3);

            sut.Increment();
            sut.Increment();

            Stopwatch cronometro = Stopwatch.StartNew();

            // Two attempts with a 50 ms base should give a wait near 2 × 50 = 100 ms. The
            // assertion only requires at least 90 ms and sets no upper bound.
            sut.Sleep(50);
            cronometro.Stop();

            Assert.That(cronometro.ElapsedMilliseconds, Is.GreaterThanOrEqualTo(90));
        }
    }
}
