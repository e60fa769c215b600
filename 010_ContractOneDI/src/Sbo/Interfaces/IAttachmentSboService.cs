/*
 * Declares attaching a list of Archive records to an SAP document.
 */
using ContractOne.DI.Archives;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface IAttachmentSboService
    {
        void AddAttachmentInDocSbo(Documents document, IList<Archive> archives);
    }
}
