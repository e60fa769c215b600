/*
 * Runs the quotation tab of an approval form. It wires nav bar items, filter editors, grid events
 * and buttons on the ApprovalForm it is given. It loads approval-flow rows into a grid backed by a
 * DataTable and passes the user's approve/reprove choices, or a correction request, to
 * ApprovalService. Two fields hold state across calls: lastStatusSearch, which ChangeSearchStatus
 * sets and GetFilter and FillQuotations read, and appTotal, the running sum of the selected rows,
 * which FillQuotations resets and SetTotalSelected adjusts. The constructor only hooks buttons, so
 * InitilizeForm must run before listing. After each approval action the status goes back to
 * Pending and the grid reloads.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Queries;
using ContractOne.UI.Approvations.Contracts;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings;
using ContractOne.UI.Helpers;
using ContractOne.DI.Supply.Quotations;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using ContractOne.UI.Extensions;
using ContractOne.UI.Properties;
using ContractOne.DI.Sbo;
using System.Windows.Forms.Design;
using ContractOne.DI.Settings.DefaultReasons;
using Obberel.DI.B1;
using Obberel.DI.B1.Projects;
using Application = Obberel.UI.Application;
using ContractOne.DI.Helpers.Filters;
using ContractOne.UI.Supply;
using Consts = ContractOne.Domain.Consts;

namespace ContractOne.UI.Approvations;

/// <summary>
/// Owns no controls of its own: every editor, grid and button it reads or changes belongs to the
/// ApprovalForm passed to the constructor.
/// </summary>
public class QuotationApprovalPage
{
    private readonly ApprovalForm _form;
    /// <summary>
    /// Chosen by the nav bar items or reset to Pending after an action. It is copied into the
    /// filter and decides which query method FillQuotations calls.
    /// </summary>
    private ApprovalFlowStatusEnum lastStatusSearch;
    private readonly ChooseHelper _hooseHelper = new ChooseHelper();
    private readonly LinkedButtonHelper _linkedHelper = new LinkedButtonHelper();
    private NavBarGroup _quotationGroup;
    private readonly QuotationApprovalQuery _quotationQuery = new QuotationApprovalQuery();
    private NavBarItem _showallItens;
    private NavBarItem _onlyPendingItens;
    private NavBarItem _approveItens;
    private NavBarItem _disaproveItens;
    /// <summary>
    /// Fixed to the Quotation place, so the corrections and approvals it sends apply to quotation
    /// flows.
    /// </summary>
    private readonly ApprovalService _approvalService = new ApprovalService(ApprovalPlaceEnum.Quotation);
    private readonly DimensionHelper _dimenstionHelper = new DimensionHelper(new DimensionService());
    private readonly ProjectCodeHelper _projectCodeHelper = new ProjectCodeHelper();
    /// <summary>
    /// Sum of LineTotalOfAnalysis over the rows currently ticked. It is shown in txtTotalApp with
    /// two decimals and set back to zero on every reload.
    /// </summary>
    private decimal appTotal = 0;
    private NavBarItem _filter;


    /// <summary>
    /// Hooks only the button events here. The nav bar, grid formatting and filters wait for
    /// InitilizeForm.
    /// </summary>
    public QuotationApprovalPage(ApprovalForm form)
    {
        _form = form;


        HanldeEvents();
        _form.clearQuotButton.Click += ClearQuotButton_Click;
    }

    /// <summary>
    /// Empties the eight filter editors, unticks urgent and restores the default 30-day date range.
    /// It does not change lastStatusSearch or reload the grid.
    /// </summary>
    private void ClearQuotButton_Click(object sender, EventArgs e)
    {
        try
        {
            // The chained assignment gives all eight Text properties the same empty value.
            _form.requesterIdQuotEdit.Text = _form.requesterNameQuotEdit.Text = _form.prjNameQuotEdit.Text =
                _form.prjCodeQuotEdit.Text = _form.companyNameQuotEdit.Text = _form.companyIdQuotEdit.Text = _form.contractIdQuotEdit.Text = _form.contractNameQuotEdit.Text = string.Empty;
            _form.urgentQuotEdit.Checked = false;
            SetInitFilters();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        
    }

    /// <summary>
    /// The approve-all and reprove-all bar items only change StatusId in the grid's rows. Nothing
    /// reaches the database until the update button runs.
    /// </summary>
    private void HanldeEvents()
    {
        _form.listQuotButton.Click += cmdList_Click;
        _form.updateQuotButton.Click += updateQuotButton_Click;
        _form.corrationRequestQuotButton.Click += corrationRequestQuotButton_Click;
        _form.barButtonItemApprovalSelected.ItemClick += optApproveAll_CheckedChanged;
        _form.barButtonItemReprovalSelected.ItemClick += optDisaproveAll_CheckedChanged;
        
    }
    /// <summary>
    /// Collects the distinct quotations behind the ticked rows and confirms through a comment
    /// dialog before sending all of them back for correction. GetQuotation throws before the dialog
    /// opens if nothing is ticked or a quotation is not pending, and the catch shows that message.
    /// </summary>
    private void corrationRequestQuotButton_Click(object sender, EventArgs e)
    {
        try
        {
            var quotation = GetQuotation();
            var question = ("Todas as linhas da cotação serão enviadas para correção." +
                           "Este processo é irreversível! Deseja continuar?").i18n();
            var commentForm = new QuestionCommentForm(question, canComment: true);

            if (commentForm.ShowDialog(_form) != DialogResult.Yes) return;
            _approvalService.SendDocCorrection(quotation, Program.GetUserName(), commentForm.Comment);
            
            // The status is reset before reloading so the refreshed grid shows the pending view.
            ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
            FillQuotations();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Each ticked row's DocId is a purchase order id, and that order's QuotationId leads to the
    /// quotation. For example, ticked rows with DocId 10 and 11 that both point to quotation 5 give
    /// the list [5]. One quotation that is not pending aborts the whole collection with an
    /// exception.
    /// </summary>
    private List<Quotation> GetQuotation()
    {
        var dt = _form.quotGrid.DataSource as DataTable;
        var quotations = new List<Quotation>();
        if (dt != null)
            foreach (var quot in dt.AsEnumerable().Where(c => c.Field<bool>(Consts.Field_Sel)))
            {
                var docId = quot.Field<int>(ApprovalFlow.FieldsName.DocId);
                var purchaseOrder = GetPurchaseOrder(docId);
                var quotation = DBContractOne.GetByKey<Quotation>(purchaseOrder.QuotationId);
                // The duplicate check comes before the status check, so a quotation reached
                // through several rows is validated and added once.
                if (quotations.Exists(c => c.Id == quotation.Id))
                    continue;
                if (quotation.StatusEnum != QuotationStatusEnum.PendingApproval)
                    throw new Exception("Cotação [{0}] não está pendente de aprovação.".i18n(quotation.Id));

                quotations.Add(quotation);
            }

        // An empty result, whether from no ticked rows or no DataSource, ends in an exception
        // rather than an empty list.
        if (quotations.IsEmpty()) throw new Exception("Não existe nenhuma linha selecionada".i18n());
        return quotations;
    }

    private PurchaseOrder GetPurchaseOrder(int purchaseOrderId)
    {
        var purchaseOrder = DBContractOne.GetByKey<PurchaseOrder>(purchaseOrderId, "Pedido de Compra".i18n());
        
        return purchaseOrder;
    }
    
    /// <summary>
    /// Sends each ticked flow with the status the user picked in the grid. It then warns about
    /// orders still holding undecided lines and reloads the pending view.
    /// </summary>
    private void updateQuotButton_Click(object sender, EventArgs e)
    {
        try
        {
            var approvalFlowList = GetFlows();

            var question = "Deseja aprovar as linhas marcadas como aprovada e reprovar as linhas que estejam marcadas como reprovada?".i18n();
        

            // Commenting is offered only when no flow is marked Approve. For example, flows marked
            // Disaprove and Pending allow a comment, while adding one flow marked Approve turns it
            // off.
            var commentForm = new QuestionCommentForm(question, canComment: approvalFlowList.TrueForAll(c => c.StatusEnum != ApprovalFlowStatusEnum.Approve));

            if (commentForm.ShowDialog(_form) != DialogResult.Yes) return;
           
            _approvalService.ApproveOrReproveByFlow(approvalFlowList, Program.GetUserName(), commentForm.Comment);
            
            ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
            // Runs before FillQuotations because GetListQuotations maps flows to quotation ids
            // through the current grid rows, which FillQuotations clears and replaces.
            HavePendingApproval(approvalFlowList);
            FillQuotations();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// For each ticked row, checks that the row's quotation is still pending approval and loads its
    /// ApprovalFlow by Id. The stored status is then replaced with the one edited in the grid, so
    /// the in-memory flow carries the user's choice to the service.
    /// </summary>
    private List<ApprovalFlow> GetFlows()
    {
        var dt = _form.quotGrid.DataSource as DataTable;
        var approvalFlowList = new List<ApprovalFlow>();
        if (dt != null)
            foreach (var quot in dt.AsEnumerable().Where(c => c.Field<bool>(Consts.Field_Sel)))
            {
                var quotId = quot.Field<int>("QuotationId");
                CheckIfQuotationIsPendingApprovation(quotId);
                var approvalFlow = DBContractOne.GetByKey<ApprovalFlow>(
                    quot.Field<int>(ApprovalFlow.FieldsName.Id), "Fluxo de Aprovação".i18n());
                // Takes the value from the grid cell, not the stored one. This is how
                // approve/reprove picks reach ApprovalOrReproveByFlow.
                approvalFlow.StatusId = quot.Field<int>(ApprovalFlow.FieldsName.StatusId);
                approvalFlowList.Add(approvalFlow);
            }

        if (approvalFlowList.IsEmpty()) throw new Exception("Não nenhuma linha selecionada".i18n());
        return approvalFlowList;
    }
    
    /// <summary>
    /// Throws when the quotation is in any status other than PendingApproval, which stops GetFlows
    /// for the whole selection.
    /// </summary>
    private void CheckIfQuotationIsPendingApprovation(int quotationId)
    {
        var quotation = DBContractOne.GetByKey<Quotation>(quotationId);
        
        if (quotation.StatusEnum != QuotationStatusEnum.PendingApproval)
            throw new Exception("Cotação [{0}] não está pendente de aprovação.".i18n(quotationId));
    }

    /// <summary>
    /// Groups the flows by DocId (the purchase order) and checks only the first flow of each group.
    /// That flow is asked about the order's line ids, and every order with a non-empty result
    /// contributes that flow to one combined alert.
    /// </summary>
    private void HavePendingApproval(List<ApprovalFlow> approvalFlowList)
    {
        var listQuotationsIds = new List<ApprovalFlow>();
        foreach (var itemOrigin in approvalFlowList.GroupBy(c => c.DocId))
        {
            var itemsOrigin = itemOrigin.FirstOrDefault();
            if (itemsOrigin == null) return;
            
            var purchaseOrdersLine = GetOrderLinesId(itemsOrigin.DocId);
            // A non-empty result puts this order in the alert list.
            var listPendding = itemsOrigin.GetApprovalBySeqId(purchaseOrdersLine);
            if (!listPendding.IsEmpty()) listQuotationsIds.Add(itemsOrigin);
        }

        if (!listQuotationsIds.IsEmpty()) //Mostra os purchaseOrders que não serão aprovados porque tem itens que não foram aprovados/reprovados
        {
            var quotationOrderId = GetListQuotations(listQuotationsIds);
            SendsAnAlertMessage(quotationOrderId);
        }
    }
    
    /// <summary>
    /// A fresh PurchaseOrderLine instance is created only to reach GetPurchaseOrderLinesId for the
    /// given order.
    /// </summary>
    private List<int> GetOrderLinesId(int purchaseOrderId)
    {
        var purchaseOrderLine = DBContractOne.CreateObject<PurchaseOrderLine>();
        var listPurhaseOrderLinesId = purchaseOrderLine.GetPurchaseOrderLinesId(purchaseOrderId);
        
        return listPurhaseOrderLinesId;
    }
    
    /// <summary>
    /// Returns the QuotationId of every grid row whose flow Id matches one of the given flows.
    /// There is one id per matching row, so two listed flows from the same quotation give that id
    /// twice. With no DataSource the list is empty.
    /// </summary>
    private List<int> GetListQuotations(List<ApprovalFlow> approvalList)
    {
        var dt = _form.quotGrid.DataSource as DataTable;
        if (dt == null) return new List<int>();
        
        var quotationIds = dt.AsEnumerable()
            .Where(c => approvalList.Any(x => c.Field<int>(ApprovalFlow.FieldsName.Id) == x.Id))
            .Select(c => c.Field<int>(PurchaseOrder.FieldsName.QuotationId)).ToList();
        
        return quotationIds;
    }
    
    /// <summary>
    /// Shows nothing for an empty list. For example, ids [5, 7] produce the header text followed by
    /// "\n5\n7" in one information box.
    /// </summary>
    private void SendsAnAlertMessage(List<int> quotationsId)
    {
        if (!quotationsId.IsEmpty())
        {
            var msg = "Há itens que ficaram pendentes de aprovação/reprovação. Não será possível gerar pedido de compra para a(s) seguinte(s) cotação(ões):".i18n();
            quotationsId.ForEach(c => { msg += "\n" + c.ToString(); });

            _form.MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
   
    /// <summary>
    /// Reloads the grid with the current filter editors and the status last chosen.
    /// </summary>
    private void cmdList_Click(object sender, EventArgs e)
    {
        try
        {
            FillQuotations(toApprove: true);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Clears both grids and the total, queries with the current filter, and adds the selection
    /// column through FormatColumnSel. Exceptions pass to the caller's handler. EndUpdate sits in
    /// finally so grid painting resumes even when the query throws.
    /// </summary>
    private void FillQuotations(bool toApprove = false)
    {
        try
        {
            _form.quotGrid.BeginUpdate();
            _form.txtTotalApp.Text = string.Empty;
            _form.quotGrid.DataSource = null;
            _form.dataGridQuotaFlowStatus.DataSource = null;
            // Reset with the total textbox so the running sum starts over with the new rows.
            appTotal = 0;

            var filter = GetFilter();

            // Pending and PengingSeq use GetAll, and every other status uses GetByAll. For
            // example, Approve or None goes to GetByAll.
            var dt = lastStatusSearch != ApprovalFlowStatusEnum.Pending  && lastStatusSearch != ApprovalFlowStatusEnum.PengingSeq  ? 
                _quotationQuery.GetByAll(filter) :  _quotationQuery.GetAll(filter);
          
            _form.quotGrid.DataSource = DataTableFormat.FormatColumnSel(dt);
            _form.quotView.ExpandAllGroups();

            // The success text is set only when the query returns no rows.
            if (dt.Rows.Count == 0)
            {
                _form.SetTextBarSucess("Operação realizada com sucesso.".i18n());
            }
        }
        finally
        {
            _form.quotGrid.EndUpdate();
        }
    }

    /// <summary>
    /// Call it once after each real change to a row's Sel value. Rows with an empty
    /// LineTotalOfAnalysis are skipped entirely. For example, with a total of 0, ticking a row of
    /// 150.00 shows 150.00; unticking it puts its StatusId back to Pending and shows 0.00. The
    /// context menu handlers flip Sel only when it differs, so a row is not counted twice.
    /// </summary>
    public void SetTotalSelected(DataRow row)
    {
        if (string.IsNullOrEmpty(row["LineTotalOfAnalysis"].To<string>())) return;

        if (row.Field<bool>(Consts.Field_Sel))
        {
            appTotal += row.Field<decimal>("LineTotalOfAnalysis");
        }
        else
        {
            // An unticked row loses any approve/reprove choice it had and goes back to Pending in
            // the grid.
            row.SetField(ApprovalFlow.FieldsName.StatusId, ((int)ApprovalFlowStatusEnum.Pending).To<int>());
            appTotal -= row.Field<decimal>("LineTotalOfAnalysis");
        }

        _form.txtTotalApp.EditValue = appTotal.ToString("n2");
    }

    /// <summary>
    /// Marks every ticked row as Approve in the DataTable. The total and the database stay
    /// unchanged until the update button sends the flows.
    /// </summary>
    private void optApproveAll_CheckedChanged(object sender, EventArgs e)
    {
        var dt = _form.quotGrid.DataSource as DataTable;

        if (dt != null)
            foreach (var row in dt.AsEnumerable())
            {
                if (row.Field<bool>(Consts.Field_Sel))
                {
                    row.SetField(ApprovalFlow.FieldsName.StatusId, ((int)ApprovalFlowStatusEnum.Approve).To<int>());
                }
            }
    }

    /// <summary>
    /// Marks every ticked row as Disaprove, the same way and with the same limits as the
    /// approve-all handler.
    /// </summary>
    private void optDisaproveAll_CheckedChanged(object sender, EventArgs e)
    {
        var dt = _form.quotGrid.DataSource as DataTable;

        if (dt != null)
            foreach (var row in dt.AsEnumerable())
            {
                if (row.Field<bool>(Consts.Field_Sel))
                {
                    row.SetField(ApprovalFlow.FieldsName.StatusId, ((int)ApprovalFlowStatusEnum.Disaprove).To<int>());
                }

            }
    }

    private void ShowMessageError(Exception ex)
    {
        _form.ShowMessageError(ex);
    }

    /// <summary>
    /// The steps run in this order: nav bar, chooser editors (the requester chooser is tied to the
    /// company editor), contract, and grid columns. Layouts are restored once FormatFlow has built
    /// the columns, then the filter panel collapses, the dates are set and Pending becomes the
    /// default status. No rows load here; the grid fills when a list or nav item is used.
    /// </summary>
    internal void InitilizeForm()
    {
        BuildNavBar();

        _hooseHelper.FormatCompany(_form.companyIdQuotEdit, _form.companyNameQuotEdit);
        FormatProject();
        _hooseHelper.FormatRequester(_form.requesterIdQuotEdit, _form.requesterNameQuotEdit, _form.companyIdQuotEdit);
        FormatContract();
        FormatFlow();

        RestoreLayouts();
        CollapseSpliters();

        SetInitFilters();

        ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
    }

    /// <summary>
    /// The end date is the server's current day with the time dropped, and the start is 30 days
    /// earlier. For example, server time on day D at 14:30 gives D 00:00 to D−30 00:00.
    /// </summary>
    private void SetInitFilters()
    {
        _form.txtEndDate.EditValue = DataBaseAdapter.GetServerDate().Date;
        _form.txtStartDate.EditValue = DataBaseAdapter.GetServerDate().AddDays(-(30)).Date;
    }

    private void CollapseSpliters()
    {
        _form.spliContainerQuotation.Collapsed = true;
    }

    /// <summary>
    /// A failure is shown to the user, but initialization goes on with the default layout.
    /// </summary>
    private void RestoreLayouts()
    {
        try
        {
            GridViewFormatHelper.RestoreLayoutFromRegistry(_form.quotView, _form);
            GridViewFormatHelper.RestoreLayoutFromRegistry(_form.gridViewQuotaFlowStatus, _form);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// The contract lookup query gets a project parameter whose value is filled in just before each
    /// lookup. The lookup is cancelled, with the error shown, unless a company and a project are
    /// chosen. The bold total font and the start-date handler are set up here as well.
    /// </summary>
    private void FormatContract()
    {
        _linkedHelper.SetContract(_form.contractQuotLinkedButton, _form.contractIdQuotEdit);
        var contract = DBContractOne.CreateObject<Contract>();
        var query = Contract.GetQuery(contract, Program.GetUserName());
        var prjQuery = new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId]);
        query.Where.Add(prjQuery);
        var helper = new ChooseFromListHelper(_form.contractIdQuotEdit, _form.contractNameQuotEdit,
            query, Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
        helper.VisbleColumns.Add(Contract.FieldsName.Id);
        helper.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
        helper.VisbleColumns.Add(Contract.FieldsName.CardCode);
        helper.VisbleColumns.Add(Contract.FieldsName.CardName);
        helper.VisbleColumns.Add(Contract.FieldsName.DocTotal);

        helper.BeforeTryGetRecord += (s, e) =>
        {
            try
            {
                CheckIfCompanySelected();
                _projectCodeHelper.CheckIfProjectSelected();
                // Read at lookup time, so a project changed after setup is still applied.
                prjQuery.Value1 = _form.prjCodeQuotEdit.EditValue;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        };

         _form.txtTotalApp.Font = new Font(_form.txtTotalApp.Font, FontStyle.Bold);

        _form.txtStartDate.EditValueChanged += txtProcessDate_EditValueChanged;
    }

    /// <summary>
    /// A start date left blank or whitespace becomes null, which the filter can then take as an
    /// open start. Any exception here is ignored, including the NullReferenceException that
    /// ToString throws when EditValue is already null.
    /// </summary>
    private void txtProcessDate_EditValueChanged(object sender, EventArgs e)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(_form.txtStartDate.EditValue.ToString()))
                _form.txtStartDate.EditValue = null;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Formats the approval-status detail grid and saves its layout whenever a column is resized or
    /// moved.
    /// </summary>
    private void FormatQuotationFlowStatus(DBContractOne dbContract)
    {
        GridViewFormatHelper.FormatApprovalFlowStatus(_form.gridViewQuotaFlowStatus, dbContract);
        _form.gridViewQuotaFlowStatus.ColumnWidthChanged += gridViewQuotaFlowStatus_ColumnWidthChanged;
        _form.gridViewQuotaFlowStatus.ColumnPositionChanged += gridViewQuotaFlowStatus_ColumnPositionChanged;
       
    }

    /// <summary>
    /// Layout is saved only while the form is visible, so column changes made while it is hidden
    /// are not written. Errors go to the status bar instead of a dialog.
    /// </summary>
    private void gridViewQuotaFlowStatus_ColumnPositionChanged(object sender, EventArgs e)
    {
        try
        {
            if (_form.Visible)
                GridViewFormatHelper.SaveLayoutToRegistry(_form.gridViewQuotaFlowStatus, _form);
        }
        catch (Exception ex)
        {
            Application.GetInstance().SetTextOnStatusBar(ex.Message);
        }
    }

    private void gridViewQuotaFlowStatus_ColumnWidthChanged(object sender, ColumnEventArgs e)
    {
        try
        {
            if (_form.Visible)
                GridViewFormatHelper.SaveLayoutToRegistry(_form.gridViewQuotaFlowStatus, _form);
        }
        catch (Exception ex)
        {
            Application.GetInstance().SetTextOnStatusBar(ex.Message);
        }

    }

    /// <summary>
    /// Builds the main grid. StatusId gets a lookup of localized status names, Sel and StatusId are
    /// the only editable columns, and rows are grouped by company, project and document with
    /// LineTotalOfAnalysis sums. It also attaches linked buttons, edit and layout events, dimension
    /// binding, the detail grid and the context menu.
    /// </summary>
    private void FormatFlow()
    {
        // Keys are cast to object so the dictionary is keyed by object. Each key holds the status
        // ID as an int, matching the int cells of the StatusId column.
        var dic = GetStatus().ToDictionary(c => (object)c.ID.To<int>(), e => e.Description.i18n());
        var param = dic.CreateGridParam(ApprovalFlow.FieldsName.StatusId);
        
        var param2 = GridViewFormatHelper.GetGroups(PurchaseOrder.FieldsName.GroupNum);//Grupo do fornecedor da cotação

        var columns = _quotationQuery.GetCollumns();
        _form.quotView.FormatGrid(columns, param, param2);


        _linkedHelper.SetQuotation(_form.quotView, PurchaseOrder.FieldsName.QuotationId);

        _form.quotView.SetEditable(new List<string> { Consts.Field_Sel, ApprovalFlow.FieldsName.StatusId }, true);

  
        _form.quotView.Columns[Consts.Field_Sel].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        // Group() is called in this order, so the nesting is company, then project, then document.
        _form.quotView.Columns[CompanySource.FieldsName.CompanyName].Group();
        _form.quotView.Columns[PurchaseOrder.FieldsName.PrjCode].Group();
        _form.quotView.Columns[ApprovalFlow.FieldsName.DocId].Group();

        _form.quotView.Columns[ProjectCode.FieldsName.PrjName].Caption = "Nome projeto".i18n();
        
        //Where to show LineTotal
        _form.quotView.GroupSummary.Add(SummaryItemType.Sum, QuotationSupplierLine.FieldsName.LineTotalOfAnalysis,
            _form.quotView.Columns[QuotationSupplierLine.FieldsName.LineTotalOfAnalysis], "{0:N2}");
        _form.quotView.Columns[PurchaseOrderLine.FieldsName.ItemCode]
            .SetLinkedButton(BoLinkedObject.lf_Items);

        _form.quotView.Columns[PurchaseOrder.FieldsName.CardCode]
            .SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
        // The LastPrice button opens a form rather than linking to a fixed object type.
        _form.quotView.Columns["LastPrice"]
            .SetLinkedButton(ShowQuatationPurchaseLast, false);

        _form.quotView.Columns[PurchaseOrder.FieldsName.PrjCode]
            .SetLinkedButton(BoLinkedObject.lf_AccountingCodeProject);

        _form.quotView.CellValueChanging += quotView_CellValueChanging;
        _form.quotView.CellValueChanged += quotView_CellValueChanged;
        _form.quotView.RowStyle += quotView_RowStyle;
        _form.quotView.ColumnWidthChanged += quotView_ColumnWidthChanged;
        _form.quotView.ColumnPositionChanged += quotView_ColumnPositionChanged;
        _form.quotView.Columns[QuotationSupplierLine.FieldsName.LineTotalOfAnalysis].SummaryItem.SetSummary(DevExpress.Data.SummaryItemType.Sum, "{0:N2}");
        _form.quotGrid.DontSavePosition = true;
        _dimenstionHelper.BindColumnBy(_form.quotView);
        _dimenstionHelper.UpdateCenterConst();
        _form.quotView.FocusedRowChanged += quotView_FocusedRowChanged;

        // This DBContractOne instance is passed only to format the detail grid.
        FormatQuotationFlowStatus(new DBContractOne());

        CreateContextQuotationMenu(_form.quotView);
    }

    /// <summary>
    /// Adds a "Selecionar" submenu with five entries. Three tick rows that share the focused row's
    /// company, quotation or PurchaseOrderId; one unticks rows that share its PurchaseOrderId; and
    /// one ticks rows by a typed quotation number.
    /// </summary>
    private void CreateContextQuotationMenu(GridView quotView)
    {
        quotView.CreateMenuLocalized();

        var parentMenu = new System.Windows.Forms.ToolStripMenuItem("Selecionar".i18n(), Resources.form_list_active);
        quotView.GridControl.ContextMenuStrip.Items.Add(parentMenu);
        parentMenu.DropDownItems.Add("Todas da mesma empresa".i18n(), Resources._1469483560_Company, SelectionAllSomeCompany);
        parentMenu.DropDownItems.Add("Todas da mesma cotação".i18n(), Resources.clipboard__pencil, SelectionAllSomeQuotation);


        parentMenu.DropDownItems.Add("Todos do Grupo".i18n(), Resources.group_go_icon, SelectionGroup);
        parentMenu.DropDownItems.Add("Desconsiderar Grupo".i18n(), Resources.group_go_icon_error, GroupSelectionNone);

        parentMenu.DropDownItems.Add("Nº Cotação".i18n(), Resources._1405644729_show_property2, SelectionByNumber);
    }

    /// <summary>
    /// Ticks every unticked row whose QuotationId equals the number read from the dialog and
    /// updates the total. Each row has its own try, so a bad row only posts a warning and the loop
    /// goes on.
    /// </summary>
    private void SelectionByNumber(object sender, EventArgs e)
    {
        var frm = new SelectionByNumberForm();
        frm.ShowDialog();

        var dataTable = _form.quotView.GridControl.DataSource as DataTable;
        if (dataTable == null) return;
        var campoBusca = "QuotationId";
        var valorBusca = frm.QuotationNumber;

        foreach (DataRow row in dataTable.Rows)
        {
            try
            {
                // The check that Sel is false keeps SetTotalSelected from adding a row that is
                // already counted.
                if (row[campoBusca].To<int>() == valorBusca && !row.Field<bool>("Sel"))
                {
                    row["Sel"] = true;
                    SetTotalSelected(row);
                }
            }
            catch (Exception ex)
            {
                _form.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
            }
        }
    }

    /// <summary>
    /// Unticks every row sharing the focused row's PurchaseOrderId. Through SetTotalSelected each
    /// one is subtracted from the total and its StatusId goes back to Pending.
    /// </summary>
    private void GroupSelectionNone(object sender, EventArgs e)
    {
        var dataTable = _form.quotView.GridControl.DataSource as DataTable;
        if (dataTable == null) return;
        var campoBusca = "PurchaseOrderId";
        var valorBusca = _form.quotView.GetFocusedDataRow()[campoBusca].To<int>();
        foreach (DataRow row in dataTable.Rows)
        {
            try
            {
                if (row[campoBusca].To<int>() == valorBusca && row.Field<bool>("Sel"))
                {
                    row["Sel"] = false;
                    SetTotalSelected(row);
                }
            }
            catch (Exception ex)
            {
                _form.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
            }
        }
    }

    /// <summary>
    /// Ticks every unticked row sharing the focused row's PurchaseOrderId, adding each to the
    /// total.
    /// </summary>
    private void SelectionGroup(object sender, EventArgs e)
    {
        var dataTable = _form.quotView.GridControl.DataSource as DataTable;
        if (dataTable == null) return;
        var campoBusca = "PurchaseOrderId";
        var valorBusca = _form.quotView.GetFocusedDataRow()[campoBusca].To<int>();

        foreach (DataRow row in dataTable.Rows)
        {
            try
            {
                if (row[campoBusca].To<int>() == valorBusca && !row.Field<bool>("Sel"))
                {
                    row["Sel"] = true;
                    SetTotalSelected(row);
                }
            }
            catch (Exception ex)
            {
                _form.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
            }
        }
    }

    /// <summary>
    /// Ticks every row of the focused row's quotation. Here one try wraps the whole loop, so the
    /// first failing row stops the rest, unlike the group handlers.
    /// </summary>
    private void SelectionAllSomeQuotation(object sender, EventArgs e)
    {
        try
        {
            var dataTable = _form.quotView.GridControl.DataSource as DataTable;
            if (dataTable == null) return;
            var campoBusca = "QuotationId";
            var valorBusca = _form.quotView.GetFocusedDataRow()[campoBusca].To<int>();
            foreach (DataRow row in dataTable.Rows)
            {
                if (row[campoBusca].To<int>() == valorBusca && !row.Field<bool>("Sel"))
                {
                    row["Sel"] = true;
                    SetTotalSelected(row);
                }
            }
        }
        catch (Exception ex)
        {
            _form.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
        }
    }

    /// <summary>
    /// Ticks every row of the focused row's company, with the same single try around the loop.
    /// </summary>
    private void SelectionAllSomeCompany(object sender, EventArgs e)
    {
        try
        {
            var dataTable = _form.quotView.GridControl.DataSource as DataTable;
            if (dataTable == null) return;
            var campoBusca = "CompanyId";
            var valorBusca = _form.quotView.GetFocusedDataRow()[campoBusca].To<int>();
            foreach (DataRow row in dataTable.Rows)
            {
                if (row[campoBusca].To<int>() == valorBusca && !row.Field<bool>("Sel"))
                {
                    row["Sel"] = true;
                    SetTotalSelected(row);
                }
            }
        }
        catch (Exception ex)
        {
            _form.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
        }
    }

    /// <summary>
    /// Opens the last-price form for the focused row's item code and its DocEntryLastPrice value.
    /// With no focused row it does nothing.
    /// </summary>
    private void ShowQuatationPurchaseLast(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            var item = _form.quotView.GetFocusedDataRow();
            if (item == null) return;
            var itemCode = item["ItemCode"].ToString();
            var docEntryItem = item[QuotationLine.FieldsName.DocEntryLastPrice].To<int>();

            new QuatationPurchaseLastForm(itemCode, docEntryItem).ShowDialog(_form);
        }
        catch (Exception ex)
        {
            _form.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
        }
    }


    /// <summary>
    /// Saves the main grid layout after a column moves, but only while the form is visible.
    /// </summary>
    private void quotView_ColumnPositionChanged(object sender, EventArgs e)
    {
        try
        {
            if (_form.Visible)
                GridViewFormatHelper.SaveLayoutToRegistry(_form.quotView, _form);
        }
        catch (Exception ex)
        {
            Application.GetInstance().SetTextOnStatusBar(ex.Message);
        }
    }

    /// <summary>
    /// Saves the main grid layout after a column is resized, but only while the form is visible.
    /// </summary>
    private void quotView_ColumnWidthChanged(object sender, ColumnEventArgs e)
    {
        try
        {
            if (_form.Visible)
                GridViewFormatHelper.SaveLayoutToRegistry(_form.quotView, _form);
        }
        catch (Exception ex)
        {
            Application.GetInstance().SetTextOnStatusBar(ex.Message);
        }
    }

    /// <summary>
    /// Fills the detail grid with the approval flows for the focused row's document and line. Rows
    /// with DocId 0 are skipped. Result is read, so the handler waits for the lookup to finish, and
    /// a failure reaches the catch wrapped in an AggregateException.
    /// </summary>
    private void quotView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        try
        {
            var item = _form.quotView.GetFocusedDataRow();
            if (item == null) return;

            var docId = item[ApprovalFlow.FieldsName.DocId].To<int>();
            if (docId == 0) return;
            var docLineId = item[ApprovalFlow.FieldsName.DocLineId].To<int>();

            _form.gridViewQuotaFlowStatus.GridControl.DataSource = DBContractOne.CreateObject<ApprovalFlow>().GetApprovalsFlowAsync(docId, docLineId, ApprovalPlaceEnum.Quotation).Result;
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }


    /// <summary>
    /// Loads every ApprovalFlowStatus and keeps only Pending, Approve and Disaprove. These become
    /// the choices shown in the StatusId column.
    /// </summary>
    private IEnumerable<ApprovalFlowStatus> GetStatus()
    {
        var status = new List<ApprovalFlowStatusEnum> {
            ApprovalFlowStatusEnum.Pending,
            ApprovalFlowStatusEnum.Approve,
            ApprovalFlowStatusEnum.Disaprove
        };
        return DBContractOne.GetAll<ApprovalFlowStatus>().Where(c => status.Contains(c.ID)).ToList();
    }

    /// <summary>
    /// When the focused column's field name equals PurchaseOrder.FieldsName.StatusId and the row is
    /// unticked, the row is ticked first so it counts. SetTotalSelected then runs after every
    /// committed edit.
    /// </summary>
    private void quotView_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        try
        {
            var grid = sender as GridView;
            var row = grid.GetFocusedDataRow();
            if (row == null) return;
            if (grid.FocusedColumn.FieldName == PurchaseOrder.FieldsName.StatusId)
            {
                if (!row.Field<bool>("Sel"))
                {
                    row.SetField("Sel", true);
                    grid.RefreshRow(e.RowHandle);
                }
            }
            SetTotalSelected(row);
        }
        catch (Exception ex)
        {
            _form.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
        }
    }

    /// <summary>
    /// Highlights ticked data rows. Invalid handles and group rows are skipped because they have no
    /// DataRow to read Sel from.
    /// </summary>
    private void quotView_RowStyle(object sender, RowStyleEventArgs e)
    {
        try
        {
            var grid = sender as GridView;
            if (!grid.IsValidRowHandle(e.RowHandle)) return;
            if (grid.IsGroupRow(e.RowHandle)) return;

            var dr = grid.GetDataRow(e.RowHandle);
            var isSel = dr.Field<bool>(Consts.Field_Sel);
            if (isSel)
                e.Appearance.BackColor = VisualStyles.selectedRow;
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Writes the editor's new value into the focused cell as soon as it changes and repaints the
    /// row. A tick or a status pick therefore takes effect at once, without waiting for the editor
    /// to close.
    /// </summary>
    private void quotView_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        try
        {
            var grid = sender as GridView;
            if (e.Column.FieldName == Consts.Field_Sel)
            {
                grid.SetFocusedValue(e.Value);
                grid.RefreshRow(e.RowHandle);
            }
            else if (e.Column.FieldName == ApprovalFlow.FieldsName.StatusId)
            {
                grid.SetFocusedValue(e.Value);
                grid.RefreshRow(e.RowHandle);
            }
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// The project lookup needs a company first. Unlike the contract lookup, the handler does not
    /// catch the exception, so the helper that raised the event receives it.
    /// </summary>
    private void FormatProject()
    {
        var prjHelper = _projectCodeHelper.CreateChooseForProjectCode(_form.prjCodeQuotEdit, _form.prjNameQuotEdit);
        prjHelper.BeforeTryGetRecord += (s, e) => CheckIfCompanySelected();
    }

    /// <summary>
    /// EditValue is converted to int, and 0 counts as no company chosen.
    /// </summary>
    private void CheckIfCompanySelected()
    {
        if (_form.companyIdQuotEdit.EditValue.To<int>() == 0)
            throw new Exception("Empresa não selecionada".i18n());
    }

    /// <summary>
    /// Builds one nav group with four status items (pending, approved, reproved, all), a separator,
    /// and a filter toggle with a tooltip. It adds the group to the form's nav bar and listens for
    /// group changes to switch tabs.
    /// </summary>
    private void BuildNavBar()
    {
        _quotationGroup = new NavBarGroup("Cotações".i18n());

        _onlyPendingItens = new NavBarItem("Pendentes de Aprovação".i18n())
        {
            SmallImage = Resources.form_list_show_pending
        };
        _onlyPendingItens.LinkPressed += _onlyPendingItens_LinkPressed;
        _quotationGroup.ItemLinks.Add(_onlyPendingItens);

        _approveItens = new NavBarItem("Aprovados".i18n())
        {
            SmallImage = Resources.form_list_active
        };
        _approveItens.LinkPressed += _approveItens_LinkPressed;
        _quotationGroup.ItemLinks.Add(_approveItens);

        _disaproveItens = new NavBarItem("Reprovados".i18n())
        {
            SmallImage = Resources.form_list_disapprove
        };
        _disaproveItens.LinkPressed += _disaproveItens_LinkPressed;
        _quotationGroup.ItemLinks.Add(_disaproveItens);

        _showallItens = new NavBarItem("Exibir Todos".i18n())
        {
            SmallImage = Resources.form_list_show_all
        };
        _showallItens.LinkPressed += _showallItens_LinkPressed;
        _quotationGroup.ItemLinks.Add(_showallItens);

        _quotationGroup.ItemLinks.Add(new NavBarSeparatorItem());

        _filter = new NavBarItem("Filtro".i18n())
        {
            SmallImage = Resources._1405640421_document_search2
        };

        SuperToolTip superToolTip1 = new SuperToolTip();
        ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
        ToolTipItem toolTipItem1 = new ToolTipItem();

        toolTipTitleItem1.Text = "Exibir filtro de busca.".i18n();
        toolTipItem1.LeftIndent = 6;
        toolTipItem1.Text = "Permite filtrar os itens de acordo com os dados informados.".i18n();
        superToolTip1.Items.Add(toolTipTitleItem1);
        superToolTip1.Items.Add(toolTipItem1);
        _filter.SuperTip = superToolTip1;

        _filter.LinkClicked += _filter_LinkClicked;
        _quotationGroup.ItemLinks.Add(_filter);
                                                                                        
        _form.approvalNaBar.Groups.Add(_quotationGroup);

        _form.approvalNaBar.ActiveGroupChanged += approvalNaBar_ActiveGroupChanged;
    }

    /// <summary>
    /// Each click shows or hides the filter panel.
    /// </summary>
    private void _filter_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            _form.spliContainerQuotation.Collapsed = !_form.spliContainerQuotation.Collapsed;
        }
        catch (Exception ex)
        {
            Application.GetInstance().SetTextOnStatusBar(ex.Message);
        }
  
    }

    /// <summary>
    /// Each status item records its status and then reloads. The other three follow the same two
    /// steps.
    /// </summary>
    private void _disaproveItens_LinkPressed(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            ChangeSearchStatus(ApprovalFlowStatusEnum.Disaprove);
            FillQuotations();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void _approveItens_LinkPressed(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            ChangeSearchStatus(ApprovalFlowStatusEnum.Approve);
            FillQuotations();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    
    }

    private void _onlyPendingItens_LinkPressed(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            ChangeSearchStatus(ApprovalFlowStatusEnum.Pending);
            FillQuotations();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }

    }

    /// <summary>
    /// None is neither Pending nor PengingSeq, so FillQuotations queries with GetByAll.
    /// </summary>
    private void _showallItens_LinkPressed(object sender, NavBarLinkEventArgs e)
    {
        try
        {
            ChangeSearchStatus(ApprovalFlowStatusEnum.None);
            FillQuotations();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }

    }

    /// <summary>
    /// Only the quotation group is handled here, and it brings the quotation tab to the front.
    /// </summary>
    private void approvalNaBar_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
    {
        if (e.Group == _quotationGroup)
        {
            this._form.tblContract.SelectedTabPage = this._form.quotationPage;
            return;
        }
    }

    /// <summary>
    /// Only records the status and updates its label with feminine wording. Callers reload the grid
    /// themselves.
    /// </summary>
    private void ChangeSearchStatus(ApprovalFlowStatusEnum approvalFlowStatusEnum)
    {
        lastStatusSearch = approvalFlowStatusEnum;
        _form.quotationActiveStatus.Text = StatusHelper.StatusFilterDescription.GetDescriptionByStatus(approvalFlowStatusEnum, StatusHelper.MessageGender.Feminile);
    }

    /// <summary>
    /// Reads the editors fresh on each call. Contract and company ids come from Text, the requester
    /// from EditValue, and the start date may be null after it is blanked.
    /// </summary>
    private QuotationApprovalFilter GetFilter()
    {
        var filter = new QuotationApprovalFilter();

        filter.Status = lastStatusSearch;

        filter.UserName = Program.GetUserName();

        filter.ContractId = _form.contractIdQuotEdit.Text.To<int>();

        filter.CompanyId = _form.companyIdQuotEdit.Text.To<int>();

        filter.PrjCode = _form.prjCodeQuotEdit.Text;

        filter.SetDateInterval(_form.txtStartDate.EditValue, _form.txtEndDate.EditValue);

        filter.RequesterId = _form.requesterIdQuotEdit.EditValue.To<int>();

        filter.Urgent = _form.urgentQuotEdit.Checked;

        return filter;
    }

}
