/*
 * Connects the rent distribution form's grids, bar buttons, nav bar links and a checkbox to their
 * handlers, and sets up how every grid on the form is formatted. SignEvents subscribes all
 * handlers. Each handler passes the work to a form method of the same partial class and reports
 * any exception through ShowMessageError with false as the second argument. Most handlers restore
 * the default cursor in a finally block. The allow, bill and cancel actions share a recovery path:
 * reload the grid the action worked on, close the wait form, then show the error. FormatGrids
 * applies column formatting to each grid from a DBContractOne and a GridViewExtensionsHelper.
 */
namespace ContractOne.UI.Provisions;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.RentDistributions;
using ContractOne.DI.Provisions.RentDistributions.Services;
using ContractOne.DI.Reports;
using ContractOne.UI.Contracts;
using ContractOne.UI.Helpers;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using Newtonsoft.Json;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Helpers.Reports.Crystal;

public partial class RentDistributionForm : Obberel.UI.Form
{
	/// <summary>
	/// Must run only once per form, because each += adds another subscription and a second call
	/// would make every handler fire twice.
	/// </summary>
	private void SignEvents()
	{
		// The events of the rent distribution service held in _rentDistServ are hooked before any
		// control handler.
		SetEventsFromService(_rentDistServ);

		// Pairs the lnkContract control with the txtContractId text box through the shared link
		// button helper.
		_lnkButtonHelper.SetContract(lnkContract, txtContractId);

		// The nav bar and the tab control are kept in step. A group change selects the tab page
		// with the same index, and that page change then calls SetControlsByTabPage, so the nav
		// bar groups must stay in the same order as the tab pages.
		tabControlBillingCalc.SelectedPageChanged += TabControlBillingCalc_SelectedPageChanged;

		navBarControlBillCalc.ActiveGroupChanged += NavBarControlBillCalc_ActiveGroupChanged;

		viewContract.FocusedRowChanged += ViewContract_FocusedRowChanged;
		viewLine.FocusedRowChanged += ViewLine_FocusedRowChanged;
		viewRentMsrPartialAllow.FocusedRowChanged += ViewRentMsrPartialAllow_FocusedRowChanged;

		// Five views share one selection handler. It uses the sender as the view to work on, so
		// the selection state and total always come from the grid that raised the event.
		viewLine.SelectionChanged += View_SelectionChanged;
		viewContract.SelectionChanged += View_SelectionChanged;
		viewRentMsrOrder.SelectionChanged += View_SelectionChanged;
		viewRentMsrInvoice.SelectionChanged += View_SelectionChanged;
		viewRentMsrPartialAllow.SelectionChanged += View_SelectionChanged;

		viewRentDistPartial.ShowingEditor += ViewRentDistPartial_ShowingEditor;

		// Each bar button below has a nav bar link further down that runs the same action with the
		// same error recovery.
		barButtonItemAllowBill.ItemClick += BarButtonAllowBill_ItemClick;
		barButtonItemAllowPartial.ItemClick += BarButtonItemAllowPartial_ItemClick;
		barButtonItemBill.ItemClick += BarButtonItemBill_ItemClick;
		barButtonItemCancelMsrApp.ItemClick += BarButtonItemCancelRentMeasurementOrder_ItemClick;
		barButtonItemCancelBill.ItemClick += BarButtonItemCancelBill_ItemClick;

		navBarItemAllowBill.LinkClicked += NavBarItemAllowBill_LinkClicked;
		navBarItemRentMsrPartialAllow.LinkClicked += NavBarItemRentMsrPartialAllow_LinkClicked;
		navBarItemBill.LinkClicked += NavBarItemBill_LinkClicked;
		navBarItemCancelMsrApp.LinkClicked += NavBarItemCancelRentMeasurementOrder_LinkClicked;
		navBarItemCancelBilling.LinkClicked += NavBarItemCancelBilling_LinkClicked;

		// All four search links share one handler that calls FillGrid no matter which link was
		// clicked.
		navBarItemBillCalcSearch.LinkClicked += NavBarItemSearch_LinkClicked;
		navBarItemMsrAppSearch.LinkClicked += NavBarItemSearch_LinkClicked;
		navBarItemBillingSearch.LinkClicked += NavBarItemSearch_LinkClicked;
		navBarItemSearchRentMsrPartialAllow.LinkClicked += NavBarItemSearch_LinkClicked;

		navBarItemBillCalcFilter.LinkClicked += NavBarItemFilter_LinkClicked;
		navBarItemMsrAppFilter.LinkClicked += NavBarItemFilter_LinkClicked;
		navBarItemBillingFilter.LinkClicked += NavBarItemFilter_LinkClicked;
		navBarItemFilterRentMsrPartialAllow.LinkClicked += NavBarItemFilter_LinkClicked;

		navBarItemBillCalcCleanFilter.LinkClicked += NavBarItemBillCalcCleanFilter_LinkClicked;
		navBarItemMsrAppCleanFilter.LinkClicked += NavBarItemMsrAppCleanFilter_LinkClicked;
		navBarItemBillingCleanFilter.LinkClicked += NavBarItemBillingCleanFilter_LinkClicked;
		// The partial allow clean link reuses the billing clean handler. All three clean handlers
		// call CleanContractParams, so the choice of handler makes no difference.
		navBarItemCleanFilterRentMsrPartialAllow.LinkClicked += NavBarItemBillingCleanFilter_LinkClicked;

		navBarItemAllowInfo.LinkClicked += NavBarItemAllowInfo_LinkClicked;

		navBarItemAttention.LinkClicked += NavBarItemAttention_LinkClicked;
		navBarItemAttentionPartial.LinkClicked += NavBarItemAttentionPartial_LinkClicked;

		navBarItemCheckItems.LinkClicked += NavBarItemCheckItems_LinkClicked;

		// Mouse-up only records the event args; nothing is acted on here.
		navBarControlBillCalc.MouseUp += NavBarControlBillCalc_MouseUp;

		chkUseDatesFromBillCalc.CheckedChanged += ChkUseDatesFromBillCalc_CheckedChanged;
	}

	private void dropDownButtonBill_Click(
		object sender,
		EventArgs e)
	{
		try
		{
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}

	}

	/// <summary>
	/// Selects the tab page at the same position as the newly active nav bar group; for example,
	/// activating the third group (index 2) selects the third tab page.
	/// </summary>
	private void NavBarControlBillCalc_ActiveGroupChanged(
		object sender,
		NavBarGroupEventArgs e)
	{
		try
		{
			tabControlBillingCalc.SelectedTabPageIndex = navBarControlBillCalc.Groups.IndexOf(e.Group);
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void View_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
	{
		try
		{
			// Any sender that is not a GridView is ignored without touching the selection or the
			// total.
			if (sender is not GridView view)
				return;

			// The billing calculation selection is updated first, then the selection total text is
			// refilled from the same view.
			SetBillingCalculationSel(view);

			FillTxtSelectionTotal(view);
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// A new focused contract rebuilds the structure grids under a wait cursor.
	/// </summary>
	private void ViewContract_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			FillGridStructure();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// A new focused line refills the summary grids.
	/// </summary>
	private void ViewLine_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
	{
		try
		{
			FillGridsSummary();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// A new focused partial allow row refills the partial rent distribution grid for that row.
	/// </summary>
	private void ViewRentMsrPartialAllow_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			FillGridRentDistributionPartial();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// Decides whether a cell in the partial rent distribution grid may be edited.
	/// </summary>
	private void ViewRentDistPartial_ShowingEditor(object sender, CancelEventArgs e)
	{
		try
		{
			var row = viewRentDistPartial.GetSelected<RentDistribution>();

			// With no selected row the editor opens, because e.Cancel keeps its default of false.
			if (row == null)
				return;

			// Rows whose classification provision type is centralized are read-only.
			e.Cancel = row.IsClassificationProvisionTypeCentralized();
		}
		catch (Exception exc)
		{
			// On any failure editing is blocked before the error is shown, so a row that could not
			// be checked is never opened for editing.
			e.Cancel = true;
			ShowMessageError(exc, false);
		}
	}
	/// <summary>
	/// The link handlers below each open one detail view under a wait cursor, which the finally
	/// block resets.
	/// </summary>
	private void lnkSaleReportTotal_OnClick(object sender, ButtonPressedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			ShowProductSaleReports();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void lnkGuaranteedTotal_OnClick(object sender, ButtonPressedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			ShowGuaranteeds();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void lnkGuaranteedMinimumTotal_OnClick(object sender, ButtonPressedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			ShowGuaranteedsMinimum();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void lnkReportRange_OnClick(object sender, ButtonPressedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			ShowSaleRepRanges();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void lnkTaxValueRange_OnClick(object sender, ButtonPressedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			ShowRentDistTaxValueRange();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void lnkRentMsrDistTaxValueRange_OnClick(object sender, ButtonPressedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			// On the measurement order tab the order view is used; on any other tab the invoice
			// view is used.
			GridView view = IsTabPageRentMsrOrder() ? viewRentMsrOrder : viewRentMsrInvoice;

			ShowRentMsrDistTaxValueRange(view);
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void lnkMeasurement_OnClick(object sender, ButtonPressedEventArgs e)
	{
		try
		{
			CursorHelper.SetCursor(this, Cursors.WaitCursor);

			ShowMeasurement();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void TabControlBillingCalc_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
	{
		try
		{
			SetControlsByTabPage();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	/// <summary>
	/// Runs the allow action for the selected lines.
	/// </summary>
	private void BarButtonAllowBill_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		try
		{
			AllowProvision();
		}
		catch (Exception exc)
		{
			// The contract grid is reloaded after a failure so it shows the current state. A
			// failure of that reload is swallowed so it cannot hide the original error or skip
			// closing the wait form.
			try
			{
				FillGridContract();
			}
			catch (Exception)
			{
			}

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// On failure the partial allow grid is reloaded before the wait form is closed and the error
	/// shown.
	/// </summary>
	private void BarButtonItemAllowPartial_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		try
		{
			AllowProvisionPartial();
		}
		catch (Exception exc)
		{
			FillGridRentMsrPartialAllow();

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// On failure the rent measurement order grid, which the billing action reads from, is
	/// reloaded.
	/// </summary>
	private void BarButtonItemBill_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		try
		{
			Provision();
		}
		catch (Exception exc)
		{
			FillGridRentMsrOrder();

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// Cancelling a measurement order recovers by reloading the same order grid as billing does.
	/// </summary>
	private void BarButtonItemCancelRentMeasurementOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		try
		{
			CancelRentMeasurementOrder();
		}
		catch (Exception exc)
		{
			FillGridRentMsrOrder();

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// Cancelling a provision recovers by reloading the invoice grid instead.
	/// </summary>
	private void BarButtonItemCancelBill_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		try
		{
			CancelProvision();
		}
		catch (Exception exc)
		{
			FillGridRentMsrInvoice();

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// Same action and recovery as the allow bar button, reached from the nav bar.
	/// </summary>
	private void NavBarItemAllowBill_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			AllowProvision();
		}
		catch (Exception exc)
		{
			try
			{
				FillGridContract();
			}
			catch (Exception)
			{
			}

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void NavBarItemRentMsrPartialAllow_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			AllowProvisionPartial();
		}
		catch (Exception exc)
		{
			FillGridRentMsrPartialAllow();

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void NavBarItemBill_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			Provision();
		}
		catch (Exception exc)
		{
			FillGridRentMsrOrder();

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void NavBarItemCancelRentMeasurementOrder_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			CancelRentMeasurementOrder();
		}
		catch (Exception exc)
		{
			FillGridRentMsrOrder();

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void NavBarItemCancelBilling_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			CancelProvision();
		}
		catch (Exception exc)
		{
			FillGridRentMsrInvoice();

			CloseWaitForm();

			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// FillGrid picks what to load, so one handler serves every tab's search link.
	/// </summary>
	private void NavBarItemSearch_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			FillGrid();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// Toggles whether the filter panel's split container can be collapsed.
	/// </summary>
	private void NavBarItemFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			SetSplitContainerFilterAllowCollap();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	/// <summary>
	/// The three clean filter handlers are identical; each clears the contract parameters.
	/// </summary>
	private void NavBarItemBillCalcCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			CleanContractParams();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void NavBarItemMsrAppCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			CleanContractParams();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void NavBarItemBillingCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			CleanContractParams();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	/// <summary>
	/// Shows the allow information on request.
	/// </summary>
	private void NavBarItemAllowInfo_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			ShowAllowInfo();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void NavBarItemAttention_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			// Shows the notifications' text; the billing calculation and
			// rent distribution queries are both passed in.
			CreateNotificationExceptionIfNecessary(_billCalcQuery, _rentDistQuery, showErrors: true);
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void NavBarItemAttentionPartial_LinkClicked(object sender, NavBarLinkEventArgs e)
	{
		try
		{
			// The partial variant receives only the rent distribution query.
			CreateNotificationExceptionPartialIfNecessary(_rentDistQuery, showErrors: true);
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void NavBarControlBillCalc_MouseUp(object sender, MouseEventArgs e)
	{
		try
		{
			// The stored args give later code the position and button of the last click on the nav
			// bar.
			CurrentMouseEventArgs = e;
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void ChkUseDatesFromBillCalc_CheckedChanged(object sender, EventArgs e)
	{
		try
		{
			// Re-enables or disables the marketing document date controls to match the checkbox.
			EnableDatesForMarketingDoc();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void NavBarItemCheckItems_LinkClicked(
		object sender,
		NavBarLinkEventArgs e)
	{
		try
		{
			// Builds the context menu whose items call the three line-checking handlers below.
			CreateContextMenuToSelectLines();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
	}

	private void CheckAllLinesFromContractsSelecteds(object sender, EventArgs e)
	{
		try
		{
			// This calls the parameterless method of the same name. C# resolves the overload by
			// argument count, so the call is not recursive.
			CheckAllLinesFromContractsSelecteds();
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void CheckLinesFromContractsSelecteds(object sender, EventArgs e)
	{
		try
		{
			// None checks the lines of the selected contracts without limiting them to a
			// calculation type.
			CheckLinesFromContractsSelecteds(CalculationTypeEnum.None);
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	private void CheckLinesFromContractsSelectedsAndTypeReport(object sender, EventArgs e)
	{
		try
		{
			// Report limits the check to lines whose calculation type is Report.
			CheckLinesFromContractsSelecteds(CalculationTypeEnum.Report);
		}
		catch (Exception exc)
		{
			ShowMessageError(exc, false);
		}
		finally { CursorHelper.SetCursor(this, Cursors.Default); }
	}

	/// <summary>
	/// Formats every grid on the form. Only the line and sale report grids also need the extensions
	/// helper.
	/// </summary>
	private void FormatGrids(DBContractOne db, GridViewExtensionsHelper extensions)
	{
		FormatGridContract(db);

		FormatGridLine(db, extensions);
		FormatGridCntLine(db);

		FormatGridExpense(db);
		FormatGridExpression(db);
		FormatGridInstallment(db);
		FormatGridMeasurement(db);

		FormatGridCalcSaleReport(db, extensions);

		FormatGridExpApp(db);
		FormatGridRentDist(db);
		FormatGridRentMeasurementPartial(db);
		FormatGridRentDistPartial(db);

		FormatGridgridRentMSrOrder(db);
		FormatGridRentMsrInvoice(db);
	}

	private void FormatGridContract(DBContractOne db)
	{
		// Contract formatting is handed entirely to the shared format helper.
		GridViewFormatHelper.FormatContract(viewContract, db, _centerConstHelper, true);
	}

	private void FormatGridLine(DBContractOne db, GridViewExtensionsHelper extensions)
	{
		// Lookup formatting comes first, then visibility, read-only, linked button, summary and
		// numeric tweaks on viewLine.
		SetGridViewLine(db, extensions);

		SetGridLineFieldsVisible();

		// The item code is read-only here but gets a linked button that opens the item record.
		GridViewFormatHelper.SetReadOnlyColumns(viewLine, [BillingCalculation.FieldsName.ItemCode]);

		viewLine.Columns[BillingCalculation.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.bloItems);

		// DocTotal gets a summary so the line grid shows a total of the listed lines.
		GridViewFormatHelper.SetSummary(viewLine, BillingCalculation.FieldsName.DocTotal);

		// The format string is built from _percentDesc; for example, a value of 2 gives "n2", a
		// number with two decimals.
		GridViewFormatHelper.FormatNumericColumn(viewLine,
			$"n{_percentDesc}",
			BillingCalculation.FieldsName.DiscPercent);
	}

	private void SetGridViewLine(DBContractOne db, GridViewExtensionsHelper extensions)
	{
		// Each parameter pairs a column with a lookup of id to description read from its table, so
		// the grid shows the description instead of the stored id.
		var param1 = GridViewExtension.CreateFormatGridParam<LineSource>(
			db,
			ContractLine.FieldsName.SourceId,
			Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID,
			Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);

		var param2 = GridViewExtension.CreateFormatGridParam<BillingType>(
			db,
			ContractLine.FieldsName.BillingType,
			Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.ID,
			Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);

		var param3 = GridViewExtension.CreateFormatGridParam<RecurrenceType>(
			db,
			ContractLine.FieldsName.RecurrenceType,
			Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID,
			Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);

		// The calculation type lookup comes from the extensions helper rather than from a table.
		var param4 = extensions.CalculationTypeExprension();

		// The allow bill type lookup is built directly as column name plus a dictionary taken from
		// the billing calculation query.
		var param5 = new KeyValuePair<string, Dictionary<object, string>>(
			BillingCalculation.FieldsName.AllowBillType,
			_billCalcQuery.GetBillTypeDic());

		var param6 = GridViewExtension.CreateFormatGridParam<ExpParamNegotiationType>(
			db,
			ContractLineNegotiation.FieldsName.NegotiationType,
			Obberel.DI.TableAdapterDomain<ExpParamNegotiationTypeEnum>.FieldsName.ID,
			Obberel.DI.TableAdapterDomain<ExpParamNegotiationTypeEnum>.FieldsName.Description);

		var param7 = GridViewExtension.CreateFormatGridParam<GuaranteedMinimumType>(
			db,
			ContractLine.FieldsName.GuaranteedMinimumType,
			Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.ID,
			Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.Description);

		// All seven lookups are applied to the line grid in one call typed on BillingCalculation.
		viewLine.FormatGrid<BillingCalculation>(
			db,
			param1,
			param2,
			param3,
			param4,
			param5,
			param6,
			param7);
	}
}
