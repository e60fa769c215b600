/*
 * Displays a billing calculation's sale report ranges in a grid, with the calculation's range
 * type, value source and base value shown above it. The constructor lays out the grid columns
 * first, then binds the caller's list as is, so the grid works on the caller's own objects, and
 * then fills the header controls. The designer disables those header controls, leaving the grid
 * and the Ok button as the only inputs. Ok closes the dialog with DialogResult.OK.
 */
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ContractOne.UI.Billings;

public partial class BillingCalculationSaleRepRangeForm : Obberel.UI.Form
{
	#region Constructor

	public BillingCalculationSaleRepRangeForm(List<BillingCalculationSaleReportRange> ranges,
		BillingCalculation billCalc)
	{
		InitializeComponent();
		var db = new DI.Factory.DBContractOne();
		var companyDb = Program.GetCompanyDb();
		var ext = new GridViewExtensionsHelper(companyDb);
		// Columns are formatted before the rows are bound, so BestFitColumns in FillGrid sizes the
		// already formatted columns to the data.
		FormatGrid(db, ext);
		FillGrid(ranges);
		FormatControls(db, billCalc);
	}

	#endregion

	#region Format

	private void FormatGrid(DI.Factory.DBContractOne db, GridViewExtensionsHelper ext)
	{
		var visibleFields = new List<string>
		{
			BillingCalculationSaleReportRange.FieldsName.InitialValue,
			BillingCalculationSaleReportRange.FieldsName.EndValue,
			BillingCalculationSaleReportRange.FieldsName.RevenueTypeId,
			BillingCalculationSaleReportRange.FieldsName.EffectiveDateInitial,
			BillingCalculationSaleReportRange.FieldsName.EffectiveDateFinal,
			BillingCalculationSaleReportRange.FieldsName.BaseValue,
			BillingCalculationSaleReportRange.FieldsName.Percent,
			BillingCalculationSaleReportRange.FieldsName.Total
		};

		viewSaleRepRange.FormatGrid<BillingCalculationSaleReportRange>(db, ext.GetProductRevenueType());
		viewSaleRepRange.SetVisbleOnly(visibleFields);
		FormatColumns();
	}

	private void FormatColumns()
	{
		// All five amount columns use the same two-decimal "n2" format, including Percent.
		GridViewFormatHelper.FormatNumericColumn(viewSaleRepRange, "n2", BillingCalculationSaleReportRange.FieldsName.InitialValue,
			BillingCalculationSaleReportRange.FieldsName.EndValue, BillingCalculationSaleReportRange.FieldsName.BaseValue,
			BillingCalculationSaleReportRange.FieldsName.Percent, BillingCalculationSaleReportRange.FieldsName.Total);
	}

	private void FormatControls(DI.Factory.DBContractOne db, BillingCalculation billCalc)
	{
		// Each combo box is filled from the database and preset to the calculation's current enum
		// value.
		cbSaleRepRangeType.FillValues<DI.Contracts.SaleRepRangeType, SaleRepRangeTypeEnum>(db, billCalc.SaleRepRangeTypeEnum);
		cbSaleRepValueSource.FillValues<DI.Contracts.SaleReportValueSource, SaleReportValueSourceEnum>(db, billCalc.SaleReportValueSourceEnum);
		txtSaleReportValueBase.EditValue = billCalc.SaleReportValueBase;
	}

	private void FillGrid(List<BillingCalculationSaleReportRange> ranges)
	{
		gridSaleRepRange.DataSource = ranges;
		viewSaleRepRange.BestFitColumns();
	}

	#endregion

	#region Events

	private void cmdOk_Click(object sender, EventArgs e)
	{
		try
		{
			// DialogResult is set before Close so the caller reads OK once ShowDialog returns. Any
			// exception is shown as an error message and not thrown.
			DialogResult = DialogResult.OK;
			Close();
		}
		catch (Exception ex)
		{
			ShowMessageError(ex);
		}
	}

	#endregion
}
