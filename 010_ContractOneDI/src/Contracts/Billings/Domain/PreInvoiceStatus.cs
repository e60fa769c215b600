/*
 * Defines the lookup table of pre-invoice statuses. The constructor subscribes a handler to
 * OnBeforeLoadValues, which sets InicialValues to six rows, None, Pending, Approved, Disapproved,
 * Canceled and Closed, each pairing a PreInvoiceStatusEnum ID with a Portuguese description.
 */
namespace ContractOne.DI.Contracts.Billings.Domain
{
    using System.Collections.Generic;
    using ContractOne.Common.Localizations;
    using static ContractOne.Domain.Prefix;
    using Obberel.DI;

    public class PreInvoiceStatus : TableAdapterDomain<PreInvoiceStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("PreInvoiceStatus");
        }

        public PreInvoiceStatus() : base(Definition.TableName) => OnBeforeLoadValues += PreInvoiceStatus_OnBeforeLoadValues;

        /// <summary>
        /// The handler replaces InicialValues each time the event fires; every row is a new
        /// instance, and that instance's constructor subscribes the same handler.
        /// </summary>
        private void PreInvoiceStatus_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e) => InicialValues = new List<TableAdapter>
        {
            new PreInvoiceStatus() { ID = PreInvoiceStatusEnum.None, Description = ("Não Definido").i18n() },
            new PreInvoiceStatus() { ID = PreInvoiceStatusEnum.Pending, Description = "Pendente".i18n() },
            new PreInvoiceStatus() { ID = PreInvoiceStatusEnum.Approved, Description = "Aprovado" },
            new PreInvoiceStatus() { ID = PreInvoiceStatusEnum.Disapproved, Description = "Reprovado".i18n() },
            new PreInvoiceStatus() { ID = PreInvoiceStatusEnum.Canceled, Description = "Cancelado".i18n() },
            new PreInvoiceStatus() { ID = PreInvoiceStatusEnum.Closed, Description = "Fechado" }
        };
    }
}
