namespace ContractOne.UI.Settings.BranchItemGroups
{
    partial class BranchItemGroupForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.staticText1 = new Obberel.UI.StaticText();
            this.editTextBPLId = new Obberel.UI.EditText();
            this.editTextButtonBplName = new Obberel.UI.EditTextButton();
            this.buttonList = new Obberel.UI.Button();
            this.dataGridItemGroup = new Obberel.UI.DataGrid();
            this.gridViewItemGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonOK = new Obberel.UI.Button();
            this.buttonAdd = new Obberel.UI.Button();
            this.buttonRemove = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.editTextBPLId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonBplName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItemGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.editTextBPLId;
            this.staticText1.Location = new System.Drawing.Point(9, 9);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(121, 17);
            this.staticText1.TabIndex = 0;
            this.staticText1.Text = "Filial";
            // 
            // editTextBPLId
            // 
            this.editTextBPLId.DataSourceInformation = null;
            this.editTextBPLId.Location = new System.Drawing.Point(130, 9);
            this.editTextBPLId.Name = "editTextBPLId";
            this.editTextBPLId.Properties.AllowMouseWheel = false;
            this.editTextBPLId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextBPLId.Properties.Appearance.Options.UseFont = true;
            this.editTextBPLId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextBPLId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextBPLId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextBPLId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextBPLId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextBPLId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextBPLId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextBPLId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextBPLId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextBPLId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextBPLId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextBPLId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextBPLId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextBPLId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextBPLId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextBPLId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextBPLId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextBPLId.Properties.AutoHeight = false;
            this.editTextBPLId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextBPLId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextBPLId.Properties.EditFormat.FormatString = "f0";
            this.editTextBPLId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextBPLId.Size = new System.Drawing.Size(100, 17);
            this.editTextBPLId.TabIndex = 1;
            // 
            // editTextButtonBplName
            // 
            this.editTextButtonBplName.DataSourceInformation = null;
            this.editTextButtonBplName.Location = new System.Drawing.Point(236, 9);
            this.editTextButtonBplName.Name = "editTextButtonBplName";
            this.editTextButtonBplName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonBplName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonBplName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonBplName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonBplName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonBplName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonBplName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonBplName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonBplName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonBplName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonBplName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonBplName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonBplName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonBplName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonBplName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonBplName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonBplName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonBplName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonBplName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonBplName.Properties.AutoHeight = false;
            this.editTextButtonBplName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonBplName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonBplName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonBplName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonBplName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonBplName.Size = new System.Drawing.Size(233, 17);
            this.editTextButtonBplName.TabIndex = 2;
            // 
            // buttonList
            // 
            this.buttonList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonList.Location = new System.Drawing.Point(713, 6);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 3;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // dataGridItemGroup
            // 
            this.dataGridItemGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridItemGroup.DontSavePosition = false;
            this.dataGridItemGroup.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridItemGroup.Location = new System.Drawing.Point(12, 35);
            this.dataGridItemGroup.MainView = this.gridViewItemGroup;
            this.dataGridItemGroup.Name = "dataGridItemGroup";
            this.dataGridItemGroup.Size = new System.Drawing.Size(776, 374);
            this.dataGridItemGroup.TabIndex = 4;
            this.dataGridItemGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewItemGroup});
            // 
            // gridViewItemGroup
            // 
            this.gridViewItemGroup.GridControl = this.dataGridItemGroup;
            this.gridViewItemGroup.Name = "gridViewItemGroup";
            this.gridViewItemGroup.OptionsSelection.MultiSelect = true;
            this.gridViewItemGroup.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewItemGroup.OptionsView.ColumnAutoWidth = false;
            this.gridViewItemGroup.OptionsView.ShowGroupPanel = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonOK.Location = new System.Drawing.Point(12, 415);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonAdd.Location = new System.Drawing.Point(632, 415);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 6;
            this.buttonAdd.Text = "Adicionar";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonRemove.Location = new System.Drawing.Point(713, 415);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 7;
            this.buttonRemove.Text = "Remover";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // BranchItemGroupForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridItemGroup);
            this.Controls.Add(this.buttonList);
            this.Controls.Add(this.editTextButtonBplName);
            this.Controls.Add(this.editTextBPLId);
            this.Controls.Add(this.staticText1);
            this.Name = "BranchItemGroupForm";
            this.Text = "Grupo de itens por filial";
            ((System.ComponentModel.ISupportInitialize)(this.editTextBPLId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonBplName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItemGroup)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText editTextBPLId;
        private Obberel.UI.EditTextButton editTextButtonBplName;
        private Obberel.UI.Button buttonList;
        private Obberel.UI.DataGrid dataGridItemGroup;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewItemGroup;
        private Obberel.UI.Button buttonOK;
        private Obberel.UI.Button buttonAdd;
        private Obberel.UI.Button buttonRemove;
    }
}
