namespace ContractOne.UI.Settings
{
    partial class DiscountGroupForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cmdOK = new Obberel.UI.Button();
            this.discountGroupGrid = new Obberel.UI.DataGrid();
            this.discountGroupView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdCancel = new Obberel.UI.Button();
            this.btnDefault = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.discountGroupGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.discountGroupView)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(6, 345);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // discountGroupGrid
            // 
            this.discountGroupGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.discountGroupGrid.DontSavePosition = false;
            this.discountGroupGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.discountGroupGrid.Location = new System.Drawing.Point(6, 2);
            this.discountGroupGrid.MainView = this.discountGroupView;
            this.discountGroupGrid.Name = "discountGroupGrid";
            this.discountGroupGrid.Size = new System.Drawing.Size(618, 335);
            this.discountGroupGrid.TabIndex = 5;
            this.discountGroupGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.discountGroupView});
            // 
            // discountGroupView
            // 
            this.discountGroupView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.discountGroupView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.discountGroupView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.discountGroupView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.discountGroupView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.discountGroupView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.discountGroupView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.discountGroupView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.discountGroupView.GridControl = this.discountGroupGrid;
            this.discountGroupView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.discountGroupView.Name = "discountGroupView";
            this.discountGroupView.OptionsCustomization.AllowGroup = false;
            this.discountGroupView.OptionsSelection.MultiSelect = true;
            this.discountGroupView.OptionsView.ColumnAutoWidth = false;
            this.discountGroupView.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(87, 345);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "&Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefault.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDefault.Location = new System.Drawing.Point(488, 343);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(136, 23);
            this.btnDefault.TabIndex = 6;
            this.btnDefault.Text = "Definir como padrão";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // DiscountGroupForm
            // 
            this.AcceptButton = this.cmdOK;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 374);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.discountGroupGrid);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.KeyPreview = true;
            this.Name = "DiscountGroupForm";
            this.Text = "Configurações de Grupos de Desconto";
            ((System.ComponentModel.ISupportInitialize)(this.discountGroupGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.discountGroupView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.Button cmdOK;
        private Obberel.UI.DataGrid discountGroupGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView discountGroupView;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button btnDefault;
    }
}
