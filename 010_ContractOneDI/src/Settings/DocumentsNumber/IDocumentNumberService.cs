/*
 * Add, update, remove and read DocumentNumber entries by object type. Two fill methods load an
 * entry from either a DI API GeneralData or an ADO.NET DataRow, and GetData flattens one into
 * string-keyed pairs.
 */
using System.Collections.Generic;
using System.Data;
using SAPbobsCOM;

namespace ContractOne.DI.Settings.DocumentsNumber
{
    public interface IDocumentNumberService
    {
        void AddDocNumber(DocumentNumber docNumber);
        void UpdateDocNumber(DocumentNumber docNumber);
        void RemoveDocNumber(DocumentNumber docNumber);
        /// <summary>
        /// GetDocNumber takes the object type as a plain int, while the ExistDocNumber overloads
        /// take BoObjectTypes.
        /// </summary>
        DocumentNumber GetDocNumber(int objType);
        List<DocumentNumber> GetDocsNumber();
        bool ExistDocNumber(BoObjectTypes objectType);
        bool ExistDocNumber(BoObjectTypes objectType, string code);
        void FillDocNumberByGeneralData(DocumentNumber docNumber, GeneralData generalData);
        void FillDocNumberByDataTable(DocumentNumber docNumber, DataRow row);
        List<KeyValuePair<string, object>> GetData(DocumentNumber docNumber);
    }
}
