/*
 * Collects a contract and a reference year and opens a monthly rent ratio report for them. The
 * constructor first calls a view-permission check, then builds the controls, localizes their text
 * and attaches a lookup that pairs the contract id and name boxes. OK turns both inputs into a
 * RentParameter and passes it to the report service. The results are wrapped in an XtraReport and
 * shown in a separate report form, and any exception is reported through ShowMessageError.
 */
using ContractOne.UI.XtraReports.Rents;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Reports.Rents;
using ContractOne.DI.Reports.Rents.MonthlyRentRatio;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraReports.UI;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Permissions;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Reports.Rents;

public class MonthlyRentRatioReportForm : global::Obberel.UI.Form
{
	private EditTextButton txtContractName;

	private EditText txtContractId;

	private StaticText staticText1;

	private global::Obberel.UI.Button cmdCancel;

	private global::Obberel.UI.Button cmdOk;

	private EditText txtAnoRef;

	private StaticText staticText2;

	private IContainer components = null;

	public MonthlyRentRatioReportForm()
	{
		Permission.HasPermission(Security.DistributionInvestorMonthlyRentsReport, PermissionType.View, true);
		InitializeComponent();
		SetAllText();
		// Pairs the id box with the name box over a Contract table query, keyed by Id and
		// displayed by CardName.
		new ChooseFromListHelper(txtContractId, txtContractName, new TableQuery(Factory.DBContractOne.CreateObject<Contract>(), false), Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
	}

	private XtraReport GetMonthlyRentRatioXtraReport()
	{
		// Both values are parsed from text with To<int>; the "f0" masks on these fields limit
		// input to whole numbers.
		RentParameter obj = new RentParameter
		{
			ContractId = txtContractId.Text.To<int>(),
			RefYear = txtAnoRef.Text.To<int>()
		};
		MonthlyRentRatioReportService monthlyRentRatioReportService = new MonthlyRentRatioReportService();
		return new MonthlyRentRatioXtraReport(monthlyRentRatioReportService.FillReports<MonthlyRentRatioResult>(obj));
	}

	private void cmdOk_Click(object sender, EventArgs e)
	{
		try
		{
			// The wait cursor covers report building, and the finally block restores it even when
			// building throws.
			Cursor = Cursors.WaitCursor;
			new ReportModelManagerForm(GetMonthlyRentRatioXtraReport()).Show();
		}
		catch (Exception exception)
		{
			ShowMessageError(exception, false);
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void cmdCancel_Click(object sender, EventArgs e)
	{
		try
		{
			base.Close();
		}
		catch (Exception exception)
		{
			ShowMessageError(exception, false);
		}
	}

	private void SetAllText()
	{
		this.SetText();
		staticText1.SetText();
		staticText2.SetText();
		cmdCancel.SetText();
		cmdOk.SetText();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.staticText1 = new Obberel.UI.StaticText();
		this.txtContractId = new Obberel.UI.EditText();
		this.cmdCancel = new Obberel.UI.Button();
		this.cmdOk = new Obberel.UI.Button();
		this.txtContractName = new Obberel.UI.EditTextButton();
		this.txtAnoRef = new Obberel.UI.EditText();
		this.staticText2 = new Obberel.UI.StaticText();
		((System.ComponentModel.ISupportInitialize)this.txtContractId.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.txtContractName.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.txtAnoRef.Properties).BeginInit();
		base.SuspendLayout();
		this.staticText1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
		this.staticText1.LinkedTo = this.txtContractId;
		this.staticText1.Location = new System.Drawing.Point(8, 12);
		this.staticText1.Name = "staticText1";
		this.staticText1.Size = new System.Drawing.Size(58, 17);
		this.staticText1.TabIndex = 12;
		this.staticText1.Text = "Contrato";
		this.txtContractId.DataSourceInformation = null;
		this.txtContractId.DataType = Obberel.UI.BoDataType.Decimal;
		this.txtContractId.DecimalPlaces = 0;
		this.txtContractId.Location = new System.Drawing.Point(66, 12);
		this.txtContractId.Name = "txtContractId";
		this.txtContractId.Properties.AllowMouseWheel = false;
		this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
		this.txtContractId.Properties.Appearance.Options.UseFont = true;
		this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
		this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
		this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
		this.txtContractId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
		this.txtContractId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
		this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
		this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
		this.txtContractId.Properties.AppearanceFocused.Options.UseTextOptions = true;
		this.txtContractId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		this.txtContractId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
		this.txtContractId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.txtContractId.Properties.AutoHeight = false;
		this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
		this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.txtContractId.Properties.EditFormat.FormatString = "f0";
		this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.txtContractId.Properties.Mask.EditMask = "f0";
		this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		this.txtContractId.Size = new System.Drawing.Size(70, 17);
		this.txtContractId.TabIndex = 13;
		this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.cmdCancel.Location = new System.Drawing.Point(92, 64);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(75, 23);
		this.cmdCancel.TabIndex = 18;
		this.cmdCancel.Text = "Cancelar";
		this.cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
		this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.cmdOk.Location = new System.Drawing.Point(11, 64);
		this.cmdOk.Name = "cmdOk";
		this.cmdOk.Size = new System.Drawing.Size(75, 23);
		this.cmdOk.TabIndex = 17;
		this.cmdOk.Text = "OK";
		this.cmdOk.Click += new System.EventHandler(cmdOk_Click);
		this.txtContractName.DataSourceInformation = null;
		this.txtContractName.Location = new System.Drawing.Point(138, 12);
		this.txtContractName.Name = "txtContractName";
		this.txtContractName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
		this.txtContractName.Properties.Appearance.Options.UseFont = true;
		this.txtContractName.Properties.Appearance.Options.UseTextOptions = true;
		this.txtContractName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		this.txtContractName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		this.txtContractName.Properties.AppearanceDisabled.Options.UseBackColor = true;
		this.txtContractName.Properties.AppearanceDisabled.Options.UseForeColor = true;
		this.txtContractName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
		this.txtContractName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		this.txtContractName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
		this.txtContractName.Properties.AppearanceFocused.Options.UseBackColor = true;
		this.txtContractName.Properties.AppearanceFocused.Options.UseForeColor = true;
		this.txtContractName.Properties.AppearanceFocused.Options.UseTextOptions = true;
		this.txtContractName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		this.txtContractName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		this.txtContractName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		this.txtContractName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		this.txtContractName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
		this.txtContractName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		this.txtContractName.Properties.AutoHeight = false;
		this.txtContractName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		this.txtContractName.Properties.DisplayFormat.FormatString = "f0";
		this.txtContractName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.txtContractName.Properties.EditFormat.FormatString = "f0";
		this.txtContractName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.txtContractName.Size = new System.Drawing.Size(259, 17);
		this.txtContractName.TabIndex = 14;
		this.txtAnoRef.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.txtAnoRef.DataSourceInformation = null;
		this.txtAnoRef.DataType = Obberel.UI.BoDataType.Decimal;
		this.txtAnoRef.DecimalPlaces = 0;
		this.txtAnoRef.Location = new System.Drawing.Point(66, 35);
		this.txtAnoRef.Name = "txtAnoRef";
		this.txtAnoRef.Properties.AllowMouseWheel = false;
		this.txtAnoRef.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
		this.txtAnoRef.Properties.Appearance.Options.UseFont = true;
		this.txtAnoRef.Properties.Appearance.Options.UseTextOptions = true;
		this.txtAnoRef.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.txtAnoRef.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		this.txtAnoRef.Properties.AppearanceDisabled.Options.UseBackColor = true;
		this.txtAnoRef.Properties.AppearanceDisabled.Options.UseForeColor = true;
		this.txtAnoRef.Properties.AppearanceDisabled.Options.UseTextOptions = true;
		this.txtAnoRef.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.txtAnoRef.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
		this.txtAnoRef.Properties.AppearanceFocused.Options.UseBackColor = true;
		this.txtAnoRef.Properties.AppearanceFocused.Options.UseForeColor = true;
		this.txtAnoRef.Properties.AppearanceFocused.Options.UseTextOptions = true;
		this.txtAnoRef.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.txtAnoRef.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
		this.txtAnoRef.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		this.txtAnoRef.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		this.txtAnoRef.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
		this.txtAnoRef.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.txtAnoRef.Properties.AutoHeight = false;
		this.txtAnoRef.Properties.DisplayFormat.FormatString = "f0";
		this.txtAnoRef.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.txtAnoRef.Properties.EditFormat.FormatString = "f0";
		this.txtAnoRef.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.txtAnoRef.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
		this.txtAnoRef.Properties.MaskSettings.Set("mask", "f0");
		this.txtAnoRef.Size = new System.Drawing.Size(70, 17);
		this.txtAnoRef.TabIndex = 32;
		this.staticText2.LinkedTo = this.txtAnoRef;
		this.staticText2.Location = new System.Drawing.Point(8, 35);
		this.staticText2.Name = "staticText2";
		this.staticText2.Size = new System.Drawing.Size(58, 17);
		this.staticText2.TabIndex = 31;
		this.staticText2.Text = "Ano";
		base.Appearance.Options.UseFont = true;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(405, 95);
		base.Controls.Add(this.txtAnoRef);
		base.Controls.Add(this.staticText2);
		base.Controls.Add(this.cmdCancel);
		base.Controls.Add(this.cmdOk);
		base.Controls.Add(this.txtContractName);
		base.Controls.Add(this.txtContractId);
		base.Controls.Add(this.staticText1);
		base.IconOptions.ShowIcon = false;
		base.Name = "MonthlyRentRatioReportForm";
		this.Text = "Relatório de arrendamento";
		((System.ComponentModel.ISupportInitialize)this.txtContractId.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.txtContractName.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this.txtAnoRef.Properties).EndInit();
		base.ResumeLayout(false);
	}
}
