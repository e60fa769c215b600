/*
 * Builds the seed rows of the event-status lookup table. The constructor hooks a handler that,
 * before values load, replaces InicialValues with seven rows, from None to Canceled. Each row's
 * Description comes from Helper.GetEnumDescription.
 */
using ContractOne.Common;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents;

/// <summary>
/// Lookup table whose rows are the members of DistributionEventStatusEnum, with each row's ID set
/// to the enum value; the event list shows the status of events and lines through it.
/// </summary>
public class DistributionEventStatus : TableAdapterDomain<DistributionEventStatusEnum>
{
    /// <summary>
    /// The base call reads Definition.TableName from the struct declared further down. The static
    /// field is initialised before it is first read, so the order of declaration does not matter.
    /// </summary>
    public DistributionEventStatus() : base(Definition.TableName)
    {
        OnBeforeLoadValues += DistributionEventStatus_OnBeforeLoadValues;
    }

    /// <summary>
    /// The sender is declared nullable and is not used, so the handler works the same whatever
    /// object raises the event.
    /// </summary>
    private void DistributionEventStatus_OnBeforeLoadValues(object? sender, TableAdapterEventArgs e)
    {
        // The list is rebuilt each time the event fires, in the order None, Opened, Released,
        // InCalculation, Accurate, Error, Canceled. A new enum member needs its own entry here.
        InicialValues = new List<TableAdapter>()
        {
            new DistributionEventStatus() { ID = DistributionEventStatusEnum.None, Description = Helper.GetEnumDescription(DistributionEventStatusEnum.None)},
            new DistributionEventStatus() { ID = DistributionEventStatusEnum.Opened, Description = Helper.GetEnumDescription(DistributionEventStatusEnum.Opened)},
            new DistributionEventStatus() { ID = DistributionEventStatusEnum.Released, Description = Helper.GetEnumDescription(DistributionEventStatusEnum.Released)},
            new DistributionEventStatus() { ID = DistributionEventStatusEnum.InCalculation, Description = Helper.GetEnumDescription(DistributionEventStatusEnum.InCalculation)},
            new DistributionEventStatus() { ID = DistributionEventStatusEnum.Accurate, Description = Helper.GetEnumDescription(DistributionEventStatusEnum.Accurate)},
            new DistributionEventStatus() { ID = DistributionEventStatusEnum.Error, Description = Helper.GetEnumDescription(DistributionEventStatusEnum.Error)},
            new DistributionEventStatus() { ID = DistributionEventStatusEnum.Canceled, Description = Helper.GetEnumDescription(DistributionEventStatusEnum.Canceled)},
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("DistributionEventStatus");
    }
}
