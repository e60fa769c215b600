/*
 * Tests the static AppContractOneKernel: Rebind registers a per-type override, with the fixture
 * instance passed as the first argument, and Resolve builds the requested service from it.
 * Lifetimes are checked across two Resolve calls and within one object graph. The tests also cover
 * disposal of returned objects, replacement of a repeated override, coexistence of overrides for
 * different types, and concurrent calls. Because the kernel keeps its provider and overrides in
 * static fields, the fixture runs non-parallel and TearDown resets both by reflection after every
 * test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using NUnit.Framework;

using Microsoft.Extensions.DependencyInjection;

using ContractOne.DependencyInjection;

namespace ContractOne.Tests.DependencyInjection;

[TestFixture]
[NonParallelizable]
public class AppContractOneKernelTests
{
  /// <summary>
  /// Setting _provider to null and clearing SessionOverrides returns the kernel to an unbuilt state
  /// with no overrides, so a registration made in one test cannot be resolved in the next. The
  /// field names are looked up as strings; if either is renamed, GetField returns null and this
  /// method throws NullReferenceException.
  /// </summary>
  [TearDown]
  public void TearDown()
  {
    var kernelType = typeof(AppContractOneKernel);
    var providerField = kernelType.GetField("_provider",
                                            BindingFlags.NonPublic | BindingFlags.Static);
    // The null target is required for a static field.
    providerField.SetValue(null, null);

    var overrideField = kernelType.GetField("SessionOverrides",
                                            BindingFlags.NonPublic | BindingFlags.Static);
    var overrides = (IDictionary)overrideField.GetValue(null);
    overrides.Clear();
  }

  [Test]
  public void Resolve_DeveRetornarNovaInstancia_QuandoTipoForRegistradoComoTransientViaRebind()
  {
    AppContractOneKernel.Rebind<ITestMarkerService>(this, s => s.AddTransient<ITestMarkerService, TestMarkerServiceA>());

    var primeiraInstancia = AppContractOneKernel.Resolve<ITestMarkerService>(this);
    var segundaInstancia = AppContractOneKernel.Resolve<ITestMarkerService>(this);

    Assert.That(segundaInstancia, Is.Not.SameAs(primeiraInstancia));
    Assert.That(segundaInstancia.InstanceId, Is.Not.EqualTo(primeiraInstancia.InstanceId));
  }

  [Test]
  public void Resolve_DeveReaproveitarMesmaInstancia_QuandoTipoForRegistradoComoSingletonViaRebind()
  {
    AppContractOneKernel.Rebind<ITestMarkerService>(this, s => s.AddSingleton<ITestMarkerService, TestMarkerServiceA>());

    var primeiraInstancia = AppContractOneKernel.Resolve<ITestMarkerService>(this);
    var segundaInstancia = AppContractOneKernel.Resolve<ITestMarkerService>(this);

    Assert.That(segundaInstancia, Is.SameAs(primeiraInstancia));
  }

  [Test]
  public void Resolve_DeveRetornarNovaInstancia_QuandoTipoForRegistradoComoScopedEChamadoDuasVezes()
  {
    AppContractOneKernel.Rebind<ITestMarkerService>(this, s => s.AddScoped<ITestMarkerService, TestMarkerServiceA>());

    // Two separate Resolve calls are expected to give different scoped instances, so each call
    // must resolve within its own scope and not in one shared scope.
    var primeiraInstancia = AppContractOneKernel.Resolve<ITestMarkerService>(this);
    var segundaInstancia = AppContractOneKernel.Resolve<ITestMarkerService>(this);

    Assert.That(segundaInstancia, Is.Not.SameAs(primeiraInstancia));
    Assert.That(segundaInstancia.InstanceId, Is.Not.EqualTo(primeiraInstancia.InstanceId));
  }

  [Test]
  public void Resolve_DeveReaproveitarMesmaInstanciaScoped_QuandoInjetadaMaisDeUmaVezNoMesmoGrafo()
  {
    AppContractOneKernel.Rebind<ITestMarkerService>(this, s => s.AddScoped<ITestMarkerService, TestMarkerServiceA>());
    AppContractOneKernel.Rebind<ScopedConsumerPair>(this, s => s.AddTransient<ScopedConsumerPair>());

    // ScopedConsumerPair takes the marker service twice in its constructor; within one resolution
    // both parameters should receive the same scoped instance.
    var consumidor = AppContractOneKernel.Resolve<ScopedConsumerPair>(this);

    Assert.That(consumidor.Primeiro, Is.SameAs(consumidor.Segundo));
  }

  [Test]
  public void Resolve_NaoDeveDescartarServico_QuandoTipoTransientForIDisposable()
  {
    AppContractOneKernel.Rebind<IDisposableTestMarkerService>(this,
                                                              s => s.AddTransient<IDisposableTestMarkerService, DisposableTestMarkerService>());

    // The object must come back with Disposed still false; disposing it before the caller uses it
    // would fail this check.
    var instancia = AppContractOneKernel.Resolve<IDisposableTestMarkerService>(this);

    Assert.That(instancia.Disposed, Is.False);
  }

  /// <summary>
  /// A service that is not disposable keeps the disposable transient it was built with undisposed
  /// after Resolve returns it.
  /// </summary>
  [Test]
  public void Resolve_NaoDeveDescartarDependencia_QuandoServicoNaoForIDisposable()
  {
    AppContractOneKernel.Rebind<IDisposableTestMarkerService>(this,
                                                              s => s.AddTransient<IDisposableTestMarkerService, DisposableTestMarkerService>());
    AppContractOneKernel.Rebind<DisposableDependencyConsumer>(this, s => s.AddTransient<DisposableDependencyConsumer>());

    var consumidor = AppContractOneKernel.Resolve<DisposableDependencyConsumer>(this);

    Assert.That(consumidor.Dependencia.Disposed, Is.False);
  }

  [Test]
  public void Rebind_DeveSubstituirOverridePrevio_QuandoChamadoNovamenteParaOMesmoTipo()
  {
    AppContractOneKernel.Rebind<ITestMarkerService>(this, s => s.AddSingleton<ITestMarkerService, TestMarkerServiceA>());
    AppContractOneKernel.Rebind<ITestMarkerService>(this, s => s.AddSingleton<ITestMarkerService, TestMarkerServiceB>());

    // Resolving IEnumerable returns every registration for the type, so a count of one shows that
    // the second Rebind replaced the first and did not add to it.
    var todas = AppContractOneKernel.Resolve<IEnumerable<ITestMarkerService>>(this).ToList();

    Assert.That(todas, Has.Count.EqualTo(1));
    Assert.That(todas.Single(), Is.TypeOf<TestMarkerServiceB>());
  }

  [Test]
  public void Rebind_NaoDeveInvalidarOverrideDeOutroTipo_QuandoRegistradoAnteriormente()
  {
    AppContractOneKernel.Rebind<ITestMarkerService>(this, s => s.AddSingleton<ITestMarkerService, TestMarkerServiceA>());
    AppContractOneKernel.Rebind<IOtherTestMarkerService>(this,
                                                         s => s.AddSingleton<IOtherTestMarkerService, OtherTestMarkerService>());

    // Both services are resolved after the second Rebind, so the first override must still be in
    // effect alongside the later one.
    var combinacao = new
    {
      TestMarker = AppContractOneKernel.Resolve<ITestMarkerService>(this),
      OtherMarker = AppContractOneKernel.Resolve<IOtherTestMarkerService>(this)
    };

    Assert.That(combinacao.TestMarker, Is.TypeOf<TestMarkerServiceA>());
    Assert.That(combinacao.OtherMarker, Is.TypeOf<OtherTestMarkerService>());
  }

  [Test]
  public void ResolveERebind_NaoDeveLancarExcecao_QuandoChamadosConcorrentementeDeMultiplasThreads()
  {
    AppContractOneKernel.Rebind<ITestMarkerService>(this, s => s.AddTransient<ITestMarkerService, TestMarkerServiceA>());

    AsyncTestDelegate acao = async () =>
    {
      // Thirty tasks: the 15 even indices resolve and the 15 odd ones rebind the same type, so
      // reads of the provider and overrides race with writes to them.
      var tarefas = Enumerable.Range(0, 30)
                              .Select(i => Task.Run(() =>
                              {
                                if (i % 2 == 0)
                                  AppContractOneKernel.Resolve<ITestMarkerService>(this);
                                else
                                  AppContractOneKernel.Rebind<ITestMarkerService>(this,
                                                                                  s => s.AddTransient<ITestMarkerService, TestMarkerServiceA>());
                              }))
                              .ToArray();

      await Task.WhenAll(tarefas);
    };

    // Passes only if none of the tasks throws; it does not check which registration each Resolve
    // saw.
    Assert.DoesNotThrowAsync(acao);
  }
}
