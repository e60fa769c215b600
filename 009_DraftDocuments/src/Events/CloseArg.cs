using System.IO;
#if NETFRAMEWORK
using DevExpress.XtraRichEdit;
#endif

namespace DraftDocuments.Events
{
    public delegate void CloseHandle(object sender, CloseArg args);

    /// <summary>
    /// Carries the streams held by the DocumentSnap when the editor form closes.
    /// </summary>
    public class CloseArg
    {
        public MemoryStream TextStream { get; set; }
        public MemoryStream TextStreamPdf { get; set; }
        public MemoryStream TextStreamDocumentFormat { get; set; }
    }
}
