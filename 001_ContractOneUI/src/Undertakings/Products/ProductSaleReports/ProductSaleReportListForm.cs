/*
 * Lists product sale reports in a grid and lets the user filter, add, view, edit, import, close
 * and reactivate them through the side navigation bar. The constructor formats the grid and filter
 * controls, loads the active reports and wires the nav items to handlers. Each handler routes to a
 * private method that checks a permission and then opens a detail form or wizard, or calls the
 * sale report service. Closing a detail form or wizard refreshes the grid, and _rowHandle carries
 * the row that was focused before an edit so it can be focused again. Close and reactivate take
 * two clicks: the first switches the grid to checkbox selection, and the second acts on the
 * checked rows.
 */
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using log4net;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.Common.Localizations;
using ContractOne.UI.Extensions;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using ContractOne.DI.Factory;

namespace ContractOne.UI.Undertakings.Products.ProductSaleReports;

public partial class ProductSaleReportListForm : Obberel.UI.Form, IFormLanguage
{
	/// <summary>
	/// Service that loads reports for a filter and closes or reactivates lists of them; created
	/// once in the constructor and used for every grid refresh.
	/// </summary>
	private IProductSaleReportService _saleReportServ;
	private List<ProductSaleReport> _prodSaleReports;
	/// <summary>
	/// Focused row handle saved just before an edit form opens, so the focus can be restored after
	/// the grid is refilled. Zero means nothing to restore, and it is reset to zero after each
	/// restore.
	/// </summary>
	private int _rowHandle;

	public ProductSaleReportListForm()
	{
		// The permission checks run before InitializeComponent, so they happen before any control
		// is built.
		Permission.HasPermission(Security.ProductSaleReportViewAdm, PermissionType.cGet, true);
		Permission.HasPermission(Security.ProductSaleReport, PermissionType.cGet, true);
		InitializeComponent();

		DBContractOne db = new();
		string companyDB = Program.GetCompanyDb();
		LinkedButtonHelper linkedButton = new();
		GridViewExtensionsHelper GridHelper = new(companyDB);
		_saleReportServ = new ProductSaleReportService();
		_prodSaleReports = new List<ProductSaleReport>();

		// Order matters here: the grid columns and lookups must exist before FillGridSaleReport
		// binds data. Events are attached after the first fill, and captions are localized last.
		FormatGridSaleReport(db, linkedButton, GridHelper);
		FormatSaleReportControls();
		FillGridSaleReport(ProductSaleReportStatusEnum.Active);
		CreateContextMenus();
		SetEvents();
		SetAllText();

		// Set after SetAllText, so the ControlShop item still gets its caption but stays hidden.
		navBarItemControlShopIntegration.Visible = false;
	}

	#region Events

	/// <summary>
	/// Attaches a LinkClicked handler to each nav item that has one, plus ItemChanged on the filter
	/// group and the sale-report admin group.
	/// </summary>
	private void SetEvents()
	{
		navBarItemAll.LinkClicked += NavBarItemAll_LinkClicked;
		navBarItemActives.LinkClicked += NavBarItemActives_LinkClicked;
		navBarItemCloseds.LinkClicked += NavBarItemCloseds_LinkClicked;
		navBarItemProvisioneds.LinkClicked += NavBarItemProvisioneds_LinkClicked;
		navBarItemCleanFilters.LinkClicked += NavBarItemCleanFilters_LinkClicked;
		navBarItemExpandAll.LinkClicked += NavBarItemExpandAll_LinkClicked;
		navBarItemCollapseAll.LinkClicked += NavBarItemCollapseAll_LinkClicked;

		navBarItemAddSaleReport.LinkClicked += NavBarItemAddSaleReport_LinkClicked;
		navBarItemViewSaleReport.LinkClicked += NavBarItemViewSaleReport_LinkClicked;
		navBarItemEditSaleReport.LinkClicked += NavBarItemEditSaleReport_LinkClicked;
		navBarItemImportSheet.LinkClicked += NavBarItemImportSheet_LinkClicked;
		navBarItemClose.LinkClicked += NavBarItemClose_LinkClicked;
		navBarItemReactivate.LinkClicked += NavBarItemReactivate_LinkClicked;

		navBarItemAddSaleReportByItem.LinkClicked += NavBarItemAddSaleReportByItem_LinkClicked;
		navBarItemViewSaleReportByItem.LinkClicked += NavBarItemViewSaleReportByItem_LinkClicked;
		navBarItemEditSaleReportByItem.LinkClicked += NavBarItemEditSaleReportByItem_LinkClicked;
		navBarItemReactivateByItem.LinkClicked += NavBarItemReactivateByItem_LinkClicked;
		navBarItemCloseByItem.LinkClicked += NavBarItemCloseByItem_LinkClicked;
		navBarItemImportSheetByItem.LinkClicked += NavBarItemImportSheetByItem_LinkClicked;

		navBarGroupSaleReport.ItemChanged += NavBarGroup_ItemChanged;
		navBarGroupSaleReportAdm.ItemChanged += NavBarGroup_ItemChanged;
	}

	/// <summary>
	/// Runs when a nav group's item changes. IsDisposed is checked because the event can still
	/// arrive while the form is being torn down.
	/// </summary>
	private void NavBarGroup_ItemChanged(object sender, EventArgs e)
	{
		try
		{
			if (IsDisposed)
				return;

			// Returning to the filter group drops any pending checkbox selection started by Close
			// or Reactivate, so the grid goes back to single-row mode.
			if (navBarControlSaleReport.ActiveGroup.Equals(navBarGroupSaleReport))
				SetMultiSelectModeRowSelect();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	/// <summary>
	/// ProductSaleReportStatusEnum.None is passed for "all". The contract and period filters from
	/// GetFilters still apply.
	/// </summary>
	private void NavBarItemAll_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			FillGridSaleReport(ProductSaleReportStatusEnum.None);
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemActives_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			FillGridSaleReport(ProductSaleReportStatusEnum.Active);
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemCloseds_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			FillGridSaleReport(ProductSaleReportStatusEnum.Closed);
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemProvisioneds_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			FillGridSaleReport(ProductSaleReportStatusEnum.Provisioned);
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemCleanFilters_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			CleanFilters();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemExpandAll_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			viewProdSaleReport.ExpandAllGroups();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemCollapseAll_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			viewProdSaleReport.CollapseAllGroups();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	/// <summary>
	/// Each admin action first resets the grid to single-row selection, so GetSelectedSaleReport
	/// reads the focused row and not a leftover checkbox set.
	/// </summary>
	private void NavBarItemAddSaleReport_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			AddSaleReport();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemViewSaleReport_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			ViewSaleReportByType();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemEditSaleReport_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			EditSaleReportByType();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemControlShopIntegration_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			ControlShopIntegration();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemImportSheet_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			ControlImportationSheet();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	/// <summary>
	/// Errors are shown in a message box rather than the status bar. The finally block restores the
	/// cursor, because ReactiveSaleReports sets WaitCursor before calling the service and that call
	/// may throw.
	/// </summary>
	private void NavBarItemReactivate_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			ReactiveSaleReports();
		}
		catch (Exception ex)
		{
			ShowMessageError(ex, false);
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void NavBarItemClose_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			CloseSaleReports();
		}
		catch (Exception ex)
		{
			ShowMessageError(ex, false);
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void NavBarItemAddSaleReportByItem_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			AddSaleReportByItem();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemViewSaleReportByItem_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			ViewSaleReportByType();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemEditSaleReportByItem_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			EditSaleReportByType();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	private void NavBarItemReactivateByItem_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			ReactiveSaleReports();
		}
		catch (Exception ex)
		{
			ShowMessageError(ex, false);
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void NavBarItemCloseByItem_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			CloseSaleReports();
		}
		catch (Exception ex)
		{
			ShowMessageError(ex, false);
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void NavBarItemImportSheetByItem_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetMultiSelectModeRowSelect();
			ControlImportationSheetByItem();
		}
		catch (Exception ex)
		{
			SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Smg_Error);
		}
	}

	/// <summary>
	/// Shared FormClosed handler for the add and edit detail forms that this list opens.
	/// </summary>
	private void Form_FormClosed(object sender, FormClosedEventArgs e)
	{
		try
		{
			// Refreshes only when the sender is a ProductSaleReportForm closed with
			// DialogResult.OK. Any other close leaves the grid and _rowHandle as they are.
			if (IsDisposed || sender is not ProductSaleReportForm form || form.DialogResult is not DialogResult.OK)
				return;

			// Always reloads the Active status, whatever filter was shown before, and then
			// restores the saved focus.
			FillGridSaleReport(ProductSaleReportStatusEnum.Active);
			SetFocusedRowHandle(viewProdSaleReport, _rowHandle);
			_rowHandle = 0;
		}
		catch (Exception ex)
		{
			ShowMessageError(ex, false);
		}
	}

	#endregion

	#region Controls

	/// <summary>
	/// Builds the grid layout: lookup columns, the visible subset, grouping, the measurement link
	/// button, and number and date formats.
	/// </summary>
	private void FormatGridSaleReport(DBContractOne db, LinkedButtonHelper buttonHelper, GridViewExtensionsHelper ext)
	{
		// Each parameter maps a status, source or report type ID column to its domain table's
		// Description, so the grid shows text instead of IDs.
		var statusCollumn = GridViewExtension.CreateFormatGridParam<ProductSaleReportStatus>(db, ProductSaleReport.FieldsName.Status, TableAdapterDomain<ProductSaleReportStatusEnum>.FieldsName.ID, new string[] { TableAdapterDomain<ProductSaleReportStatusEnum>.FieldsName.Description });
		var sourceCollumn = GridViewExtension.CreateFormatGridParam<ProductSaleReportSource>(db, ProductSaleReport.FieldsName.Source, TableAdapterDomain<ProductSaleReportSourceEnum>.FieldsName.ID, new string[] { TableAdapterDomain<ProductSaleReportSourceEnum>.FieldsName.Description });
		var reportTypeCollumn = GridViewExtensionAdapter.CreateFormatGridParam<ProductSaleReportType>(db, ProductSaleReport.FieldsName.ProductSaleReportType, TableAdapterDomain<ProductSaleReportTypeEnum>.FieldsName.ID, new string[] { TableAdapterDomain<ProductSaleReportTypeEnum>.FieldsName.Description });

		GridViewExtension.FormatGrid<ProductSaleReport>(viewProdSaleReport, db, statusCollumn, sourceCollumn, ext.GetProductRevenueType(), reportTypeCollumn);

		// Only these six columns stay visible. The type and contract columns below are used for
		// grouping only.
		List<string> columns = new() { ProductSaleReport.FieldsName.SaleDate, ProductSaleReport.FieldsName.SaleValue, ProductSaleReport.FieldsName.RevenueTypeId, ProductSaleReport.FieldsName.Status, ProductSaleReport.FieldsName.MeasurementId, ProductSaleReport.FieldsName.TransactionsNumber };
		GridViewExtension.SetVisbleOnly(viewProdSaleReport, columns);

		// Rows are grouped by report type and then by contract, which is why the nav bar has
		// Expand and Collapse items and why Close and Reactivate expand all groups before checkbox
		// selection.
		viewProdSaleReport.Columns[ProductSaleReport.FieldsName.ProductSaleReportType].Group();
		viewProdSaleReport.Columns[ProductSaleReport.FieldsName.ContractId].Group();

		buttonHelper.SetMeasurement(viewProdSaleReport, ProductSaleReport.FieldsName.MeasurementId);

		// The measurement column is read-only in the grid; its link button is set up just above.
		GridViewFormatHelper.SetReadOnlyColumns(viewProdSaleReport, new List<string>() { ProductSaleReport.FieldsName.MeasurementId }, true);
		GridViewFormatHelper.FormatNumericColumn(viewProdSaleReport, "n2", ProductSaleReport.FieldsName.SaleValue );
		GridViewFormatHelper.FormatDateColumn(viewProdSaleReport, "D", ProductSaleReport.FieldsName.SaleDate);
	}

	/// <summary>
	/// Links the contract button to the contract ID box, attaches the contract chooser, and sets
	/// the default date range.
	/// </summary>
	private void FormatSaleReportControls()
	{
		LinkedButtonHelper link = new();
		link.SetContract(lnkContract, txtContractId);
		FormatContract();
		FillDateParamsDefault();
	}

	/// <summary>
	/// Filtrar contratos com o status inativo
	/// </summary>
	private TableQuery GetContractQuery()
	{
		// The query adds one condition on the contract status column with the Closed value, and
		// the contract chooser uses it to limit which contracts are offered.
		Contract contract = DBContractOne.CreateObject<Contract>();
		TableQuery query = new(contract, false);
		query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Closed));
		return query;
	}

	private void FormatContract()
	{
		TableQuery query = GetContractQuery();
		// Ties txtContractId (Id) and txtBtnCntAlternativeNumber (AlternateNumber) to the chooser,
		// which shows the four columns added below.
		Obberel.UI.Helpers.ChooseFromListHelper chooselist = new(txtContractId, txtBtnCntAlternativeNumber, query, Contract.FieldsName.Id, Contract.FieldsName.AlternateNumber, "Contratos".i18n());
		chooselist.VisbleColumns.Add(Contract.FieldsName.Id);
		chooselist.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
		chooselist.VisbleColumns.Add(Contract.FieldsName.CardCode);
		chooselist.VisbleColumns.Add(Contract.FieldsName.CardName);
	}

	private void FillDateParamsDefault()
	{
		// The default period is the current month, from its first day to its last.
		txtPeriodInitial.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
		txtPeriodFinal.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
	}

	#endregion

	#region Privates

	#region Helpers

	/// <summary>
	/// A zero handle is treated as "nothing saved", so the first row is never explicitly refocused
	/// this way.
	/// </summary>
	private void SetFocusedRowHandle(GridView view, int rowHandle)
	{
		if (0.Equals(rowHandle))
			return;

		// Example: if the grid had 5 rows with handle 5 saved and now has 5 rows, focus moves to
		// 4. A saved handle of 3 is used as is.
		view.FocusedRowHandle = view.RowCount.Equals(rowHandle) ? rowHandle - 1 : rowHandle;
	}

	/// <summary>
	/// Resets the contract and date filters only. The grid is not reloaded until a status item is
	/// clicked.
	/// </summary>
	private void CleanFilters()
	{
		txtContractId.Text = string.Empty;
		FillDateParamsDefault();
	}

	/// <summary>
	/// Pegar os filtros do fomulário
	/// </summary>
	/// <returns>Objeto com os filtros</returns>
	private ProductSaleReportFilter GetFilters(ProductSaleReportStatusEnum status)
	{
		// An empty contract box gives 0. The adjustment ID is always 0, and the ID list is always
		// empty.
		int contractId = txtContractId.EditValue?.To<int>() ?? 0;
		int adjustmentId = 0;
		return new(contractId, txtPeriodInitial.DateTime, txtPeriodFinal.DateTime, status, new List<int>(), adjustmentId);
	}

	/// <summary>
	/// Reads the single selected row and throws a localized message when none is selected. Handlers
	/// catch it and show it in the status bar.
	/// </summary>
	private ProductSaleReport GetSelectedSaleReport()
	{
		ProductSaleReport? saleReport = viewProdSaleReport.GetSelected<ProductSaleReport>();
		if (saleReport is null)
			throw new Exception("Nenhuma linha selecionada.".i18n());
		return saleReport;
	}

	#endregion

	#region View Methods

	/// <summary>
	/// Preenche o grid de Informativos de Venda
	/// </summary>
	private void FillGridSaleReport(ProductSaleReportStatusEnum status)
	{
		// Every refill also resets the grid to single-row selection, ending any pending checkbox
		// mode.
		SetMultiSelectModeRowSelect();
		ProductSaleReportFilter _filter = GetFilters(status);
		gridProdSaleReport.DataSource = _saleReportServ.GetSaleReportsBy(_filter);
		viewProdSaleReport.BestFitColumns();
	}

	/// <summary>
	/// The row's own type (IsByItem) decides which detail form opens, whichever nav group was used,
	/// so both View items share this method.
	/// </summary>
	private void ViewSaleReportByType()
	{
		ProductSaleReport saleReport = GetSelectedSaleReport();
		if (saleReport.IsByItem())
			ViewSaleReportByItem();
		else
			ViewSaleReport();
	}

	private void EditSaleReportByType()
	{
		ProductSaleReport saleReport = GetSelectedSaleReport();
		if (saleReport.IsByItem())
			EditSaleReportByItem();
		else
			EditSaleReport();
	}

	#endregion

	#region Sale Report Methods

	/// <summary>
	/// Permission is checked before the form is created. Add does not set _rowHandle, so no focus
	/// restore follows.
	/// </summary>
	private void AddSaleReport()
	{
		Permission.HasPermission(Security.ProductSaleReportAdd, PermissionType.cGet, true);
		ProductSaleReportForm productSaleReport = new();
		productSaleReport.Show();
		// The FormClosed handler is attached after Show, which is fine here because the form is
		// modeless.
		productSaleReport.FormClosed += Form_FormClosed;
	}

	private void EditSaleReport()
	{
		Permission.HasPermission(Security.ProductSaleReportEdit, PermissionType.cGet, true);
		// The focused handle is captured before the form opens, so Form_FormClosed can refocus
		// this row after the refresh.
		_rowHandle = viewProdSaleReport.FocusedRowHandle;
		ProductSaleReport saleReport = GetSelectedSaleReport();
		ProductSaleReportForm form = new(saleReport, BoFormMode.fm_EDIT_MODE);
		form.Show();
		form.FormClosed += Form_FormClosed;
	}

	/// <summary>
	/// View mode has no permission check of its own beyond the constructor's view permissions, and
	/// it does not refresh the grid on close.
	/// </summary>
	private void ViewSaleReport()
	{
		ProductSaleReport saleReport = GetSelectedSaleReport();
		ProductSaleReportForm f = new(saleReport, BoFormMode.fm_VIEW_MODE);
		f.Show();
	}

	private void ControlShopIntegration()
	{
		Permission.HasPermission(Security.ProductSaleReportControlShop, PermissionType.cGet, true);
	}

	/// <summary>
	/// Opens the import wizard for contract-type reports.
	/// </summary>
	private void ControlImportationSheet()
	{
		ProductSaleReportWizard wizard = new(ProductSaleReportTypeEnum.Contract);
		wizard.Show();
		// Unlike Form_FormClosed, the grid refreshes on any wizard close, whatever its
		// DialogResult.
		wizard.FormClosed += (s, e) =>
		{
			if (IsDisposed) return;
			FillGridSaleReport(ProductSaleReportStatusEnum.Active);
			SetFocusedRowHandle(viewProdSaleReport, _rowHandle);
			_rowHandle = 0;
		};
	}

	/// <summary>
	/// First call (grid in RowSelect) only warns, expands the groups and turns on checkbox
	/// selection. A second call acts on the checked rows.
	/// </summary>
	private void ReactiveSaleReports()
	{
		Permission.HasPermission(Security.ProductSaleReportReactive, PermissionType.cGet, true);
		if (GridMultiSelectMode.RowSelect.Equals(viewProdSaleReport.OptionsSelection.MultiSelectMode))
		{
			string mnsErroGrid = "Deve haver pelos menos uma linha selecionada.".i18n();
			SetTextOnStatusBar(mnsErroGrid, BoMessageTime.Long, BoStatusBarMessageType.Smg_Warning);
			viewProdSaleReport.ExpandAllGroups();
			SetMultiSelectModeCheckBoxRow();
		}
		else
		{
			// Reads every checked row. An empty set throws, and the handler shows the error.
			List<ProductSaleReport> saleReports = GetSelectedsHelper.GetSelectedList<ProductSaleReport>(viewProdSaleReport);
			if (!saleReports.Any())
				throw new Exception("Nenhuma linha selecionada.".i18n());

			// Declining the prompt cancels checkbox mode, so the next click starts over at the
			// first phase.
			if (!FormHelper.UserConfirm(this, "Deseja reativar os informativos de venda selecionados?".i18n()))
			{
				SetMultiSelectModeRowSelect();
				return;
			}

			Cursor = Cursors.WaitCursor;
			_saleReportServ.Reactive(saleReports);
			// After reactivating, the Closed list is shown; CloseSaleReports shows the Active list
			// instead.
			FillGridSaleReport(ProductSaleReportStatusEnum.Closed);
			SetMultiSelectModeRowSelect();
			ShowSucessfullMessage("Operação realizada com sucesso.");
		}
	}

	/// <summary>
	/// Same two-click flow as ReactiveSaleReports, but it calls Close on the service and then
	/// reloads active reports.
	/// </summary>
	private void CloseSaleReports()
	{
		Permission.HasPermission(Security.ProductSaleReportClose, PermissionType.cGet, true);
		if (GridMultiSelectMode.RowSelect.Equals(viewProdSaleReport.OptionsSelection.MultiSelectMode))
		{
			string mnsErroGrid = "Deve haver pelos menos uma linha selecionada.".i18n();
			SetTextOnStatusBar(mnsErroGrid, BoMessageTime.Long, BoStatusBarMessageType.Smg_Warning);
			viewProdSaleReport.ExpandAllGroups();
			SetMultiSelectModeCheckBoxRow();
		}
		else
		{
			List<ProductSaleReport> saleReports = GetSelectedsHelper.GetSelectedList<ProductSaleReport>(viewProdSaleReport);
			if (!saleReports.Any())
				throw new Exception("Nenhuma linha selecionada.".i18n());

			if (!FormHelper.UserConfirm(this, "Deseja encerrar os informativos de venda selecionados?".i18n()))
			{
				SetMultiSelectModeRowSelect();
				return;
			}

			Cursor = Cursors.WaitCursor;
			_saleReportServ.Close(saleReports);
			FillGridSaleReport(ProductSaleReportStatusEnum.Active);
			SetMultiSelectModeRowSelect();
			ShowSucessfullMessage("Operação realizada com sucesso.");
		}
	}

	#endregion

	#region Sale Report by Item Methods

	/// <summary>
	/// Same flow as AddSaleReport, using the per-item detail form and the same add permission.
	/// </summary>
	private void AddSaleReportByItem()
	{
		Permission.HasPermission(Security.ProductSaleReportAdd, PermissionType.cGet, true);
		ProductSaleReportByItemForm productSaleReportByItem = new();
		productSaleReportByItem.Show();
		productSaleReportByItem.FormClosed += Form_FormClosed;
	}

	private void EditSaleReportByItem()
	{
		Permission.HasPermission(Security.ProductSaleReportEdit, PermissionType.cGet, true);
		_rowHandle = viewProdSaleReport.FocusedRowHandle;
		ProductSaleReport saleReport = GetSelectedSaleReport();
		ProductSaleReportByItemForm form = new(saleReport, BoFormMode.fm_EDIT_MODE);
		form.Show();
		form.FormClosed += Form_FormClosed;
	}

	private void ViewSaleReportByItem()
	{
		ProductSaleReport saleReport = GetSelectedSaleReport();
		ProductSaleReportByItemForm form = new(saleReport, BoFormMode.fm_VIEW_MODE);
		form.Show();
	}

	/// <summary>
	/// Same as ControlImportationSheet, but the wizard is opened for item-type reports.
	/// </summary>
	private void ControlImportationSheetByItem()
	{
		ProductSaleReportWizard wizard = new(ProductSaleReportTypeEnum.Item);
		wizard.Show();
		wizard.FormClosed += (s, e) =>
		{
			if (IsDisposed) return;
			FillGridSaleReport(ProductSaleReportStatusEnum.Active);
			SetFocusedRowHandle(viewProdSaleReport, _rowHandle);
			_rowHandle = 0;
		};
	}

	#endregion

	#region MultiSelect

	/// <summary>
	/// Habilitar Multiselect checkBox em linhas e com a opção de selecionar/deselecionar todas
	/// </summary>
	private void SetMultiSelectModeCheckBoxRow()
	{
		// Turns on multi-select with row checkboxes. Close and Reactivate treat this mode as their
		// second phase.
		viewProdSaleReport.OptionsSelection.MultiSelect = true;
		viewProdSaleReport.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
	}

	/// <summary>
	/// Desativar o Multiselect em linhas e em linhas e com a opção de selecionar/deselecionar todas
	/// </summary>
	private void SetMultiSelectModeRowSelect()
	{
		// Back to single-row selection, which is what GetSelectedSaleReport and the first phase of
		// Close and Reactivate expect.
		viewProdSaleReport.OptionsSelection.MultiSelect = false;
		viewProdSaleReport.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
	}

	#endregion

	#region ContextMenu

	/// <summary>
	/// The context helper receives the filter group and the sale-report admin group along with the
	/// grid and its view.
	/// </summary>
	private void CreateContextMenus()
	{
		var groups = new List<NavBarGroup>() { navBarGroupSaleReport, navBarGroupSaleReportAdm };
		ContextMenuHelper contextHelper = new();
		contextHelper.CreateContextMenuByNavGroup(gridProdSaleReport, viewProdSaleReport, groups);
	}

	#endregion

	#endregion
	
	#region OnClickMethods

	/// <summary>
	/// Sets DialogResult.OK before closing so that a caller watching this form's FormClosed can
	/// tell it was confirmed.
	/// </summary>
	private void cmdOK_Click(object sender, EventArgs e)
	{
		try
		{
			DialogResult = DialogResult.OK;
			Close();
		}
		catch (Exception ex)
		{
			ShowMessageError(ex, false);
		}
	}

	#endregion

	#region IFormLanguage

	public void SetAllText()
	{
		// Localizes the form's own text first, then each nav group and item caption, then the
		// three filter labels.
		this.SetText();
		navBarGroupSaleReport.SetCaption();
		navBarItemAll.SetCaption();
		navBarItemActives.SetCaption();
		navBarItemCloseds.SetCaption();
		navBarItemProvisioneds.SetCaption();
		navBarItemCleanFilters.SetCaption();
		navBarItemExpandAll.SetCaption();
		navBarItemCollapseAll.SetCaption();

		navBarGroupSaleReportAdm.SetCaption();
		navBarItemAddSaleReport.SetCaption();
		navBarItemViewSaleReport.SetCaption();
		navBarItemEditSaleReport.SetCaption();
		navBarItemReactivate.SetCaption();
		navBarItemClose.SetCaption();
		navBarItemControlShopIntegration.SetCaption();
		navBarItemImportSheet.SetCaption();

		navBarGroup1.SetCaption();
		navBarItemAddSaleReportByItem.SetCaption();
		navBarItemViewSaleReportByItem.SetCaption();
		navBarItemEditSaleReportByItem.SetCaption();
		navBarItemReactivateByItem.SetCaption();
		navBarItemCloseByItem.SetCaption();
		navBarItemImportSheetByItem.SetCaption();

		lblPeriod.SetText();
		lblEndDate.SetText();
		lblContract.SetText();
	}

	#endregion
}
