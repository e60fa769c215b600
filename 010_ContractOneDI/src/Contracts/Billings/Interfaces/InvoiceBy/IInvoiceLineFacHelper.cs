/*
 * Small helpers for invoice line text and project assignment.
 */
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy
{
    public interface IInvoiceLineFacHelper
    {
        #region METHODS
        string GetItemDescription(string itemName);
        /// <summary>
        /// The availableProduct flag and prjCode are both passed in, so the caller decides which
        /// applies.
        /// </summary>
        void SetProjectFromProductUnit(StringBuilder stringBuilder, ContractLine contractLine, bool availableProduct, string prjCode);
        #endregion
    }
}
