/*
 * Marker service contract for dependency injection tests, exposing a Guid InstanceId.
 */
using System;

namespace ContractOne.Tests.DependencyInjection
{
    public interface ITestMarkerService
    {
        Guid InstanceId { get; }
    }
}
