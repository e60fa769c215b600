/*
 * Lookup-domain adapter for PartnerSourceEnum that seeds None, Customer and Owner through its
 * OnBeforeLoadValues handler.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class PartnerSource : TableAdapterDomain<PartnerSourceEnum>
{
    public PartnerSource() : base(Definition.TableName)
    {
        OnBeforeLoadValues += PartnerSource_OnBeforeLoadValues;
    }

    private void PartnerSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        InicialValues = new List<TableAdapter>()
        {
            new PartnerSource() { ID = PartnerSourceEnum.None, Description = "Não Definido" },
            new PartnerSource() { ID = PartnerSourceEnum.Customer, Description = "Cliente" },
            new PartnerSource() { ID = PartnerSourceEnum.Owner, Description = "Proprietário" }
        };
    }

    public struct Definition
    {
        /// <summary>
        /// The name passed to Prefix.DefaultTableName is "MeasurementPartnerType", not the class
        /// name, so that is the table this adapter binds to.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("MeasurementPartnerType");
    }
}
