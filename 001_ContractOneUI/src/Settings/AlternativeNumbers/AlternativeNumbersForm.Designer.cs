using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
namespace ContractOne.UI.Settings.AlternativeNumbers
{
    partial class AlternativeNumbersForm
    {

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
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
            btnAdd = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            grdAlternativeNumbers = new Obberel.UI.DataGrid();
            viewAlternativeNumbers = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnRemove = new Obberel.UI.Button();
            btnEdit = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)grdAlternativeNumbers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewAlternativeNumbers).BeginInit();
            SuspendLayout();
            // 
            // btnAdd
            // 
            btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnAdd.Location = new System.Drawing.Point(349, 261);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(75, 23);
            btnAdd.TabIndex = 20;
            btnAdd.Text = "Adicionar";
            btnAdd.Click += btnAdd_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(12, 261);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 19;
            cmdOk.Text = "&OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // grdAlternativeNumbers
            // 
            grdAlternativeNumbers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdAlternativeNumbers.DontSavePosition = false;
            grdAlternativeNumbers.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdAlternativeNumbers.Location = new System.Drawing.Point(2, 7);
            grdAlternativeNumbers.MainView = viewAlternativeNumbers;
            grdAlternativeNumbers.Name = "grdAlternativeNumbers";
            grdAlternativeNumbers.Size = new System.Drawing.Size(593, 248);
            grdAlternativeNumbers.TabIndex = 18;
            grdAlternativeNumbers.ViewCollection.AddRange(new BaseView[] { viewAlternativeNumbers });
            // 
            // viewAlternativeNumbers
            // 
            viewAlternativeNumbers.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewAlternativeNumbers.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewAlternativeNumbers.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewAlternativeNumbers.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewAlternativeNumbers.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewAlternativeNumbers.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewAlternativeNumbers.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewAlternativeNumbers.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewAlternativeNumbers.GridControl = grdAlternativeNumbers;
            viewAlternativeNumbers.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewAlternativeNumbers.Name = "viewAlternativeNumbers";
            viewAlternativeNumbers.OptionsCustomization.AllowFilter = false;
            viewAlternativeNumbers.OptionsCustomization.AllowSort = false;
            viewAlternativeNumbers.OptionsDetail.AllowZoomDetail = false;
            viewAlternativeNumbers.OptionsDetail.EnableMasterViewMode = false;
            viewAlternativeNumbers.OptionsDetail.ShowDetailTabs = false;
            viewAlternativeNumbers.OptionsDetail.SmartDetailExpand = false;
            viewAlternativeNumbers.OptionsView.ShowDetailButtons = false;
            viewAlternativeNumbers.OptionsView.ShowGroupPanel = false;
            // 
            // btnRemove
            // 
            btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnRemove.Location = new System.Drawing.Point(510, 261);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(75, 23);
            btnRemove.TabIndex = 22;
            btnRemove.Text = "Remover";
            btnRemove.Click += btnRemove_Click;
            // 
            // btnEdit
            // 
            btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnEdit.Location = new System.Drawing.Point(429, 261);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(75, 23);
            btnEdit.TabIndex = 21;
            btnEdit.Text = "Editar";
            btnEdit.Click += btnEdit_Click;
            // 
            // AlternativeNumbersForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(597, 290);
            Controls.Add(btnRemove);
            Controls.Add(btnEdit);
            Controls.Add(btnAdd);
            Controls.Add(cmdOk);
            Controls.Add(grdAlternativeNumbers);
            IconOptions.ShowIcon = false;
            Name = "AlternativeNumbersForm";
            Text = "Números Alternativos";
            ((System.ComponentModel.ISupportInitialize)grdAlternativeNumbers).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewAlternativeNumbers).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private Obberel.UI.Button btnAdd;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid grdAlternativeNumbers;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAlternativeNumbers;
        private Obberel.UI.Button btnRemove;
        private Obberel.UI.Button btnEdit;
    }
}
