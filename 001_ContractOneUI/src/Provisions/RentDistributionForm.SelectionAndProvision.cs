using ContractOne.Common.Helpers;
using ContractOne.Common.Notifications;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Provisions.RentDistributions;
using ContractOne.DI.Provisions.RentDistributions.Services;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.Infra;
using ContractOne.UI.Approvations;
using ContractOne.UI.Billings;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Library.Localization;
using Obberel.UI.Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;

namespace ContractOne.UI.Provisions;

public partial class RentDistributionForm : Obberel.UI.Form
{
    /// <summary>
    /// Método utilizado para criar os itens para o select all between
    /// </summary>
    /// <param name="caption"></param>
    /// <param name="image"></param>
    /// <returns></returns>
    private ToolStripMenuItem CreateItemsToSelect(string caption, Image image)
    {
        var itemToSelect = new ToolStripMenuItem(caption, image);

        itemToSelect.DropDownItems.Add(CreateItemsToSelectAll());
        itemToSelect.DropDownItems.Add(CreateItemsToSelectItems());
        itemToSelect.DropDownItems.Add(CreateItemsToSelectSaleReports());

        return itemToSelect;
    }

    private ToolStripMenuItem CreateItemsToSelectAll()
    {
        return new ToolStripMenuItem("Todos", Resources.SelectAll_16x16, CheckAllLinesFromContractsSelecteds);
    }

    private ToolStripMenuItem CreateItemsToSelectItems()
    {
        return new ToolStripMenuItem("Itens para faturamento", Resources.SelectAll2_16x16, CheckLinesFromContractsSelecteds);
    }

    private ToolStripMenuItem CreateItemsToSelectSaleReports()
    {
        return new ToolStripMenuItem("Itens para faturamento (Inf. de Venda)", Resources.SelectPivotTable_16x16, CheckLinesFromContractsSelectedsAndTypeReport);
    }

    /// <summary>
    /// Método utilizado para habilitar os campos de data que ficam em base do contrato
    /// </summary>
    private void EnableDatesForMarketingDoc()
    {
        dtCalculationDocDate.Enabled = dtCalculationTaxDate.Enabled = chkUseDatesFromBillCalc.Checked;
    }

    /// <summary>
    /// Método utilizado para recolher o painel de busca
    /// </summary>
    private void SetSplitContainerFilterAllowCollap()
    {
        spliContainerFilterAllow.Collapsed = !spliContainerFilterAllow.Collapsed;
    }

    /// <summary>
    /// Método utilizado para saber se a aba atual é a de provisão de aluígel
    /// </summary>
    /// <returns></returns>
    private bool IsTabPageAllowDoc() => tabPgeAllowDocs.Equals(tabControlBillingCalc.SelectedTabPage);

    /// <summary>
    /// Método utilizado para saber se a aba atual é a de provisões parciais
    /// </summary>
    /// <returns></returns>
    private bool IsTabPagePartialAllowed() => tabPagePartialAllowed.Equals(tabControlBillingCalc.SelectedTabPage);

    /// <summary>
    /// Método utilizado para saber se a aba atual é a de medição de aluguel
    /// </summary>
    /// <returns></returns>
    private bool IsTabPageRentMsrOrder() => tabPageRentMsrOrder.Equals(tabControlBillingCalc.SelectedTabPage);

    /// <summary>
    /// Método utilizado para saber se a aba atual é a de emissão de fatura
    /// </summary>
    /// <returns></returns>
    private bool IsTabPageRentMsrInvoice() => tabPageRentMsrInvoice.Equals(tabControlBillingCalc.SelectedTabPage);

    /// <summary>
    /// Método utilizado para executar algum processo
    /// </summary>
    /// <param name="userConfirmMsg"></param>
    /// <param name="exMessage"></param>
    /// <param name="view"></param>
    /// <returns></returns>
    private bool ExecuteProcess(string userConfirmMsg, string exMessage, GridView view)
    {
        decimal decimalZero = 0;

        // Comparing a decimal zero against the int row count works because Equals boxes the int
        // and decimal.Equals(object) is false for any non-decimal argument. So the comparison is
        // always false, and the status-bar warning is never shown from here. Whether the process
        // goes on rests only on the user confirmation.
        if (decimalZero.Equals(view.GetSelectedRows().Count()))
        {
            SetTextOnStatusBar(exMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
            return false;
        }

        return FormHelper.UserConfirm(this, userConfirmMsg);//Usuário confirmar ação
    }

    /// <summary>
    /// Método utilizado para saber se existe algum cálculo pra faturamento
    /// </summary>
    /// <param name="messageWarning"></param>
    /// <returns></returns>
    private bool ExistBillCalcSelected(string messageWarning)
    {
        bool existBillCalcSelected = _billCalculations.Any(c => c.Sel);
        if (!existBillCalcSelected) SetTextOnStatusBar(messageWarning, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);

        return existBillCalcSelected;
    }

    /// <summary>
    /// Método utilizado para marcar todos os filhos do contrato pai
    /// </summary>
    private void CheckAllLinesFromContractsSelecteds()
    {
        var dataRwViews = viewContract.GetSelectedList<DataRowView>();

        foreach (var dataRwV in dataRwViews)
        {
            var dataRow = dataRwV.Row;
            int contractId = dataRow.Field<int>(Contract.FieldsName.Id);

            var billCalcsContract = _billCalculations.Where(c => contractId.Equals(c.ContractId)).ToList();

            foreach (var billCalc in billCalcsContract) billCalc.Sel = true;
        }

        CheckItemsFromContractSelected();
        FillTxtSelectionTotal(viewContract);
    }

    /// <summary>
    /// Método utilizado para marcar os filhos dos contratos selecionados de acordo com o CalculationTypeEnum
    /// </summary>
    private void CheckLinesFromContractsSelecteds(CalculationTypeEnum calcType)
    {
        var dataRwViews = viewContract.GetSelectedList<DataRowView>();

        foreach (var dataRwV in dataRwViews)
        {
            var dataRow = dataRwV.Row;
            int contractId = dataRow.Field<int>(Contract.FieldsName.Id);

            var billCalcsContract = GetBillCalculationsByCalcType(contractId, _billCalculations, calcType);

            foreach (var billCalc in billCalcsContract) billCalc.Sel = true;
        }

        CheckItemsFromContractSelected();
        FillTxtSelectionTotal(viewContract);
    }

    /// <summary>
    /// Método utilizado para selecionar na grade de itens os cálculos marcados através da propriedade 'Sel'
    /// </summary>
    private void CheckItemsFromContractSelected()
    {
        // The item grid shows only the focused contract's lines. When that contract is not among
        // the selected rows, there is nothing on screen to mark.
        if (!viewContract.IsRowSelected(viewContract.FocusedRowHandle)) return;

        List<BillingCalculation> billCalculations = GetBillCalculationsBySelectedContractId();
        for (int i = 0; i < billCalculations.Count; i++)
        {
            // This walks grid row handles 0..n-1 on the assumption that the item grid lists
            // exactly the focused contract's calculations. It stops at the first handle that
            // yields no BillingCalculation, so with grouping or filtering a row can be missed.
            var billCalc = viewLine.GetRow(i) as BillingCalculation;
            if (billCalc == null) return;

            if (billCalc.Sel)
            {
                // NotChangeSelect is raised only around SelectRow, so selection-change handling
                // can tell this programmatic select from a user click. It is lowered right after,
                // so later user clicks are handled normally.
                NotChangeSelect = true;
                viewLine.SelectRow(i);
                NotChangeSelect = false;
            }
        }
    }

    /// <summary>
    /// Método utilizado para retornar os cálculos do contrato de acordo com o tipo de cálculo
    /// </summary>
    /// <param name="contractId"></param>
    /// <param name="billCalculations"></param>
    /// <param name="calcType"></param>
    /// <returns></returns>
    private List<BillingCalculation> GetBillCalculationsByCalcType(int contractId, List<BillingCalculation> billCalculations, CalculationTypeEnum calcType)
    {
        // Report selects only calculations of the sales-report type, and any other value selects
        // the rest. For example, a contract with three item lines and one sales-report line gives
        // three lines for Items and one for Report.
        if (CalculationTypeEnum.Report.Equals(calcType))
            return billCalculations.Where(c => contractId.Equals(c.ContractId) && c.IsCalculationTypeReport()).ToList();
        else
            return billCalculations.Where(c => contractId.Equals(c.ContractId) && !c.IsCalculationTypeReport()).ToList();
    }

    /// <summary>
    /// Método utilizado para retornar todos os cálculos baseados por contrato pai id
    /// </summary>
    /// <returns></returns>
    private List<BillingCalculation> GetBillCalculationsBySelectedContractId()
    {
        int contractId = GetSelectedContractIdByViewLine(false);

        return _billCalculations.Where(c => c.ContractId.Equals(contractId)).ToList();
    }

    /// <summary>
    /// Método utilizado para retornar todas as distribuições baseados por contrato pai id
    /// </summary>
    /// <returns></returns>
    private List<RentDistribution> GetRentDistributionsBySelectedContractId()
    {
        int contractId = GetSelectedContractIdByViewLine(false);

        return _rentDistributions.Where(c => c.ContractId.Equals(contractId)).ToList();
    }

    /// <summary>
    /// Método utilizado para retornar todas as distribuições baseados por medição de aluguel
    /// </summary>
    /// <returns></returns>
    private List<RentDistribution> GetRentDistributionsPartialByRentMsrId()
    {
        RentMeasurementPartial rentMsrPartial = viewRentMsrPartialAllow.GetSelected<RentMeasurementPartial>();

        // With no partial measurement focused, this returns an empty list rather than throwing, so
        // callers can bind it straight to a grid.
        if(rentMsrPartial == null) return new List<RentDistribution>();

        return _rentDistributionsPartial.Where(c => c.RentMeasurementId.Equals(rentMsrPartial.RentMeasurementId)).ToList();
    }

    /// <summary>
    /// Método utilizado para retornar cálculos selecionados
    /// </summary>
    /// <returns></returns>
    private List<BillingCalculation> GetBillCalculationsSelectedsByContract()
    {
        var dataRwViews = viewContract.GetSelectedList<DataRowView>();

        var billCalcSelecreds = new List<BillingCalculation>();

        foreach (var dataRwV in dataRwViews)
        {
            var dataRow = dataRwV.Row;
            int contractId = dataRow.Field<int>(Contract.FieldsName.Id);

            var billCalcs = _billCalculations.Where(c => contractId.Equals(c.ContractId) && c.Sel).ToList();

            billCalcSelecreds.AddRange(billCalcs);
        }

        return billCalcSelecreds;
    }

    /// <summary>
    /// Método utilizado para retornar as distribuições dos cálculos selecionados
    /// </summary>
    /// <param name="billingCalcsSelecteds"></param>
    /// <returns></returns>
    private List<RentDistribution> GetRentDistributionsBySelectedsBillCalc(List<BillingCalculation> billingCalcsSelecteds)
    {
        List<RentDistribution> rentDistributions = new List<RentDistribution>();
        // Selected calculations are grouped by contract so each contract's distributions are added
        // once. Two selected items of one contract would otherwise add that contract's
        // distributions twice.
        IEnumerable<IGrouping<int, BillingCalculation>> billingCalcsSelectedGroup = billingCalcsSelecteds.GroupBy(c => c.ContractId);
        foreach (var billingCalcBySelected in billingCalcsSelectedGroup)
        {
            var firstBillCalc = billingCalcBySelected.FirstOrDefault();
            // Every distribution of the contract is taken, not only those tied to the selected
            // items. Selecting a single item of a contract brings in all of that contract's
            // distributions.
            IEnumerable<RentDistribution> rentBillingCalc = _rentDistributions.Where(c => c.ContractId == firstBillCalc.ContractId);
            rentDistributions.AddRange(rentBillingCalc);
        }

        return rentDistributions;
    }

    /// <summary>
    /// Método utilizado para retornar as distribuições da medição selecionada
    /// </summary>
    /// <param name="rentMsrPartials"></param>
    /// <returns></returns>
    private List<RentDistribution> GetRentDistributionsPartialBySelectedsRentMsrPartial(List<RentMeasurementPartial> rentMsrPartials)
    {
        List<RentDistribution> rentDistributions = new List<RentDistribution>();
        foreach (var rentMsrPartial in rentMsrPartials)
        {
            IEnumerable<RentDistribution> rentBillingCalc = _rentDistributionsPartial.Where(c => c.RentMeasurementId == rentMsrPartial.RentMeasurementId);
            rentDistributions.AddRange(rentBillingCalc);
        }

        return rentDistributions;
    }

    /// <summary>
    /// Método utilizado para calcular o imposto de distribuições por janela de tempo.
    /// </summary>
    private void CalcTaxSumOnDistributions()
    {
        CursorHelper.SetCursor(this, Cursors.WaitCursor);
        // Notifications from an earlier run are cleared first. Otherwise the alert item would
        // still show warnings that do not belong to this calculation.
        _rentDistTaxValueRangeServ.ClearAllNotifications();

        string nameDb = Program.GetCompanyDb();
        BillingCalcParams billCalcParams = GetBillCalcParams();
        List<BillingCalculation> billCalcsSelecteds = GetBillCalculationsSelectedsByContract();
        var rentDistsSelecteds = GetRentDistributionsBySelectedsBillCalc(billCalcsSelecteds);
        var effectiveDate = billCalcParams.GetEffectiveDate();

        // This check runs after the parameters and selection have been read and before any tax
        // work starts. The exception leaves the wait cursor set, because nothing here resets it.
        if (rentDistsSelecteds.IsEmpty()) throw new Exception("Nenhum item/contrato selecionado");

        // The tax sums are written onto the distribution objects the grid is bound to. That is why
        // a RefreshData is enough to show them, with no reload.
        _rentDistTaxValueRangeServ.CalcTaxSumOnAndGetDistTaxValueRanges(nameDb, effectiveDate, rentDistsSelecteds);

        viewRentDist.RefreshData();
        // Notifications are read only after the service call, so the alert reflects this run
        // alone.
        CreateNotificationExceptionIfNecessary(_rentDistTaxValueRangeServ);
        ShowSucessfullMessage("Operação realizada com sucesso.");
    }

    /// <summary>
    /// Método utilizado para alocar provisão de aluguel aos itens selecionados
    /// </summary>
    /// <returns></returns>
    private void AllowProvision()
    {
        if (!ExecuteProcess("Deseja liberar os itens selecionados?", "Selecione os contratos e itens que deseja liberar.", viewContract)) return;
        // The contract rows can be selected while none of their items has Sel set. This second
        // check stops a release that would have no items.
        if (!ExistBillCalcSelected("Selecione os itens que deseja liberar.")) return;

        CursorHelper.SetCursor(this, Cursors.WaitCursor);

        GuaranteedFilters guaranteedFilters = GetGuaranteedFilters();
        BillingCalcParams billCalcParams = GetBillCalcParams();
        List<BillingCalculation> billCalcsSelecteds = GetBillCalculationsSelectedsByContract();
        List<RentDistribution> rentDists = GetRentDistributionsBySelectedsBillCalc(billCalcsSelecteds);

        // AllowGroup is forced off here, whatever GetBillCalcParams returned, so each release is
        // made per item rather than grouped. The same override is applied in the partial and
        // provision paths.
        billCalcParams.AllowGroup = false;
        _rentDistServ.AllowProvision(billCalcsSelecteds, rentDists, guaranteedFilters, billCalcParams, CurrentBillingFilters);

        // The contract grid is reloaded before the notifications are read, so released items drop
        // out of view even when warnings were raised.
        FillGridContract();
        ShowSucessfullMessage("Operação realizada com sucesso.");

        // Both the calculation service and the distribution service may have collected warnings
        // during the release, so each is checked on its own.
        CreateNotificationExceptionIfNecessary(_billCalcServ);
        CreateNotificationExceptionIfNecessary(_rentDistServ);
    }

    /// <summary>
    /// Método utilizado para marcar as medições parciais e alocar provisão de aluguel
    /// </summary>
    /// <returns></returns>
    private void AllowProvisionPartial()
    {
        if (!ExecuteProcess("Deseja liberar os registros selecionados?", "Selecione os registros que deseja liberar.", viewRentMsrPartialAllow)) return;

        CursorHelper.SetCursor(this, Cursors.WaitCursor);

        GuaranteedFilters guaranteedFilters = GetGuaranteedFilters();
        BillingCalcParams billCalcParams = GetBillCalcParams();
        var rentMsrPartialSel = viewRentMsrPartialAllow.GetSelectedList<RentMeasurementPartial>();
        // Distributions are matched by measurement id, not by contract. A partial release covers
        // only the selected measurements.
        var rentDistributions = GetRentDistributionsPartialBySelectedsRentMsrPartial(rentMsrPartialSel);

        billCalcParams.AllowGroup = false;
        _rentDistServ.AllowProvisionPartial(rentMsrPartialSel, rentDistributions, guaranteedFilters, billCalcParams);

        FillGridRentMsrPartialAllow();
        ShowSucessfullMessage("Operação realizada com sucesso.");

        CreateNotificationExceptionIfNecessary(_rentDistServ);
    }

    /// <summary>
    /// Método utilizado para provisionar o itens selecionados
    /// </summary>
    /// <returns></returns>
    private void Provision()
    {
        if (!ExecuteProcess("Deseja provisionar os registros selecionados?", "Selecione os registros que deseja provisionar.", viewRentMsrOrder)) return;

        CursorHelper.SetCursor(this, Cursors.WaitCursor);

        BillingCalcParams billCalcParams = GetBillCalcParams();
        var rentMsrSelected = viewRentMsrOrder.GetSelectedList<RentMeasurementViewModel>();

        billCalcParams.AllowGroup = false;
        _rentDistServ.Provision(rentMsrSelected, billCalcParams);

        FillGridRentMsrOrder();
        ShowSucessfullMessage("Operação realizada com sucesso.");
    }

    /// <summary>
    /// Método utilizado para cancelar o item selecionado na tela de medições
    /// </summary>
    private void CancelRentMeasurementOrder()
    {
        if (!ExecuteProcess("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados. Deseja continuar?", "Selecione os registros que deseja cancelar.", viewRentMsrOrder)) return;

        CursorHelper.SetCursor(this, Cursors.WaitCursor);

        var rentMsrSelecteds = viewRentMsrOrder.GetSelectedList<RentMeasurementViewModel>();

        // ExecuteProcess has already asked for confirmation. This empty-list check guards the case
        // where the selection count check let an empty selection through.
        if (rentMsrSelecteds.IsEmpty()) SetTextOnStatusBar("Selecione os registros que deseja cancelar", BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
        else
        {
            _rentDistServ.CancelRentMeasurementOrders(rentMsrSelecteds);

            FillGridRentMsrOrder();
            ShowSucessfullMessage("Operação realizada com sucesso.");
        }
    }

    /// <summary>
    /// Método utilizado para cancelar o item selecionado na tela de faturas
    /// </summary>
    private void CancelProvision()
    {
        if (!ExecuteProcess("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados. Deseja continuar?", "Selecione os registros que deseja cancelar.", viewRentMsrInvoice)) return;

        var rentMsrSelecteds = viewRentMsrInvoice.GetSelectedList<RentMeasurementViewModel>();

        if (rentMsrSelecteds.IsEmpty()) SetTextOnStatusBar("Selecione os registros que deseja cancelar", BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
        else
        {
            // Unlike the measurement-order cancel, the wait cursor is set only once there is
            // something to cancel.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _rentDistServ.CancelRentMeasurementInvoices(rentMsrSelecteds);

            FillGridRentMsrInvoice();
            ShowSucessfullMessage("Operação realizada com sucesso.");
        }
    }

    /// <summary>
    /// Método utilizado para confirmar se o usuário realmente deseja cancelar o documento
    /// </summary>
    /// <param name="docsCancelable"></param>
    /// <param name="message">Mensagem do diálogo</param>
    /// <returns></returns>
    private bool ConfirmDocumentCancellation(List<ICancelable> docsCancelable, string message)
    {
        // The dialog takes a comment of up to 250 characters, with default reasons for
        // cancellations.
        QuestionCommentForm commentForm = new QuestionCommentForm(message, false, 250, DefaultReasonPlaceEnum.MeasurementCancel);
        commentForm.ShowDialog(this);

        // The justification is copied onto every document before the answer is checked. A
        // cancelled dialog therefore still overwrites U_TX_Just on the objects passed in.
        foreach (ICancelable c in docsCancelable) c.U_TX_Just = commentForm.Comment;

        bool confirmed = DialogResult.Yes.Equals(commentForm.DialogResult);
        commentForm.Dispose();
        return confirmed;
    }

    /// <summary>
    /// Método utilizado para a criação de notifications de alerta se necessário.
    /// </summary>
    /// <param name="billCalcQuery"></param>
    /// <param name="rentDistQuery"></param>
    /// <param name="showErrors"></param>
    private void CreateNotificationExceptionIfNecessary(IBillingCalculationQuery billCalcQuery, IRentDistributionQuery rentDistQuery, bool showErrors = false)
    {
        if (billCalcQuery.HasCtxNotifications || rentDistQuery.HasCtxNotifications)
        {
            StringBuilder innerString = new StringBuilder();

            //BillCalcNot
            var groupBillingCalcNotification = billCalcQuery.NotificationsCtx.GroupBy(c => c.Key);
            // Notifications are grouped by Key and only the first message of each key is shown, so
            // a warning repeated for many items appears once.
            foreach (var item in groupBillingCalcNotification) innerString.AppendLine(item.First().Message);

            //RentMsrNot
            var rentMsrNotifications = rentDistQuery.NotificationsCtx.GroupBy(c => c.Key);
            foreach (var item in rentMsrNotifications) innerString.AppendLine(item.First().Message);

            // The attention item stays visible until a later call finds no notifications. The text
            // window opens only when showErrors is set.
            navBarItemAttention.Visible = true;
            if (showErrors) new BillingCalculationNotificationForm(innerString).Show();
        }
        else navBarItemAttention.Visible = false;
    }

    /// <summary>
    /// Método utilizado para a criação de notifications de alerta fatura parcial se necessário.
    /// </summary>
    /// <param name="rentDistQuery"></param>
    /// <param name="showErrors"></param>
    private void CreateNotificationExceptionPartialIfNecessary(IRentDistributionQuery rentDistQuery, bool showErrors = false)
    {
        if (rentDistQuery.HasCtxNotifications)
        {
            StringBuilder innerString = new StringBuilder();

            //RentMsrNot
            var rentMsrNotifications = rentDistQuery.NotificationsCtx.GroupBy(c => c.Key);
            foreach (var item in rentMsrNotifications) innerString.AppendLine(item.First().Message);

            // The partial tab has its own attention item, so warnings from a partial release do
            // not change the main tab's indicator.
            navBarItemAttentionPartial.Visible = true;
            if (showErrors) new BillingCalculationNotificationForm(innerString).Show();
        }
        else navBarItemAttentionPartial.Visible = false;
    }
}
