/*
 * Hosts a Snap editor for one DocumentSnap. The constructor loads the document's Snap stream,
 * registers its data sources, hides some ribbon commands and at once writes the PDF and
 * configured-format copies back onto the document. Event handlers attached after that load mark
 * the text as changed, and each save rewrites all three streams on the same DocumentSnap object
 * the caller passed in. When field codes are hidden, an inserted list can be rewritten as plain
 * text fields; when they are shown, loading or dropping content switches the editor to field-code
 * view. Closing asks to save only when text changed and saving on close was requested.
 */
using DevExpress.Snap;
using DevExpress.Snap.Core.API;
using DevExpress.Snap.Extensions.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DraftDocuments.Documents;
using DraftDocuments.Documents.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DraftDocuments
{
    public partial class DraftEditorForm : Form
    {
        /// <summary>
        /// The order of steps matters. The menu handler is swapped before anything loads.
        /// LoadEditor runs before SignEvents, so the initial load fires neither the DocumentLoaded
        /// nor the TextChanged handler. The PDF and format streams are written here, so they hold
        /// the loaded document even if the user never saves. A TableSnap takes precedence over
        /// DataTables as the data source.
        /// </summary>
        public DraftEditorForm(DocumentSnap document, bool showAllFieldCodes, bool saveEditedDocWhenClosing)
        {
            InitializeComponent();
            _service = new TableSnapService();
            _document = document;
            _showAllFieldCodes = showAllFieldCodes;
            _saveEditedDocWhenClosing = saveEditedDocWhenClosing;
            EditMenuCommand();
            LoadEditor();
            if (document.TableSnap != null)
            {
                FillDataSource(document.TableSnap);
            }
            else
            {
                FillDataSource(document.DataTables);
            }
            HidenCommands();
            SaveDocumentInPdf();
            SaveDocumentByDocumentFormat();
            SignEvents();
        }

        /// <summary>
        /// These handlers are attached only after the initial load, so textChanged starts false for
        /// the document passed in.
        /// </summary>
        private void SignEvents()
        {
            snapControl1.DocumentLoaded += SnapControl1_DocumentLoaded;
            fileOpenItem1.ItemClick += FileOpenItem1_ItemClick;
            snapControl1.DragDrop += SnapControl1_DragDrop;
            snapControl1.TextChanged += SnapControl1_TextChanged;
        }

        /// <summary>
        /// PrepareSnList reads the dataFields captured by BeforeInsertSnList, so the two handlers
        /// only work as a pair.
        /// </summary>
        void SubscribeEvents()
        {
            this.snapControl1.Document.BeforeInsertSnList += Document_BeforeInsertSnList;
            this.snapControl1.Document.PrepareSnList += Document_PrepareSnList;
        }

        /// <summary>
        /// Stores the fields being inserted for the list about to be built; ConvertToParagrafh
        /// consumes them and sets dataFields back to null.
        /// </summary>
        void Document_BeforeInsertSnList(object sender, BeforeInsertSnListEventArgs e)
        {
            try
            {
                this.dataFields = e.DataFields;
            }
            catch (Exception ex)
            { MessageError(ex); }
        }

        void Document_PrepareSnList(object sender, PrepareSnListEventArgs e)
        {
            try
            {
                ConvertToParagrafh(e);
            }
            catch (InvalidOperationException)
            { /* Invalida operação para Operações de acesso em campo de lista */ }
            catch (Exception ex)
            { MessageError(ex); }
        }

        /// <summary>
        /// Does nothing while field codes are shown, and leaves dataFields untouched in that case.
        /// Otherwise it handles only the first SnapList in the template: it removes the header,
        /// empties the row template, then appends one text field per captured data field, in order.
        /// dataFields is cleared even when no list was found, so a later list cannot reuse them.
        /// </summary>
        void ConvertToParagrafh(PrepareSnListEventArgs e)
        {
            if (_showAllFieldCodes) return;
            foreach (var field in e.Template.Fields)
            {
                SnapList snapList = e.Template.ParseField(field) as SnapList;
                if (snapList != null)
                {
                    // BeginUpdate and EndUpdate bracket the deletes and inserts so the list is
                    // rebuilt as one update.
                    snapList.BeginUpdate();
                    //Deletei a Lista de campos.
                    snapList.ListHeader.Delete(snapList.ListHeader.Range);
                    //Pegar a lista de referencia dos registros.
                    SnapDocument rowTemplate = snapList.RowTemplate;
                    //Deletei a lista de referencia dos registros.
                    rowTemplate.Delete(rowTemplate.Range);
                    //Adicionei novamente como paragrafo.
                    // Each field is written with only the last element of its data path. For
                    // example, {"Orders", "Customer"} inserts "Customer".
                    foreach (var dataField in dataFields)
                    {
                        rowTemplate.CreateSnText(rowTemplate.Range.End, dataField.DataPaths[dataField.DataPaths.Length - 1]);
                    }
                    snapList.EndUpdate();
                    // Stops after the first list; any further lists in the template keep their
                    // original layout.
                    break;
                }
            }
            dataFields = null;
        }

        private void SnapControl1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit marks unsaved changes; only SaveDocument clears the flag.
                textChanged = true;
            }
            catch (Exception ex)
            { MessageError(ex); }
        }

        private void SnapControl1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Dropped content arrives showing results, so field-code view is applied again
                // when that mode is on.
                ShowAllFieldsCodes();
            }
            catch (Exception ex)
            { MessageError(ex); }
        }

        private void FileOpenItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.snapControl1.LoadDocument();
            }
            catch (Exception ex)
            { MessageError(ex); }
        }

        private void SnapControl1_DocumentLoaded(object sender, EventArgs e)
        {
            try
            {
                // A file opened from the menu counts as a change, so closing will prompt to save
                // it.
                textChanged = true;
                ShowAllFieldsCodes();
            }
            catch (Exception ex)
            { MessageError(ex); }
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SaveDocument();
            }
            catch (Exception ex)
            { MessageError(ex); }
        }

        /// <summary>
        /// Both toolbar buttons open the same print preview.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ShowPrintPreview();
            }
            catch (Exception ex)
            { MessageError(ex); }
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ShowPrintPreview();
            }
            catch (Exception ex)
            { MessageError(ex); }
        }
        private void ShowPrintPreview()
        {
            // CreateDocument builds the printable pages from the current editor contents before
            // the dialog shows them.
            this.printableComponentLink1.CreateDocument();
            this.printableComponentLink1.ShowPreviewDialog();
        }

        /// <summary>
        /// Writes Snap, then PDF, then the configured format. If one write throws, the later ones
        /// are skipped and textChanged stays true, since the exception reaches the calling handler.
        /// </summary>
        private void SaveDocument()
        {
            SaveDocumentInSnap();
            SaveDocumentInPdf();
            SaveDocumentByDocumentFormat();
            textChanged = false;
        }
        private void SaveDocumentInSnap()
        {
            // Each save allocates a new stream and replaces the reference held by the document.
            var stream = new MemoryStream();
            this.snapControl1.SaveDocument(stream, DevExpress.Snap.Core.API.SnapDocumentFormat.Snap);
            _document.TextStream = stream;
        }
        private void SaveDocumentInPdf()
        {
            var stream = new MemoryStream();
            this.snapControl1.SaveDocument(stream, DevExpress.Snap.Core.API.SnapDocumentFormat.Pdf);
            _document.TextStreamPdf = stream;
        }
        private void SaveDocumentByDocumentFormat()
        {
            // The service maps the document's DocumentFormatType to the format passed to
            // SaveDocument.
            var documentFormat = _service.GetDocumentFormat(_document.DocumentFormatType);
            var stream = new MemoryStream();
            this.snapControl1.SaveDocument(stream, documentFormat);
            _document.TextStreamDocumentFormat = stream;
        }

        /// <summary>
        /// The service itself is registered as a data source under DataSourceDisplayName, after
        /// InitializeTableNameAndField has prepared it. Non-null tables follow under their
        /// TableName. The Begin/End pair batches all these additions.
        /// </summary>
        void FillDataSource(TableSnap tableSnap)
        {
            this.snapControl1.Document.BeginUpdateDataSource();
            _service.InitializeTableNameAndField(tableSnap);
            this.snapControl1.Document.DataSources.Add(tableSnap.DataSourceDisplayName, _service);
            foreach (var table in tableSnap.DataTables.Where(c => c != null))
            {
                this.snapControl1.Document.DataSources.Add(table.TableName, table);
            }
            this.snapControl1.Document.EndUpdateDataSource();
        }
        /// <summary>
        /// Same registration without the service; null entries are skipped.
        /// </summary>
        void FillDataSource(IEnumerable<System.Data.DataTable> dataTables)
        {
            this.snapControl1.Document.BeginUpdateDataSource();
            foreach (var table in dataTables.Where(c => c != null))
            {
                this.snapControl1.Document.DataSources.Add(table.TableName, table);
            }
            this.snapControl1.Document.EndUpdateDataSource();

        }

        private void LoadEditor()
        {
            // With no Snap stream, the editor stays on its empty document.
            if (_document.TextStream == null)
                return;
            // Rewinds first, because a stream written earlier may be positioned at its end.
            _document.TextStream.Seek(0, SeekOrigin.Begin);
            this.snapControl1.LoadDocument(_document.TextStream, DevExpress.Snap.Core.API.SnapDocumentFormat.Snap);
        }
        public void ShowAllFieldsCodes()
        {
            // Public and guarded by the flag, so callers can invoke it unconditionally. When
            // enabled, the View page is selected before the field-code command runs.
            if (!_showAllFieldCodes) return; SelecteTabPage(this.viewRibbonPage1);
            var commandToggle = new ShowAllFieldCodesCommand(this.snapControl1);
            commandToggle.Execute();
        }
        private void SelecteTabPage(DevExpress.XtraBars.Ribbon.RibbonPage ribbonPge)
        {
            this.ribbonControl1.SelectedPage = ribbonPge;
        }

        private void DraftEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The non-short-circuit & still yields true only when both flags are true.
                // Answering No, or a failed save, does not cancel the close.
                if (textChanged & _saveEditedDocWhenClosing)
                {
                    if (MessageBox.Show("Deseja salvar as alterações?", "Mensagem do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SaveDocument();
                    }
                }

            }
            catch (Exception ex)
            { MessageError(ex); }
        }

        private void HidenCommands()
        {
            // Applied once at construction, after the designer has created these items.
            this.viewRibbonPageGroup1.Visible = false;
            this.reportExplorerDockPanel1.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.commandBarCheckItem32.Visibility = BarItemVisibility.Never;
            this.commandBarCheckItem33.Visibility = BarItemVisibility.Never;
            this.commandBarSubItem8.Visibility = BarItemVisibility.Never;
            this.mailMergeCurrentRecordRibbonPageGroup1.Visible = false;
        }
        private void EditMenuCommand()
        {
            // The custom handler registers its commands first; then the service under the
            // MenuCommandHandler type is removed from the control.
            new CustomMenuCommandHandler(snapControl1).RegisterMenuCommands();
            snapControl1.RemoveService(typeof(MenuCommandHandler));
        }

        void MessageError(Exception ex)
        {
            // Every event handler routes unexpected exceptions here, showing only the message
            // text.
            MessageBox.Show(ex.Message, "Mensagem do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
