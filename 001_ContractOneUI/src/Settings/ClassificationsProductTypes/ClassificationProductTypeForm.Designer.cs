namespace ContractOne.UI.Settings.ClassificationsProductTypes
{
    partial class ClassificationProductTypeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmdOK = new Obberel.UI.Button();
            grdClassification = new Obberel.UI.DataGrid();
            viewClassificationProductType = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)grdClassification).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewClassificationProductType).BeginInit();
            SuspendLayout();
            // 
            // cmdOK
            // 
            cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOK.DialogResult = System.Windows.Forms.DialogResult.None;
            cmdOK.Location = new System.Drawing.Point(6, 317);
            cmdOK.Name = "cmdOK";
            cmdOK.TabIndex = 4;
            cmdOK.Text = "&OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // grdClassification
            // 
            grdClassification.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdClassification.DontSavePosition = false;
            grdClassification.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdClassification.Location = new System.Drawing.Point(6, 6);
            grdClassification.MainView = viewClassificationProductType;
            grdClassification.Name = "grdClassification";
            grdClassification.Size = new System.Drawing.Size(609, 305);
            grdClassification.TabIndex = 5;
            grdClassification.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewClassificationProductType });
            // 
            // viewClassificationProductType
            // 
            viewClassificationProductType.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewClassificationProductType.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewClassificationProductType.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewClassificationProductType.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewClassificationProductType.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewClassificationProductType.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewClassificationProductType.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewClassificationProductType.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewClassificationProductType.GridControl = grdClassification;
            viewClassificationProductType.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewClassificationProductType.Name = "viewClassificationProductType";
            viewClassificationProductType.OptionsCustomization.AllowGroup = false;
            viewClassificationProductType.OptionsSelection.MultiSelect = true;
            viewClassificationProductType.OptionsView.ColumnAutoWidth = false;
            viewClassificationProductType.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(87, 317);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.TabIndex = 4;
            cmdCancel.Text = "&Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // ClassificationProductTypeForm
            // 
            AcceptButton = cmdOK;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(631, 352);
            Controls.Add(grdClassification);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            IconOptions.ShowIcon = false;
            KeyPreview = true;
            Name = "ClassificationProductTypeForm";
            Text = "Classificação de Contrato / Tipos de Produto";
            ((System.ComponentModel.ISupportInitialize)grdClassification).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewClassificationProductType).EndInit();
            ResumeLayout(false);
        }

        #endregion
        
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.DataGrid grdClassification;
        private DevExpress.XtraGrid.Views.Grid.GridView viewClassificationProductType;
        private Obberel.UI.Button cmdCancel;
    }
}
