/*
 * Shows the archive records it is given in a grid and lets the user open any of them. The
 * constructor builds the designer controls, then sets up the columns, then binds the data. The
 * columns come from the column metadata of an empty Archive. A button column calls ViewFile, which
 * saves the selected record's file into the temp directory through ArchiveService, checks that the
 * file exists and launches it with the default application. Any failure along that path is shown
 * in an error message and does not reach the grid event.
 */
using ContractOne.DI.Archives;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ContractOne.UI.FormHelpers
{
    public class AtachmentsForm : global::Obberel.UI.Form
    {
        private Obberel.UI.DataGrid attachmentGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView attachmentView;

        public AtachmentsForm(IEnumerable<Archive> archives)
        {
            InitializeComponent();

            // Columns are set up before the data is bound, so BestFitColumns in FillAttachments
            // sizes the columns that are finally shown.
            FormatAttachments();
            FillAttachments(archives);
        }

        private void FormatAttachments()
        {
            var column = GetTableAdapterFields();

            attachmentView.FormatGrid(column);
            SetVisibleFields();
            AddColumnView();
        }

        /// <summary>
        /// The new Archive is used only to look up column metadata through Collumns. Id is included
        /// but then hidden by SetVisibleFields, because ViewFile needs row.Id.
        /// </summary>
        private TableAdapterFieldCollection GetTableAdapterFields()
        {
            var attachment = new Archive();
            TableAdapterFieldCollection column = new TableAdapterFieldCollection();
            column.Add(attachment.Collumns[Archive.FieldsName.Id]);
            column.Add(attachment.Collumns[Archive.FieldsName.FileName]);
            column.Add(attachment.Collumns[Archive.FieldsName.FileDate]);
            column.Add(attachment.Collumns[Archive.FieldsName.DirectoryName]);
            return column;  
        }

        private void SetVisibleFields()
        {
            attachmentView.SetVisbleOnly(new List<string> { Archive.FieldsName.FileName, Archive.FieldsName.FileDate, Archive.FieldsName.DirectoryName });
        }

        /// <summary>
        /// Adds a column named "ViewAttachment" whose editor is a glyph button. HideTextEditor
        /// leaves only the button, and ShowAlways draws it in every row, not only in the focused
        /// cell.
        /// </summary>
        private void AddColumnView()
        {
            var repositoryImgButtonView = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryImgButtonView.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            repositoryImgButtonView.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repositoryImgButtonView.Buttons[0].Appearance.Options.UseImage = true;
            repositoryImgButtonView.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            repositoryImgButtonView.Buttons[0].Image = Properties.Resources._1405640421_document_search2;
            repositoryImgButtonView.ButtonClick += RepositoryButton_ButtonClick;

            var columnStatus = attachmentView.Columns.AddVisible("ViewAttachment", "Visualizar");
            columnStatus.ColumnEdit = repositoryImgButtonView;
            columnStatus.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
        }

        private void RepositoryButton_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

            // The catch turns any failure while saving or launching the file into an error dialog
            // for the user.
            try
            {
                ViewFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        /// <summary>
        /// Acts on the view's selected row and returns without doing anything when no row is
        /// selected.
        /// </summary>
        private void ViewFile()
        {
            var row = attachmentView.GetSelected<Archive>();
            if (row is null)
                return;
            // The file is written into the user's temp directory, and the path that comes back is
            // the one that is checked and then opened.
            var filePath = ArchiveService.SaveFileAt(row.Id, Path.GetTempPath(), true);
            ValidIfExistFile(filePath);
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(filePath);
        }

        /// <summary>
        /// Checking first means a missing file gives a message naming the path, not a failure
        /// inside the launcher.
        /// </summary>
        private void ValidIfExistFile(string fileName)
        {
            if (!File.Exists(fileName))
                throw new Exception($"O arquivo [{fileName}] não encontrado");

        }
        private void FillAttachments(IEnumerable<Archive> archives)
        {
            // The given sequence is bound directly as the grid's data source.
            attachmentView.GridControl.DataSource = archives;
            attachmentView.BestFitColumns();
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.attachmentGrid = new Obberel.UI.DataGrid();
            this.attachmentView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentView)).BeginInit();
            this.SuspendLayout();
            // 
            // attachmentGrid
            // 
            this.attachmentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentGrid.DontSavePosition = false;
            this.attachmentGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.attachmentGrid.Location = new Point(0, 0);
            this.attachmentGrid.MainView = this.attachmentView;
            this.attachmentGrid.Name = "attachmentGrid";
            this.attachmentGrid.Size = new Size(581, 277);
            this.attachmentGrid.TabIndex = 2;
            this.attachmentGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.attachmentView});
            // 
            // attachmentView
            // 
            this.attachmentView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.attachmentView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.attachmentView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.attachmentView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.attachmentView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.attachmentView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.attachmentView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.attachmentView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.attachmentView.GridControl = this.attachmentGrid;
            this.attachmentView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.attachmentView.Name = "attachmentView";
            this.attachmentView.OptionsCustomization.AllowColumnMoving = false;
            this.attachmentView.OptionsCustomization.AllowFilter = false;
            this.attachmentView.OptionsCustomization.AllowGroup = false;
            this.attachmentView.OptionsCustomization.AllowSort = false;
            this.attachmentView.OptionsView.ShowDetailButtons = false;
            this.attachmentView.OptionsView.ShowGroupPanel = false;
            // 
            // RequestPurchaseAtachmentsForm
            // 
            this.Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(581, 277);
            this.Controls.Add(this.attachmentGrid);
            this.Name = "RequestPurchaseAtachmentsForm";
            this.Text = "Anexos";
            ((System.ComponentModel.ISupportInitialize)(this.attachmentGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
