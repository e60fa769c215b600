using System.Collections.Generic;
using System.Data;
using System.IO;
#if NETFRAMEWORK
using DevExpress.XtraRichEdit;
#endif
using DraftDocuments.Documents.Enums;
using DraftDocuments.Events;

namespace DraftDocuments.Documents
{
    /// <summary>
    /// Binds either a TableSnap or raw data tables to the Snap editor and returns the edited
    /// streams through OnCloseEditor.
    /// </summary>
    public class DocumentSnap
    {
        public MemoryStream TextStream { get; set; }
        public MemoryStream TextStreamPdf { get; set; }
        public MemoryStream TextStreamDocumentFormat { get; set; }
        public DocumentFormatType DocumentFormatType { get; set; }        
        internal TableSnap TableSnap { get; set; }
        internal IEnumerable<DataTable> DataTables { get; set; }
        public event CloseHandle OnCloseEditor;
        public DocumentSnap(TableSnap tableSnap)
        {
            TableSnap = tableSnap;
        }

        public DocumentSnap(IEnumerable<DataTable> dataTables)
        {
            DataTables=dataTables;
        }
        
        /// <summary>
        /// Builds the editor form without showing it or subscribing to FormClosed, so OnCloseEditor
        /// is never raised from this path.
        /// </summary>
        public void FillTextStream(DocumentFormatType documentFormatType)
        {
            DocumentFormatType = documentFormatType;
#if NETFRAMEWORK
            DraftEditorForm editor = new DraftEditorForm(this,false,false);
            editor.Dispose();
#endif
        }
        
#if NETFRAMEWORK
        /// <summary>
        /// OnCloseEditor fires only after the shown form closes, so the streams are read by the
        /// caller asynchronously, not on return.
        /// </summary>
        public void ShowEditorSnap(bool showAllFieldCodes = true, bool saveEditedDocWhenClosing = true)
        {
            DraftEditorForm editor = new DraftEditorForm(this, showAllFieldCodes, saveEditedDocWhenClosing);
            editor.FormClosed += _editor_FormClosed;
            editor.Show();
        }

        /// <summary>
        /// Passes the current stream references, not copies; any of them may still be null if the
        /// editor did not fill it.
        /// </summary>
        private void _editor_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            OnCloseEditor?.Invoke(this,
                new CloseArg()
                {
                    TextStream = TextStream,
                    TextStreamPdf = TextStreamPdf,
                    TextStreamDocumentFormat =TextStreamDocumentFormat
                });
        }
#endif
    }
}
