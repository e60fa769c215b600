/*
 * Lists the document formats the library can be asked for, each with a readable Description
 * attribute. Numbering starts at 1, so the default value 0 is not a named member.
 * TableSnapService.GetDocumentFormat maps most members to a DevExpress DocumentFormat and sends 0
 * and any member without a case to the Pdf format.
 */
using System.ComponentModel;

namespace DraftDocuments.Documents.Enums
{
    public enum DocumentFormatType
    {
        [Description("Plain text format")]
        PlainText = 1,
        [Description("Rich Text Format")]
        Rtf = 2,
        [Description("HTML format")]
        Html = 3,
        [Description("OpenXML format (MS Office 2007 and later, .docx)")]
        OpenXml = 4,
        [Description("MHT format (web page archive)")]
        Mht = 5,
        [Description("WordprocessingML format (.xml, MS Office 2003)")]
        WordML = 6,
        [Description("OpenDocument text format (.odt, OpenOffice)")]
        OpenDocument = 7,
        [Description("XAML format")]
        Xaml = 8,
        [Description("EPUB format (electronic books)")]
        ePub = 9,
        [Description("MS Word 97-2003 binary format")]
        Doc = 10,
        [Description("PDF format")]
        Pdf = 11,
        [Description("Office Open XML WordprocessingML macro-enabled")]
        Docm = 12,
        [Description("Office Open XML WordprocessingML macro-free template")]
        Dotx = 13,
        [Description("Office Open XML WordprocessingML macro-enabled template")]
        Dotm = 14,
        [Description("Word 97-2007 template")]
        Dot = 15,
        [Description("Microsoft Word XML Document format")]
        FlatOpc = 16,
        [Description("Microsoft Word XML Template format")]
        FlatOpcTemplate = 17,
        [Description("Microsoft Word XML Macro-Enabled Document format")]
        FlatOpcMacroEnabled = 18,
        [Description("Office Open XML Macro-Enabled Template format")]
        FlatOpcMacroEnabledTemplate = 19,
        /// <summary>
        /// PdfBase64 and DocxBase64 have no case in GetDocumentFormat, so there they map to the
        /// same format as Pdf.
        /// </summary>
        [Description("PDF format as Base64 text")]
        PdfBase64 = 20,
        [Description("OpenXML format (.docx) as Base64 text")]
        DocxBase64 = 21
    }
}
