/*
 * Screens a layout definition can belong to, with Portuguese display labels in Description
 * attributes; None is 0 and the rest number on implicitly, from ContractForm 1 to
 * PurchaseInvoiceForm 4.
 */
using System.ComponentModel;

namespace ContractOne.Domain.LayoutDefinitions
{
    public enum LayoutDefinitionFormTypeEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Tela de Contrato")]
        ContractForm,

        [Description("Tela de Aditivo de Fornecedor")]
        ContractAdditiveSupplierForm,

        [Description("Tela de Aditivo de Cliente")]
        ContractAdditiveCustomerForm,

        [Description("Tela de Nota Fiscal de Entrada da Provisão")]
        PurchaseInvoiceForm,
    }
}
