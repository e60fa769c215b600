using Obberel.UI;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation;

public partial class DistributionCalculationParamForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up all used resources.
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
            staticText4 = new StaticText();
            txtReferenceDate = new EditDateTime();
            cmdOk = new Button();
            btnCancel = new Button();
            staticText7 = new StaticText();
            cboClassification = new ComboBox();
            grdContract = new DataGrid();
            viewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdFilter = new Button();
            lnkContract = new LinkedButton();
            txtContractId = new EditText();
            staticText15 = new StaticText();
            txtBtnContract = new EditTextButton();
            cmdClear = new Button();
            ((System.ComponentModel.ISupportInitialize)txtReferenceDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtReferenceDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboClassification.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdContract).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewContract).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).BeginInit();
            SuspendLayout();
            // 
            // staticText4
            // 
            staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText4.LinkedTo = txtReferenceDate;
            staticText4.Location = new System.Drawing.Point(12, 15);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(132, 20);
            staticText4.TabIndex = 11;
            staticText4.Text = "Data Referência";
            // 
            // txtReferenceDate
            // 
            txtReferenceDate.DataSourceInformation = null;
            txtReferenceDate.EditValue = null;
            txtReferenceDate.Location = new System.Drawing.Point(144, 15);
            txtReferenceDate.Name = "txtReferenceDate";
            txtReferenceDate.Properties.Appearance.Options.UseTextOptions = true;
            txtReferenceDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtReferenceDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtReferenceDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtReferenceDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtReferenceDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtReferenceDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtReferenceDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtReferenceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtReferenceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtReferenceDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtReferenceDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtReferenceDate.Properties.Mask.ShowPlaceHolders = false;
            txtReferenceDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtReferenceDate.Size = new System.Drawing.Size(95, 20);
            txtReferenceDate.TabIndex = 0;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            cmdOk.Location = new System.Drawing.Point(12, 375);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 4;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            btnCancel.Location = new System.Drawing.Point(93, 375);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancelar";
            btnCancel.Click += btnCancel_Click;
            // 
            // staticText7
            // 
            staticText7.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText7.LinkedTo = cboClassification;
            staticText7.Location = new System.Drawing.Point(13, 58);
            staticText7.Name = "staticText7";
            staticText7.Size = new System.Drawing.Size(132, 17);
            staticText7.TabIndex = 8;
            staticText7.Text = "Classificação de Contrato";
            // 
            // cboClassification
            // 
            cboClassification.DataSourceInformation = null;
            cboClassification.Location = new System.Drawing.Point(145, 58);
            cboClassification.Name = "cboClassification";
            cboClassification.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboClassification.Properties.Appearance.Options.UseFont = true;
            cboClassification.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboClassification.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cboClassification.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cboClassification.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cboClassification.Properties.AppearanceFocused.Options.UseBackColor = true;
            cboClassification.Properties.AppearanceFocused.Options.UseForeColor = true;
            cboClassification.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboClassification.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cboClassification.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cboClassification.Properties.AutoHeight = false;
            cboClassification.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboClassification.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboClassification.ShowTextCombo = Obberel.UI.eShowTextCombo.eFillCodeWithDescription;
            cboClassification.Size = new System.Drawing.Size(375, 17);
            cboClassification.TabIndex = 2;
            cboClassification.ValueAlign = Obberel.UI.eValueAlign.eValueAlign_Left;
            // 
            // grdContract
            // 
            grdContract.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdContract.DontSavePosition = false;
            grdContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdContract.Location = new System.Drawing.Point(8, 87);
            grdContract.MainView = viewContract;
            grdContract.Name = "grdContract";
            grdContract.Size = new System.Drawing.Size(627, 267);
            grdContract.TabIndex = 6;
            grdContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContract });
            // 
            // viewContract
            // 
            viewContract.GridControl = grdContract;
            viewContract.Name = "viewContract";
            viewContract.OptionsSelection.MultiSelect = true;
            viewContract.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewContract.OptionsView.ColumnAutoWidth = false;
            viewContract.OptionsView.ShowDetailButtons = false;
            viewContract.OptionsView.ShowGroupPanel = false;
            // 
            // cmdFilter
            // 
            cmdFilter.Location = new System.Drawing.Point(526, 30);
            cmdFilter.Name = "cmdFilter";
            cmdFilter.Size = new System.Drawing.Size(75, 23);
            cmdFilter.TabIndex = 3;
            cmdFilter.Text = "Filtrar";
            // 
            // lnkContract
            // 
            lnkContract.LinkedTo = txtContractId;
            lnkContract.Location = new System.Drawing.Point(123, 39);
            lnkContract.Name = "lnkContract";
            lnkContract.Size = new System.Drawing.Size(20, 14);
            lnkContract.TabIndex = 10;
            lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.DataType = BoDataType.dt_LONG_NUMBER;
            txtContractId.Location = new System.Drawing.Point(144, 38);
            txtContractId.Name = "txtContractId";
            txtContractId.Properties.AllowMouseWheel = false;
            txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtContractId.Properties.Appearance.Options.UseFont = true;
            txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractId.Properties.AutoHeight = false;
            txtContractId.Properties.DisplayFormat.FormatString = "f0";
            txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Properties.EditFormat.FormatString = "f0";
            txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtContractId.Properties.MaskSettings.Set("mask", "f0");
            txtContractId.Size = new System.Drawing.Size(95, 17);
            txtContractId.TabIndex = 1;
            // 
            // staticText15
            // 
            staticText15.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticText15.ForeColor = System.Drawing.Color.Black;
            staticText15.LinkedTo = txtContractId;
            staticText15.Location = new System.Drawing.Point(13, 38);
            staticText15.Name = "staticText15";
            staticText15.Size = new System.Drawing.Size(131, 17);
            staticText15.TabIndex = 9;
            staticText15.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            txtBtnContract.DataSourceInformation = null;
            txtBtnContract.Location = new System.Drawing.Point(245, 38);
            txtBtnContract.Name = "txtBtnContract";
            txtBtnContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnContract.Properties.Appearance.Options.UseFont = true;
            txtBtnContract.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AutoHeight = false;
            txtBtnContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnContract.Properties.DisplayFormat.FormatString = "f0";
            txtBtnContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnContract.Properties.EditFormat.FormatString = "f0";
            txtBtnContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnContract.Size = new System.Drawing.Size(274, 17);
            txtBtnContract.TabIndex = 12;
            // 
            // cmdClear
            // 
            cmdClear.Location = new System.Drawing.Point(526, 55);
            cmdClear.Name = "cmdClear";
            cmdClear.Size = new System.Drawing.Size(75, 23);
            cmdClear.TabIndex = 7;
            cmdClear.Text = "Limpar";
            // 
            // DistributionCalculationParamForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(647, 411);
            Controls.Add(lnkContract);
            Controls.Add(staticText15);
            Controls.Add(txtContractId);
            Controls.Add(txtBtnContract);
            Controls.Add(grdContract);
            Controls.Add(txtReferenceDate);
            Controls.Add(cboClassification);
            Controls.Add(staticText7);
            Controls.Add(btnCancel);
            Controls.Add(cmdClear);
            Controls.Add(cmdFilter);
            Controls.Add(cmdOk);
            Controls.Add(staticText4);
            IconOptions.ShowIcon = false;
            Name = "DistributionCalculationParamForm";
            Text = "Parametros para Apuração";
            Shown += DistributionCalculationParamForm_Shown;
            ((System.ComponentModel.ISupportInitialize)txtReferenceDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtReferenceDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboClassification.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdContract).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewContract).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
