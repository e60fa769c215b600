/*
 * Runs the purchase-request tab of an approval form. It wires the form's buttons, nav bar and grid
 * events, lists the requests that match a status and the filter fields, and sends the ticked rows
 * to be approved, disapproved or returned for correction. InitilizeForm must be called once after
 * construction: it formats the lookups and grids, restores saved layouts, sets a default date
 * range and runs the first search for pending items. Every search goes through FilRequests, which
 * builds a filter from lastStatusSearch and the filter edits and rebinds the grid to a new
 * DataTable. That table's "Sel" column holds the selection, which GetFlows, the row styling and
 * the select-all box all read or write.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Supply;
using ContractOne.UI.Extensions;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Obberel.DI;
using Obberel.UI.Helpers;
using ContractOne.UI.Properties;
using Application = Obberel.UI.Application;
using ContractOne.DI.Helpers.Filters;

namespace ContractOne.UI.Approvations
{
    /// <summary>
    /// Is not a control itself: it keeps a reference to the form and attaches handlers to controls
    /// the form owns.
    /// </summary>
    class RequestApprovalPage
    {
        /// <summary>
        /// Created in BuildNavBar and compared by reference in approvalNaBar_ActiveGroupChanged. It
        /// is null until InitilizeForm runs.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarGroup _requestGroup = null;
        private readonly ApprovalForm _form;
        private readonly ChooseHelper _hooseHelper = new ChooseHelper();
        private readonly LinkedButtonHelper _linkedHelper = new LinkedButtonHelper();
        private readonly ApprovalRequestPurchaseQuery _requestPurchaseQuery = new ApprovalRequestPurchaseQuery();
        /// <summary>
        /// Bound to the purchase-request approval place, so the approve, disapprove and correction
        /// calls below all act on that kind of flow.
        /// </summary>
        private readonly ApprovalService _approvalService = new ApprovalService(ApprovalPlaceEnum.RequestPurchase);
        private readonly DimensionHelper _dimenstionHelper = new DimensionHelper(new DimensionService());
        private readonly ProjectCodeHelper _projectCode = new ProjectCodeHelper();

        /// <summary>
        /// Only the button handlers are attached here; grids, lookups and the nav bar are not ready
        /// until InitilizeForm is called.
        /// </summary>
        public RequestApprovalPage(ApprovalForm form)
        {
            _form = form;
            HanldeEvents();
        }
        /// <summary>
        /// Read by GetFilter on every search. It is set only through ChangeSearchStatus, which
        /// keeps the active-filter label in step. Until InitilizeForm sets it to Pending, it holds
        /// the enum's zero value.
        /// </summary>
        private ApprovalFlowStatusEnum lastStatusSearch;

        private void HanldeEvents()
        {
            _form.cmdList.Click += cmdList_Click;
            _form.correctionRequestButton.Click += correctionRequestButton_Click;
            _form.approveRequestButton.Click += approveRequestButton_Click;
            _form.disapproveRequestButton.Click += disapproveRequestButton_Click;
            _form.selAllChecked.Click += selAllChecked_Click;
        }

        /// <summary>
        /// Works on the bound DataTable, not the view, so rows hidden by grouping or a grid filter
        /// are ticked or cleared too.
        /// </summary>
        private void selAllChecked_Click(object sender, EventArgs e)
        {
            try
            {
                var dataTable = _form.requestGrid.DataSource as System.Data.DataTable;
                // Nothing is bound before the first search finishes, or when a query fails after
                // FilRequests has cleared the source.
                if (dataTable == null)
                    return;

                foreach (System.Data.DataRow row in dataTable.Rows)
                    row.SetField("Sel", _form.selAllChecked.Checked);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// GetFlows runs before the dialog, so an empty selection shows its error without asking
        /// the user anything.
        /// </summary>
        private void disapproveRequestButton_Click(object sender, EventArgs e)
        {
            try
            {
                var selecteds = GetFlows();
                var question = new QuestionCommentForm("Deseja reprovar todas as linhas selecionadas, a reprovação é irreversível deseja continuar?", true);
                if (question.ShowDialog(_form) != DialogResult.Yes)
                    return;
                // The comment typed in the dialog goes to the service together with the current
                // user name.
                _approvalService.Disaprove(selecteds, Program.GetUserName(), question.Comment);
                // Whatever status the user was browsing is replaced by the pending view before the
                // list is reloaded.
                ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
                FilRequests();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Keeps the stored status and the label text that describes it in step; callers then run
        /// FilRequests themselves.
        /// </summary>
        private void ChangeSearchStatus(ApprovalFlowStatusEnum approvalFlowStatusEnum)
        {
            lastStatusSearch = approvalFlowStatusEnum;
            _form.staticTextActiveFilter.Text = StatusHelper.StatusFilterDescription.GetDescriptionByStatus(approvalFlowStatusEnum);
        }

        /// <summary>
        /// Follows the same steps as disapproval: collect the ticked flows, confirm with a comment,
        /// call the service, then reset to pending and reload.
        /// </summary>
        private void approveRequestButton_Click(object sender, EventArgs e)
        {
            try
            {
                var selecteds = GetFlows();

                var question = new QuestionCommentForm("Deseja aprovar todas as linhas selecionadas?");
                if (question.ShowDialog(_form) != DialogResult.Yes)
                    return;
                _approvalService.Approve(selecteds, Program.GetUserName(), question.Comment, true);
                ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
                FilRequests();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Follows the same confirm, act and reload steps as the approve and disapprove handlers,
        /// using the service's correction call.
        /// </summary>
        private void correctionRequestButton_Click(object sender, EventArgs e)
        {
            try
            {
                var selecteds = GetFlows();
                var question = new QuestionCommentForm("Deseja enviar para correção as linhas selecionadas?", true);
                if (question.ShowDialog(_form) != DialogResult.Yes)
                    return;

                _approvalService.SendToCorrection(selecteds, Program.GetUserName(), question.Comment);
                ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
                FilRequests();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reloads each ticked row's flow from the database by its hidden Id column, one lookup per
        /// row, so the service receives stored records rather than grid values. For example, three
        /// rows with Sel true give a list of three ApprovalFlow objects.
        /// </summary>
        private List<ApprovalFlow> GetFlows()
        {
            var dataTable = _form.requestGrid.DataSource as System.Data.DataTable;

            var flows = new List<ApprovalFlow>();

            if (dataTable != null)
            {
                flows = dataTable
                .AsEnumerable()
                .Where(c => c.Field<bool>("Sel"))
                .Select(c => DBContractOne.GetByKey<ApprovalFlow>(c.Field<int>(ApprovalFlow.FieldsName.Id), "Fluxo de Aprovação"))
                .ToList();
            }

            // Covers both a missing table and a table with no ticked rows; the callers rely on
            // this exception to stop before acting.
            if (flows.IsEmpty())
                throw new Exception("Não nenhuma linha selecionada");

            return flows;
        }

        private void cmdList_Click(object sender, EventArgs e)
        {
            try
            {
                FilRequests();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Built fresh for each search, so it reflects what the edits hold now. The status comes
        /// from lastStatusSearch rather than from a control, and the date range is taken from the
        /// two date edits' raw values.
        /// </summary>
        private QuotationApprovalFilter GetFilter()
        {
            var filter = new QuotationApprovalFilter();
            filter.Status = lastStatusSearch;
            filter.UserName = Program.GetUserName();
            filter.ContractId = _form.contractIdEdit.Text.To<int>();
            filter.PrjCode = _form.prjCodeEdit.Text.To<string>();
            filter.CompanyId = _form.companyIdEdit.Text.To<int>();
            filter.SetDateInterval(_form.editDateTimeStarDateReq.EditValue, _form.editDateTimeEndDateReq.EditValue);
            return filter;
        }

        /// <summary>
        /// Clears the grid, queries with the current filter and binds the result. EndUpdate sits in
        /// finally so the grid is not left locked when the query throws; the exception still
        /// reaches the caller's handler.
        /// </summary>
        private void FilRequests()
        {
            try
            {
                _form.requestGrid.BeginUpdate();
                // Because the source is cleared before the query runs, a failed query leaves an
                // empty grid rather than the previous rows.
                _form.requestGrid.DataSource = null;

                var filter = GetFilter();
                var dtRequests = _requestPurchaseQuery.GetAllBy(filter);

                _form.requestGrid.DataSource = dtRequests;
                _form.requestView.ExpandAllGroups();

                // The status-bar text is set only when the query returns no rows.
                if (dtRequests.Rows.Count == 0)
                    _form.SetTextBarSucess("Operação realizada com sucesso.".i18n());
            }
            finally
            {
                _form.requestGrid.EndUpdate();
            }
        }

        private void ShowMessageError(Exception ex)
        {
            _form.ShowMessageError(ex);
        }

        /// <summary>
        /// Call this once, before the first search. The order matters: FormatRequestLine creates
        /// the columns and attaches grid handlers before RestoreLayouts applies the saved layouts,
        /// and the status is set before the first FilRequests reads it.
        /// </summary>
        internal void InitilizeForm()
        {
            BuildNavBar();
            _hooseHelper.FormatCompany(_form.companyIdEdit, _form.companyNameEdit);
            FormatContract();
            _hooseHelper.FormatRequester(_form.requesterIdEdit, _form.requesterNameEdit, _form.companyIdEdit);
            FormatProject();
            FormatRequestLine();
            RestoreLayouts();
            CollapseSpliters();
            SetInitFilters();
            ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
            FilRequests();
        }



        private void SetInitFilters()
        {
            // Default window runs from 30 days before to 1 day after the database server's date.
            // With a server date of the 10th, for example, the end date is the 11th.
            _form.editDateTimeEndDateReq.EditValue = DataBaseAdapter.GetServerDate().AddDays(1);
            _form.editDateTimeStarDateReq.EditValue = DataBaseAdapter.GetServerDate().AddDays(-30);
        }

        private void CollapseSpliters()
        {
            // The filter panel starts hidden; the Filtro nav item toggles it.
            _form.spliContainerRequest.Collapsed = true;
        }

        /// <summary>
        /// Errors from a saved layout only reach the status bar, so the form still opens with its
        /// default columns.
        /// </summary>
        private void RestoreLayouts()
        {
            try
            {
                GridViewFormatHelper.RestoreLayoutFromRegistry(_form.requestView, _form);
                GridViewFormatHelper.RestoreLayoutFromRegistry(_form.gridViewReqFlowStatus, _form);
            }
            catch (Exception e)
            {
                Application.GetInstance().SetTextOnStatusBar(e.Message);
            }
        }

        private void FormatRequestLine()
        {
            // Shows the status column through the request-status domain, mapping each stored ID to
            // its Description.
            var generateStrucColumnStatus = GridViewExtension.CreateFormatGridParam<RequestStatus>(new DBContractOne(), RequestPurchase.FieldsName.StatusId, TableAdapterDomain<RequestStatusEnum>.FieldsName.ID, TableAdapterDomain<RequestStatusEnum>.FieldsName.Description);
            _form.requestView.FormatGrid(_requestPurchaseQuery.GetCollumns(), generateStrucColumnStatus);
            // The DocId column becomes a link that opens the related request.
            _linkedHelper.SetRequest(_form.requestView, ApprovalFlow.FieldsName.DocId);

            _form.requestView.Columns[RequestPurchaseLine.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.Items);
            _form.requestView.Columns[ProjectCode.FieldsName.PrjCode].SetLinkedButton(Obberel.UI.BoLinkedObject.Projects);

            // Only the tick column and the approved quantity can be edited. The Id column is
            // hidden but must stay in the table because GetFlows reads it.
            _form.requestView.SetEditable(new List<string>() { "Sel", RequestPurchaseLine.FieldsName.QuantityApproval }, true);
            _form.requestView.SetVisible(new List<string>() { ApprovalFlow.FieldsName.Id }, false);
            // Sorting by Sel is blocked, so ticking rows does not reorder the list under the user.
            _form.requestView.Columns["Sel"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            _form.requestView.CellValueChanging += requestView_CellValueChanging;
            _form.requestView.CellValueChanged += requestView_CellValueChanged;
            _form.requestView.RowStyle += requestView_RowStyle;
            _form.requestView.ValidatingEditor += requestView_ValidatingEditor;
            _form.requestView.ColumnWidthChanged += requestView_ColumnWidthChanged;
            _form.requestView.ColumnPositionChanged += requestView_ColumnPositionChanged;
            _form.requestGrid.DontSavePosition = true;
            _dimenstionHelper.BindColumnBy(_form.requestView);
            _dimenstionHelper.UpdateCenterConst(false);
            // The second grid holds the approval history of the focused line, which
            // requestView_FocusedRowChanged loads.
            FormatReqFlowStatus(new DBContractOne());
            _form.requestView.FocusedRowChanged += requestView_FocusedRowChanged;
            CreateContextMenu(_form.requestView);
        }

        /// <summary>
        /// Adds the localized export entries first, then appends an attachments item to the grid's
        /// context menu.
        /// </summary>
        private void CreateContextMenu(DevExpress.XtraGrid.Views.Grid.GridView requestView)
        {
            requestView.CreateMenuExportLocalized();

            var toolStripMenuItem = new ToolStripMenuItem("Anexos", Resources.sticky_note_pin, ShowAttachmentsForm);
            requestView.GridControl.ContextMenuStrip.Items.Add(toolStripMenuItem);
        }

        /// <summary>
        /// Opens a non-modal attachments window for the focused row's request. Rows without a
        /// request id (0) do nothing, and errors go to the status bar only.
        /// </summary>
        private void ShowAttachmentsForm(object sender, EventArgs e)
        {
            try
            {
                var dataRow = _form.requestView.GetFocusedDataRow();

                if (dataRow == null)
                    return;
                var docId = dataRow[ApprovalFlow.FieldsName.DocId].To<int>();

                if (docId == 0)
                    return;

                // The request is loaded by DocId, the same column the grid links to the request.
                var requestPurchase = DBContractOne.GetByKey<RequestPurchase>(docId);
                var archives = requestPurchase.GetArchives();
                var form = new AtachmentsForm(archives);

                form.Show();
            }
            catch (Exception exception)
            {
                Application.GetInstance().SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Saves the layout only while the form is visible; column events raised while it is hidden
        /// do not touch the registry.
        /// </summary>
        private void requestView_ColumnPositionChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (_form.Visible)
                    SaveLayouttoRegistry();
            }
            catch (Exception exception)
            {
                Application.GetInstance().SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Applies the same visible-only rule as the position handler, so the width and position
        /// changes of this grid share one save path.
        /// </summary>
        private void requestView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                if (_form.Visible)
                    SaveLayouttoRegistry();
            }
            catch (Exception exception)
            {
                Application.GetInstance().SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Fills the history grid with the approval steps of the focused request line. A zero
        /// request id returns early and leaves the previous history in place.
        /// </summary>
        private void requestView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                var dataRow = _form.requestView.GetFocusedDataRow();

                if (dataRow == null)
                    return;

                var requestId = dataRow[ApprovalFlow.FieldsName.DocId].To<int>();

                if (requestId == 0)
                    return;

                var requestLineId = dataRow[ApprovalFlow.FieldsName.DocLineId].To<int>();
                // The asynchronous lookup is waited on with Result, so the UI thread blocks until
                // the history is loaded.
                _form.gridViewReqFlowStatus.GridControl.DataSource = DBContractOne.CreateObject<ApprovalFlow>().GetApprovalsFlowAsync(requestId, requestLineId, ApprovalPlaceEnum.RequestPurchase).Result;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// Formats the history grid from the ApprovalFlow columns, maps the status id to its
        /// description, and leaves only four columns visible.
        /// </summary>
        private void FormatReqFlowStatus(DBContractOne dbContract)
        {
            var formatStrucFormat = GridViewExtension.CreateFormatGridParam<ApprovalFlowStatus>(dbContract, ApprovalFlow.FieldsName.StatusId, TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.ID, TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.Description);
            _form.gridViewReqFlowStatus.FormatGrid<ApprovalFlow>(dbContract, formatStrucFormat);
            _form.gridViewReqFlowStatus.SetVisbleOnly(new List<string>()
            {
                ApprovalFlow.FieldsName.SeqName,
                ApprovalFlow.FieldsName.StatusId,
                ApprovalFlow.FieldsName.DateUpdate,
                ApprovalFlow.FieldsName.Reason
            });

            // This grid's layout is saved under its own view, separately from the request grid.
            _form.gridViewReqFlowStatus.ColumnWidthChanged += gridViewReqFlowStatus_ColumnWidthChanged;
            _form.gridViewReqFlowStatus.ColumnPositionChanged += gridViewReqFlowStatus_ColumnPositionChanged;
        }



        /// <summary>
        /// Saves this grid's layout only while the form is visible, as the request grid's handlers
        /// do.
        /// </summary>
        private void gridViewReqFlowStatus_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                if (_form.Visible)
                    GridViewFormatHelper.SaveLayoutToRegistry(_form.gridViewReqFlowStatus, _form);
            }
            catch (Exception exception)
            {
                Application.GetInstance().SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// The width counterpart of the position handler above, with the same visible-only check.
        /// </summary>
        private void gridViewReqFlowStatus_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                if (_form.Visible)
                    GridViewFormatHelper.SaveLayoutToRegistry(_form.gridViewReqFlowStatus, _form);
            }
            catch (Exception exception)
            {
                Application.GetInstance().SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Editing the approved quantity ticks the row, so it joins the next action. The new value
        /// is also written to the request line right away, not when the row is approved. For
        /// example, typing 5 on an unticked row sets Sel to true, reloads the line by DocLineId,
        /// sets QuantityApproval to 5 and calls Update.
        /// </summary>
        private void requestView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

                if (gridView.FocusedColumn.FieldName == RequestPurchaseLine.FieldsName.QuantityApproval)
                {
                    var row = gridView.GetFocusedDataRow();

                    // RefreshRow is called only when the tick actually changed, so that RowStyle
                    // repaints the row.
                    if (!row.Field<bool>("Sel"))
                    {
                        row.SetField("Sel", true);
                        gridView.RefreshRow(e.RowHandle);
                    }

                    var item = DBContractOne.GetByKey<RequestPurchaseLine>(row.Field<int>(ApprovalFlow.FieldsName.DocLineId));
                    item.QuantityApproval = row.Field<decimal>(RequestPurchaseLine.FieldsName.QuantityApproval);
                    item.Update();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs before the edited value is committed. For a requested quantity of 10, the value 10
        /// passes, 12 fails the first check and 0 fails the second. The checks throw so that one
        /// catch block can copy the message into ErrorText.
        /// </summary>
        private void requestView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView.FocusedColumn.FieldName == RequestPurchaseLine.FieldsName.QuantityApproval)
                {
                    var row = gridView.GetFocusedDataRow();

                    if (row.Field<decimal>(RequestPurchaseLine.FieldsName.Quantity) < e.Value.To<decimal>())
                        throw new Exception("O valor a ser aprovado deve ser menor ou igual a quantidade solicitada.");

                    if (e.Value.To<decimal>() <= 0)
                        throw new Exception("O valor a ser aprovado deve ser maior que zero.");
                }
            }
            catch (Exception ex)
            {
                // Marking the edit invalid stops the value from reaching the row, so
                // CellValueChanged does not store it.
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Paints ticked rows with the selected-row colour. Invalid handles and group rows are
        /// skipped because they have no data row to read.
        /// </summary>
        private void requestView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            try
            {
                var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (!gridView.IsValidRowHandle(e.RowHandle))
                    return;
                if (gridView.IsGroupRow(e.RowHandle))
                    return;

                var row = gridView.GetDataRow(e.RowHandle);
                var markRow = row.Field<bool>("Sel");

                if (markRow)
                    e.Appearance.BackColor = VisualStyles.selectedRow;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Pushes a tick into the focused cell as soon as it changes, instead of when the cell is
        /// left. The DataTable and the row colour then update at once, and GetFlows sees the tick
        /// even if the user never leaves the cell.
        /// </summary>
        private void requestView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (e.Column.FieldName == "Sel")
                {

                    gridView.SetFocusedValue(e.Value);
                    gridView.RefreshRow(e.RowHandle);
                }

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Sets up the contract link and lookup. The list is limited by the user name, with an
        /// extra project condition whose value is filled in just before each lookup.
        /// </summary>
        private void FormatContract()
        {
            _linkedHelper.SetContract(_form.contractLinkedButton, _form.contractIdEdit);
            var contract = DBContractOne.CreateObject<ContractOne.DI.Contracts.Contract>();
            var query = ContractOne.DI.Contracts.Contract.GetQuery(contract, Program.GetUserName(), true);
            // The ProjectId condition is added without a value; BeforeTryGetRecord sets Value1
            // from the project edit each time.
            var projectIdforQuery = new QueryParam(contract.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ProjectId]);
            query.Where.Add(projectIdforQuery);

            var chooseContract = new ChooseFromListHelper(_form.contractIdEdit, _form.contractCardNameEdit, query, ContractOne.DI.Contracts.Contract.FieldsName.Id, ContractOne.DI.Contracts.Contract.FieldsName.CardName, "Contratos");
            chooseContract.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.Id);
            chooseContract.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.AlternateNumber);
            chooseContract.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardCode);
            chooseContract.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardName);
            chooseContract.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.DocTotal);
            // A company and a project must be chosen first. If either check throws, the lookup is
            // cancelled and the message is shown.
            chooseContract.BeforeTryGetRecord += (s, e) =>
            {
                try
                {
                    CheckIfCompanySelected();
                    _projectCode.CheckIfProjectSelected();
                    projectIdforQuery.Value1 = GetFilter().PrjCode;
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    ShowMessageError(ex);
                }
            };

            // Shows the total text in bold, keeping the edit's current font family and size.
            _form.txtTotalApp.Font = new System.Drawing.Font(_form.txtTotalApp.Font, FontStyle.Bold); ;
        }

        /// <summary>
        /// The project lookup needs a chosen company; CheckIfCompanySelected throws to stop it
        /// otherwise.
        /// </summary>
        private void FormatProject()
        {
            _projectCode.CreateChooseForProjectCode(_form.prjCodeEdit, _form.prjNameEdit)
                .BeforeTryGetRecord += (s, e) => CheckIfCompanySelected();
        }

        /// <summary>
        /// An edit value that converts to 0 counts as no company; the exception is how the lookup
        /// handlers refuse to open.
        /// </summary>
        private void CheckIfCompanySelected()
        {
            if (_form.companyIdEdit.EditValue.To<int>() == 0)
                throw new Exception("Empresa não selecionada");
        }

        /// <summary>
        /// Builds the requests group. Each of the four status items sets the search status and
        /// reloads, and the last item toggles the filter panel. The group is added to the form's
        /// nav bar, which switches to the requests tab when this group becomes active.
        /// </summary>
        private void BuildNavBar()
        {
            _requestGroup = new DevExpress.XtraNavBar.NavBarGroup("Requisições");

            onlyPendingItens = new DevExpress.XtraNavBar.NavBarItem("Pendentes de Aprovação");
            onlyPendingItens.SmallImage = Resources.form_list_show_pending;
            onlyPendingItens.LinkClicked +=
                (sender, e) =>
                {
                    ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
                    FilRequests();
                };
            // Each item is added to the group right after its handler is attached, so the order of
            // the code is the order shown in the nav bar.
            _requestGroup.ItemLinks.Add(onlyPendingItens);


            approveItens = new DevExpress.XtraNavBar.NavBarItem("Aprovados");
            approveItens.SmallImage = Resources.form_list_active;

            approveItens.LinkClicked += (sender, e) =>
            {
                ChangeSearchStatus(ApprovalFlowStatusEnum.Approve);
                FilRequests();
            };
            _requestGroup.ItemLinks.Add(approveItens);


            disaproveItens = new DevExpress.XtraNavBar.NavBarItem("Reprovados");
            disaproveItens.SmallImage = Resources.form_list_disapprove;
            disaproveItens.LinkClicked += (sender, e) =>
            {
                ChangeSearchStatus(ApprovalFlowStatusEnum.Disaprove);
                FilRequests();
            };
            _requestGroup.ItemLinks.Add(disaproveItens);


            showallItens = new DevExpress.XtraNavBar.NavBarItem("Exibir Todos");
            showallItens.SmallImage = Resources.form_list_show_all;

            showallItens.LinkClicked += (sender, e) =>
            {
                // None is the status used for the show-all entry.
                ChangeSearchStatus(ApprovalFlowStatusEnum.None);
                FilRequests();
            };
            _requestGroup.ItemLinks.Add(showallItens);

            // A separator divides the status items from the filter toggle.
            _requestGroup.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarSeparatorItem());

            filter = new DevExpress.XtraNavBar.NavBarItem("Filtro");
            filter.SmallImage = Resources._1405640421_document_search2;
            DevExpress.Utils.SuperToolTip filtroTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem itemFiltroTituloTip = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem itemFiltroTip = new DevExpress.Utils.ToolTipItem();
            itemFiltroTituloTip.Text = "Exibir filtro de busca.";
            itemFiltroTip.LeftIndent = 6;
            itemFiltroTip.Text = "Permite filtrar os itens de acordo com os dados informados.";

            filtroTip.Items.Add(itemFiltroTituloTip);
            filtroTip.Items.Add(itemFiltroTip);
            filter.SuperTip = filtroTip;

            filter.LinkClicked += filter_LinkClicked;
            _requestGroup.ItemLinks.Add(filter);

            // The group joins the nav bar only here, after all its items are in place.
            _form.approvalNaBar.Groups.Add(_requestGroup);
            _form.approvalNaBar.ActiveGroupChanged += approvalNaBar_ActiveGroupChanged;
        }

        private void filter_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Shows or hides the filter panel; the panel starts collapsed after
                // CollapseSpliters.
                _form.spliContainerRequest.Collapsed = !_form.spliContainerRequest.Collapsed;
            }
            catch (Exception exception)
            {
                Application.GetInstance().SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Switching to this nav group selects the requests tab page, keeping the nav bar and the
        /// tabs in step.
        /// </summary>
        private void approvalNaBar_ActiveGroupChanged(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            if (e.Group == _requestGroup)
            {
                _form.tblContract.SelectedTabPage = _form.requestPage;
            }
        }
        /// <summary>
        /// These items are created in BuildNavBar and are null until then; only the handlers
        /// attached there use them.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItem showallItens;
        private DevExpress.XtraNavBar.NavBarItem onlyPendingItens;
        private DevExpress.XtraNavBar.NavBarItem approveItens;
        private DevExpress.XtraNavBar.NavBarItem disaproveItens;
        private DevExpress.XtraNavBar.NavBarItem filter;

        /// <summary>
        /// Called by the request grid's column handlers; it stores the request grid's layout only,
        /// not the history grid's.
        /// </summary>
        private void SaveLayouttoRegistry()
        {
            GridViewFormatHelper.SaveLayoutToRegistry(_form.requestView, _form);
        }
    }
}
