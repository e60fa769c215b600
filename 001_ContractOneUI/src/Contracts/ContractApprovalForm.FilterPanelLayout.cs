/*
 * Sets up the read-only two-decimal contract totals with their linked labels, and the initially
 * hidden filter panel whose buttons and fields raise list, clear, search and contract-id handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.Common;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI;
using Obberel.UI;
using DevExpress.XtraBars.Docking;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Only sets properties on existing control fields, so it must run after they are
        /// constructed.
        /// </summary>
        private void InitializeComponentPart3()
        {

            this.staticText46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText46.ForeColor = System.Drawing.Color.Black;
            this.staticText46.LinkedTo = this.editTextContractValue;
            this.staticText46.Location = new System.Drawing.Point(497, 6);
            this.staticText46.Name = "staticText46";
            this.staticText46.Size = new System.Drawing.Size(87, 17);
            this.staticText46.TabIndex = 94;
            this.staticText46.Text = "Contratado";
            // 
            // editTextContractAddiviteTotal
            // 
            this.editTextContractAddiviteTotal.DataSourceInformation = null;
            this.editTextContractAddiviteTotal.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.editTextContractAddiviteTotal.Location = new System.Drawing.Point(413, 6);
            this.editTextContractAddiviteTotal.Name = "editTextContractAddiviteTotal";
            this.editTextContractAddiviteTotal.Properties.AllowMouseWheel = false;
            this.editTextContractAddiviteTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractAddiviteTotal.Properties.Appearance.Options.UseFont = true;
            this.editTextContractAddiviteTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractAddiviteTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractAddiviteTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractAddiviteTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractAddiviteTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractAddiviteTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContractAddiviteTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractAddiviteTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractAddiviteTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractAddiviteTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractAddiviteTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractAddiviteTotal.Properties.AutoHeight = false;
            this.editTextContractAddiviteTotal.Properties.DisplayFormat.FormatString = "n2";
            this.editTextContractAddiviteTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractAddiviteTotal.Properties.EditFormat.FormatString = "n2";
            this.editTextContractAddiviteTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractAddiviteTotal.Properties.Mask.EditMask = "n2";
            this.editTextContractAddiviteTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextContractAddiviteTotal.Properties.ReadOnly = true;
            this.editTextContractAddiviteTotal.Size = new System.Drawing.Size(80, 17);
            this.editTextContractAddiviteTotal.TabIndex = 93;
            // 
            // staticText47
            // 
            this.staticText47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText47.ForeColor = System.Drawing.Color.Black;
            this.staticText47.LinkedTo = this.editTextContractAddiviteTotal;
            this.staticText47.Location = new System.Drawing.Point(328, 6);
            this.staticText47.Name = "staticText47";
            this.staticText47.Size = new System.Drawing.Size(85, 17);
            this.staticText47.TabIndex = 92;
            this.staticText47.Text = "Aditivos";
            // 
            // editTextContractInitValue
            // 
            this.editTextContractInitValue.DataSourceInformation = null;
            this.editTextContractInitValue.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.editTextContractInitValue.Location = new System.Drawing.Point(244, 6);
            this.editTextContractInitValue.Name = "editTextContractInitValue";
            this.editTextContractInitValue.Properties.AllowMouseWheel = false;
            this.editTextContractInitValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractInitValue.Properties.Appearance.Options.UseFont = true;
            this.editTextContractInitValue.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractInitValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractInitValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractInitValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractInitValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractInitValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContractInitValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractInitValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractInitValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractInitValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractInitValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractInitValue.Properties.AutoHeight = false;
            this.editTextContractInitValue.Properties.DisplayFormat.FormatString = "n2";
            this.editTextContractInitValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractInitValue.Properties.EditFormat.FormatString = "n2";
            this.editTextContractInitValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractInitValue.Properties.Mask.EditMask = "n2";
            this.editTextContractInitValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextContractInitValue.Properties.ReadOnly = true;
            this.editTextContractInitValue.Size = new System.Drawing.Size(80, 17);
            this.editTextContractInitValue.TabIndex = 91;
            this.editTextContractInitValue.ToolTip = "Valor inicial do contrato";
            // 
            // staticText48
            // 
            this.staticText48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText48.LinkedTo = this.editTextContractBalance;
            this.staticText48.Location = new System.Drawing.Point(669, 23);
            this.staticText48.Name = "staticText48";
            this.staticText48.Size = new System.Drawing.Size(83, 17);
            this.staticText48.TabIndex = 89;
            this.staticText48.Text = "Saldo";
            // 
            // editTextContractBalance
            // 
            this.editTextContractBalance.DataSourceInformation = null;
            this.editTextContractBalance.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.editTextContractBalance.Location = new System.Drawing.Point(752, 23);
            this.editTextContractBalance.Name = "editTextContractBalance";
            this.editTextContractBalance.Properties.AllowMouseWheel = false;
            this.editTextContractBalance.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractBalance.Properties.Appearance.Options.UseFont = true;
            this.editTextContractBalance.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractBalance.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractBalance.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractBalance.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractBalance.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContractBalance.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractBalance.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractBalance.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractBalance.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractBalance.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractBalance.Properties.AutoHeight = false;
            this.editTextContractBalance.Properties.DisplayFormat.FormatString = "n2";
            this.editTextContractBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractBalance.Properties.EditFormat.FormatString = "n2";
            this.editTextContractBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractBalance.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.editTextContractBalance.Properties.MaskSettings.Set("mask", "n2");
            this.editTextContractBalance.Properties.ReadOnly = true;
            this.editTextContractBalance.Size = new System.Drawing.Size(80, 17);
            this.editTextContractBalance.TabIndex = 86;
            this.editTextContractBalance.ToolTip = "Saldo atual do contrato";
            // 
            // editTextContractInitMsr
            // 
            this.editTextContractInitMsr.DataSourceInformation = null;
            this.editTextContractInitMsr.DataType = Obberel.UI.BoDataType.dt_SUM;
            this.editTextContractInitMsr.Location = new System.Drawing.Point(244, 25);
            this.editTextContractInitMsr.Name = "editTextContractInitMsr";
            this.editTextContractInitMsr.Properties.AllowMouseWheel = false;
            this.editTextContractInitMsr.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractInitMsr.Properties.Appearance.Options.UseFont = true;
            this.editTextContractInitMsr.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractInitMsr.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractInitMsr.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractInitMsr.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractInitMsr.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractInitMsr.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContractInitMsr.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractInitMsr.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractInitMsr.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractInitMsr.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractInitMsr.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractInitMsr.Properties.AutoHeight = false;
            this.editTextContractInitMsr.Properties.DisplayFormat.FormatString = "n2";
            this.editTextContractInitMsr.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractInitMsr.Properties.EditFormat.FormatString = "n2";
            this.editTextContractInitMsr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractInitMsr.Properties.Mask.EditMask = "n2";
            this.editTextContractInitMsr.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextContractInitMsr.Properties.ReadOnly = true;
            this.editTextContractInitMsr.Size = new System.Drawing.Size(80, 17);
            this.editTextContractInitMsr.TabIndex = 88;
            this.editTextContractInitMsr.ToolTip = "Medição Inicial";
            // 
            // linkedButtonContractDisagrement
            // 
            this.linkedButtonContractDisagrement.LinkedTo = null;
            this.linkedButtonContractDisagrement.Location = new System.Drawing.Point(0, 0);
            this.linkedButtonContractDisagrement.Name = "linkedButtonContractDisagrement";
            this.linkedButtonContractDisagrement.Size = new System.Drawing.Size(0, 0);
            this.linkedButtonContractDisagrement.TabIndex = 110;
            // 
            // staticText49
            // 
            this.staticText49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText49.LinkedTo = this.editTextContract;
            this.staticText49.Location = new System.Drawing.Point(7, 6);
            this.staticText49.Name = "staticText49";
            this.staticText49.Size = new System.Drawing.Size(93, 17);
            this.staticText49.TabIndex = 84;
            this.staticText49.Text = "Contrato";
            // 
            // editTextContract
            // 
            this.editTextContract.DataSourceInformation = null;
            this.editTextContract.Location = new System.Drawing.Point(100, 6);
            this.editTextContract.Name = "editTextContract";
            this.editTextContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContract.Properties.Appearance.Options.UseFont = true;
            this.editTextContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContract.Properties.AutoHeight = false;
            this.editTextContract.Properties.DisplayFormat.FormatString = "f0";
            this.editTextContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContract.Properties.EditFormat.FormatString = "f0";
            this.editTextContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContract.Properties.ReadOnly = true;
            this.editTextContract.Size = new System.Drawing.Size(80, 17);
            this.editTextContract.TabIndex = 83;
            // 
            // staticText50
            // 
            this.staticText50.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.staticText50.ForeColor = System.Drawing.Color.Blue;
            this.staticText50.LinkedTo = null;
            this.staticText50.Location = new System.Drawing.Point(230, 6);
            this.staticText50.Name = "staticText50";
            this.staticText50.Size = new System.Drawing.Size(15, 13);
            this.staticText50.TabIndex = 105;
            this.staticText50.Text = "+";
            // 
            // staticText51
            // 
            this.staticText51.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.staticText51.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.staticText51.LinkedTo = null;
            this.staticText51.Location = new System.Drawing.Point(232, 26);
            this.staticText51.Name = "staticText51";
            this.staticText51.Size = new System.Drawing.Size(12, 13);
            this.staticText51.TabIndex = 96;
            this.staticText51.Text = "- ";
            // 
            // staticText52
            // 
            this.staticText52.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText52.ForeColor = System.Drawing.Color.Black;
            this.staticText52.LinkedTo = this.editTextContractInitMsr;
            this.staticText52.Location = new System.Drawing.Point(184, 25);
            this.staticText52.Name = "staticText52";
            this.staticText52.Size = new System.Drawing.Size(60, 17);
            this.staticText52.TabIndex = 95;
            this.staticText52.Text = "Inicial";
            // 
            // staticText53
            // 
            this.staticText53.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText53.LinkedTo = this.editTextContractInitValue;
            this.staticText53.Location = new System.Drawing.Point(184, 6);
            this.staticText53.Name = "staticText53";
            this.staticText53.Size = new System.Drawing.Size(60, 17);
            this.staticText53.TabIndex = 90;
            this.staticText53.Text = "Inicial";
            // 
            // panelFilter
            // 
            this.panelFilter.Controls.Add(this.contractLinkedButton);
            this.panelFilter.Controls.Add(this.staticTextActiveStatus);
            this.panelFilter.Controls.Add(this.editTextButtonContractCardName);
            this.panelFilter.Controls.Add(this.editTextContractId);
            this.panelFilter.Controls.Add(this.contractStatic);
            this.panelFilter.Controls.Add(this.editTextSerchValue);
            this.panelFilter.Controls.Add(this.staticText32);
            this.panelFilter.Controls.Add(this.buttonCleanFilters);
            this.panelFilter.Controls.Add(this.staticText33);
            this.panelFilter.Controls.Add(this.buttonList);
            this.panelFilter.Controls.Add(this.editTextCompanyId);
            this.panelFilter.Controls.Add(this.editTextButtonCompanyContract);
            this.panelFilter.Controls.Add(this.staticText35);
            this.panelFilter.Controls.Add(this.editTextProjectCode);
            this.panelFilter.Controls.Add(this.editTextButtonProjectName);
            this.panelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFilter.Location = new System.Drawing.Point(0, 0);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(1018, 47);
            this.panelFilter.TabIndex = 2;
            this.panelFilter.Visible = false;
            // 
            // contractLinkedButton
            // 
            this.contractLinkedButton.LinkedTo = null;
            this.contractLinkedButton.Location = new System.Drawing.Point(79, 63);
            this.contractLinkedButton.Name = "contractLinkedButton";
            this.contractLinkedButton.Size = new System.Drawing.Size(21, 15);
            this.contractLinkedButton.TabIndex = 123;
            // 
            // staticTextActiveStatus
            // 
            this.staticTextActiveStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticTextActiveStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.staticTextActiveStatus.LinkedTo = null;
            this.staticTextActiveStatus.Location = new System.Drawing.Point(715, 8);
            this.staticTextActiveStatus.Name = "staticTextActiveStatus";
            this.staticTextActiveStatus.Size = new System.Drawing.Size(217, 18);
            this.staticTextActiveStatus.TabIndex = 122;
            this.staticTextActiveStatus.Text = "Status";
            this.staticTextActiveStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // editTextButtonContractCardName
            // 
            this.editTextButtonContractCardName.DataSourceInformation = null;
            this.editTextButtonContractCardName.Location = new System.Drawing.Point(186, 63);
            this.editTextButtonContractCardName.Name = "editTextButtonContractCardName";
            this.editTextButtonContractCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AutoHeight = false;
            this.editTextButtonContractCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Size = new System.Drawing.Size(273, 17);
            this.editTextButtonContractCardName.TabIndex = 120;
            // 
            // editTextContractId
            // 
            this.editTextContractId.DataSourceInformation = null;
            this.editTextContractId.DataType = Obberel.UI.BoDataType.dt_INTEGER;
            this.editTextContractId.Location = new System.Drawing.Point(105, 63);
            this.editTextContractId.Name = "editTextContractId";
            this.editTextContractId.Properties.AllowMouseWheel = false;
            this.editTextContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractId.Properties.Appearance.Options.UseFont = true;
            this.editTextContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractId.Properties.AutoHeight = false;
            this.editTextContractId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.EditFormat.FormatString = "f0";
            this.editTextContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.Mask.EditMask = "f0";
            this.editTextContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextContractId.Size = new System.Drawing.Size(78, 17);
            this.editTextContractId.TabIndex = 119;
            this.editTextContractId.Leave += new System.EventHandler(this.editTextContractId_Leave);
            // 
            // contractStatic
            // 
            this.contractStatic.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.contractStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.contractStatic.LinkedTo = this.editTextContractId;
            this.contractStatic.Location = new System.Drawing.Point(5, 63);
            this.contractStatic.Name = "contractStatic";
            this.contractStatic.Size = new System.Drawing.Size(100, 17);
            this.contractStatic.TabIndex = 121;
            this.contractStatic.Text = "Contrato";
            // 
            // editTextSerchValue
            // 
            this.editTextSerchValue.DataSourceInformation = null;
            this.editTextSerchValue.Location = new System.Drawing.Point(105, 8);
            this.editTextSerchValue.Name = "editTextSerchValue";
            this.editTextSerchValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextSerchValue.Properties.Appearance.Options.UseFont = true;
            this.editTextSerchValue.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextSerchValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextSerchValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextSerchValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextSerchValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextSerchValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextSerchValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextSerchValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextSerchValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextSerchValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextSerchValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextSerchValue.Properties.AutoHeight = false;
            this.editTextSerchValue.Properties.DisplayFormat.FormatString = "f0";
            this.editTextSerchValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextSerchValue.Properties.EditFormat.FormatString = "f0";
            this.editTextSerchValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextSerchValue.Size = new System.Drawing.Size(354, 17);
            this.editTextSerchValue.TabIndex = 118;
            this.editTextSerchValue.ToolTip = "Do que você lembra neste contrato? Fornecedor? comentário?";
            this.editTextSerchValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editTextSerchValue_KeyDown);
            // 
            // staticText32
            // 
            this.staticText32.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.staticText32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText32.LinkedTo = this.editTextCompanyId;
            this.staticText32.Location = new System.Drawing.Point(5, 26);
            this.staticText32.Name = "staticText32";
            this.staticText32.Size = new System.Drawing.Size(100, 17);
            this.staticText32.TabIndex = 106;
            this.staticText32.Text = "Empresa";
            // 
            // editTextCompanyId
            // 
            this.editTextCompanyId.DataSourceInformation = null;
            this.editTextCompanyId.Location = new System.Drawing.Point(105, 26);
            this.editTextCompanyId.Name = "editTextCompanyId";
            this.editTextCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextCompanyId.Properties.Appearance.Options.UseFont = true;
            this.editTextCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AutoHeight = false;
            this.editTextCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyId.Properties.EditFormat.FormatString = "f0";
            this.editTextCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyId.Size = new System.Drawing.Size(78, 17);
            this.editTextCompanyId.TabIndex = 107;
            // 
            // buttonCleanFilters
            // 
            this.buttonCleanFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCleanFilters.Location = new System.Drawing.Point(940, 76);
            this.buttonCleanFilters.Name = "buttonCleanFilters";
            this.buttonCleanFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonCleanFilters.TabIndex = 103;
            this.buttonCleanFilters.Text = "Limpar";
            this.buttonCleanFilters.Click += new System.EventHandler(this.buttonCleanFilters_Click);
            // 
            // staticText33
            // 
            this.staticText33.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.staticText33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText33.LinkedTo = this.editTextSerchValue;
            this.staticText33.Location = new System.Drawing.Point(5, 8);
            this.staticText33.Name = "staticText33";
            this.staticText33.Size = new System.Drawing.Size(100, 17);
            this.staticText33.TabIndex = 117;
            this.staticText33.Text = "Pesquisar por:";
            // 
            // buttonList
            // 
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(940, 47);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 104;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // editTextButtonCompanyContract
            // 
            this.editTextButtonCompanyContract.DataSourceInformation = null;
            this.editTextButtonCompanyContract.Location = new System.Drawing.Point(186, 26);
            this.editTextButtonCompanyContract.Name = "editTextButtonCompanyContract";
            this.editTextButtonCompanyContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AutoHeight = false;
            this.editTextButtonCompanyContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonCompanyContract.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonCompanyContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCompanyContract.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonCompanyContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCompanyContract.Size = new System.Drawing.Size(273, 17);
            this.editTextButtonCompanyContract.TabIndex = 108;
            // 
            // staticText35
            // 
            this.staticText35.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.staticText35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText35.LinkedTo = this.editTextProjectCode;
            this.staticText35.Location = new System.Drawing.Point(5, 44);
            this.staticText35.Name = "staticText35";
            this.staticText35.Size = new System.Drawing.Size(100, 17);
            this.staticText35.TabIndex = 114;
            this.staticText35.Text = "Projeto";
            // 
            // editTextProjectCode
            // 
            this.editTextProjectCode.DataSourceInformation = null;
            this.editTextProjectCode.DataType = Obberel.UI.BoDataType.dt_INTEGER;
            this.editTextProjectCode.Location = new System.Drawing.Point(105, 44);
            this.editTextProjectCode.Name = "editTextProjectCode";
            this.editTextProjectCode.Properties.AllowMouseWheel = false;
            this.editTextProjectCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextProjectCode.Properties.Appearance.Options.UseFont = true;
        }
    }
}
