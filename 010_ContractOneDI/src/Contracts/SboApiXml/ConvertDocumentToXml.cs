/*
 * Builds an SAP Business One DI API XML update message as a single string for a marketing
 * document. The message has a BOM/BO envelope whose AdmInfo Object holds the numeric code from the
 * SAP document's DocObjectCode. Next comes a header row, which carries the contract-id user field
 * only when asked. Then a Document_Lines block gives each line's number and status, taken from the
 * optional domain document. Last is an empty TaxExtension row. GetDocumentXmlToUpdate calls the
 * two private helpers at fixed points, and that sets the element order in the output.
 */
using System.Text;
using SAPbobsCOM;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using ContractOne.DI.Sbo;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOne.DI.Contracts.SboApiXml
{
    public class ConvertDocumentToXml
    {
        public string GetDocumentXmlToUpdate(Documents documentSap, Document? document = null, bool updateUserFields = false)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("<?xml version='1.0' encoding='UTF-16'?>");
            stringBuilder.AppendFormat("<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>", documentSap.DocObjectCode.To<int>());
            stringBuilder.Append("<Documents>");
            stringBuilder.Append("<row>");
            // Without updateUserFields the header row is written with no fields inside it.
            if(updateUserFields)
                AddFieldsUser(stringBuilder, documentSap);
            stringBuilder.Append("</row>");
            stringBuilder.Append("</Documents>");
            AddDocLine(stringBuilder, "Document_Lines", document);
            stringBuilder.Append("<TaxExtension>");
            stringBuilder.Append("<row>");
            stringBuilder.Append("</row>");
            stringBuilder.Append("</TaxExtension>");
            stringBuilder.AppendFormat("</BO></BOM>");
                
            return stringBuilder.ToString();
        }

        private void AddFieldsUser(StringBuilder stringBuilder, Documents documentSap)
        {
            // The element name and the user-field key are built from the same U_-prefixed name, so
            // the tag always matches the field it was read from.
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", $"U_{QueryUserService.UserFieldsName.ContractId}",
                documentSap.UserFields.Fields.Item($"U_{QueryUserService.UserFieldsName.ContractId}").Value.ToString());
        }

        private void AddDocLine(StringBuilder stringBuilder, string tagName, Document document)
        {
            // With no domain document the Document_Lines element is left out entirely rather than
            // written empty.
            if(document == null)
                return;
            
            stringBuilder.Append($"<{tagName}>");
            foreach (var line in document.Lines)
            {
                stringBuilder.Append("<row>");
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "LineNum", line.LineNum.ConvertToIntXml());
                // ConvertToSboEnum maps Open and Close to their BoStatus values and throws
                // ArgumentOutOfRangeException for any other status; the returned enum is written
                // by its name, e.g. bost_Close.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "LineStatus", line.LineStatus.ConvertToSboEnum());
                stringBuilder.Append("</row>");
            }
            
            stringBuilder.Append($"</{tagName}>");
        }
    }
}
