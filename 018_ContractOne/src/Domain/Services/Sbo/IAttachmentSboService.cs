/*
 * Attaches a list of Archive files to an SAPbobsCOM Documents object.
 */
using ContractOne.Infra.Archives;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Sbo
{
    public interface IAttachmentSboService
    {
        public void AddAttachmentInDocSbo(Documents document, IList<Archive> archives);
    }
}
