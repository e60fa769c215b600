/*
 * Defines the lookup table of measurement document statuses and the rows it starts with. The
 * constructor subscribes a handler to OnBeforeLoadValues, which sets InicialValues to four rows,
 * None, Open, Canceled and Closed, each pairing an enum ID with a Portuguese description passed
 * through i18n.
 */
namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    using System.Collections.Generic;
    using ContractOne.Common.Localizations;
    using static ContractOne.Domain.Prefix;
    using Obberel.DI;

    public class CondominiumMeasurementDocStatus : TableAdapterDomain<CondominiumMeasurementDocStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumMeasurementDocStatus");
        }

        public CondominiumMeasurementDocStatus() : base(Definition.TableName) => OnBeforeLoadValues += CondominiumMeasurementDocStatus_OnBeforeLoadValues;

        /// <summary>
        /// The list is reassigned each time the event fires. Each row is a new instance of this
        /// class, and that instance's own constructor also subscribes the handler.
        /// </summary>
        private void CondominiumMeasurementDocStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e) => InicialValues = new List<TableAdapter>
        {
            new CondominiumMeasurementDocStatus() { ID = CondominiumMeasurementDocStatusEnum.None, Description = "Não Definido".i18n() },
            new CondominiumMeasurementDocStatus() { ID = CondominiumMeasurementDocStatusEnum.Open, Description = "Aberto".i18n() },
            new CondominiumMeasurementDocStatus() { ID = CondominiumMeasurementDocStatusEnum.Canceled, Description = "Cancelado".i18n() },
            new CondominiumMeasurementDocStatus() { ID = CondominiumMeasurementDocStatusEnum.Closed, Description = "Fechado".i18n() }
        };
    }
}
