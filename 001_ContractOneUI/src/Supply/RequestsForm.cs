/*
 * Shows purchase requisitions in a master grid, the lines of the focused requisition in a detail
 * grid, and its approval flow in a third grid, with a side navigation bar to filter, open, add and
 * cancel requisitions. The constructor checks the read permission, builds the nav bar, formats
 * every grid and then restores saved column layouts, all before any data is loaded. Data only
 * arrives when a nav item, the search box or a closed child form calls FillRequests,
 * FillRequestsByLinesStatus or SearchQuotation. Each of these rebinds the master grid;
 * FillRequests and FillRequestsByLinesStatus then call FillLines and EnableButtonByStatus, so the
 * detail grid and the button states follow the focused requisition. Focus changes on the master
 * grid drive both the line refresh and the approval-flow refresh, and column moves or resizes in
 * any grid are written back to the registry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo;
using ContractOne.DI.Supply;
using ContractOne.UI.Contracts;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.DI.B1.Employees;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using BoMessageTime = Obberel.UI.BoMessageTime;
using Button = Obberel.UI.Button;
using DialogResult = System.Windows.Forms.DialogResult;
using Form = Obberel.UI.Form;
using Keys = System.Windows.Forms.Keys;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Panel = System.Windows.Forms.Panel;
using SplitGroupPanelCollapsedEventArgs = global::DevExpress.XtraEditors.SplitGroupPanelCollapsedEventArgs;
using ColumnEventArgs = DevExpress.XtraGrid.Views.Base.ColumnEventArgs;

namespace ContractOne.UI.Supply
{
    /// <summary>
    /// Main list form for purchase requisitions; it opens RequestForm for single records and
    /// reloads its own grids when that form closes.
    /// </summary>
    public class RequestsForm : Form
    {
        /// <summary>
        /// Shared by both helpers below, so it is created before them in the constructor.
        /// </summary>
        private readonly ContractOne.DI.Sbo.DimensionService _dimensionService;
        /// <summary>
        /// Used after layouts are restored to change which dimension code columns are visible in
        /// the line and request grids.
        /// </summary>
        private readonly ContractOne.UI.Helpers.CenterConstHelper _centerConstHelper;
        /// <summary>
        /// Binds dimension columns to the request and line grids during formatting.
        /// </summary>
        private readonly ContractOne.UI.Helpers.DimensionHelper _dimensionHelper;

        #region NavBar
        /// <summary>
        /// Built in code rather than the designer, then added to navBarRequest as its only and
        /// active group.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarGroup _requestNavGroup;
        /// <summary>
        /// Kept as a field because EnableButtonByStatus switches its caption between edit and view
        /// after every reload.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItem _editRequest;
        /// <summary>
        /// Kept as a field because EnableButtonByStatus enables it only for a selected, editable
        /// requisition.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItem _cancelRequest;
        #endregion

        #region Constructor
        /// <summary>
        /// The permission check runs first, before the dimension service, the helpers or any
        /// control exists.
        /// </summary>
        public RequestsForm()
        {
            Permission.HasPermission(Security.RequestForPurchase, Obberel.DI.B1.UserPermissions.PermissionType.Read, true);

            // The service is created before the two helpers because each of them is constructed
            // with it.
            _dimensionService = new ContractOne.DI.Sbo.DimensionService();
            _centerConstHelper = new ContractOne.UI.Helpers.CenterConstHelper(_dimensionService);
            _dimensionHelper = new ContractOne.UI.Helpers.DimensionHelper(_dimensionService);
            
            // Must run before InitilizeForm, which reads requestView, lineView,
            // gridViewApprovalFlow and navBarRequest created here.
            InitializeComponent();
            InitilizeForm();
        }
        #endregion

        #region Initialize Form

        /// <summary>
        /// Formats the grids without loading rows; the form stays empty until a nav item or a
        /// search fills it.
        /// </summary>
        private void InitilizeForm()
        {
            BuildNavBar();

            // One DBContractOne instance supplies the lookup sources for all three format methods.
            var dbContractOne = new DBContractOne();
            FormatRequest(dbContractOne);
            FormatLine(dbContractOne);
            FormatReqApprovalFlowStatus(dbContractOne);
            // Runs after formatting, so saved layouts are applied on top of the columns the format
            // methods created.
            RestoreLayouts();
        }

        /// <summary>
        /// Restores the saved layout of each of the four grid views, then adjusts the dimension
        /// columns.
        /// </summary>
        private void RestoreLayouts()
        {
            RestoreLayoutFromRegistry(requestView);
            RestoreLayoutFromRegistry(lineView);
            RestoreLayoutFromRegistry(approvalView);
            RestoreLayoutFromRegistry(gridViewApprovalFlow);

            // Placed after the restores, so these visibility changes are the last ones applied to
            // the line and request grids.
            _centerConstHelper.ChangeVisibilityDimensionsCode(lineView);
            _centerConstHelper.ChangeVisibilityDimensionsCode(requestView);
        }

        /// <summary>
        /// Formats the approval flow grid with a status lookup and then hides every column except
        /// five.
        /// </summary>
        private void FormatReqApprovalFlowStatus(DBContractOne dbContract)
        {
            // Maps the StatusId column to the status description, looked up by ID in the approval
            // flow status domain.
            var dicionaryStatus = dbContract.CreateFormatGridParam<ApprovalFlowStatus>(
                ApprovalFlow.FieldsName.StatusId,
                TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.ID,
                TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.Description);

            gridViewApprovalFlow.FormatGrid<ApprovalFlow>(dbContract, dicionaryStatus);
            // SetVisbleOnly hides all other columns, so a field added to ApprovalFlow stays hidden
            // unless it is added to this list.
            gridViewApprovalFlow.SetVisbleOnly(new List<string>
            {
                ApprovalFlow.FieldsName.SeqName,
                ApprovalFlow.FieldsName.UserName,
                ApprovalFlow.FieldsName.StatusId,
                ApprovalFlow.FieldsName.DateUpdate,
                ApprovalFlow.FieldsName.Reason
            });
        }

        /// <summary>
        /// Configures the line grid: lookup columns, hidden key columns, item links, colours,
        /// export menu, dimensions and unit conversion.
        /// </summary>
        private void FormatLine(DBContractOne dbContractOne)
        {
            // Shows the unit measure column through the UnitMeasure table, matched by Symbol and
            // displayed by Name.
            var blockStatus = dbContractOne.CreateFormatGridParam<ContractOne.DI.UnitMeasures.UnitMeasure>(
                RequestPurchaseLine.FieldsName.MeasureUnitId,
                ContractOne.DI.UnitMeasures.UnitMeasure.FieldsName.Symbol,
                ContractOne.DI.UnitMeasures.UnitMeasure.FieldsName.Name);

            var dicionaryStatus = dbContractOne.CreateFormatGridParam<RequestStatus>(
                RequestPurchaseLine.FieldsName.StatusId,
                TableAdapterDomain<RequestStatusEnum>.FieldsName.ID,
                TableAdapterDomain<RequestStatusEnum>.FieldsName.Description);

            lineView.FormatGrid<RequestPurchaseLine>(dbContractOne, blockStatus, dicionaryStatus);
            // Hides the line's own Id and the RequestId key that FillLines uses to filter lines by
            // requisition.
            lineView.SetVisible(new List<string>
            {
                RequestPurchaseLine.FieldsName.Id,
                RequestPurchaseLine.FieldsName.RequestId
            }, false);

            lineView.Columns[RequestPurchaseLine.FieldsName.ItemCode]
                .SetLinkedButton(BoLinkedObject.oItems);

            lineView.SetColors();

            lineView.CreateMenuExportLocalized();

            _dimensionHelper.BindColumnBy(lineView);
            _dimensionHelper.UpdateCenterConst(false);

            // Ties the unit column to the two quantity columns so both quantities are handled
            // together with the selected unit.
            var unitMeasureGridHelper = new UnitMeasureGridHelper(lineView);
            unitMeasureGridHelper.SetUnitFieldName(RequestPurchaseLine.FieldsName.MeasureUnitId);
            unitMeasureGridHelper.SetQuantityFieldNames(new string[] 
            {
                RequestPurchaseLine.FieldsName.Quantity,
                RequestPurchaseLine.FieldsName.QuantityApproval
            });
        }

        /// <summary>
        /// Reloads the master grid for one status, where None means no status filter, then the
        /// detail lines and the button states.
        /// </summary>
        private void FillRequests(RequestStatusEnum pStatus = RequestStatusEnum.None, int requestId = 0)
        {
            // The query is limited to the current user name and runs against the company database.
            var tbRequests = RequestPurchaseQuery.GetAllBy(pStatus, Program.GetUserName(), Program.GetCompanyDb());

            // Clearing the data source first makes the grid rebind even if the query returns a
            // comparable source.
            requestGrid.DataSource = null;
            requestGrid.DataSource = tbRequests;

            // Passes the same status on, so with Pending selected only Pending lines of the
            // focused requisition are shown.
            FillLines(pStatus);
            EnableButtonByStatus();
        }

        /// <summary>
        /// Configures the master grid from the query's column set and four lookups for status,
        /// requester, company and source.
        /// </summary>
        private void FormatRequest(DBContractOne dbContractOne)
        {
            var dictionarySource = dbContractOne.CreateFormatGridParam<RequestSource>(
                RequestPurchase.FieldsName.SourceId,
                TableAdapterDomain<RequestSourceEnum>.FieldsName.ID,
                TableAdapterDomain<RequestSourceEnum>.FieldsName.Description);

            var dictionaryStatus = dbContractOne.CreateFormatGridParam<RequestStatus>(
                RequestPurchase.FieldsName.StatusId,
                TableAdapterDomain<RequestStatusEnum>.FieldsName.ID,
                TableAdapterDomain<RequestStatusEnum>.FieldsName.Description);

            // Requester names come from the company database by employee id, while the other
            // lookups use the ContractOne database.
            var dictionaryEmployees = Program.GetCompanyDb().CreateFormatGridParam<Employee>(
                RequestPurchase.FieldsName.RequesterId,
                Employee.FieldsName.empID,
                Employee.FieldsName.firstName);

            var dictionaryCompany = dbContractOne.CreateFormatGridParam<CompanySource>(
                RequestPurchase.FieldsName.CompanyId,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName);
            
            // Columns come from the query rather than from the RequestPurchase type, because the
            // grid is bound to the query result.
            var columns = RequestPurchaseQuery.GetColumns(Program.GetCompanyDb());
            requestView.FormatGrid(columns, dictionaryStatus, dictionaryEmployees, dictionaryCompany, dictionarySource);

            requestView.CreateMenuExportLocalized();

            // Points the project name column at the name the query uses for that field, so the
            // column finds its value after binding.
            requestView.Columns[ProjectCode.FieldsName.PrjName].FieldName = RequestPurchaseQuery.FieldName.PrjName;

            var linkedButtonHelper = new LinkedButtonHelper();
            linkedButtonHelper.SetContract(requestView, RequestPurchase.FieldsName.ContractId);
            requestView.Columns[RequestPurchase.FieldsName.PrjCode].SetLinkedButton(BoLinkedObject.oProjects);
            // Project code and contract columns carry link buttons and are read-only so the link
            // cannot be edited in the grid.
            requestView.Columns[RequestPurchase.FieldsName.PrjCode].OptionsColumn.ReadOnly = true;
            requestView.Columns[RequestPurchase.FieldsName.ContractId].OptionsColumn.ReadOnly = true;

            requestView.SetColors();
            _dimensionHelper.BindColumnBy(requestView);
            _dimensionHelper.UpdateCenterConst(false);

            // Subscribed here and not in the designer, so this handler runs together with
            // ViewContFocusedRowChanged on every focus change.
            requestView.FocusedRowChanged += requestView_FocusedRowChanged;

            requestView.SetVisible(new List<string>
            {
                RequestPurchase.FieldsName.TypeDocumentId
            }, false);
        }

        /// <summary>
        /// Refreshes the approvers grid on each focus change; errors are shown as a message, not
        /// thrown out of the event.
        /// </summary>
        private void requestView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                FillReqPurchaseApprovalFlow();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Loads the approval flow of the focused requisition into the approvers grid.
        /// </summary>
        private void FillReqPurchaseApprovalFlow()
        {
            var row = requestView.GetFocusedDataRow();
            // Without a focused row, or when the record lookup below returns null, the method
            // returns and the previous flow stays in the grid.
            if (row is null)
                return;

            var static_request = DBContractOne.GetByKey<RequestPurchase>(
                row[RequestPurchase.FieldsName.Id].To<int>());

            if (static_request is null)
                return;

            var reqApprovalFlow = DBContractOne.CreateObject<ApprovalFlow>();
            // Waits synchronously on the task; a failure inside it arrives wrapped in an
            // AggregateException and is caught by the calling handler.
            var dataSource =
                reqApprovalFlow.GetApprovalsFlowAsync(static_request.Id, 0, ApprovalPlaceEnum.RequestPurchase).Result;

            dataGridApprovalFlow.DataSource = dataSource;
        }

        /// <summary>
        /// Creates the single nav group and its items in display order, with a separator before the
        /// record actions.
        /// </summary>
        private void BuildNavBar()
        {
            _requestNavGroup = new DevExpress.XtraNavBar.NavBarGroup("Solicitações");

            var navBarItemShowAll = new DevExpress.XtraNavBar.NavBarItem("Exibir Todas")
            { SmallImage = ContractOne.UI.Properties.Resources.form_list_show_all };
            navBarItemShowAll.LinkPressed += FilterByAllLinkPressed;

            var navBarItemShowPending = new DevExpress.XtraNavBar.NavBarItem("Listar Pendentes")
            { SmallImage = ContractOne.UI.Properties.Resources.form_list_show_pending };
            navBarItemShowPending.LinkPressed += FilterByPendingLinkPressed;

            var showPendingCorrection = new DevExpress.XtraNavBar.NavBarItem("Pendentes de Correção")
            { SmallImage = ContractOne.UI.Properties.Resources.form_list_show_active };
            showPendingCorrection.LinkPressed += showPendingCorrection_LinkPressed;

            var navBarItemShowDisapproved = new DevExpress.XtraNavBar.NavBarItem("Listar Reprovadas")
            { SmallImage = ContractOne.UI.Properties.Resources.form_list_show_reproved };
            navBarItemShowDisapproved.LinkPressed += FilterByDisaprovedLinkPressed;

            var showOnQuotation = new DevExpress.XtraNavBar.NavBarItem("Em cotação")
            { SmallImage = ContractOne.UI.Properties.Resources.form_list_show_active };
            showOnQuotation.LinkPressed += showOnQuotation_LinkPressed;

            var navBarItemNew = new DevExpress.XtraNavBar.NavBarItem("Novo")
            { SmallImage = ContractOne.UI.Properties.Resources.form_list_new };
            navBarItemNew.LinkPressed += AddRequestLinkPressed;

            _editRequest = new DevExpress.XtraNavBar.NavBarItem("Editar")
            { SmallImage = ContractOne.UI.Properties.Resources.form_list_edit };
            _editRequest.LinkPressed += EditRequestLinkPressed;

            _cancelRequest = new DevExpress.XtraNavBar.NavBarItem("Cancelar")
            { SmallImage = ContractOne.UI.Properties.Resources.form_list_cancel };
            _cancelRequest.LinkPressed += CancelRequestLinkPressed;

            // Wraps each item in a NavBarItemLink; this list order is the order shown in the pane.
            _requestNavGroup.ItemLinks.AddRange(new List<DevExpress.XtraNavBar.NavBarItem>
            {
                navBarItemShowAll,
                showOnQuotation,
                showPendingCorrection,
                navBarItemShowPending,
                navBarItemShowDisapproved,
                new DevExpress.XtraNavBar.NavBarSeparatorItem(),
                navBarItemNew,_editRequest,_cancelRequest
            }.Select(c => new DevExpress.XtraNavBar.NavBarItemLink(c)).ToArray());

            navBarRequest.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] { _requestNavGroup });
            navBarRequest.ActiveGroup = _requestNavGroup;
        }

        /// <summary>
        /// Loads requisitions in quotation status; errors from the query or rebinding are shown as
        /// a message.
        /// </summary>
        private void showOnQuotation_LinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillRequests(RequestStatusEnum.OnQuotation);
                EnableButtonByStatus();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Loads requisitions that have lines awaiting correction, using a dedicated query instead
        /// of a status filter.
        /// </summary>
        private void showPendingCorrection_LinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillRequestsByLinesStatus();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Binds the pending-correction requisitions, then shows only RequestCorrection lines of
        /// the focused one and refreshes buttons.
        /// </summary>
        private void FillRequestsByLinesStatus()
        {
            // Unlike FillRequests, this query takes no user name, only the company database.
            var resultListRequests = RequestPurchaseQuery.GetRequestsPendingCorrection(Program.GetCompanyDb());

            requestGrid.DataSource = null;
            requestGrid.DataSource = resultListRequests;

            FillLines(RequestStatusEnum.RequestCorrection);
            EnableButtonByStatus();
        }

        /// <summary>
        /// Sets the nav item states from the focused requisition; with no valid row a new empty
        /// RequestPurchase is used instead.
        /// </summary>
        private void EnableButtonByStatus()
        {
            var request = new RequestPurchase();

            if (requestView.IsValidRowHandle(requestView.FocusedRowHandle))
                request = GetRequestSelected();

            // Buttons count as enabled only when a stored requisition with a nonzero Id is
            // focused.
            var enableButtons = request.Id != 0;

            // The caption follows IsEditbale even when no row is focused, because the empty
            // placeholder request is still asked.
            _editRequest.Caption = request.IsEditbale() ? "Editar" : "Visualizar";
            _cancelRequest.Enabled = enableButtons && request.IsEditbale();
            // The approve, reject and correction buttons show only for a selected requisition
            // pending approval.
            approvalRequestPainel.Visible = enableButtons && request.IsPendingApproval();

            // Repaints the nav bar so the new caption and enabled state appear at once.
            navBarRequest.Refresh();
        }

        /// <summary>
        /// Asks for confirmation, cancels the focused requisition and reloads the list.
        /// </summary>
        private void CancelRequestLinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Loaded before the question, so a missing selection raises its error without
                // showing the prompt.
                var request = GetRequestSelected();

                var result = MessageBox("Deseja cancelar a requisição selecionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                    return;

                request.Cancel();

                // Reloads filtered by the request's StatusEnum as read after Cancel returns.
                FillRequests(request.StatusEnum);
                ShowSucessfullMessage("Operação realizada com sucesso.");
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Throws when no valid row is focused, otherwise reloads the focused requisition from the
        /// database by its Id.
        /// </summary>
        public RequestPurchase GetRequestSelected()
        {
            CheckForRequestSelectect();

            var id = requestView.GetFocusedRowCellValue(RequestPurchase.FieldsName.Id).To<int>();
            var contract = DBContractOne.GetByKey<RequestPurchase>(id, "Requisição");
            return contract;
        }

        /// <summary>
        /// The exception message is what the calling handlers display through ShowMessageError.
        /// </summary>
        private void CheckForRequestSelectect()
        {
            if (!requestView.IsValidRowHandle(requestView.FocusedRowHandle))
                throw new Exception("Por favor, selecione uma linha.");
        }

        /// <summary>
        /// Loads all requisitions of the user, with no status filter on requisitions or lines.
        /// </summary>
        private void FilterByAllLinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillRequests();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Loads disapproved requisitions and only their disapproved lines.
        /// </summary>
        private void FilterByDisaprovedLinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillRequests(RequestStatusEnum.Disapproved);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Loads pending requisitions and only their pending lines.
        /// </summary>
        private void FilterByPendingLinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillRequests(RequestStatusEnum.Pending);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the focused requisition; the caption says view or edit, but the form mode passed
        /// is always edit.
        /// </summary>
        private void EditRequestLinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowRequestFormEditMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens an empty new requisition in add mode.
        /// </summary>
        private void AddRequestLinkPressed(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowRequestFormAddMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #region Events
        #region Public

        /// <summary>
        /// Creates a new requisition object through DBContractOne and shows it in add mode.
        /// </summary>
        private void ShowRequestFormAddMode()
        {
            var request = DBContractOne.CreateObject<RequestPurchase>();
            ShowRequest(request, BoFormMode.fm_ADD_MODE);
        }
        #endregion

        #region Private
        /// <summary>
        /// Collapses the left panel of the main splitter when the navigation pane changes state.
        /// </summary>
        private void NavBarRequestNavPaneStateChanged(object sender, EventArgs e)
        {
            clientSplitContainer.SetPanelCollapsed(true);
        }

        /// <summary>
        /// When the splitter panel collapses, the navigation pane is set back to expanded.
        /// </summary>
        private void SpliRequestSplitGroupPanelCollapsed(object sender, SplitGroupPanelCollapsedEventArgs e)
        {
            navBarRequest.OptionsNavPane.NavPaneState = DevExpress.XtraNavBar.NavPaneState.Expanded;
        }
        /// <summary>
        /// The Fechar button closes the form with an OK dialog result.
        /// </summary>
        private void CmdOkClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion Private
        #endregion Events
        #endregion

        /// <summary>
        /// Designer-wired focus handler: reloads the unfiltered lines of the new focused
        /// requisition and refreshes button states.
        /// </summary>
        private void ViewContFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                FillLines();
                EnableButtonByStatus();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Binds the lines of the focused requisition, optionally filtered by line status.
        /// </summary>
        private void FillLines(RequestStatusEnum status = RequestStatusEnum.None)
        {
            // Stays 0 when no row is focused, so the lookup then asks for lines whose RequestId is
            // 0.
            var focusedId = 0;
            // Cleared first so a failing lookup below leaves the grid empty rather than showing
            // the previous requisition's lines.
            lineGrid.DataSource = null;

            if (requestView.IsValidRowHandle(requestView.FocusedRowHandle))
                focusedId = requestView.GetFocusedRowCellValue(RequestPurchase.FieldsName.Id).To<int>();

            var listLine = DBContractOne.GetAll<RequestPurchaseLine>(new KeyValuePair<string, object>(RequestPurchaseLine.FieldsName.RequestId, focusedId));

            if (status != RequestStatusEnum.None)
                lineGrid.DataSource = listLine.Where(line => line.StatusEnum == status);
            else
                lineGrid.DataSource = listLine;
        }

        /// <summary>
        /// Double-clicking the master grid opens the focused requisition, like the Editar nav item.
        /// </summary>
        private void ViewContDoubleClick(object sender, EventArgs e)
        {
            try
            {
                ShowRequestFormEditMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Fails with the selection message when no row is focused, before any form opens.
        /// </summary>
        private void ShowRequestFormEditMode()
        {
            var request = GetRequestSelected();
            ShowRequest(request, BoFormMode.fm_EDIT_MODE);
        }

        /// <summary>
        /// Opens the requisition form without blocking; this form keeps working while it is open.
        /// </summary>
        public void ShowRequest(RequestPurchase request, BoFormMode formMode)
        {
            var requestForm = new RequestForm(request, formMode);
            requestForm.Show();
            // On close the list is reloaded without a status filter, so a filtered view returns to
            // all requisitions.
            requestForm.FormClosed += (s, e1) => { FillRequests(requestId: request.Id); };
        }

        /// <summary>
        /// Confirms with the user, then reloads all requisitions and shows a success message.
        /// </summary>
        private void ApproveButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Fetched first so a missing selection fails before the confirmation prompt.
                var request = GetRequestSelected();

                var result = MessageBox("Deseja aprovar a sequência do requisição selecionado?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) return;

                FillRequests();

                ShowSucessfullMessage("Operação realizada com sucesso.");
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Requires two steps, a yes answer and then an OK from the comment dialog; either refusal
        /// ends the handler.
        /// </summary>
        private void DisapprovedButtonClick(object sender, EventArgs e)
        {
            try
            {
                var request = GetRequestSelected();

                var result = MessageBox("Deseja reprovar a sequência do requisição selecionada?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) return;

                var frmComment = new CommentForm();
                if (frmComment.ShowDialog(this) != DialogResult.OK)
                    return;

                // Reloads filtered by the status read from the request when the handler started.
                FillRequests(request.StatusEnum);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }
        
        /// <summary>
        /// Same two-step confirmation as the reject handler, then reloads with the status the
        /// request had when fetched.
        /// </summary>
        private void CorrectionRequestButtonClick(object sender, EventArgs e)
        {
            try
            {
                var request = GetRequestSelected();

                var result = MessageBox("Deseja pedir alguma correção ao requisição selecionada?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) return;

                var frmComment = new CommentForm();
                if (frmComment.ShowDialog(this) != DialogResult.OK) return;
                FillRequests(request.StatusEnum);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Reuses the focus handler with the current row as both old and new, so lines and buttons
        /// follow the row focused after filtering.
        /// </summary>
        private void ViewContColumnFilterChanged(object sender, EventArgs e)
        {
            ViewContFocusedRowChanged(sender, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(requestView.FocusedRowHandle, requestView.FocusedRowHandle));
        }

        /// <summary>
        /// Moves focus to the first matching row as the user types, without querying the database.
        /// </summary>
        private void TxtFindEditValueChanged(object sender, EventArgs e)
        {
            requestView.StartIncrementalSearch(txtFind.Text);
        }

        /// <summary>
        /// Saves only while the form is shown, so column events raised during formatting and
        /// restoring in the constructor are not written back.
        /// </summary>
        private void SaveLayouttoRegistry(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            if (Visible)
                GridViewFormatHelper.SaveLayoutToRegistry(gridView, this);
        }

        /// <summary>
        /// Reads the layout saved for this grid view and this form; called once per view during
        /// construction.
        /// </summary>
        private void RestoreLayoutFromRegistry(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            GridViewFormatHelper.RestoreLayoutFromRegistry(gridView, this);
        }

        /// <summary>
        /// Layout save errors go to the status bar instead of a dialog, so dragging or resizing
        /// columns is not interrupted.
        /// </summary>
        private void requestView_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(requestView);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.MESSAGETIME_MEDIUM, BoStatusBarMessageType.sbmt_Error);
            }
        }

        private void requestView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(requestView);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.MESSAGETIME_MEDIUM, BoStatusBarMessageType.sbmt_Error);
            }
        }

        private void lineView_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(lineView);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.MESSAGETIME_MEDIUM, BoStatusBarMessageType.sbmt_Error);
            }
        }

        private void lineView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(lineView);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.MESSAGETIME_MEDIUM, BoStatusBarMessageType.sbmt_Error);
            }
        }

        private void approvalView_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(approvalView);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.MESSAGETIME_MEDIUM, BoStatusBarMessageType.sbmt_Error);
            }
        }

        private void approvalView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(approvalView);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.MESSAGETIME_MEDIUM, BoStatusBarMessageType.sbmt_Error);
            }
        }

        private void gridViewApprovalFlow_ColumnPositionChanged(object sender, EventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewApprovalFlow);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.MESSAGETIME_MEDIUM, BoStatusBarMessageType.sbmt_Error);
            }
        }

        private void gridViewApprovalFlow_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            try
            {
                SaveLayouttoRegistry(gridViewApprovalFlow);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.MESSAGETIME_MEDIUM, BoStatusBarMessageType.sbmt_Error);
            }
        }

        /// <summary>
        /// Enter runs a database search, and Down moves keyboard focus from the search box into the
        /// master grid.
        /// </summary>
        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Cursor = Cursors.WaitCursor;
                    SearchQuotation();
                }

                if (e.KeyCode == Keys.Down)
                    requestGrid.Select();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // Restores the cursor even when the search throws.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces the master grid source with the search result and tries to keep the focused row
        /// position.
        /// </summary>
        private void SearchQuotation()
        {
            // The handle is read before rebinding because the new data source resets focus.
            var rowIndexFocused = requestView.FocusedRowHandle;

            var request = DBContractOne.CreateObject<RequestPurchase>();
            requestGrid.DataSource = request.GetBySearchValue(txtFind.Text);

            // Example: with row 5 focused and a 3-row result the condition fails and focus stays
            // where rebinding left it; with 8 rows row 5 is refocused.
            if (rowIndexFocused < requestView.RowCount)
                requestView.FocusedRowHandle = rowIndexFocused;
        }

        #region Autogenerated code
        /// <summary>
        /// Disposes the designer component container, if any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the designer event handlers, including the
        /// master grid's focus, filter and double-click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.clientSplitContainer = new Obberel.UI.SpliContainer();
            this.navBarRequest = new DevExpress.XtraNavBar.NavBarControl();
            this.requestTabControl = new Obberel.UI.TabControl();
            this.requestPage = new DevExpress.XtraTab.XtraTabPage();
            this.staticText1 = new Obberel.UI.StaticText();
            this.gridAndDetailsRequestSplitContainer = new Obberel.UI.SpliContainer();
            this.requestGrid = new Obberel.UI.DataGrid();
            this.requestView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.detailsTabControl = new Obberel.UI.TabControl();
            this.linePage = new DevExpress.XtraTab.XtraTabPage();
            this.lineGrid = new Obberel.UI.DataGrid();
            this.lineView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aprovalPage = new DevExpress.XtraTab.XtraTabPage();
            this.approvalGrid = new Obberel.UI.DataGrid();
            this.approvalView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.approvalRequestPainel = new Panel();
            this.correctionRequestButton = new Obberel.UI.Button();
            this.disapprovedButton = new Obberel.UI.Button();
            this.approveButton = new Obberel.UI.Button();
            this.xtraTabPageApproval = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridApprovalFlow = new Obberel.UI.DataGrid();
            this.gridViewApprovalFlow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblFind = new Obberel.UI.StaticText();
            this.txtFind = new Obberel.UI.EditText();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.clientSplitContainer)).BeginInit();
            this.clientSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarRequest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestTabControl)).BeginInit();
            this.requestTabControl.SuspendLayout();
            this.requestPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAndDetailsRequestSplitContainer)).BeginInit();
            this.gridAndDetailsRequestSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.requestGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsTabControl)).BeginInit();
            this.detailsTabControl.SuspendLayout();
            this.linePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineView)).BeginInit();
            this.aprovalPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.approvalGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvalView)).BeginInit();
            this.approvalRequestPainel.SuspendLayout();
            this.xtraTabPageApproval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // clientSplitContainer
            // 
            this.clientSplitContainer.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.clientSplitContainer.CollapsePanel = global::DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.clientSplitContainer.Location = new global::System.Drawing.Point(8, 6);
            this.clientSplitContainer.Name = "clientSplitContainer";
            this.clientSplitContainer.Panel1.Controls.Add(this.navBarRequest);
            this.clientSplitContainer.Panel1.Text = "Panel1";
            this.clientSplitContainer.Panel2.Controls.Add(this.requestTabControl);
            this.clientSplitContainer.Panel2.Text = "Panel2";
            this.clientSplitContainer.Size = new global::System.Drawing.Size(769, 417);
            this.clientSplitContainer.SplitterPosition = 176;
            this.clientSplitContainer.TabIndex = 0;
            this.clientSplitContainer.Text = "spliContainer1";
            this.clientSplitContainer.SplitGroupPanelCollapsed += new global::DevExpress.XtraEditors.SplitGroupPanelCollapsedEventHandler(this.SpliRequestSplitGroupPanelCollapsed);
            // 
            // navBarRequest
            // 
            this.navBarRequest.ActiveGroup = null;
            this.navBarRequest.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navBarRequest.ContentButtonHint = null;
            this.navBarRequest.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.navBarRequest.Location = new global::System.Drawing.Point(0, 0);
            this.navBarRequest.Name = "navBarRequest";
            this.navBarRequest.OptionsNavPane.ExpandedWidth = 200;
            this.navBarRequest.PaintStyleKind = global::DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarRequest.Size = new global::System.Drawing.Size(176, 417);
            this.navBarRequest.StoreDefaultPaintStyleName = true;
            this.navBarRequest.TabIndex = 0;
            this.navBarRequest.Text = "Contrato";
            this.navBarRequest.NavPaneStateChanged += new System.EventHandler(this.NavBarRequestNavPaneStateChanged);
            // 
            // requestTabControl
            // 
            this.requestTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.requestTabControl.AppearancePage.Header.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.requestTabControl.AppearancePage.Header.TextOptions.VAlignment = global::DevExpress.Utils.VertAlignment.Center;
            this.requestTabControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.requestTabControl.HeaderLocation = global::DevExpress.XtraTab.TabHeaderLocation.Left;
            this.requestTabControl.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.requestTabControl.Location = new global::System.Drawing.Point(0, 0);
            this.requestTabControl.Name = "requestTabControl";
            this.requestTabControl.SelectedTabPage = this.requestPage;
            this.requestTabControl.ShowTabHeader = global::DevExpress.Utils.DefaultBoolean.False;
            this.requestTabControl.Size = new global::System.Drawing.Size(587, 417);
            this.requestTabControl.TabIndex = 0;
            this.requestTabControl.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.requestPage});
            this.requestTabControl.TabPageWidth = 75;
            // 
            // requestPage
            // 
            this.requestPage.Controls.Add(this.staticText1);
            this.requestPage.Controls.Add(this.gridAndDetailsRequestSplitContainer);
            this.requestPage.Controls.Add(this.lblFind);
            this.requestPage.Controls.Add(this.txtFind);
            this.requestPage.Name = "requestPage";
            this.requestPage.Size = new global::System.Drawing.Size(580, 410);
            this.requestPage.TabPageWidth = 60;
            this.requestPage.Text = "Contratos";
            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.Font = new global::System.Drawing.Font("Tahoma", 11.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.staticText1.LinkedTo = null;
            this.staticText1.Location = new global::System.Drawing.Point(478, 7);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new global::System.Drawing.Size(99, 18);
            this.staticText1.TabIndex = 5;
            this.staticText1.Text = "Requisições";
            // 
            // gridAndDetailsRequestSplitContainer
            // 
            this.gridAndDetailsRequestSplitContainer.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.gridAndDetailsRequestSplitContainer.CollapsePanel = global::DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.gridAndDetailsRequestSplitContainer.FixedPanel = global::DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.gridAndDetailsRequestSplitContainer.Horizontal = false;
            this.gridAndDetailsRequestSplitContainer.Location = new global::System.Drawing.Point(8, 37);
            this.gridAndDetailsRequestSplitContainer.Name = "gridAndDetailsRequestSplitContainer";
            this.gridAndDetailsRequestSplitContainer.Panel1.Controls.Add(this.requestGrid);
            this.gridAndDetailsRequestSplitContainer.Panel1.Text = "Panel1";
            this.gridAndDetailsRequestSplitContainer.Panel2.Controls.Add(this.detailsTabControl);
            this.gridAndDetailsRequestSplitContainer.Panel2.Text = "Panel2";
            this.gridAndDetailsRequestSplitContainer.Size = new global::System.Drawing.Size(570, 370);
            this.gridAndDetailsRequestSplitContainer.SplitterPosition = 173;
            this.gridAndDetailsRequestSplitContainer.TabIndex = 4;
            this.gridAndDetailsRequestSplitContainer.Text = "spliContainer2";
            // 
            // requestGrid
            // 
            this.requestGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.requestGrid.DontSavePosition = false;
            this.requestGrid.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
            this.requestGrid.Location = new global::System.Drawing.Point(0, 0);
            this.requestGrid.MainView = this.requestView;
            this.requestGrid.Name = "requestGrid";
            this.requestGrid.Size = new global::System.Drawing.Size(570, 191);
            this.requestGrid.TabIndex = 0;
            this.requestGrid.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.requestView});
            // 
            // requestView
            // 
            this.requestView.Appearance.FocusedCell.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.requestView.Appearance.FocusedCell.ForeColor = global::System.Drawing.Color.Black;
            this.requestView.Appearance.FocusedRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.requestView.Appearance.FocusedRow.ForeColor = global::System.Drawing.Color.Black;
            this.requestView.Appearance.HideSelectionRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.requestView.Appearance.HideSelectionRow.ForeColor = global::System.Drawing.Color.Black;
            this.requestView.Appearance.SelectedRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.requestView.Appearance.SelectedRow.ForeColor = global::System.Drawing.Color.Black;
            this.requestView.GridControl = this.requestGrid;
            this.requestView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.requestView.Name = "requestView";
            this.requestView.OptionsDetail.AllowZoomDetail = false;
            this.requestView.OptionsDetail.EnableMasterViewMode = false;
            this.requestView.OptionsDetail.ShowDetailTabs = false;
            this.requestView.OptionsDetail.SmartDetailExpand = false;
            this.requestView.OptionsView.ColumnAutoWidth = false;
            this.requestView.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.requestView_ColumnWidthChanged);
            this.requestView.ColumnPositionChanged += new System.EventHandler(this.requestView_ColumnPositionChanged);
            this.requestView.FocusedRowChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ViewContFocusedRowChanged);
            this.requestView.ColumnFilterChanged += new System.EventHandler(this.ViewContColumnFilterChanged);
            this.requestView.DoubleClick += new System.EventHandler(this.ViewContDoubleClick);
            // 
            // detailsTabControl
            // 
            this.detailsTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.detailsTabControl.AppearancePage.Header.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.detailsTabControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.detailsTabControl.Location = new global::System.Drawing.Point(0, 0);
            this.detailsTabControl.Name = "detailsTabControl";
            this.detailsTabControl.SelectedTabPage = this.linePage;
            this.detailsTabControl.Size = new global::System.Drawing.Size(570, 173);
            this.detailsTabControl.TabIndex = 0;
            this.detailsTabControl.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.linePage,
            this.aprovalPage,
            this.xtraTabPageApproval});
            this.detailsTabControl.TabPageWidth = 100;
            // 
            // linePage
            // 
            this.linePage.Controls.Add(this.lineGrid);
            this.linePage.Name = "linePage";
            this.linePage.Size = new global::System.Drawing.Size(563, 146);
            this.linePage.TabPageWidth = 80;
            this.linePage.Text = "Insumos";
            // 
            // lineGrid
            // 
            this.lineGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lineGrid.DontSavePosition = false;
            this.lineGrid.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
            this.lineGrid.Location = new global::System.Drawing.Point(0, 0);
            this.lineGrid.MainView = this.lineView;
            this.lineGrid.Name = "lineGrid";
            this.lineGrid.Size = new global::System.Drawing.Size(563, 146);
            this.lineGrid.TabIndex = 1;
            this.lineGrid.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lineView});
            // 
            // lineView
            // 
            this.lineView.Appearance.FocusedCell.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.lineView.Appearance.FocusedCell.ForeColor = global::System.Drawing.Color.Black;
            this.lineView.Appearance.FocusedRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.lineView.Appearance.FocusedRow.ForeColor = global::System.Drawing.Color.Black;
            this.lineView.Appearance.HideSelectionRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.lineView.Appearance.HideSelectionRow.ForeColor = global::System.Drawing.Color.Black;
            this.lineView.Appearance.SelectedRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.lineView.Appearance.SelectedRow.ForeColor = global::System.Drawing.Color.Black;
            this.lineView.GridControl = this.lineGrid;
            this.lineView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.lineView.Name = "lineView";
            this.lineView.OptionsDetail.AllowZoomDetail = false;
            this.lineView.OptionsDetail.EnableMasterViewMode = false;
            this.lineView.OptionsDetail.ShowDetailTabs = false;
            this.lineView.OptionsDetail.SmartDetailExpand = false;
            this.lineView.OptionsView.ColumnAutoWidth = false;
            this.lineView.OptionsView.ShowDetailButtons = false;
            this.lineView.OptionsView.ShowGroupPanel = false;
            this.lineView.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.lineView_ColumnWidthChanged);
            this.lineView.ColumnPositionChanged += new System.EventHandler(this.lineView_ColumnPositionChanged);
            // 
            // aprovalPage
            // 
            this.aprovalPage.Controls.Add(this.approvalGrid);
            this.aprovalPage.Controls.Add(this.approvalRequestPainel);
            this.aprovalPage.Name = "aprovalPage";
            this.aprovalPage.PageVisible = false;
            this.aprovalPage.Size = new global::System.Drawing.Size(563, 146);
            this.aprovalPage.TabPageWidth = 80;
            this.aprovalPage.Text = "Aprovação";
            // 
            // approvalGrid
            // 
            this.approvalGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.approvalGrid.DontSavePosition = false;
            this.approvalGrid.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
            this.approvalGrid.Location = new global::System.Drawing.Point(0, 0);
            this.approvalGrid.MainView = this.approvalView;
            this.approvalGrid.Name = "approvalGrid";
            this.approvalGrid.Size = new global::System.Drawing.Size(563, 116);
            this.approvalGrid.TabIndex = 1;
            this.approvalGrid.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.approvalView});
            // 
            // approvalView
            // 
            this.approvalView.Appearance.FocusedCell.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.approvalView.Appearance.FocusedCell.ForeColor = global::System.Drawing.Color.Black;
            this.approvalView.Appearance.FocusedRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.approvalView.Appearance.FocusedRow.ForeColor = global::System.Drawing.Color.Black;
            this.approvalView.Appearance.HideSelectionRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.approvalView.Appearance.HideSelectionRow.ForeColor = global::System.Drawing.Color.Black;
            this.approvalView.Appearance.SelectedRow.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.approvalView.Appearance.SelectedRow.ForeColor = global::System.Drawing.Color.Black;
            this.approvalView.GridControl = this.approvalGrid;
            this.approvalView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.approvalView.Name = "approvalView";
            this.approvalView.OptionsCustomization.AllowColumnMoving = false;
            this.approvalView.OptionsCustomization.AllowFilter = false;
            this.approvalView.OptionsCustomization.AllowGroup = false;
            this.approvalView.OptionsCustomization.AllowSort = false;
            this.approvalView.OptionsDetail.AllowZoomDetail = false;
            this.approvalView.OptionsDetail.EnableMasterViewMode = false;
            this.approvalView.OptionsDetail.ShowDetailTabs = false;
            this.approvalView.OptionsDetail.SmartDetailExpand = false;
            this.approvalView.OptionsView.ColumnAutoWidth = false;
            this.approvalView.OptionsView.ShowDetailButtons = false;
            this.approvalView.OptionsView.ShowGroupPanel = false;
            this.approvalView.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.approvalView_ColumnWidthChanged);
            this.approvalView.ColumnPositionChanged += new System.EventHandler(this.approvalView_ColumnPositionChanged);
            // 
            // approvalRequestPainel
            // 
            this.approvalRequestPainel.Controls.Add(this.correctionRequestButton);
            this.approvalRequestPainel.Controls.Add(this.disapprovedButton);
            this.approvalRequestPainel.Controls.Add(this.approveButton);
            this.approvalRequestPainel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.approvalRequestPainel.Location = new global::System.Drawing.Point(0, 116);
            this.approvalRequestPainel.Name = "approvalRequestPainel";
            this.approvalRequestPainel.Size = new global::System.Drawing.Size(563, 30);
            this.approvalRequestPainel.TabIndex = 3;
            // 
            // correctionRequestButton
            // 
            this.correctionRequestButton.Location = new global::System.Drawing.Point(165, 3);
            this.correctionRequestButton.Name = "correctionRequestButton";
            this.correctionRequestButton.Size = new global::System.Drawing.Size(112, 23);
            this.correctionRequestButton.TabIndex = 0;
            this.correctionRequestButton.Text = "Pedido de Correção";
            this.correctionRequestButton.Click += new System.EventHandler(this.CorrectionRequestButtonClick);
            // 
            // disapprovedButton
            // 
            this.disapprovedButton.Location = new global::System.Drawing.Point(84, 3);
            this.disapprovedButton.Name = "disapprovedButton";
            this.disapprovedButton.Size = new global::System.Drawing.Size(75, 23);
            this.disapprovedButton.TabIndex = 0;
            this.disapprovedButton.Text = "Reprovar";
            this.disapprovedButton.Click += new System.EventHandler(this.DisapprovedButtonClick);
            // 
            // approveButton
            // 
            this.approveButton.Location = new global::System.Drawing.Point(3, 3);
            this.approveButton.Name = "approveButton";
            this.approveButton.Size = new global::System.Drawing.Size(75, 23);
            this.approveButton.TabIndex = 0;
            this.approveButton.Text = "Aprovar";
            this.approveButton.Click += new System.EventHandler(this.ApproveButtonClick);
            // 
            // xtraTabPageApproval
            // 
            this.xtraTabPageApproval.Controls.Add(this.dataGridApprovalFlow);
            this.xtraTabPageApproval.Name = "xtraTabPageApproval";
            this.xtraTabPageApproval.Size = new global::System.Drawing.Size(563, 146);
            this.xtraTabPageApproval.TabPageWidth = 80;
            this.xtraTabPageApproval.Text = "Aprovadores";
            // 
            // dataGridApprovalFlow
            // 
            this.dataGridApprovalFlow.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dataGridApprovalFlow.DontSavePosition = false;
            this.dataGridApprovalFlow.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridApprovalFlow.Location = new global::System.Drawing.Point(0, 0);
            this.dataGridApprovalFlow.MainView = this.gridViewApprovalFlow;
            this.dataGridApprovalFlow.Name = "dataGridApprovalFlow";
            this.dataGridApprovalFlow.Size = new global::System.Drawing.Size(563, 146);
            this.dataGridApprovalFlow.TabIndex = 5;
            this.dataGridApprovalFlow.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewApprovalFlow});
            // 
            // gridViewApprovalFlow
            // 
            this.gridViewApprovalFlow.GridControl = this.dataGridApprovalFlow;
            this.gridViewApprovalFlow.Name = "gridViewApprovalFlow";
            this.gridViewApprovalFlow.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewApprovalFlow.OptionsView.ColumnAutoWidth = false;
            this.gridViewApprovalFlow.OptionsView.ShowGroupPanel = false;
            this.gridViewApprovalFlow.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewApprovalFlow_ColumnWidthChanged);
            this.gridViewApprovalFlow.ColumnPositionChanged += new System.EventHandler(this.gridViewApprovalFlow_ColumnPositionChanged);
            // 
            // lblFind
            // 
            this.lblFind.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblFind.LinkedTo = this.txtFind;
            this.lblFind.Location = new global::System.Drawing.Point(5, 9);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new global::System.Drawing.Size(78, 17);
            this.lblFind.TabIndex = 2;
            this.lblFind.Text = "Pesquisar";
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.DataSourceInformation = null;
            this.txtFind.Location = new global::System.Drawing.Point(83, 9);
            this.txtFind.Name = "txtFind";
            this.txtFind.Properties.Appearance.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
            this.txtFind.Properties.Appearance.Options.UseFont = true;
            this.txtFind.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFind.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
            this.txtFind.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFind.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFind.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFind.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFind.Properties.AppearanceReadOnly.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFind.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFind.Properties.AutoHeight = false;
            this.txtFind.Properties.DisplayFormat.FormatString = "n0";
            this.txtFind.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.txtFind.Properties.EditFormat.FormatString = "n0";
            this.txtFind.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.txtFind.Size = new global::System.Drawing.Size(349, 17);
            this.txtFind.TabIndex = 1;
            this.txtFind.EditValueChanged += new System.EventHandler(this.TxtFindEditValueChanged);
            this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyDown);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new global::System.Drawing.Point(8, 429);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new global::System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "Fechar";
            this.cmdOk.Click += new System.EventHandler(this.CmdOkClick);
            // 
            // RequestsForm
            // 
            this.Appearance.Font = new global::System.Drawing.Font("Tahoma", 7.85F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(785, 464);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.clientSplitContainer);
            this.Name = "RequestsForm";
            this.Text = "Requisições de Compra";
            ((System.ComponentModel.ISupportInitialize)(this.clientSplitContainer)).EndInit();
            this.clientSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarRequest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestTabControl)).EndInit();
            this.requestTabControl.ResumeLayout(false);
            this.requestPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAndDetailsRequestSplitContainer)).EndInit();
            this.gridAndDetailsRequestSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.requestGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsTabControl)).EndInit();
            this.detailsTabControl.ResumeLayout(false);
            this.linePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lineGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineView)).EndInit();
            this.aprovalPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.approvalGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approvalView)).EndInit();
            this.approvalRequestPainel.ResumeLayout(false);
            this.xtraTabPageApproval.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridApprovalFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewApprovalFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container disposed in Dispose; it stays null unless the designer adds
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Obberel.UI.Button cmdOk;
        internal Obberel.UI.TabControl requestTabControl;
        private global::DevExpress.XtraTab.XtraTabPage requestPage;
        private global::Obberel.UI.DataGrid requestGrid;
        /// <summary>
        /// Master view whose focused row drives the lines, the approval flow and the button states.
        /// </summary>
        internal global::DevExpress.XtraGrid.Views.Grid.GridView requestView;
        private Obberel.UI.StaticText lblFind;
        private Obberel.UI.EditText txtFind;
        private global::Obberel.UI.SpliContainer gridAndDetailsRequestSplitContainer;
        private Obberel.UI.TabControl detailsTabControl;
        private global::DevExpress.XtraTab.XtraTabPage linePage;
        /// <summary>
        /// Starts hidden through PageVisible false and holds approvalGrid together with the
        /// approval button panel.
        /// </summary>
        private global::DevExpress.XtraTab.XtraTabPage aprovalPage;
        private global::Obberel.UI.DataGrid lineGrid;
        private global::DevExpress.XtraGrid.Views.Grid.GridView lineView;
        private global::Obberel.UI.DataGrid approvalGrid;
        internal global::DevExpress.XtraGrid.Views.Grid.GridView approvalView;
        private Button disapprovedButton;
        private Button approveButton;
        /// <summary>
        /// Shown or hidden by EnableButtonByStatus according to whether the focused requisition is
        /// pending approval.
        /// </summary>
        private Panel approvalRequestPainel;
        private Button correctionRequestButton;
        internal Obberel.UI.SpliContainer clientSplitContainer;
        private Obberel.UI.StaticText staticText1;
        internal DevExpress.XtraNavBar.NavBarControl navBarRequest;
        private global::DevExpress.XtraTab.XtraTabPage xtraTabPageApproval;
        private global::Obberel.UI.DataGrid dataGridApprovalFlow;
        /// <summary>
        /// Formatted by FormatReqApprovalFlowStatus and filled by FillReqPurchaseApprovalFlow on
        /// each focus change.
        /// </summary>
        private global::DevExpress.XtraGrid.Views.Grid.GridView gridViewApprovalFlow;
        #endregion Autogenerated code
    }
}
