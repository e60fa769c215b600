namespace ContractOne.UI.Settings.TypesOfDocuments
{
    partial class TypeDocumentForm 
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        private void InitializeComponent()
        {
            this.cmdOK = new Obberel.UI.Button();
            this.grdTypeDocument = new Obberel.UI.DataGrid();
            this.viewTypeDocument = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdTypeDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTypeDocument)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(6, 317);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // grdTypeDocument
            // 
            this.grdTypeDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTypeDocument.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdTypeDocument.Location = new System.Drawing.Point(6, 6);
            this.grdTypeDocument.MainView = this.viewTypeDocument;
            this.grdTypeDocument.Name = "grdTypeDocument";
            this.grdTypeDocument.Size = new System.Drawing.Size(609, 305);
            this.grdTypeDocument.TabIndex = 5;
            this.grdTypeDocument.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewTypeDocument});
            // 
            // viewTypeDocument
            // 
            this.viewTypeDocument.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewTypeDocument.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewTypeDocument.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewTypeDocument.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewTypeDocument.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewTypeDocument.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewTypeDocument.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewTypeDocument.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewTypeDocument.GridControl = this.grdTypeDocument;
            this.viewTypeDocument.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewTypeDocument.Name = "viewTypeDocument";
            this.viewTypeDocument.OptionsCustomization.AllowGroup = false;
            this.viewTypeDocument.OptionsSelection.MultiSelect = true;
            this.viewTypeDocument.OptionsView.ColumnAutoWidth = false;
            this.viewTypeDocument.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(87, 317);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "&Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // TypeDocumentForm
            // 
            this.AcceptButton = this.cmdOK;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 352);
            this.Controls.Add(this.grdTypeDocument);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.KeyPreview = true;
            this.Name = "TypeDocumentForm";
            this.Text = "Tipos de Documento";
            ((System.ComponentModel.ISupportInitialize)(this.grdTypeDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTypeDocument)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdOK;
        private Obberel.UI.DataGrid grdTypeDocument;
        private DevExpress.XtraGrid.Views.Grid.GridView viewTypeDocument;
        private Obberel.UI.Button cmdCancel;
    }
}
