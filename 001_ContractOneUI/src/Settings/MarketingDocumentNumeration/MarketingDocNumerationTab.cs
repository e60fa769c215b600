/*
 * Three numeration tabs, Output, Input and OrderSerie, numbered zero, one and two by default.
 */
namespace ContractOne.UI.Settings.MarketingDocumentNumeration;

public enum MarketingDocNumerationTab
{
    Output,
    Input,
    OrderSerie
}
