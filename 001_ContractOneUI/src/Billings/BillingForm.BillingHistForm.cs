/*
 * Holds two billing form classes. One is a part of BillingForm that forwards a progress percentage
 * to OnProcessDoc and names its billing tabs. The other is BillingHistForm, a dialog that lists
 * the history rows of one billing. Its constructor sets the texts, formats the grid and then loads
 * that billing's rows, newest Id first. A context menu item opens the selected row's payload file,
 * found by joining PayloadPath and PayloadName, with the default application.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Domain;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Exceptions;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Events;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Text.Json;
using ContractOne.DI.Contracts.Measurements;
using DevExpress.XtraGrid.Columns;
using ContractOne.Domain.Settings.Exceptions;

namespace ContractOne.UI.Billings
{
	public partial class BillingForm : Obberel.UI.Form, IFormLanguage
	{
		/// <summary>
		/// Wraps the percentage in ProcessDocumentsArgs and raises it through OnProcessDoc. The
		/// value is not range-checked here, so callers must pass it as they want it reported.
		/// </summary>
		private void ReportProcessProgress(int percent)
		{
			OnProcessDoc(new ProcessDocumentsArgs(percent));
		}

		/// <summary>
		/// Tab identifiers of the billing form, with default underlying values: AllowInstallments
		/// is 0 and each next member is one higher, so ReturnBilled is 7.
		/// </summary>
		private enum TabBillingEnum
		{
			AllowInstallments,
			AllowMeasurements,
			AllowPartial,
			ParticipationControl,
			Bill,
			ReprocessFat,
			Billed,
			ReturnBilled
		}
	}

	public class BillingHistForm : Obberel.UI.Form
	{
		private System.ComponentModel.IContainer components = null;

		private Obberel.UI.Button cmdOk;

		private Obberel.UI.DataGrid gridBillingHist;

		private GridView viewBillingHist;

		/// <summary>
		/// Order matters: FormatGridBillingHist sets up the columns and context menu before
		/// FillGridBillingHist binds the rows and best-fits those columns.
		/// </summary>
		public BillingHistForm(int billingId)
		{
			InitializeComponent();

			SetAllText();

			var db = new DBContractOne();

			FormatGridBillingHist(db);

			FillGridBillingHist(billingId);
		}

		private void FormatGridBillingHist(DBContractOne db)
		{
			// FormatGrid builds the columns from BillingHist, then SetVisbleOnly leaves just the
			// seven listed fields visible.
			viewBillingHist.FormatGrid<BillingHist>(db);

			viewBillingHist.SetVisbleOnly(new List<string> {
				BillingHist.FieldsName.Id,
				BillingHist.FieldsName.DocEntry,
				BillingHist.FieldsName.CreatedAt,
				BillingHist.FieldsName.Hist,
				BillingHist.FieldsName.PayloadName,
				BillingHist.FieldsName.PayloadPath,
				BillingHist.FieldsName.PayloadExtension
			});

			// CreatedAt is shown as date and time in the format chosen for the current culture's
			// name.
			viewBillingHist.Columns[BillingHist.FieldsName.CreatedAt].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataEHoraPara(System.Globalization.CultureInfo.CurrentCulture.Name);

			viewBillingHist.CreateMenuExportLocalized();

			// The payload-viewing item is added to the grid's ContextMenuStrip after the export
			// menu has been created.
			gridBillingHist.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Visualizar"), null, ShowPayload_Click);

			GridViewFormatHelper.FormatColumnMessage(viewBillingHist, BillingHist.FieldsName.Hist);
		}

		private void ShowPayload_Click(object sender, EventArgs e)
		{
			try
			{
				var selected = viewBillingHist.GetSelected<BillingHist>();

				// With no selected row or a blank payload name, the click does nothing and shows
				// no message.
				if (selected == null || string.IsNullOrWhiteSpace(selected.PayloadName)) return;

				var directory = selected.PayloadPath;

				// A missing directory and a missing file raise different exceptions, so the
				// message shown by the catch below tells which one was absent.
				if (!Directory.Exists(directory))
					throw new InvalidExportDirectoryException();

				var fullPath = Path.Combine(directory, selected.PayloadName);

				if (!File.Exists(fullPath))
					throw new FileNotFoundException(LanguageExtension.i18n("Arquivo não encontrado"));

				DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(fullPath);
			}
			catch (Exception ex)
			{
				ShowMessageError(ex, false);
			}
		}

		private void FillGridBillingHist(int billingId)
		{
			var billingHist = DBContractOne.CreateObject<BillingHist>();

			var query = new TableQuery(billingHist, true, "T0");

			// Filters to rows whose BillingId equals the given id and orders them by Id
			// descending, so the latest entry appears first.
			query.Where.Add(new QueryParam(billingHist.Collumns[BillingHist.FieldsName.BillingId], billingId));

			query.OrderBy.Add(
				new OrderBy(new QueryParam(billingHist.Collumns[BillingHist.FieldsName.Id]), eOrder.Desc)
			);

			gridBillingHist.DataSource = billingHist.FillCollection<BillingHist>(query);

			viewBillingHist.BestFitColumns();
		}

		private void SetAllText()
		{
			this.SetText();
			cmdOk.SetText();
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Setting DialogResult before Close lets a caller using ShowDialog read OK.
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				ShowMessageError(ex, false);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's component container is disposed here; the base class handles the
			// controls.
			if (disposing && components != null)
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
			cmdOk = new Obberel.UI.Button();
			gridBillingHist = new Obberel.UI.DataGrid();
			viewBillingHist = new GridView();
			((System.ComponentModel.ISupportInitialize)gridBillingHist).BeginInit();
			((System.ComponentModel.ISupportInitialize)viewBillingHist).BeginInit();
			SuspendLayout();
			// 
			// cmdOk
			// 
			cmdOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
			cmdOk.Location = new System.Drawing.Point(7, 416);
			cmdOk.Name = "cmdOk";
			cmdOk.Size = new System.Drawing.Size(75, 23);
			cmdOk.TabIndex = 1;
			cmdOk.Text = "OK";
			cmdOk.Click += cmdOk_Click;
			// 
			// gridBillingHist
			// 
			gridBillingHist.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			gridBillingHist.DontSavePosition = false;
			gridBillingHist.Font = new Font("Tahoma", 7.25F);
			gridBillingHist.Location = new System.Drawing.Point(3, 3);
			gridBillingHist.MainView = viewBillingHist;
			gridBillingHist.Name = "gridBillingHist";
			gridBillingHist.Size = new System.Drawing.Size(793, 395);
			gridBillingHist.TabIndex = 2;
			gridBillingHist.ViewCollection.AddRange(new BaseView[] { viewBillingHist });
			// 
			// viewBillingHist
			// 
			viewBillingHist.GridControl = gridBillingHist;
			viewBillingHist.Name = "viewBillingHist";
			viewBillingHist.OptionsView.ShowDetailButtons = false;
			viewBillingHist.OptionsView.ShowGroupPanel = false;
			// 
			// BillingHistForm
			// 
			Appearance.Options.UseFont = true;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(800, 451);
			Controls.Add(gridBillingHist);
			Controls.Add(cmdOk);
			IconOptions.ShowIcon = false;
			Name = "BillingHistForm";
			Text = "Log de faturamento";
			((System.ComponentModel.ISupportInitialize)gridBillingHist).EndInit();
			((System.ComponentModel.ISupportInitialize)viewBillingHist).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
