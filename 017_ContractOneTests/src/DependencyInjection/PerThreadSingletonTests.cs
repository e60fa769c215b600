/*
 * Checks that the per-thread holder calls its factory once per thread and keeps that instance for
 * later calls on the same thread. It also checks that separate threads get separate instances and
 * that heavy concurrent use throws nothing. Every call passes null, because the factories here
 * ignore their argument.
 */
using ContractOne.DependencyInjection;

namespace ContractOne.Tests.DependencyInjection;

[TestFixture]
public class PerThreadSingletonTests
{
    [Test]
    public void GetValue_DeveReaproveitarInstancia_QuandoChamadoVariasVezesNaMesmaThread()
    {
        var chamadas = 0;
        var sut = new PerThreadSingleton<object>(_ =>
        {
            // Interlocked keeps the count exact when several threads run the factory.
            Interlocked.Increment(ref chamadas);
            return new object();
        });

        var primeiraInstancia = sut.GetValue(null!);
        var result = sut.GetValue(null!);

        Assert.That(result, Is.SameAs(primeiraInstancia));
        Assert.That(chamadas, Is.EqualTo(1));
    }

    [Test]
    public void GetValue_DeveCriarInstanciasIndependentes_QuandoChamadoEmThreadsDiferentes()
    {
        var sut = new PerThreadSingleton<object>(_ => new object());

        object? instanciaThread1 = null;
        object? instanciaThread2 = null;

        var thread1 = new Thread(() => { instanciaThread1 = sut.GetValue(null!); });
        var thread2 = new Thread(() => { instanciaThread2 = sut.GetValue(null!); });

        // Each thread finishes before the next one starts, so distinct instances cannot come from
        // a race.
        thread1.Start();
        thread1.Join();
        thread2.Start();
        thread2.Join();

        var result = (instanciaThread1, instanciaThread2);

        Assert.That(result.instanciaThread1, Is.Not.Null);
        Assert.That(result.instanciaThread2, Is.Not.Null);
        Assert.That(result.instanciaThread1, Is.Not.SameAs(result.instanciaThread2));
    }

    [Test]
    public void GetValue_DeveInvocarFactoryApenasUmaVez_PorThread_QuandoChamadoMultiplasVezesEmVariasThreads()
    {
        var chamadas = 0;
        var sut = new PerThreadSingleton<object>(_ =>
        {
            Interlocked.Increment(ref chamadas);
            return new object();
        });

        const int totalThreads = 5;
        var threads = new List<Thread>();

        // Five threads making five calls each is 25 calls, so the expected count of 5 means one
        // factory call per thread.
        for (var i = 0; i < totalThreads; i++)
        {
            threads.Add(new Thread(() =>
            {
                for (var j = 0; j < 5; j++)
                    sut.GetValue(null!);
            }));
        }

        foreach (var thread in threads) thread.Start();
        foreach (var thread in threads) thread.Join();

        var result = chamadas;

        Assert.That(result, Is.EqualTo(totalThreads));
    }

    [Test]
    public void GetValue_NaoDeveLancarExcecao_QuandoChamadoConcorrentementePorMuitasThreads()
    {
        var sut = new PerThreadSingleton<object>(_ => new object());

        async Task ExecutarConcorrente()
        {
            // Task.Run uses pool threads, which tasks may share; this test only checks that no
            // call throws.
            var tarefas = Enumerable.Range(0, 50).Select(_ => Task.Run(() => sut.GetValue(null!))).ToArray();
            await Task.WhenAll(tarefas);
        }

        // DoesNotThrowAsync runs the delegate and waits for all 50 tasks to finish.
        Assert.DoesNotThrowAsync(ExecutarConcorrente);
    }
}
