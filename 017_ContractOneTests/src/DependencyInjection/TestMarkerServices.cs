/*
 * Minimal services that serve as registration targets in the kernel tests. Each marker gets a new
 * Guid per construction, so instance identity can be compared by id, and the disposable one
 * records whether Dispose ran.
 */
using System;

namespace ContractOne.Tests.DependencyInjection;

public class TestMarkerServiceA : ITestMarkerService
{
  public Guid InstanceId { get; } = Guid.NewGuid();
}

public class TestMarkerServiceB : ITestMarkerService
{
  public Guid InstanceId { get; } = Guid.NewGuid();
}

public class OtherTestMarkerService : IOtherTestMarkerService
{
  public Guid InstanceId { get; } = Guid.NewGuid();
}

public class DisposableTestMarkerService : IDisposableTestMarkerService
{
  public bool Disposed { get; private set; }

  public void Dispose() => this.Disposed = true;
}

/// <summary>
/// Takes the same service type twice so a test can see whether one resolution hands both parameters
/// the same scoped instance.
/// </summary>
public class ScopedConsumerPair(ITestMarkerService primeiro, ITestMarkerService segundo)
{
  public ITestMarkerService Primeiro { get; } = primeiro;
  public ITestMarkerService Segundo { get; } = segundo;
}

/// <summary>
/// A service that is not disposable and holds a disposable dependency.
/// </summary>
public class DisposableDependencyConsumer(IDisposableTestMarkerService dependencia)
{
  public IDisposableTestMarkerService Dependencia { get; } = dependencia;
}
