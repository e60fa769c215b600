/*
 * Connects a DevExpress grid view and five buttons to an in-memory list that pairs attachment
 * records of type T with their archive entries, so the user can attach, replace, remove, open and
 * save files. Each handler reads the focused grid row, finds the matching pair by Id, acts on it
 * or changes the list, and any change rebuilds the grid's data source from the list. The
 * Atachments setter loads pairs from the given records, fetching stored archives by ArchiveId. The
 * getter returns every record, including those flagged as removed. FormatGrid defines the columns
 * and leaves only name, date and directory visible.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obberel.UI.Helpers.Extentions;
using Button = Obberel.UI.Button;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Helpers
{
    public class AtachmentHelper<T> where T : AtachmentAbstract, new()
    {
        private readonly GridView _gridView;
        private readonly Button _atachButton;
        private readonly Button _updateAtach;
        private readonly Button _detachButton;
        private readonly Button _viewFile;
        private readonly Button _saveAsButton;
        /// <summary>
        /// Pairs each attachment record with its archive, and the record's Id is the key that links
        /// a grid row back to its pair. Records with ArchiveId 0 are files picked in this session
        /// and not yet stored.
        /// </summary>
        private readonly List<KeyValuePair<T, Archive>> _ataches = new List<KeyValuePair<T, Archive>>();

        public AtachmentHelper(GridView gridView, Button atachButton, Button updateAtach, Button detachButton, Button viewFileButton, Button saveAsButton)
        {
            _gridView = gridView;
            _atachButton = atachButton;
            _updateAtach = updateAtach;
            _detachButton = detachButton;
            _viewFile = viewFileButton;
            _saveAsButton = saveAsButton;
            HandleEvents();
        }

        public void FormatGrid()
        {
            var archive = new Archive();
            var atachmentCurrent = new T();
            // A fresh T and Archive are created only to read their column definitions. Id and
            // ArchiveId are included as columns but hidden by the next call.
            TableAdapterFieldCollection columns = new TableAdapterFieldCollection
            {
                atachmentCurrent.Collumns[AtachmentAbstract.FieldsName.Id],
                atachmentCurrent.Collumns[AtachmentAbstract.FieldsName.ArchiveId],
                archive.Collumns[Archive.FieldsName.FileName],
                archive.Collumns[Archive.FieldsName.FileDate],
                archive.Collumns[Archive.FieldsName.DirectoryName]                
            };
            _gridView.FormatGrid(columns);
            _gridView.SetVisbleOnly(new List<string> { Archive.FieldsName.FileName, Archive.FieldsName.FileDate, Archive.FieldsName.DirectoryName });
        }

        public void SetEditable(bool editable = false)
        {
            // View and save-as buttons are left alone, so they keep working when the grid is
            // read-only. Calling with no argument disables editing.
            _atachButton.Enabled = _detachButton.Enabled = _updateAtach.Enabled = editable;
        }

        private void HandleEvents()
        {
            _atachButton.Click += AtachButtonClick;
            _updateAtach.Click += UpdateAtachClick;
            _detachButton.Click += DetachButtonClick;
            _viewFile.Click += ViewFileClick;
            _saveAsButton.Click += SaveAsButtonClick;
        }

        private void SaveAsButtonClick(object sender, EventArgs e)
        {
            try
            {
                var selected = GetSelected();
                KeyValuePair<T, Archive> atach = GetAtach(selected);
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = atach.Value.FileName;
                saveFileDialog.RestoreDirectory = true;
                // Cancelling the dialog returns quietly and writes nothing.
                if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
                // The chosen path is split into directory and file name for SaveFileAt, which also
                // receives the archive object. The path it returns is shown to the user.
                string savedFileName = ArchiveService.SaveFileAt(atach.Value, Path.GetDirectoryName(saveFileDialog.FileName), true, Path.GetFileName(saveFileDialog.FileName));
                string message = $"Arquivo salvo em : [{savedFileName}]";
                OwnerForm.ShowSucessfullMessage(message);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private KeyValuePair<T, Archive> GetAtach(AtachView selected)
        {
            // First throws if no pair has the row's Id, and the calling click handler turns that
            // into an error message.
            return _ataches.First(c => c.Key.Id == selected.Id);
        }

        private void UpdateAtachClick(object sender, EventArgs e)
        {
            try
            {
                var selected = GetSelected();
                // Confirmation and the file dialog come before any change, so cancelling either
                // leaves the list as it was.
                if (!Confirm("Deseja atualizar o anexo selecionado?")) return;
                var exploreFileDialog = new OpenFileDialog();
                if (exploreFileDialog.ShowDialog() != DialogResult.OK) return;
                // Replacing is remove-then-add: the old entry is dropped or flagged Removed, and
                // the new file gets a fresh Id instead of reusing the old one.
                RemoveAtach(selected);
                AddNew(exploreFileDialog.FileName);
                FillArchives();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void ViewFileClick(object sender, EventArgs e)
        {
            try
            {
                var selected = GetSelected();
                KeyValuePair<T, Archive> atach = GetAtach(selected);
                // An unstored file is opened straight from the path it was picked from.
                if (atach.Key.ArchiveId == 0)
                {
                    ViewFile(atach.Key.FileName);
                    return;
                }
                Archive archive = atach.Value;                
                // A stored file is first written by archive id into the temp directory, and that
                // copy is opened.
                var fileName = ArchiveService.SaveFileAt(archive.Id, Path.GetTempPath(), true);
                ViewFile(fileName);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void ViewFile(string fileName)
        {
            // The check gives a readable message when a locally picked file has been moved or
            // deleted since it was attached.
            if (!File.Exists(fileName)) throw new Exception("O arquivo [{0}] que está tentando abrir não existe.".Fmt(fileName));
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(fileName);
        }

        private void DetachButtonClick(object sender, EventArgs e)
        {
            try
            {
                var selected = GetSelected();
                if (!Confirm("Deseja remover o anexo selecionado ?")) return;
                RemoveAtach(selected);
                FillArchives();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void RemoveAtach(AtachView selected)
        {
            var atach = GetAtach(selected);
            // Unstored entries are deleted outright. Stored ones stay in the list with state
            // Removed, so the Atachments getter still returns them and the grid hides them.
            if (atach.Key.ArchiveId == 0)
            {
                _ataches.Remove(atach);
                return;
            }
            atach.Key.StateRecord = eState.Removed;            
        }

        private AtachView GetSelected()
        {
            // Throws when no row has focus, which also covers an empty grid.
            if (!_gridView.IsValidRowHandle(_gridView.FocusedRowHandle)) throw new Exception("Não há anexo selecionado".i18n());
            return _gridView.GetRow(_gridView.FocusedRowHandle) as AtachView;
        }

        private void AtachButtonClick(object sender, EventArgs e)
        {
            try
            {
                var exploreFileDialog = new OpenFileDialog();
                if (exploreFileDialog.ShowDialog() != DialogResult.OK) return;
                AddNew(exploreFileDialog.FileName);
                FillArchives();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void AddNew(string fileName)
        {
            var archive = ArchiveService.GetNewArchiveBy(fileName);
            // The new Id is one past the highest Id in the list, counting Removed entries as well.
            // For example, Ids 1, 2 and 5 give 6, and an empty list gives 1.
            var atachment = new T
            {
                Id = _ataches.IsEmpty() ? 1 : _ataches.Max(c => c.Key.Id) + 1,
                FileName = fileName
            };
            _ataches.Add(new KeyValuePair<T, Archive>(atachment, archive));
        }

        private void FillArchives()
        {
            List<AtachView> atachesView = GetAtachesView();

            // Clearing DataSource first makes the grid drop its old binding before the new list is
            // set. Columns are then refitted to the new contents.
            _gridView.GridControl.DataSource = null;
            _gridView.GridControl.DataSource = atachesView;
            _gridView.BestFitColumns();
        }

        private List<AtachView> GetAtachesView()
        {
            var result = new List<AtachView>();
            // Entries flagged Removed are skipped, so they vanish from the grid but stay in
            // _ataches.
            foreach (var item in _ataches.Where(c => c.Key.StateRecord != eState.Removed))
            {
                var atachView = new AtachView
                {
                    Id = item.Key.Id,
                    ArchiveId = item.Key.ArchiveId,
                    FileDate = item.Value.FileDate,
                    FileName = item.Value.FileName,
                    FileType = item.Value.FileType,
                    DirectoryName = item.Value.DirectoryName
                };
                result.Add(atachView);
            }
            return result;
        }

        private void ShowMessageError(Exception exception)
        {
            OwnerForm.ShowMessageError(exception, false);
        }

        /// <summary>
        /// Message boxes are owned by the form hosting the attach button; it must be a Obberel
        /// form.
        /// </summary>
        private Form OwnerForm => _atachButton.FindForm() as Form;

        private bool Confirm(string message)
        {
            // Only a Yes answer counts as confirmation, and No or closing the box returns false.
            return OwnerForm.MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public List<T> Atachments
        {
            get
            {
                // Returns the records themselves, including those flagged Removed and new ones
                // with ArchiveId 0.
                return _ataches.Select(c => c.Key).ToList();
            }
            set
            {
                // Replaces the whole list, dropping any unsaved changes, and then rebinds the
                // grid.
                AtachesWith(value);
                FillArchives();
            }
        }

        private void AtachesWith(IEnumerable<T> value)
        {
            _ataches.Clear();
            foreach (var atachment in value)
            {
                // A record with no stored archive gets an empty Archive, so its row shows no file
                // name, date or directory from the archive.
                var archive = atachment.ArchiveId != 0 ? ArchiveService.GetBy(atachment.ArchiveId) : new Archive();
                _ataches.Add(new KeyValuePair<T, Archive>(atachment, archive));
            }
        }
    }

    /// <summary>
    /// A flat row for grid binding. Its ids come from the attachment record and its file details
    /// come from the archive, and Id is what GetAtach matches on.
    /// </summary>
    class AtachView
    {
        public int Id { get; set; }
        public int ArchiveId { get; set; }
        public string FileName { get; set; }
        public DateTime FileDate { get; set; }
        public string DirectoryName { get; set; }
        public string FileType { get; set; }
    }


}
