/*
 * Adds or edits a Report stored in the database: a description and a report file picked from disk.
 * The picked file's path is held until OK, when its bytes are read into an Archive that is added
 * or updated before the report itself, so the report can take the archive's Id. The FormMode given
 * to the constructor chooses between adding and updating the report. Any exception is shown and
 * the dialog stays open for another try.
 */
using ContractOne.DI.Reports.ImportReports;
using Obberel.UI;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Reports.ImportReports
{
    /// <summary>
    /// A report kept in the database: its description and its report file (imported from disk).
    /// Closes with OK once saved.
    /// </summary>
    public class ImportReportEditForm : Obberel.UI.Form
    {
        private readonly Report _report;
        private readonly StaticText lbDescription;
        private readonly EditText txtDescription;
        private readonly StaticText lbFile;
        private readonly EditTextButton txtFile;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;
        /// <summary>
        /// Full path of the file picked in this session; null means the report's current archive is
        /// kept. The text box shows only the file name.
        /// </summary>
        private string _fileToImport;

        public ImportReportEditForm(BoFormMode mode, Report report)
        {
            lbDescription = new StaticText { Text = "Descrição", Location = new Point(12, 15), Size = new Size(80, 17), Name = "lbDescription" };
            txtDescription = new EditText { Location = new Point(95, 15), Size = new Size(370, 17), Name = "txtDescription" };
            lbFile = new StaticText { Text = "Arquivo", Location = new Point(12, 38), Size = new Size(80, 17), Name = "lbFile" };
            txtFile = new EditTextButton { Location = new Point(95, 38), Size = new Size(370, 17), Name = "txtFile" };
            // Read-only so that the file can be set only through the button's file dialog, which
            // also fills _fileToImport.
            txtFile.Properties.ReadOnly = true;
            txtFile.ButtonClick += (s, e) => ChooseFile();
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 72), Size = new Size(75, 23), Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 72), Size = new Size(75, 23), Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(480, 105);
            Controls.AddRange(new Control[] { lbDescription, txtDescription, lbFile, txtFile, cmdOk, cmdCancel });
            Name = "ImportReportEditForm";
            Text = "Relatório";
            ResumeLayout(false);

            FormMode = mode;
            // A null report starts a new Report, so description and file begin empty.
            _report = report ?? new Report();
            txtDescription.Text = _report.Description;
            txtFile.Text = _report.Archive?.FileName;
        }

        private void ChooseFile()
        {
            // The .rpt filter is listed first and so is the one selected when the dialog opens;
            // the second entry allows any file.
            using (var dialog = new OpenFileDialog { Filter = "Crystal Reports (*.rpt)|*.rpt|Todos os arquivos|*.*" })
            {
                // Cancelling the dialog keeps whatever file was picked before.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                _fileToImport = dialog.FileName;
                txtFile.Text = Path.GetFileName(dialog.FileName);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txtDescription.Text)) throw new Exception("Informe a descrição.");
                // A new report must get a file, while one that already has an archive can be saved
                // with only its description changed.
                if (_report.Archive == null && _fileToImport == null) throw new Exception("Selecione o arquivo do relatório.");

                if (_fileToImport != null)
                {
                    var archive = _report.Archive ?? new Archive();
                    // The file is read when OK is pressed, not when it is picked, so changes made
                    // to it in between are included.
                    archive.ArchiveContent = new MemoryStream(File.ReadAllBytes(_fileToImport));
                    archive.FileName = Path.GetFileName(_fileToImport);
                    archive.Extension = Path.GetExtension(_fileToImport);
                    // An existing archive is updated in place rather than replaced, and ArchiveId
                    // is copied from archive.Id only after Add or Update has run.
                    if (_report.Archive == null) archive.Add(); else archive.Update();
                    _report.Archive = archive;
                    _report.ArchiveId = archive.Id;
                }

                _report.Description = txtDescription.Text;
                if (FormMode == BoFormMode.fm_ADD_MODE) _report.Add(); else _report.Update();

                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
                // OK is set only after both saves and the success message, so the caller sees OK
                // only when the report was stored.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
    }
}
