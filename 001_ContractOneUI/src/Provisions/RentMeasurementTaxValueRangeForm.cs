/*
 * Shows one tax value range of a rent measurement in a dialog. The range's branch, partner,
 * classification, starting value, deduction, rate and tax base go into header fields that the
 * layout creates disabled. Its distribution rows go into a grid grouped by contract. The
 * constructor order matters: build the controls, fill the field-to-control map, format the grid,
 * attach the classification chooser, and only then load the range and the rows. The OK button just
 * closes the dialog with an OK result.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.RentMeasurements;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ContractOne.UI.Provisions
{
	public partial class RentMeasurementTaxValueRangeForm : Obberel.UI.Form
	{
		public RentMeasurementTaxValueRangeForm(List<RentMeasurementDistributionViewModel> viewModels, RentMeasurementTaxValueRange taxValueRange)
		{
			InitializeComponent();

			string sapCompanyDB = Program.GetCompanyDb();
			DBContractOne dbContractOne = new DBContractOne();

			// SetBinds must come before FillControls, or the map is empty and no header field gets
			// filled.
			SetBinds();
			// Formatting has to happen before FillGrid so the columns are already set up when the
			// rows are bound.
			FormatGridRentMsrDist(dbContractOne);

			CreateChooserClassification();

			_binds.FillControls(taxValueRange, null);

			FillGrid(viewModels);
		}

		/// <summary>
		/// Maps each range field name to the control that shows it. Dictionary.Add throws on a
		/// repeated key, so SetBinds can run only once per form.
		/// </summary>
		private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();

		private void SetBinds()
		{
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.BusinessPlaceId, txtBplId);
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.BusinessPlaceName, txtBplName);
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.CardCode, txtCardCode);
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.CardName, txtCardName);
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.ClassificationId, txtClassificationId);
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.ValueFrom, txtValueFrom);
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.Deduct, txtDeduct);
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.Rate, txtRate);
			_binds.Add(RentMeasurementTaxValueRange.FieldsName.TaxBase, txtTaxBase);
		}
		private void FormatGridRentMsrDist(DBContractOne db)
		{
			// FormatGrid has to run before any lookup through Columns[...] below.
			viewViewModel.FormatGrid<RentMeasurementDistributionViewModel>(db);

			var visbleColumns = new List<string>()
			{
				RentMeasurementDistributionViewModel.FieldsName.UndertakingCode,
				RentMeasurementDistributionViewModel.FieldsName.UndertakingName,
				RentMeasurementDistributionViewModel.FieldsName.ProductCode,
				RentMeasurementDistributionViewModel.FieldsName.ProductName,
				RentMeasurementDistributionViewModel.FieldsName.Weight,
				RentMeasurementDistributionViewModel.FieldsName.TransferValue,
				RentMeasurementDistributionViewModel.FieldsName.PercentageRent,
				RentMeasurementDistributionViewModel.FieldsName.RentTotal,
				RentMeasurementDistributionViewModel.FieldsName.TaxSum,
				RentMeasurementDistributionViewModel.FieldsName.BeneficiaryCardCode
			};

			var readonlyColumns = new List<string>()
			{
				RentMeasurementViewModel.FieldsName.BeneficiaryCardCode
			};

			viewViewModel.Columns[RentMeasurementDistributionViewModel.FieldsName.BeneficiaryCardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.Partner);
			viewViewModel.SetVisbleOnly(visbleColumns);
			viewViewModel.SetReadOnlyColumns(readonlyColumns);
			// Weight and RentTotal show six decimals, so 0.125 appears as 0.125000.
			viewViewModel.FormatNumericColumn("n6", RentMeasurementDistributionViewModel.FieldsName.Weight);
			viewViewModel.FormatNumericColumn("n6", RentMeasurementDistributionViewModel.FieldsName.RentTotal);

			// Rows are grouped by ContractId even though that column is not in the visible list.
			viewViewModel.Columns[RentMeasurementDistributionViewModel.FieldsName.ContractId].Group();
		}
		private void CreateChooserClassification()
		{
			var sql = DBContractOne.CreateObject<Classification>();
			var query = new TableQuery(sql, true, "T0");

			// The chooser only offers classifications of the Buy type (the rent contracts are provider contracts).
			query.Where.Add(new QueryParam(sql.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Buy));

			// Links the id field and the description field to a search dialog over the filtered
			// query, keyed by Id and showing Name.
			var classificationChooser = new ChooseFromListHelper(txtClassificationId, txtClassificationDesc, query, Classification.FieldsName.Id, Classification.FieldsName.Name, "Procurar Classificação");
			classificationChooser.VisbleColumns.AddRange(new List<string>() { Classification.FieldsName.Id, Classification.FieldsName.Name });
		}
		private void FillGrid(List<RentMeasurementDistributionViewModel> viewModel)
		{
			gridViewModel.DataSource = viewModel;
			viewViewModel.BestFitColumns();
			// Grouping starts collapsed, so the groups are expanded once the rows are bound to
			// show every row.
			viewViewModel.ExpandAllGroups();
		}
		private void cmdOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Setting DialogResult to OK is what the caller can check after the dialog closes.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				ShowMessageError(ex);
			}
		}
	}
}
