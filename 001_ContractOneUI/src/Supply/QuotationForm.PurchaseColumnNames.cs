/*
 * Gives the quotation form one shared list of quotation line field names that all describe a
 * line's last price.
 */
namespace ContractOne.UI.Supply
{
    public partial class QuotationForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Being static, one array serves every form instance; readonly blocks reassigning the
        /// field but not replacing its five elements.
        /// </summary>
        public static readonly string[] _purchaseColumnNames = new string[]{ContractOne.DI.Supply.Quotations.QuotationLine.FieldsName.LastPrice, ContractOne.DI.Supply.Quotations.QuotationLine.FieldsName.DocEntryLastPrice, ContractOne.DI.Supply.Quotations.QuotationLine.FieldsName.DateLastPrice, ContractOne.DI.Supply.Quotations.QuotationLine.FieldsName.MeasureUnitIdLastPrice, ContractOne.DI.Supply.Quotations.QuotationLine.FieldsName.GroupNumLastPrice};
    }
}
