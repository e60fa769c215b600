/*
 * Shared by the invoice line writers: trims item names for ItemDescription and decides which
 * project code to write.
 */
using System.Text;
using ContractOne.Common.Extentions;
using ContractOne.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy;
using ContractOne.DI.Contracts.SboApiXml;

namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions.InvoiceBy
{
    public class InvoiceLineFacHelper : IInvoiceLineFacHelper
    {
        public string GetItemDescription(string itemName)
        {
            // Names longer than 100 characters are cut to their first 99, while a 100-character
            // name passes unchanged; a null name throws at Length.
            return itemName.Length > 100 ? itemName.Substring(0, 99) : itemName;
        }

        public void SetProjectFromProductUnit(StringBuilder stringBuilder, ContractLine contractLine, bool availableProduct, string prjCode)
        {
            if (availableProduct && !string.IsNullOrEmpty(prjCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode", prjCode.EncodeXml());
            else
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode", contractLine.PrjCode.EncodeXml());
        }
    }
}
