/*
 * Contract over DI API calls on a company or document: the last error code and text, the new
 * object key, business objects, XML loading, and GetByKey, Add, Update, Cancel and Close.
 */
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.SboDiApi
{
    public interface ISboDiRepository
    {
        string GetNewObjectKey(ICompany company);
        int GetLastErrorCode(ICompany company);
        string GetLastErrorDescription(ICompany company);

        TT GetBusinessObject<TT>(
            ICompany company, BoObjectTypes boObjectTypes);

        void ReadXml(IDocuments document, string documentXml);

        bool GetByKey(object document, int docEntry);
        bool GetByKey(IDocuments document, int docEntry);
        /// <summary>
        /// Add and Update return the DI API's int result code, with object overloads for business
        /// objects that are not IDocuments.
        /// </summary>
        int Add(object document);
        int Add(IDocuments document);
        int Update(object document);
        int Update(IDocuments document);
        int Cancel(IDocuments document);
        IDocuments CreateCancellationDocument(IDocuments document);
        int Close(IDocuments document);
        void ExecuteQuery(ICompany company, string query);
    }
}
