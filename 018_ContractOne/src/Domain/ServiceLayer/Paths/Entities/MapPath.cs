/*
 * Base for types that carry a ServiceLayerPathEntities value as Path.
 */
using ContractOne.Domain.ServiceLayer.Paths.Enums;

namespace ContractOne.Domain.ServiceLayer.Paths.Entities;

public abstract class MapPath
{
    public abstract ServiceLayerPathEntities Path { get; set; }
}
