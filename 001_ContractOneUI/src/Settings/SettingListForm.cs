using Obberel.UI;
using System;
using System.ComponentModel;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings
{
    /// <summary>
    /// A settings list: the records in a read-only grid; Adicionar, Alterar (or a double click) and
    /// Remover act on them through the subclass, and the grid is refilled after each.
    /// </summary>
    public abstract class SettingListForm : Form
    {
        private Button cmdOK;
        private Button btnNew;
        private Button btnEdit;
        private Button btnRemove;
        protected DataGrid grdList;
        protected DevExpress.XtraGrid.Views.Grid.GridView viewList;
        private IContainer components = null;

        /// <summary>Builds the screen under the given name and title and fills the grid.</summary>
        protected void InitializeList(string name, string title)
        {
            InitializeComponent();
            Name = name;
            Text = title;
            viewList.OptionsBehavior.Editable = false;
            viewList.DoubleClick += (s, e) => btnEdit_Click(s, e);
            FillGrid();
        }

        protected abstract void FillGrid();
        protected abstract void AddRecord();
        protected abstract void EditRecord();
        protected abstract void RemoveRecord();

        /// <summary>Asks before a removal; true when the user answers Yes.</summary>
        protected bool ConfirmRemove() =>
            MessageBox(i18n("Deseja remover o registro selecionado?"), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes;

        private void Run(Action action)
        {
            try
            {
                action();
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnNew_Click(object sender, EventArgs e) => Run(AddRecord);

        private void btnEdit_Click(object sender, EventArgs e) => Run(EditRecord);

        private void btnRemove_Click(object sender, EventArgs e) => Run(RemoveRecord);

        private void cmdOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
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
            this.btnNew = new Obberel.UI.Button();
            this.btnEdit = new Obberel.UI.Button();
            this.btnRemove = new Obberel.UI.Button();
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
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(378, 349);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "Adicionar";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(459, 349);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "Alterar";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(540, 349);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remover";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // SettingListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 384);
            this.Controls.Add(this.grdList);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnRemove);
            this.KeyPreview = true;
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
