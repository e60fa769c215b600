/*
 * Supplies the fixed list of event origins for a domain table keyed by
 * DistributionEventOriginEnum. Just before values are loaded, the handler replaces InicialValues
 * with one entry per origin. Each entry is labelled with its enum member's description from
 * Helper.GetEnumDescription.
 */
using ContractOne.Common;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents;

public class DistributionEventOrigin : TableAdapterDomain<DistributionEventOriginEnum>
{
    public DistributionEventOrigin() : base(Definition.TableName)
    {
        OnBeforeLoadValues += DistributionEventOrigin_OnBeforeLoadValues;
    }

    private void DistributionEventOrigin_OnBeforeLoadValues(object? sender, TableAdapterEventArgs e)
    {
        // The list is rebuilt on each load event and covers None, Manual, AccountingEntry,
        // Spreadsheet and Integration. A new enum member is not listed until a line is added here.
        InicialValues = new List<TableAdapter>()
        {
            new DistributionEventOrigin() { ID = DistributionEventOriginEnum.None, Description = Helper.GetEnumDescription (DistributionEventOriginEnum.None)},
            new DistributionEventOrigin() { ID = DistributionEventOriginEnum.Manual, Description = Helper.GetEnumDescription(DistributionEventOriginEnum.Manual)},
            new DistributionEventOrigin() { ID = DistributionEventOriginEnum.AccountingEntry, Description = Helper.GetEnumDescription(DistributionEventOriginEnum.AccountingEntry)},
            new DistributionEventOrigin() { ID = DistributionEventOriginEnum.Spreadsheet, Description = Helper.GetEnumDescription(DistributionEventOriginEnum.Spreadsheet)},
            new DistributionEventOrigin() { ID = DistributionEventOriginEnum.Integration, Description = Helper.GetEnumDescription(DistributionEventOriginEnum.Integration)},
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("DistributionEventOrigin");
    }
}
