/*
 * Second marker service contract, separate from ITestMarkerService, exposing a Guid InstanceId.
 */
using System;

namespace ContractOne.Tests.DependencyInjection
{
    public interface IOtherTestMarkerService
    {
        Guid InstanceId { get; }
    }
}
