using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Migration
{
    partial class UserFieldCreationForm
    {
        private Obberel.UI.EditText editTextName;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditText editTextDesc;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.EditText editTextSize;
        private Obberel.UI.ComboBox comboBoxType;
        private Obberel.UI.CheckBox checkBoxMandatory;
        private Obberel.UI.Button btnAdd;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.CheckBox checkBoxOnSap;
        private Obberel.UI.EditText editTextDefaultVal;
        private Obberel.UI.ComboBox cmBoxValidation;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.TabControl tabControlValidValues;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageValidValues;
        private Obberel.UI.DataGrid dataGridValidValues;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewValidValues;
        private Obberel.UI.Button btnRemove;
        private Obberel.UI.Button btnAdicionar;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageEntitiesLinked;
        private Obberel.UI.ComboBox comboBoxUserLink;
        private System.Windows.Forms.RadioButton rBUserLink;
        private Obberel.UI.ComboBox comboBoxSapLink;
        private System.Windows.Forms.RadioButton rBSapLink;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.CheckBox chkRequired;
        private Obberel.UI.CheckBox chkCopyToMeasurement;
        private Obberel.UI.ComboBox cboUserFieldD;
        private Obberel.UI.StaticText lbUserFieldD;
        private Obberel.UI.Button btnUserFieldQuery;
        private IContainer components = null;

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
            this.editTextName = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.comboBoxType = new Obberel.UI.ComboBox();
            this.staticText3 = new Obberel.UI.StaticText();
            this.editTextSize = new Obberel.UI.EditText();
            this.editTextDesc = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.checkBoxMandatory = new Obberel.UI.CheckBox();
            this.btnAdd = new Obberel.UI.Button();
            this.btnCancel = new Obberel.UI.Button();
            this.checkBoxOnSap = new Obberel.UI.CheckBox();
            this.editTextDefaultVal = new Obberel.UI.EditText();
            this.cmBoxValidation = new Obberel.UI.ComboBox();
            this.staticText5 = new Obberel.UI.StaticText();
            this.tabControlValidValues = new Obberel.UI.TabControl();
            this.xtraTabPageValidValues = new DevExpress.XtraTab.XtraTabPage();
            this.btnRemove = new Obberel.UI.Button();
            this.btnAdicionar = new Obberel.UI.Button();
            this.dataGridValidValues = new Obberel.UI.DataGrid();
            this.gridViewValidValues = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageEntitiesLinked = new DevExpress.XtraTab.XtraTabPage();
            this.comboBoxUserLink = new Obberel.UI.ComboBox();
            this.rBUserLink = new System.Windows.Forms.RadioButton();
            this.comboBoxSapLink = new Obberel.UI.ComboBox();
            this.rBSapLink = new System.Windows.Forms.RadioButton();
            this.staticText6 = new Obberel.UI.StaticText();
            this.chkRequired = new Obberel.UI.CheckBox();
            this.chkCopyToMeasurement = new Obberel.UI.CheckBox();
            this.lbUserFieldD = new Obberel.UI.StaticText();
            this.cboUserFieldD = new Obberel.UI.ComboBox();
            this.btnUserFieldQuery = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.editTextName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDefaultVal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmBoxValidation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlValidValues)).BeginInit();
            this.tabControlValidValues.SuspendLayout();
            this.xtraTabPageValidValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridValidValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewValidValues)).BeginInit();
            this.xtraTabPageEntitiesLinked.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUserLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSapLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserFieldD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // editTextName
            // 
            this.editTextName.DataSourceInformation = null;
            this.editTextName.Location = new System.Drawing.Point(82, 10);
            this.editTextName.Name = "editTextName";
            this.editTextName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextName.Properties.Appearance.Options.UseFont = true;
            this.editTextName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextName.Properties.AutoHeight = false;
            this.editTextName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextName.Properties.EditFormat.FormatString = "f0";
            this.editTextName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextName.Size = new System.Drawing.Size(100, 17);
            this.editTextName.TabIndex = 0;
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.editTextName;
            this.staticText1.Location = new System.Drawing.Point(12, 10);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(70, 17);
            this.staticText1.TabIndex = 2;
            this.staticText1.Text = "Nome";
            // 
            // staticText2
            // 
            this.staticText2.LinkedTo = this.comboBoxType;
            this.staticText2.Location = new System.Drawing.Point(12, 29);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(70, 17);
            this.staticText2.TabIndex = 4;
            this.staticText2.Text = "Tipo";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DataSourceInformation = null;
            this.comboBoxType.Location = new System.Drawing.Point(82, 29);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxType.Properties.Appearance.Options.UseFont = true;
            this.comboBoxType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.comboBoxType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxType.Properties.AutoHeight = false;
            this.comboBoxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxType.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueAndText;
            this.comboBoxType.Size = new System.Drawing.Size(100, 17);
            this.comboBoxType.TabIndex = 9;
            this.comboBoxType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText3
            // 
            this.staticText3.LinkedTo = this.editTextSize;
            this.staticText3.Location = new System.Drawing.Point(200, 29);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(79, 17);
            this.staticText3.TabIndex = 6;
            this.staticText3.Text = "Tamanho";
            // 
            // editTextSize
            // 
            this.editTextSize.DataSourceInformation = null;
            this.editTextSize.DataType = Obberel.UI.BoDataType.dt_NUMBER;
            this.editTextSize.Location = new System.Drawing.Point(279, 29);
            this.editTextSize.Name = "editTextSize";
            this.editTextSize.Properties.AllowMouseWheel = false;
            this.editTextSize.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextSize.Properties.Appearance.Options.UseFont = true;
            this.editTextSize.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextSize.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextSize.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextSize.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextSize.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextSize.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextSize.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextSize.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextSize.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextSize.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextSize.Properties.AutoHeight = false;
            this.editTextSize.Properties.DisplayFormat.FormatString = "f0";
            this.editTextSize.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextSize.Properties.EditFormat.FormatString = "f0";
            this.editTextSize.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextSize.Properties.Mask.EditMask = "f0";
            this.editTextSize.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextSize.Size = new System.Drawing.Size(32, 17);
            this.editTextSize.TabIndex = 7;
            // 
            // editTextDesc
            // 
            this.editTextDesc.DataSourceInformation = null;
            this.editTextDesc.Location = new System.Drawing.Point(279, 10);
            this.editTextDesc.Name = "editTextDesc";
            this.editTextDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextDesc.Properties.Appearance.Options.UseFont = true;
            this.editTextDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextDesc.Properties.AutoHeight = false;
            this.editTextDesc.Properties.DisplayFormat.FormatString = "f0";
            this.editTextDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDesc.Properties.EditFormat.FormatString = "f0";
            this.editTextDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDesc.Size = new System.Drawing.Size(100, 17);
            this.editTextDesc.TabIndex = 5;
            // 
            // staticText4
            // 
            this.staticText4.LinkedTo = this.editTextDesc;
            this.staticText4.Location = new System.Drawing.Point(200, 10);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(79, 17);
            this.staticText4.TabIndex = 8;
            this.staticText4.Text = "Descrição";
            // 
            // checkBoxMandatory
            // 
            this.checkBoxMandatory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxMandatory.AutoSize = true;
            this.checkBoxMandatory.DataSourceInformation = null;
            this.checkBoxMandatory.Location = new System.Drawing.Point(15, 247);
            this.checkBoxMandatory.Name = "checkBoxMandatory";
            this.checkBoxMandatory.Size = new System.Drawing.Size(87, 17);
            this.checkBoxMandatory.TabIndex = 15;
            this.checkBoxMandatory.Text = "Valor Padrão";
            this.checkBoxMandatory.UseVisualStyleBackColor = true;
            this.checkBoxMandatory.CheckedChanged += new System.EventHandler(this.checkBoxMandatory_CheckedChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(6, 403);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "OK";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(87, 403);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // checkBoxOnSap
            // 
            this.checkBoxOnSap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxOnSap.AutoSize = true;
            this.checkBoxOnSap.DataSourceInformation = null;
            this.checkBoxOnSap.Location = new System.Drawing.Point(15, 296);
            this.checkBoxOnSap.Name = "checkBoxOnSap";
            this.checkBoxOnSap.Size = new System.Drawing.Size(168, 17);
            this.checkBoxOnSap.TabIndex = 19;
            this.checkBoxOnSap.Text = "Propagar para tabelas do sap";
            this.checkBoxOnSap.UseVisualStyleBackColor = true;
            // 
            // editTextDefaultVal
            // 
            this.editTextDefaultVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editTextDefaultVal.DataSourceInformation = null;
            this.editTextDefaultVal.Location = new System.Drawing.Point(97, 270);
            this.editTextDefaultVal.Name = "editTextDefaultVal";
            this.editTextDefaultVal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextDefaultVal.Properties.Appearance.Options.UseFont = true;
            this.editTextDefaultVal.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextDefaultVal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextDefaultVal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextDefaultVal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextDefaultVal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextDefaultVal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextDefaultVal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextDefaultVal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextDefaultVal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextDefaultVal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextDefaultVal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextDefaultVal.Properties.AutoHeight = false;
            this.editTextDefaultVal.Properties.DisplayFormat.FormatString = "f0";
            this.editTextDefaultVal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDefaultVal.Properties.EditFormat.FormatString = "f0";
            this.editTextDefaultVal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDefaultVal.Size = new System.Drawing.Size(154, 17);
            this.editTextDefaultVal.TabIndex = 20;
            // 
            // cmBoxValidation
            // 
            this.cmBoxValidation.DataSourceInformation = null;
            this.cmBoxValidation.Location = new System.Drawing.Point(82, 48);
            this.cmBoxValidation.Name = "cmBoxValidation";
            this.cmBoxValidation.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cmBoxValidation.Properties.Appearance.Options.UseFont = true;
            this.cmBoxValidation.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cmBoxValidation.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cmBoxValidation.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cmBoxValidation.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cmBoxValidation.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cmBoxValidation.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cmBoxValidation.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cmBoxValidation.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cmBoxValidation.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cmBoxValidation.Properties.AutoHeight = false;
            this.cmBoxValidation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmBoxValidation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmBoxValidation.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueAndText;
            this.cmBoxValidation.Size = new System.Drawing.Size(100, 17);
            this.cmBoxValidation.TabIndex = 22;
            this.cmBoxValidation.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText5
            // 
            this.staticText5.LinkedTo = this.cmBoxValidation;
            this.staticText5.Location = new System.Drawing.Point(12, 48);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(70, 17);
            this.staticText5.TabIndex = 21;
            this.staticText5.Text = "Validação";
            // 
            // tabControlValidValues
            // 
            this.tabControlValidValues.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlValidValues.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlValidValues.Location = new System.Drawing.Point(1, 71);
            this.tabControlValidValues.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.tabControlValidValues.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabControlValidValues.Name = "tabControlValidValues";
            this.tabControlValidValues.SelectedTabPage = this.xtraTabPageValidValues;
            this.tabControlValidValues.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControlValidValues.Size = new System.Drawing.Size(388, 169);
            this.tabControlValidValues.TabIndex = 23;
            this.tabControlValidValues.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageValidValues,
            this.xtraTabPageEntitiesLinked});
            // 
            // xtraTabPageValidValues
            // 
            this.xtraTabPageValidValues.Controls.Add(this.btnRemove);
            this.xtraTabPageValidValues.Controls.Add(this.btnAdicionar);
            this.xtraTabPageValidValues.Controls.Add(this.dataGridValidValues);
            this.xtraTabPageValidValues.Name = "xtraTabPageValidValues";
            this.xtraTabPageValidValues.Size = new System.Drawing.Size(388, 169);
            this.xtraTabPageValidValues.Text = "xtraTabPage1";
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(308, 57);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remover";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdicionar
            // 
            this.btnAdicionar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdicionar.Location = new System.Drawing.Point(308, 31);
            this.btnAdicionar.Name = "btnAdicionar";
            this.btnAdicionar.Size = new System.Drawing.Size(75, 23);
            this.btnAdicionar.TabIndex = 1;
            this.btnAdicionar.Text = "Adicionar";
            this.btnAdicionar.Click += new System.EventHandler(this.btnAdicionar_Click);
            // 
            // dataGridValidValues
            // 
            this.dataGridValidValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridValidValues.DontSavePosition = false;
            this.dataGridValidValues.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.dataGridValidValues.Location = new System.Drawing.Point(5, 3);
            this.dataGridValidValues.MainView = this.gridViewValidValues;
            this.dataGridValidValues.Name = "dataGridValidValues";
            this.dataGridValidValues.Size = new System.Drawing.Size(297, 163);
            this.dataGridValidValues.TabIndex = 0;
            this.dataGridValidValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewValidValues});
            // 
            // gridViewValidValues
            // 
            this.gridViewValidValues.GridControl = this.dataGridValidValues;
            this.gridViewValidValues.Name = "gridViewValidValues";
            this.gridViewValidValues.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewValidValues.OptionsView.ShowGroupPanel = false;
            this.gridViewValidValues.OptionsView.ShowIndicator = false;
            // 
            // xtraTabPageEntitiesLinked
            // 
            this.xtraTabPageEntitiesLinked.Controls.Add(this.comboBoxUserLink);
            this.xtraTabPageEntitiesLinked.Controls.Add(this.rBUserLink);
            this.xtraTabPageEntitiesLinked.Controls.Add(this.comboBoxSapLink);
            this.xtraTabPageEntitiesLinked.Controls.Add(this.rBSapLink);
            this.xtraTabPageEntitiesLinked.Name = "xtraTabPageEntitiesLinked";
            this.xtraTabPageEntitiesLinked.Size = new System.Drawing.Size(388, 169);
            this.xtraTabPageEntitiesLinked.Text = "xtraTabPage1";
            // 
            // comboBoxUserLink
            // 
            this.comboBoxUserLink.DataSourceInformation = null;
            this.comboBoxUserLink.Location = new System.Drawing.Point(164, 37);
            this.comboBoxUserLink.Name = "comboBoxUserLink";
            this.comboBoxUserLink.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxUserLink.Properties.Appearance.Options.UseFont = true;
            this.comboBoxUserLink.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxUserLink.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxUserLink.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxUserLink.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.comboBoxUserLink.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxUserLink.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxUserLink.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxUserLink.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxUserLink.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxUserLink.Properties.AutoHeight = false;
            this.comboBoxUserLink.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxUserLink.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxUserLink.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueAndText;
            this.comboBoxUserLink.Size = new System.Drawing.Size(214, 17);
            this.comboBoxUserLink.TabIndex = 26;
            this.comboBoxUserLink.ValueAlign = Obberel.UI.eValueAlign.Left;
            this.comboBoxUserLink.Visible = false;
            // 
            // rBUserLink
            // 
            this.rBUserLink.AutoSize = true;
            this.rBUserLink.Location = new System.Drawing.Point(3, 37);
            this.rBUserLink.Name = "rBUserLink";
            this.rBUserLink.Size = new System.Drawing.Size(157, 17);
            this.rBUserLink.TabIndex = 25;
            this.rBUserLink.TabStop = true;
            this.rBUserLink.Text = "Link para Tabela de Usuario";
            this.rBUserLink.UseVisualStyleBackColor = true;
            this.rBUserLink.CheckedChanged += new System.EventHandler(this.rBUserLink_CheckedChanged);
            // 
            // comboBoxSapLink
            // 
            this.comboBoxSapLink.DataSourceInformation = null;
            this.comboBoxSapLink.Location = new System.Drawing.Point(164, 14);
            this.comboBoxSapLink.Name = "comboBoxSapLink";
            this.comboBoxSapLink.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxSapLink.Properties.Appearance.Options.UseFont = true;
            this.comboBoxSapLink.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxSapLink.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxSapLink.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxSapLink.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.comboBoxSapLink.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxSapLink.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxSapLink.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxSapLink.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxSapLink.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxSapLink.Properties.AutoHeight = false;
            this.comboBoxSapLink.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxSapLink.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxSapLink.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueAndText;
            this.comboBoxSapLink.Size = new System.Drawing.Size(214, 17);
            this.comboBoxSapLink.TabIndex = 24;
            this.comboBoxSapLink.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // rBSapLink
            // 
            this.rBSapLink.AutoSize = true;
            this.rBSapLink.Location = new System.Drawing.Point(3, 14);
            this.rBSapLink.Name = "rBSapLink";
            this.rBSapLink.Size = new System.Drawing.Size(144, 17);
            this.rBSapLink.TabIndex = 0;
            this.rBSapLink.TabStop = true;
            this.rBSapLink.Text = "Link para Tabelas do Sap";
            this.rBSapLink.UseVisualStyleBackColor = true;
            this.rBSapLink.CheckedChanged += new System.EventHandler(this.rBSapLink_CheckedChanged);
            // 
            // staticText6
            // 
            this.staticText6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText6.LinkedTo = this.editTextDefaultVal;
            this.staticText6.Location = new System.Drawing.Point(25, 270);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(72, 17);
            this.staticText6.TabIndex = 24;
            this.staticText6.Text = "Valor Padrão";
            // 
            // chkRequired
            // 
            this.chkRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkRequired.AutoSize = true;
            this.chkRequired.DataSourceInformation = null;
            this.chkRequired.Location = new System.Drawing.Point(15, 320);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.Size = new System.Drawing.Size(162, 17);
            this.chkRequired.TabIndex = 25;
            this.chkRequired.Text = "Campo obrigatório no addon";
            this.chkRequired.UseVisualStyleBackColor = true;
            // 
            // chkCopyToMeasurement
            // 
            this.chkCopyToMeasurement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkCopyToMeasurement.AutoSize = true;
            this.chkCopyToMeasurement.DataSourceInformation = null;
            this.chkCopyToMeasurement.Location = new System.Drawing.Point(15, 343);
            this.chkCopyToMeasurement.Name = "chkCopyToMeasurement";
            this.chkCopyToMeasurement.Size = new System.Drawing.Size(133, 17);
            this.chkCopyToMeasurement.TabIndex = 26;
            this.chkCopyToMeasurement.Text = "Copiar para a medição";
            this.chkCopyToMeasurement.UseVisualStyleBackColor = true;
            // 
            // lbUserFieldD
            // 
            this.lbUserFieldD.LinkedTo = this.cboUserFieldD;
            this.lbUserFieldD.Location = new System.Drawing.Point(25, 367);
            this.lbUserFieldD.Name = "lbUserFieldD";
            this.lbUserFieldD.Size = new System.Drawing.Size(105, 17);
            this.lbUserFieldD.TabIndex = 28;
            this.lbUserFieldD.Text = "Campo de Usuário";
            // 
            // cboUserFieldD
            // 
            this.cboUserFieldD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboUserFieldD.DataSourceInformation = null;
            this.cboUserFieldD.Location = new System.Drawing.Point(130, 367);
            this.cboUserFieldD.Name = "cboUserFieldD";
            this.cboUserFieldD.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboUserFieldD.Properties.Appearance.Options.UseFont = true;
            this.cboUserFieldD.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboUserFieldD.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboUserFieldD.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboUserFieldD.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboUserFieldD.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboUserFieldD.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboUserFieldD.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboUserFieldD.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboUserFieldD.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboUserFieldD.Properties.AutoHeight = false;
            this.cboUserFieldD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboUserFieldD.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboUserFieldD.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueAndText;
            this.cboUserFieldD.Size = new System.Drawing.Size(121, 17);
            this.cboUserFieldD.TabIndex = 27;
            this.cboUserFieldD.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // btnUserFieldQuery
            // 
            this.btnUserFieldQuery.Location = new System.Drawing.Point(203, 48);
            this.btnUserFieldQuery.Name = "btnUserFieldQuery";
            this.btnUserFieldQuery.Size = new System.Drawing.Size(176, 23);
            this.btnUserFieldQuery.TabIndex = 29;
            this.btnUserFieldQuery.Text = "Definir comando";
            this.btnUserFieldQuery.Click += new System.EventHandler(this.btnUserFieldQuery_Click);
            // 
            // UserFieldCreationForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 438);
            this.Controls.Add(this.btnUserFieldQuery);
            this.Controls.Add(this.lbUserFieldD);
            this.Controls.Add(this.cboUserFieldD);
            this.Controls.Add(this.chkCopyToMeasurement);
            this.Controls.Add(this.chkRequired);
            this.Controls.Add(this.staticText6);
            this.Controls.Add(this.tabControlValidValues);
            this.Controls.Add(this.cmBoxValidation);
            this.Controls.Add(this.staticText5);
            this.Controls.Add(this.editTextDefaultVal);
            this.Controls.Add(this.checkBoxOnSap);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.checkBoxMandatory);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.editTextSize);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.editTextDesc);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.editTextName);
            this.IconOptions.ShowIcon = false;
            this.Name = "UserFieldCreationForm";
            this.Text = "Criação de campos de usuario";
            ((System.ComponentModel.ISupportInitialize)(this.editTextName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDefaultVal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmBoxValidation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlValidValues)).EndInit();
            this.tabControlValidValues.ResumeLayout(false);
            this.xtraTabPageValidValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridValidValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewValidValues)).EndInit();
            this.xtraTabPageEntitiesLinked.ResumeLayout(false);
            this.xtraTabPageEntitiesLinked.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUserLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSapLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserFieldD.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
