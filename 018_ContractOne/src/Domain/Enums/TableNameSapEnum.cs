/*
 * Maps document object type numbers to database table codes held in each member's Description,
 * with separate members for header and line tables.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Enums
{
    public enum TableNameSapEnum
    {
        [Description("Não Informada")]
        None = 0,

        [Description("OPOR")]
        oPurchaseOrders = 22,

        [Description("OPRQ")]
        oPurchaseRequest = 1470000113,

        [Description("OPCH")]
        oPurchaseInvoices = 18,

        [Description("OPRQ")]
        oDrafts = 112,

        [Description("ODPO")]
        oPurchaseDownPayments = 204,

        [Description("ORCP")]
        oPurchaseCreditNotes = 19,

        /// <summary>
        /// Line members reuse the header numbers, so a number such as 22 converts back to only one
        /// name and can't tell a header table from its line table.
        /// </summary>
        [Description("POR1")]
        oPurchaseOrdersLines = 22,

        [Description("PRQ1")]
        oPurchaseRequestLines = 1470000113,

        [Description("PCH1")]
        oPurchaseInvoicesLines = 18,

        [Description("PRQ1")]
        oDraftsLines = 112,

        [Description("DPO1")]
        oPurchaseDownPaymentsLine = 204,

        [Description("RPC1")]
        oPurchaseCreditNotesLines = 19,
    }
}
