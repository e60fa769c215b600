/*
 * Tests StaAsyncRunner.Run, which runs an async delegate to completion and returns its result
 * synchronously. Every call goes through RunEmThreadSta, so Run always starts on a new STA thread.
 * The tests check four things: the result comes back, continuations after real awaits resume on
 * that same STA thread, a fault surfaces as the original exception type, and the caller's
 * SynchronizationContext is back in place afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ContractOne.DI.Contracts.Billings.AutomaticBillings;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Billings.AutomaticBillings;

[TestFixture]
public class StaAsyncRunnerTests
{
    // Executa o delegado em uma thread STA recém-criada e devolve o resultado/exceção
    private static T RunEmThreadSta<T>(Func<T> action)
    {
        T result = default;
        Exception error = null;
        // The lambda writes into captured locals; they are read only after Join, once the thread
        // has finished.
        var thread = new Thread(() =>
        {
            try { result = action(); }
            catch (Exception e) { error = e; }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        // Rethrowing on the calling thread lets NUnit assertions see the exception; its type and
        // message are kept even though the stack trace restarts here.
        if (error != null) throw error;
        return result;
    }

    [Test]
    public void Deve_retornar_o_resultado_da_tarefa()
    {
        var result = RunEmThreadSta(() => StaAsyncRunner.Run(() => Task.FromResult(42)));

        Assert.That(result, Is.EqualTo(42));
    }

    [Test]
    public void Deve_continuar_na_mesma_thread_apos_await_real()
    {
        var threads = RunEmThreadSta(() => StaAsyncRunner.Run(async () =>
        {
            var before = Thread.CurrentThread.ManagedThreadId;
            await Task.Delay(30); // força continuação assíncrona real
            var after = Thread.CurrentThread.ManagedThreadId;
            return (before, after, Thread.CurrentThread.GetApartmentState());
        }));

        Assert.That(threads.after, Is.EqualTo(threads.before));
        // The tuple's third element has no name, so it is read as Item3.
        Assert.That(threads.Item3, Is.EqualTo(ApartmentState.STA));
    }

    [Test]
    public void Deve_continuar_na_mesma_thread_apos_varios_awaits_em_cadeia()
    {
        var allSame = RunEmThreadSta(() => StaAsyncRunner.Run(async () =>
        {
            var id = Thread.CurrentThread.ManagedThreadId;
            var same = true;
            for (var i = 0; i < 5; i++)
            {
                await Task.Delay(5);
                // With &=, a single await that resumes on another thread makes the final result
                // false.
                same &= Thread.CurrentThread.ManagedThreadId == id;
            }
            return same;
        }));

        Assert.That(allSame, Is.True);
    }

    [Test]
    public void Deve_propagar_a_excecao_da_tarefa()
    {
        // Assert.Throws needs this exact type, so Run must not wrap the fault in an
        // AggregateException.
        var ex = Assert.Throws<InvalidOperationException>(() =>
            RunEmThreadSta(() => StaAsyncRunner.Run<int>(async () =>
            {
                await Task.Delay(5);
                throw new InvalidOperationException("falha");
            })));

        Assert.That(ex.Message, Is.EqualTo("falha"));
    }

    [Test]
    public void Deve_restaurar_o_contexto_de_sincronizacao_anterior()
    {
        var restored = RunEmThreadSta(() =>
        {
            var previousContext = SynchronizationContext.Current;

            StaAsyncRunner.Run(() => Task.FromResult(1));

            // A new thread starts with no SynchronizationContext, so this fails if Run leaves its
            // own context installed after it returns.
            return ReferenceEquals(SynchronizationContext.Current, previousContext);
        });

        Assert.That(restored, Is.True);
    }
}
