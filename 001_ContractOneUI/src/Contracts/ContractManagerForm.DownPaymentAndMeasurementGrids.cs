/*
 * Sets up the contract manager's down payment and measurement grids, opens the documents and
 * reports they link to, and reloads the measurement list. The format methods build columns,
 * lookups, link buttons and focus handlers. Focusing a row starts a chain of refreshes: a down
 * payment row updates the contract info and its approvals, and its approvals update their sequence
 * users. A measurement row updates the contract info, its lines, its approval flow and that flow's
 * sequence users. The format methods subscribe handlers each time they run, so they are meant to
 * be called once per grid.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using static ContractOne.DI.Contracts.Contract;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Settings;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.Measurements;
using ContractOne.UI.Properties;
using ContractOne.UI.Reports;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Extentions;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Domain;
using Obberel.UI.Helpers.Extentions;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TableAdapter = Obberel.DI.TableAdapter;
using TableAdapterFieldCollection = Obberel.DI.TableAdapterFieldCollection;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Measurements;
using DataGrid = Obberel.UI.DataGrid;

namespace ContractOne.UI.Contracts
{
  public partial class ContractManagerForm : Obberel.UI.Form, IFormLanguage
  {

    #region DownPayment

    /// <summary>
    /// Enter runs a search with the typed text, status None and contract id 0. Down arrow moves
    /// focus from the search box into the down payment grid. The wait cursor is reset in finally,
    /// so it never stays stuck after a failed search.
    /// </summary>
    private void editTextSearchDownPayment_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        if (e.KeyCode == Keys.Enter)
        {
          SetCursor(Cursors.WaitCursor);
          FillDowPays(ContractStatusEnum.None, 0, editTextSearchDownPayment.Text);
        }
        else if (e.KeyCode == Keys.Down)
          dataGridDownPayment.Select();
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
      finally
      {
        SetCursor(Cursors.Default);
      }
    }

    /// <summary>
    /// Configures columns, lookups, link buttons and colors of the down payment grid, then wires
    /// the focus chain that refreshes the approval and sequence-user grids.
    /// </summary>
    private void FormatDownPayment(DBContractOne dbContractOne)
    {
      try
      {
        // BeginUpdate stops repainting during the many column changes. The matching EndUpdate is
        // in finally, so the grid redraws even if formatting throws.
        gridViewDownPayment.BeginUpdate();

        // Each param maps an id column to a lookup table's description, so the grid shows text
        // instead of raw status, company or pre-invoice ids.
        var contStatus = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(dbContractOne,
          ContractDownPayment.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

        var companySourceDescParams = GridViewExtension.CreateFormatGridParam<CompanySource>(dbContractOne,
       Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);

        var preInvoiceParams = GridViewExtensionAdapter.CreateFormatGridParam<PreInvoiceStatus>(dbContractOne,
          ContractDownPayment.FieldsName.PreInvoiceStatusId, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.ID, TableAdapterDomain<PreInvoiceStatusEnum>.FieldsName.Description);

        var prototypeDowPayment = DBContractOne.CreateObject<ContractDownPayment>();
        var transType = GridViewFormatHelper.GetGroups(ContractDownPayment.FieldsName.GroupCode);

        var createdBy = _gridViewExtensionsHelper.GetSourceAppExtension(ContractDownPayment.FieldsName.CreatedBy);
        var approvalBy = _gridViewExtensionsHelper.GetSourceAppExtension(ContractDownPayment.FieldsName.ApprovalBy);

        // The entity's own columns are merged with the extra fields from the down payment query,
        // so every column the query returns gets formatted.
        TableAdapterFieldCollection myCollection = prototypeDowPayment.Collumns;
        myCollection.AddRange(ContractDownPaymentQueryService.GetDownPayFields());

        // The lookups passed here cover status, group, company, the five cost center codes,
        // pre-invoice status, creator and approver.
        GridViewExtension.FormatGrid(gridViewDownPayment, myCollection
          , contStatus, transType, companySourceDescParams, _centerConstHelper.ocrCode, _centerConstHelper.ocrCode2, _centerConstHelper.ocrCode3, _centerConstHelper.ocrCode4, _centerConstHelper.ocrCode5, preInvoiceParams
          , createdBy
          , approvalBy);

        var buttonHelper = new LinkedButtonHelper();
        buttonHelper.SetContract(gridViewDownPayment, ContractDownPayment.FieldsName.ContractId);

        gridViewDownPayment.Columns[Contract.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.loBusinessPartners);
        gridViewDownPayment.Columns[ContractDownPayment.FieldsName.DocEntry].SetLinkedButton(ShowDownPaymDocument, false);
        _centerConstHelper.ChageLabelsDimensionsCode(gridViewDownPayment);
        GridViewFormatHelper.FormatDownPayColors(gridViewDownPayment);

        // Reads the contract id from the newly focused row and loads that contract into the info
        // panel. Invalid handles are skipped.
        gridViewDownPayment.FocusedRowChanged += delegate (Object sender, FocusedRowChangedEventArgs e)
        {
          if (gridViewDownPayment.IsValidRowHandle(e.FocusedRowHandle))
          {
            DataRow contractRow = gridViewDownPayment.GetFocusedDataRow();
            if (contractRow != null)
              SetContractInf(contractRow[DisagreementContract.FieldsName.ContractId].To<Int32>());
          }
        };

        // The document type column stays hidden. The contract id, business partner and DocEntry
        // columns are made read-only.
        gridViewDownPayment.SetVisible(new List<string>() { ContractDownPayment.FieldsName.TypeDocumentId }, false);
        gridViewDownPayment.Columns[DisagreementContract.FieldsName.ContractId].OptionsColumn.ReadOnly = true;
        gridViewDownPayment.Columns[Contract.FieldsName.CardCode].OptionsColumn.ReadOnly = true;
        gridViewDownPayment.Columns[ContractDownPayment.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;

        // The company database's administration settings are loaded here because the document
        // total column is formatted from them.
        var dbName = Program.GetCompanyDb();
        var administrationSbo = _administrationSboService.GetAdministrationSbo(dbName);

        var readOnyColumnsDowPayment = new List<string> { ContractDownPayment.FieldsName.Id };

        GridViewFormatHelper.FormatDownPaymentDocTotalColumn(gridViewDownPayment, administrationSbo);
        GridViewFormatHelper.FormatDownApproval(viewDowPaymentApproval, dbContractOne);
        GridViewFormatHelper.FormatApprovalSequenceUser(viewDowPaymentSeqUser, dbContractOne);
        GridViewFormatHelper.SetReadOnlyColumns(gridViewDownPayment, readOnyColumnsDowPayment, true);
        _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewDownPayment);
        gridViewDownPayment.ClearColumnsFilter();
      }
      finally
      {
        gridViewDownPayment.EndUpdate();
      }

      // These subscriptions come after the try/finally. If formatting throws, the exception
      // escapes before any refresh handler is attached.
      viewDowPaymentApproval.PopupMenuShowing += View_PopupMenuShowing;
      viewDowPaymentSeqUser.PopupMenuShowing += View_PopupMenuShowing;

      // A second focus handler on the same view refills the approval grid for the newly focused
      // down payment.
      gridViewDownPayment.FocusedRowChanged += delegate (Object sender, FocusedRowChangedEventArgs e)
      {
        FillDowPaymentApproval();
      };

      // Focus moves in the approval grid refill the sequence users. The rows are matched through
      // the approval sequence id field.
      viewDowPaymentApproval.FocusedRowChanged += delegate (Object sender, FocusedRowChangedEventArgs e)
      {
        FillPatternSeqUser(viewDowPaymentSeqUser, viewDowPaymentApproval, ContractDownPaymentApprovalSequence.FieldsName.ApprovalSequenceId);
      };
    }

    /// <summary>
    /// Handles the DocEntry link button. It loads the down payment behind the focused row and opens
    /// the linked business object for its DocEntry.
    /// </summary>
    private void ShowDownPaymDocument(object sender, ButtonPressedEventArgs e)
    {
      var app = Obberel.UI.Application.GetInstance();

      var button = sender as ButtonEdit;
      // Assumes the editor is hosted in a DataGrid whose main view is a GridView. These lines run
      // before the try, so a failed cast here reaches the caller instead of the status bar.
      var gridMain = ((GridControl)(button.Parent as DataGrid)).MainView as GridView;

      try
      {
        var dr = gridMain.GetFocusedDataRow();

        int downPaymId = dr[ContractDownPayment.FieldsName.Id].To<int>();
        var downPayment = DBContractOne.CreateObject<ContractDownPayment>();
        // An id that does not load raises a not-found error, which the catch shows on the status
        // bar.
        if (!downPayment.GetByKey(downPaymId))
          throw new Exception(LanguageExtension.i18n("Documento não encontrado"));

        if (downPayment == null)
          throw new Exception(LanguageExtension.i18n("Documento não encontrado"));

        // When CheckApproval is true, the down payment document itself is opened. Otherwise the
        // same DocEntry is opened as the type chosen from the contract kind.
        if (downPayment.CheckApproval())
        {
          app.PeformLinkedButton(sender, new LinkedButtonEventArgs()
          {
            LinkedObjectType = BoLinkedObject.lo_DownPayments,
            Values = new List<object>() { downPayment.DocEntry }
          });
        }
        else
        {
          app.PeformLinkedButton(sender, new LinkedButtonEventArgs()
          {
            LinkedObjectType = SetLinkedButtonDownPaymentApproved(gridMain),
            Values = new List<object>() { downPayment.DocEntry }
          });
        }
      }
      catch (Exception ex)
      {
        app.SetTextOnStatusBar(ex.Message);
      }
    }

    /// <summary>
    /// Picks the object type for a down payment that has not passed CheckApproval. Consumer
    /// contracts get an inventory transfer request; any other contract gets a purchase request.
    /// </summary>
    private static BoLinkedObject SetLinkedButtonDownPaymentApproved(GridView view)
    {
      // An empty contract cell falls back to id 0 before the lookup.
      var contractId = view.GetFocusedRowCellValue(ContractDownPayment.FieldsName.ContractId) ?? 0;
      var contract = new ContractQuery().GetContractById(contractId.To<int>());
      return contract.IsConstumerContract() ? BoLinkedObject.lo_InventoryTransferRequest : BoLinkedObject.lo_PurchaseRequest;
    }

    /// <summary>
    /// Clears the contract info panel, then lists the down payments with status PaymentProvisioned.
    /// </summary>
    private void navBarItemDownPmtProvisioned_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
      try
      {
        ClearFieldsContractInfo();
        FillDowPays(ContractStatusEnum.PaymentProvisioned);
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    #endregion

    #region Measurements

    /// <summary>
    /// Formats the measurement grid and its detail grids, then wires the focus chain. Measurement
    /// focus refreshes the lines, approval flow and sequence users, and approval flow focus
    /// refreshes the sequence users.
    /// </summary>
    private void FormatMeasurement(DBContractOne db, GridViewExtensionsHelper extensions)
    {
      GridViewFormatHelper.FormatMeasurement(gridViewMsr, db, _centerConstHelper, extensions);
      _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewMsr);
      FormatMeasurementLine(db);
      GridViewFormatHelper.FormatApprovalFlowStatus(viewMsrApprovalFlow, db);
      GridViewFormatHelper.FormatPatternSeqUser(viewMsrSeqUser, db);
      gridViewMsr.ClearColumnsFilter();
      gridViewMsr.FocusedRowChanged += GridViewMsr_FocusedRowChanged;
      // Unlike the down payment chain, no field name is passed to FillPatternSeqUser here.
      viewMsrApprovalFlow.FocusedRowChanged += delegate (Object sender, FocusedRowChangedEventArgs e)
      {
        FillPatternSeqUser(viewMsrSeqUser, viewMsrApprovalFlow);
      };

      viewMsrApprovalFlow.PopupMenuShowing += View_PopupMenuShowing;
      viewMsrSeqUser.PopupMenuShowing += View_PopupMenuShowing;
    }

    private void GridViewMsr_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      try
      {
        // An invalid handle, such as when the grid has no rows, skips all the refreshes.
        if (gridViewMsr.IsValidRowHandle(e.FocusedRowHandle))
        {
          SetContractInf(gridViewMsr, Measurement.FieldsName.ContractId);
          FillMsrLines();
          FillMsrApprovalFlow();
          // Sequence users are refilled after the approval flow, so they follow the flow's newly
          // loaded focused row.
          FillPatternSeqUser(viewMsrSeqUser, viewMsrApprovalFlow);
        }
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Mirrors the measurement nav bar group as the grid's context menu. Each link becomes a menu
    /// item that clicks the same link, so the nav bar and the menu run the same handler.
    /// </summary>
    private void CreateMenuMeasurement()
    {
      var ctxtMenu = new ContextMenuStrip();

      foreach (DevExpress.XtraNavBar.NavBarItemLink item in navBarGroupMeasurement.ItemLinks)
      {
        // A nav bar separator becomes a separator entry, because the menu treats "-" text as a
        // separator.
        if (item.Item is DevExpress.XtraNavBar.NavBarSeparatorItem)
          ctxtMenu.Items.Add("-");
        else
        {
          // The cancel link is not copied as a single item; its entries are added by
          // AddItemsToCancelMeasurement.
          if (item.Item.Equals(navBarItemMsrCancel))
            AddItemsToCancelMeasurement(ctxtMenu);
          else
          {
            ctxtMenu.Items.Add(item.Caption, item.GetImage(), delegate (object sender, EventArgs e)
            {
              // Since C# 5 each foreach iteration captures its own item, so every menu entry
              // clicks its own link.
              item.PerformClick();
            });
          }
        }
      }
      dataGridMsr.ContextMenuStrip = ctxtMenu;
      // Report entries and the log viewer are appended after the mirrored nav bar items.
      AddItemsToMeasurementReport(ctxtMenu);

      ctxtMenu.Items.Add(LanguageExtension.i18n("Visualizar Log"), Resources.logicon, MenuShowMeasurementLog);
      gridViewMsr.CreateMenuExportLocalized();
    }

    /// <summary>
    /// Builds the report for the focused measurement and shows it non-modally. With no focused row,
    /// the user is asked to select a measurement.
    /// </summary>
    private void ShowMesasureReport(object sender, EventArgs e)
    {
      try
      {
        var dr = gridViewMsr.GetFocusedDataRow();
        if (dr == null)
          throw new Exception(LanguageExtension.i18n("Por favor, selecione uma medição"));
        var measurementId = dr[Measurement.FieldsName.Id].To<int>();
        var measurement = new MeasurementQuerys().GetMeasurementById(measurementId);

        // Canceled or disapproved measurements have no report.
        if (measurement.IsCanceled() || measurement.IsDisapproved())
          throw new Exception(LanguageExtension.i18n("Não é possível gerar relatório por medição para medições canceladas/reprovadas"));

        var dbName = Program.GetCompanyDb();
        var param = new ContractOne.DI.Reports.MeasurementReports.MeasurementRptParam
        {
          CompanyDb = dbName,
          MeasurementID = measurement.Id,
          ContractID = measurement.ContractId
        };


        var service = new ContractOne.DI.Reports.MeasurementReports.MeasurementRptService();
        var taxService = new ContractOne.DI.Reports.MeasurementReports.MeasurementTaxRptService();

        // The tax sub-report is built first because the main report's constructor takes it as a
        // parameter.
        var taxReports = taxService.FillReports<ContractOne.DI.Reports.MeasurementReports.MeasurementTaxRpt>(param);
        var taxXtraReport = new ContractOne.UI.XtraReports.Measurements.MeasurementXtraReportSub(taxReports);

        var reports = service.FillReports<ContractOne.DI.Reports.MeasurementReports.MeasurementRpt>(param);
        var xtraReport = new ContractOne.UI.XtraReports.Measurements.MeasurementXtraReport(reports, taxXtraReport);

        var form = new ReportModelManagerForm(xtraReport);
        form.Show();
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Builds the period report for the focused measurement. It has a head section, summary lines,
    /// grouped discounts and tax sub-reports.
    /// </summary>
    private void ShowMesasureReportByPeriod(object sender, EventArgs e)
    {
      try
      {
        var dr = gridViewMsr.GetFocusedDataRow();
        if (dr == null)
          throw new Exception(LanguageExtension.i18n("Por favor, selecione uma medição"));
        var measurementId = dr[Measurement.FieldsName.Id].To<int>();
        var measurement = new MeasurementQuerys().GetMeasurementById(measurementId);

        // Only approved, billing-allowed, payment-provisioned or pending-approval measurements
        // pass. Any other status throws.
        if (!(measurement.IsApproved() || measurement.IsAllowedToBilling() || measurement.IsProvisioningPayment() || measurement.IsPendingApproval()))
          throw new Exception(LanguageExtension.i18n("Relatório disponível apenas para medições aprovadas, pendentes, liberadas para faturamento ou com pagamento provisionado."));
        // DateTime.MinValue means CreateDate is unset, so DateAdd is used instead. For example, a
        // measurement with no CreateDate and a DateAdd of the 10th gets a reference based on the
        // 10th.
        var date = measurement.CreateDate != DateTime.MinValue ? measurement.CreateDate : measurement.DateAdd;

        var reportService = new ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptService();
        var summaryLineService = new ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptSummaryLineService();
        var discountService = new ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptDiscountService(_discountGroupService);
        var taxServices = new ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptTaxService();

        // The reference period is the measurement's initial and final dates with the time part
        // dropped.
        var param = new ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptParam
        {
          ContractId = measurement.ContractId,
          MeasurementId = measurement.Id,
          SequenceNumber = measurement.SequenceNumber,
          CompanyDb = Program.GetCompanyDb(),
          DateRef = date.Date.LastHour(),
          StartDate = measurement.ReferenceDateInitial.Date,
          EndDate = measurement.ReferenceDateFinal.Date
        };

        var reports = reportService.FillReports<ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRpt>(param);
        var periodRptLines = summaryLineService.GetPeriodRptLines(reports);
        var periodRptTax = taxServices.FillReports<ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptTax>(param);

        var headRpt = new ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptHead();

        var discountReport = discountService.FillReports<ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptDiscount>(param);

        // Discount rows are merged by description, summing previous and period values. Two rows
        // with the same description and values 10/5 and 20/5 become one row with 30/10.
        var discountRpList = discountReport
          .GroupBy(d => d.Description)
          .Select(group => new ContractOne.DI.Reports.Measurements.MeasurementByPeriod.MeasurementPeriodRptDiscount
          {
            Description = group.Key,
            PreviousValue = group.Sum(d => d.PreviousValue),
            PeriodValue = group.Sum(d => d.PeriodValue)
          })
          .ToList();

        // Accumulated values are set only after merging, so each one is computed on the grouped
        // sums.
        discountRpList.ForEach(d => d.SetAccumulatedValue());

        // The head uses only the first report row. FirstOrDefault passes null when the report is
        // empty.
        headRpt.FillByMeasurementPeriodRpt(measurement, reports.FirstOrDefault(), periodRptLines, discountRpList, periodRptTax);
        var periodRptLinesXtraReport = new ContractOne.UI.XtraReports.Measurements.MeasurementPeriodXtraReportSummaryLine(periodRptLines);
        var periodRptDiscountXtraReport = new ContractOne.UI.XtraReports.Measurements.MeasurementPeriodXtraReportDiscount(discountRpList);
        var periodRptPeriodRptTaxXtraReport = new ContractOne.UI.XtraReports.Measurements.MeasurementPeriodXtraReportTax(periodRptTax);

        var xtraReportSub = new ContractOne.UI.XtraReports.Measurements.MeasurementPeriodXtraReportSubReport(headRpt, periodRptLinesXtraReport, periodRptDiscountXtraReport, periodRptPeriodRptTaxXtraReport);
        var xtraReport = new ContractOne.UI.XtraReports.Measurements.MeasurementPeriodXtraReport(reports, xtraReportSub);
        var form = new ReportModelManagerForm(xtraReport);
        form.Show();
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Formats the measurement line grid. Both balance columns open the same balance handler, and
    /// item codes link to the item master.
    /// </summary>
    private void FormatMeasurementLine(DBContractOne db)
    {
      try
      {
        gridViewMsrLine.BeginUpdate();
        GridViewFormatHelper.FormatMeasurementLine(gridViewMsrLine, db, _centerConstHelper);
        gridViewMsrLine.Columns[MeasurementLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lo_Items);
        gridViewMsrLine.Columns[MeasurementLine.FieldsName.QuantityBalance].SetLinkedButton(BalanceLinkedButtonClick, false);
        gridViewMsrLine.Columns[MeasurementLine.FieldsName.LineTotalBalance].SetLinkedButton(BalanceLinkedButtonClick, false);
        _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewMsrLine);
        gridViewMsrLine.ClearColumnsFilter();
      }
      finally
      {
        gridViewMsrLine.EndUpdate();
      }
    }

    /// <summary>
    /// Reloads the measurement grid for a status, an optional contract id (0 by default) and an
    /// optional search text. The current user name goes to the query.
    /// </summary>
    internal void FillMsr(MeasurementStatusEnum pStatus, int contractId = 0, string searchValue = null)
    {
      ClearGridMeasr();
      // The focused row handle is saved before rebinding and reapplied afterwards, so the focus
      // stays at the same position after a refresh.
      int focusedRowHandle = gridViewMsr.FocusedRowHandle;
      var queryBusiness = new MeasurementQueryBusiness();
      var dt = queryBusiness.GetAll(contractId, pStatus, Program.GetUserName(), _classificationService, _dimensionService, searchValue);

      // The view's grid control is unbound first, then the new table is assigned.
      gridViewMsr.GridControl.DataSource = null;
      dataGridMsr.DataSource = dt;
      GridViewFormatHelper.SetFocusedRowHandle(gridViewMsr, focusedRowHandle);
    }

    #endregion 

    #region Auxiliary Methods

    /// <summary>
    /// Loads the contract shown in the info panel. An empty contract field gives id 0.
    /// </summary>
    private Contract GetContractFromContractInfo()
    {
      int contractId = (editTextContract.EditValue == null) ? 0 : editTextContract.EditValue.To<int>();
      return DBContractOne.GetByKey<Contract>(contractId);
    }

    #endregion
  }
}
