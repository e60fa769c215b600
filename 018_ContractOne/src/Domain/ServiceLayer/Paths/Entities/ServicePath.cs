/*
 * Base for types that carry a ServiceLayerPath value as Path.
 */
using ContractOne.Domain.ServiceLayer.Paths.Enums;

namespace ContractOne.Domain.ServiceLayer.Paths.Entities;

public abstract class ServicePath
{
    public abstract ServiceLayerPath Path { get; set; }
}
