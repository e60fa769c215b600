/*
 * Line or item views a layout definition can target, each named after a screen of
 * LayoutDefinitionFormTypeEnum; None is 0 and the others take 1 to 4 in declaration order, so
 * inserting a member shifts every later value.
 */
using System.ComponentModel;

namespace ContractOne.Domain.LayoutDefinitions
{
    public enum LayoutDefinitionViewTypeEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("View linhas da tela de contrato'")]
        ContractFormLines,

        [Description("View linhas da tela de aditivo de fornecedor")]
        ContractAdditiveLinesSupplierForm,

        [Description("View linhas da tela de aditivo de cliente")]
        ContractAdditiveLinesCustomerForm,

        [Description("View de itens da Nota Fiscal de Entrada da Provisão")]
        PurchaseInvoiceFormViewItem
    }
}
