/*
 * A generic dialog that lists T records in an editable grid and switches between a browse mode and
 * an update mode. A subclass calls InitializeGrid, supplies the grid format and lines, and saves
 * them. Grid edits switch to update mode and relabel OK. Pressing OK in that mode saves, confirms,
 * returns to browse mode and reloads. An exception from SaveLines is shown and leaves update mode
 * in place.
 */
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings
{
    /// <summary>
    /// A settings table edited in its grid: OK closes while nothing changed; after a change it reads
    /// Atualizar and saves the lines through the subclass, then the grid is refilled.
    /// </summary>
    public abstract class SettingGridEditForm<T> : Form where T : class, new()
    {
        private Button cmdOK;
        private Button cmdCancel;
        private DataGrid grdList;
        protected DevExpress.XtraGrid.Views.Grid.GridView viewList;
        private IContainer components = null;

        protected GridViewEditable<T> GridEdit { get; private set; }

        /// <summary>Builds the screen under the given name and title, formats and fills the grid.</summary>
        protected void InitializeGrid(string name, string title)
        {
            InitializeComponent();
            Name = name;
            Text = title;
            // The grid starts with an empty list, so FormatGrid runs before any real lines are
            // loaded.
            GridEdit = new GridViewEditable<T>(viewList, new List<T>());
            FormatGrid();
            // Both a list change and a cell edit lead to update mode, so either kind of edit turns
            // OK into a save button.
            GridEdit.OnChangeList += (s, e) => SetMode(BoFormMode.Update);
            viewList.CellValueChanged += (s, e) => SetMode(BoFormMode.Update);
            SetMode(BoFormMode.Find);
            FillGrid();
        }

        /// <summary>The editable columns and the add/remove rules of the grid.</summary>
        protected abstract void FormatGrid();

        /// <summary>The table's lines, shown in the grid.</summary>
        protected abstract List<T> GetLines();

        /// <summary>Checks the user may save and saves GridEdit.Lines.</summary>
        protected abstract void SaveLines();

        private void FillGrid()
        {
            // The list is replaced with fresh lines before FillAll redraws, so any unsaved grid
            // edits are dropped.
            GridEdit.Lines = GetLines();
            GridEdit.FillAll();
        }

        private void SetMode(BoFormMode mode)
        {
            UpdateFormMode(cmdOK, mode);
            cmdOK.Text = mode == BoFormMode.Update ? i18n("&Atualizar") : i18n("&OK");
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Find mode here means nothing was edited since the last fill or save, so OK only
                // closes.
                if (FormMode == BoFormMode.Find)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    return;
                }

                SaveLines();
                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
                // This runs only after SaveLines returns. The mode resets before the reload, so
                // the refilled grid shows the saved state with OK closing again.
                SetMode(BoFormMode.Find);
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult Cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmdOK = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.grdList = new Obberel.UI.DataGrid();
            this.viewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewList)).BeginInit();
            this.SuspendLayout();
            // 
            // grdList
            // 
            this.grdList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdList.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdList.Location = new System.Drawing.Point(6, 6);
            this.grdList.MainView = this.viewList;
            this.grdList.Name = "grdList";
            this.grdList.Size = new System.Drawing.Size(609, 337);
            this.grdList.TabIndex = 0;
            this.grdList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewList});
            // 
            // viewList
            // 
            this.viewList.GridControl = this.grdList;
            this.viewList.Name = "viewList";
            this.viewList.OptionsCustomization.AllowGroup = false;
            this.viewList.OptionsView.ColumnAutoWidth = false;
            this.viewList.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(6, 349);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(87, 349);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // SettingGridEditForm
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 384);
            this.Controls.Add(this.grdList);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.KeyPreview = true;
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
