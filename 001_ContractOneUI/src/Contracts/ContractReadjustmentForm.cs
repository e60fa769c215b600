/*
 * Drives contract readjustment on DevExpress grids, with two tabs. One tab lists contract lines
 * that can be readjusted, and the other lists additives already produced by a readjustment. The
 * readjustment percentage comes from the readjustment service, which reads quotations for the
 * chosen financial index over a date range. Lines can be flagged to generate a readjustment
 * difference, and a dialog sets the number of recurring installments for the selected lines. The
 * constructor checks the user's permission, builds the designer controls, resolves services, fills
 * filters and grids, adds the context menu and a hidden progress panel, and only then attaches
 * event handlers. Nearly every handler catches its own exception and reports it instead of letting
 * it escape to the caller.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DependencyInjection;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.Readjustment.AdditiveFactories;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.Data;
using DevExpress.Internal;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Events;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes.Operations;

using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;

using SAPbobsCOM;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DataBaseAdapter = ContractOne.DI.Factory.DBContractOne;
using DateEdit = DevExpress.XtraEditors.DateEdit;
using Item = Obberel.DI.B1.Itens.Item;
using ValidValue = Obberel.UI.ValidValue;

namespace ContractOne.UI.Contracts;

public partial class ContractReadjustmentForm : Obberel.UI.Form, IFormLanguage
{
    private DI.Sbo.DimensionService _dimensionService;
    private UnitMeasurementService _unitMeasurementService;
    /// <summary>
    /// Links the contract button to the contract id text box in SignEvents; it is created in the
    /// constructor before that call.
    /// </summary>
    private LinkedButtonHelper _lnkButtonHelper;
    /// <summary>
    /// The progress bar, its label and the panel holding both are built together in
    /// InitProgressBar, and the panel starts hidden.
    /// </summary>
    private DevExpress.XtraEditors.ProgressBarControl _progressBar;
    private Label _progressBarLabel;
    private Panel _progressBarPanel;
    /// <summary>
    /// Three of these services are resolved from the kernel with the form passed in, while the
    /// readjustment service is constructed directly.
    /// </summary>
    private readonly ISettingService _settingService;
    private readonly IReadjustmentService _readjustmentService;
    private readonly IAdditiveDifferenceFactory _additiveDifferenceFactory;
    private readonly IItemRepository _itemRepository;

    /// <summary>
    /// Order matters here: InitializeComponent must run before any Format call touches designer
    /// controls, and SignEvents runs after the fills, so none of its handlers fire while the
    /// controls are being populated.
    /// </summary>
    public ContractReadjustmentForm()
    {
        // Permissão do Usuário
        Obberel.UI.Permissions.Permission.HasPermission(Security.ContractReadjustment);

        InitializeComponent();

        // The same company database name feeds both item pickers, so their item queries and
        // unit-of-measure lookups target one company.
        var companyDb = Program.GetCompanyDb();

        _dimensionService = new DI.Sbo.DimensionService();
        _unitMeasurementService = new UnitMeasurementService();
        _lnkButtonHelper = new LinkedButtonHelper();
        _readjustmentService = new ReadjustmentService();

        _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
        _itemRepository = AppContractOneKernel.Resolve<IItemRepository>(this);
        _additiveDifferenceFactory = AppContractOneKernel.Resolve<IAdditiveDifferenceFactory>(this);

        // Copying user fields to a new item defaults to on each time the form opens.
        chkCopyUserFieldsToNewItem.Checked = true;

        FormatCompany();
        FormatRepresentative();
        FormatPartner();
        FormatContract();
        FormatClassification();
        FormatControls();

        FormatCustomerItem(companyDb);
        FormatProviderItem(companyDb);

        FillDateFilters();

        FormatGridReadjustment();
        FormatGridReadjusteds();

        FormatTextPerReadjustment();
        FormatFieldRound();

        // CreateContext appends to the grid's existing context menu, so that menu must already
        // exist from the designer at this point.
        CreateContext();

        SetProjectDesc();

        // The progress panel is added after the other controls are formatted, so it can be docked
        // and raised above them.
        InitProgressBar();
        SignEvents();
        SetAllText();
    }

    private void FormatFieldRound()
    {
        // The regex mask accepts exactly one digit from 0 to 6, so "4" is allowed while "7" or
        // "10" cannot be typed.
        txtRounding.Properties.Mask.MaskType = MaskType.RegEx;
        txtRounding.Properties.Mask.EditMask = "([0-6]{1})";
    }

    private void InitProgressBar()
    {
        _progressBar = new DevExpress.XtraEditors.ProgressBarControl
        {
            Dock = DockStyle.Bottom,
            Height = 16
        };

        // With a 0 to 100 range and PercentView, the value set on the bar shows directly as its
        // percentage title.
        _progressBar.Properties.Minimum = 0;
        _progressBar.Properties.Maximum = 100;

        _progressBar.Properties.ShowTitle = true;
        _progressBar.Properties.PercentView = true;
        _progressBar.Properties.ProgressViewStyle =
            DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;

        _progressBar.Properties.Appearance.Font =
            new Font("Segoe UI", 9, FontStyle.Bold);
        _progressBar.Properties.Appearance.ForeColor = Color.White;

        // The label fills whatever panel height the 16-pixel bar leaves free at the bottom.
        _progressBarLabel = new Label
        {
            Dock = DockStyle.Fill,
            TextAlign = ContentAlignment.BottomCenter,
            Text = LanguageExtension.i18n(
                "Por favor, aguarde a conclusão do processo antes de realizar alterações no ContractPlus."),
            Font = new Font("Segoe UI", 9, FontStyle.Bold),
            ForeColor = Color.DarkOrange
        };

        // The panel is 50 pixels tall and invisible until something sets Visible, so the form
        // looks unchanged at startup.
        _progressBarPanel = new Panel
        {
            Dock = DockStyle.Bottom,
            Height = 50,
            Visible = false
        };

        _progressBarPanel.Controls.Add(_progressBarLabel);

        _progressBarPanel.Controls.Add(_progressBar);

        Controls.Add(_progressBarPanel);
        // Moving the panel to the top of the form's z-order also changes where WinForms places it
        // among the other docked controls.
        _progressBarPanel.BringToFront();
    }

    private void SignEvents()
    {
        _lnkButtonHelper.SetContract(linkedContract, editTextContractId);

        gridViewReadjustment.CellValueChanged += GridViewReadjustment_CellValueChanged;
        gridViewReadjustment.SelectionChanged += GridViewReadjustment_SelectionChanged;
        gridViewReadjustment.ShowingEditor += GridViewReadjustment_ShowingEditor;
        tabControl.SelectedPageChanged += TabControl_SelectedPageChanged;

        // The percentage is recomputed whenever the index combo or either index date loses focus,
        // so any of the three inputs can trigger the service call.
        cboFinancialIndex.LostFocus += SetReadjustmentPercentValue;
        dateIndiceStart.LostFocus += SetReadjustmentPercentValue;
        dateIndiceEnd.LostFocus += SetReadjustmentPercentValue;
        dataGridReadjustment.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
    }

    /// <summary>
    /// Supplies a tooltip only for the KeepApportionmentConfig column header of the readjustment
    /// view. It does nothing when another tooltip is already set, when the pointer is outside that
    /// grid's column panel, or when no column is hit.
    /// </summary>
    private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        try
        {
            if (e.Info != null)
                return;

            if (e.SelectedControl != dataGridReadjustment)
                return;

            if (dataGridReadjustment.FocusedView != gridViewReadjustment)
                return;

            var view = (GridView)dataGridReadjustment.FocusedView;
            var hi = view.CalcHitInfo(e.ControlMousePosition);

            if (!hi.InColumnPanel)
                return;

            if (hi.RowHandle == -1)
                return;

            if (hi.Column is null)
                return;

            if (ReadjustmentContractLine.FieldsName.KeepApportionmentConfig.Equals(hi.Column.FieldName))
            {
                var toolTipText = LanguageExtension.i18n(
                    "Mantém a configuração de rateio realizado na linha do contrato. {0}(Apenas para contratos de cliente e com item com faturamento recorrente)",
                    Environment.NewLine);

                var title = LanguageExtension.i18n("Observação");

                // The key joins the row handle and the column, so each header gets its own tooltip
                // identity.
                var key = hi.RowHandle + " - " + hi.Column;

                e.Info = new ToolTipControlInfo(key, toolTipText, title, true, DevExpress.Utils.ToolTipIconType.Hand);
            }
        }
        catch (Exception ex)
        {
            // Errors from tooltip lookup go to the status bar as long error messages and do not
            // open a dialog.
            SetTextOnStatusBar(ex.Message,
                BoMessageTime.Long,
                BoStatusBarMessageType.smt_Error);
        }
    }

    /// <summary>
    /// Computes the readjustment percentage by fetching quotations for the selected index between
    /// the two dates. It passes those to the service and writes the result into txtPerReadjustment.
    /// </summary>
    private void SetReadjustmentPercentValue(object sender, EventArgs e)
    {
        try
        {
            // With no index selected the code falls back to 0, and the service is still called
            // with it.
            int financialIndexCode = cboFinancialIndex.Selected?.Value.To<int>() ?? 0;
            var financialIndexes = _readjustmentService
                .GetFinancialQuotation(financialIndexCode, dateIndiceStart.DateTime, dateIndiceEnd.DateTime);

            decimal readjustmentPercentage = _readjustmentService.GetReadjustmentPercentage(financialIndexes);
            txtPerReadjustment.EditValue = readjustmentPercentage;
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
    }


    /// <summary>
    /// Switching tabs re-evaluates which controls are enabled for the active page.
    /// </summary>
    private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
        try
        {
            EnableControls();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void GridViewReadjustment_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            ValidSelectedes();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void GridViewReadjustment_ShowingEditor(object sender, CancelEventArgs e)
    {
        try
        {
            ShowingEditor(e);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// The cursor is reset on both the success path and the error path so it never stays busy after
    /// a failure.
    /// </summary>
    private void BtnSetSelecteds_Click(object sender, EventArgs e)
    {
        try
        {
            this.SetCursor(Cursors.WaitCursor);
            this.SetPercentageOfSelecteds();
            this.SetCursor(Cursors.Default);
        }
        catch (Exception ex)
        {
            this.SetCursor(Cursors.Default);
            this.ShowMessageError(ex, false);
        }
    }

    private void CmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            // DialogResult is set before Close so the caller that opened this form sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void ButtonList_Click(object sender, EventArgs e)
    {
        try
        {
            this.SetCursor(Cursors.WaitCursor);
            FillBy();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
        finally
        {
            this.SetCursor(Cursors.Default);
        }
    }

    private void FormatControls()
    {
        cboFinancialIndex.FillValues<ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex>(new DataBaseAdapter(),
            ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID,
            ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol);

        SetOptionBtnMainRepresentativeChecked();
    }

    private void SetOptionBtnMainRepresentativeChecked()
    {
        optionBtnMainRepresentative.Checked = true;
    }

    private void FormatCustomerItem(string companyDb)
    {
        // The picker's query is limited to customer items. The null-forgiving operator assumes the
        // repository returns a query.
        var helper = new ChooseFromListHelper(
            txtItemCodeCustomer,
            txtItemNameCustomer,
            _itemRepository.GetItemsTableQuery(companyDb, ContractTypeEnum.Customer, true)!,
            Item.FieldsName.ItemCode,
            Item.FieldsName.ItemName,
            LanguageExtension.i18n("Itens"));

        helper.VisbleColumns.Add(Item.FieldsName.ItemCode);
        helper.VisbleColumns.Add(Item.FieldsName.ItemName);

        // After the picker resolves an item, the customer unit combo is rebuilt for that item.
        helper.AfterTryGetRecord += (s, e) => FormatUnitMeasurement(companyDb, cbUnitMsrCustomer, e);
    }

    private void FormatProviderItem(string companyDb)
    {
        // Same setup as the customer picker, but the query uses the provider contract type and the
        // result fills the provider unit combo.
        var helper = new ChooseFromListHelper(
            txtItemCodeProvider,
            txtItemNameProvider,
            _itemRepository.GetItemsTableQuery(companyDb, ContractTypeEnum.Provider, true)!,
            Item.FieldsName.ItemCode,
            Item.FieldsName.ItemName,
            LanguageExtension.i18n("Itens"));

        helper.VisbleColumns.Add(Item.FieldsName.ItemCode);
        helper.VisbleColumns.Add(Item.FieldsName.ItemName);

        helper.AfterTryGetRecord += (s, e) => FormatUnitMeasurement(companyDb, cbUnitMsrProvider, e);
    }

    /// <summary>
    /// Rebuilds a unit-of-measure combo from the item chosen in a picker, with the symbol as value
    /// and the name as text.
    /// </summary>
    private void FormatUnitMeasurement(string companyDb, Obberel.UI.ComboBox comboBox, ChooseFromListEventArgs e)
    {
        // Clearing first means units from a previously chosen item never linger, and an empty item
        // code leaves the combo empty.
        comboBox.ValidValues.Clear();

        string itemCode = e.Record[Item.FieldsName.ItemCode]?.To<string>() ?? string.Empty;
        if (string.IsNullOrEmpty(itemCode))
            return;

        var unitMeasureViewModels = _unitMeasurementService.GetUnitMeasureViewModels(itemCode: itemCode, companyDb);
        foreach (var unitMeasure in unitMeasureViewModels)
            comboBox.ValidValues.Add(unitMeasure.Symbol, unitMeasure.Name);
    }

    private void CreateContext()
    {
        // The "Parcelas Recorrentes" entry calls the event-handler overload of ShowQuantityForm.
        var menuItem = new ToolStripMenuItem(
            LanguageExtension.i18n("Parcelas Recorrentes"),
            Resources.form_list_show_all,
            ShowQuantityForm);
        gridViewReadjustment.GridControl.ContextMenuStrip.Items.Add(menuItem);

        AddReadjustmentDiffMenuItemInContextMenu();
        gridViewReadjustment.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
    }

    /// <summary>
    /// Adds a submenu with four entries that mark or unmark the readjustment-difference flag on all
    /// lines or only on the selected ones.
    /// </summary>
    private void AddReadjustmentDiffMenuItemInContextMenu()
    {
        var menuItem = new ToolStripMenuItem(
            LanguageExtension.i18n("Diferença de Reajuste"), Resources.money_add);

        gridViewReadjustment.GridControl.ContextMenuStrip.Items.Add(menuItem);

        menuItem.DropDownItems.Add(
            LanguageExtension.i18n("Marcar Todos"), null, SelectAllLinesAsReadjustmentDiff);

        menuItem.DropDownItems.Add(
            LanguageExtension.i18n("Marcar Selecionados"), null, SelectAllLinesAsReadjustmentDiffSelecteds);

        menuItem.DropDownItems.Add(
            LanguageExtension.i18n("Desmarcar Todos"), null, SelectNoOneLinesAsReadjustmentDiff);

        menuItem.DropDownItems.Add(
            LanguageExtension.i18n("Desmarcar Selecionados"), null, SelectNoOneLinesAsReadjustmentDiffSelecteds);
    }

    /// <summary>
    /// GetSelected throws when no line is selected; the error is shown and e.Cancel is not set, so
    /// the menu still opens.
    /// </summary>
    private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
        try
        {
            var selected = GetSelected();

            var menu = sender as ContextMenuStrip;
            if (menu is null)
                return;

            // Items are addressed by position, so inserting or reordering menu items shifts which
            // entry gets enabled or hidden. Item 6 is visible only while the focused column is the
            // readjustment-difference flag.
            menu.Items[5].Enabled = selected.IsBillingByLineValue();
            menu.Items[6].Visible = IsEditingGenerateReadjustmentDiff(gridViewReadjustment);
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Opens the quantity dialog only when the selected line is billed by line value; otherwise the
    /// click does nothing.
    /// </summary>
    private void ShowQuantityForm(object sender, EventArgs e)
    {
        try
        {
            var selected = GetSelected();
            if (selected.IsBillingByLineValue())
                ShowQuantityForm();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void SelectAllLinesAsReadjustmentDiff(object sender, EventArgs e)
    {
        try
        {
            SetGenerateReadjustmentDiff(true);
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void SelectAllLinesAsReadjustmentDiffSelecteds(object sender, EventArgs e)
    {
        try
        {
            SetGenerateReadjustmentDiffSelecteds(true);
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void SelectNoOneLinesAsReadjustmentDiff(object sender, EventArgs e)
    {
        try
        {
            SetGenerateReadjustmentDiff(false);
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void SelectNoOneLinesAsReadjustmentDiffSelecteds(object sender, EventArgs e)
    {
        try
        {
            SetGenerateReadjustmentDiffSelecteds(false);
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Sets the flag on every line in the grid's data source. It does nothing if the data source is
    /// not a List of ReadjustmentContractLine, and it refreshes the view so the checkboxes update.
    /// </summary>
    private void SetGenerateReadjustmentDiff(bool select)
    {
        var lines = dataGridReadjustment.DataSource as List<ReadjustmentContractLine>;
        if (lines is null)
            return;

        lines.ForEach(c => c.GenerateReadjustmentDiff = select);
        gridViewReadjustment.RefreshData();
    }

    /// <summary>
    /// Applies the flag only to the grid's selected rows and returns quietly when the helper gives
    /// null.
    /// </summary>
    private void SetGenerateReadjustmentDiffSelecteds(bool select)
    {
        var lines = GetSelectedsHelper.GetSelectedList<ReadjustmentContractLine>(gridViewReadjustment);
        if (lines is null)
            return;

        lines.ForEach(c => c.GenerateReadjustmentDiff = select);
        gridViewReadjustment.RefreshData();
    }

    /// <summary>
    /// Returns the grid's selected line, or throws a localized "no line selected" error that the
    /// calling handlers turn into a message.
    /// </summary>
    private ReadjustmentContractLine GetSelected()
    {
        var selected = gridViewReadjustment.GetSelected<ReadjustmentContractLine>();
        if (selected.IsNull())
            throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));
        return selected;
    }

    /// <summary>
    /// The dialog is non-modal, so its result is handled later in Form_FormClosed rather than here.
    /// </summary>
    private void ShowQuantityForm()
    {
        var insertQuantityForm = new InsertQuantityForm("Quantidade", "Informe a quantidade");
        insertQuantityForm.Show();
        insertQuantityForm.FormClosed += Form_FormClosed;
    }

    /// <summary>
    /// Applies the dialog's number only if it closed with OK and this form is not disposed. The
    /// dialog's QuotationNumber is used as the installment quantity.
    /// </summary>
    private void Form_FormClosed(object sender, FormClosedEventArgs e)
    {
        try
        {
            if (sender is InsertQuantityForm f && !IsDisposed && f.DialogResult == DialogResult.OK)
            {
                var quotationNumber = f.QuotationNumber;
                SetQtdInstallmentsOfSelecteds(quotationNumber);
                gridViewReadjustment.Focus();
            }
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.smt_Error);
        }
    }

    /// <summary>
    /// Dereferences FocusedColumn, so it expects the view to have a focused column.
    /// </summary>
    private bool IsEditingGenerateReadjustmentDiff(GridView view) =>
         view.FocusedColumn.FieldName.Equals(ReadjustmentContractLine.FieldsName.GenerateReadjustmentDiff);

    /// <summary>
    /// Rejects a zero quantity and an empty selection before the service updates the recurring
    /// installments on the selected lines.
    /// </summary>
    private void SetQtdInstallmentsOfSelecteds(int quantity)
    {
        if (quantity.IsNullOrZero())
            throw new Exception(LanguageExtension.i18n("Informe uma quantidade válida."));

        var selecteds = GetSelectedsHelper.GetSelectedList<ReadjustmentContractLine>(gridViewReadjustment);
        if (selecteds.IsEmpty())
            throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada."));

        _readjustmentService.SetQtdOfInstallmentsRecurrents(selecteds, quantity);
    }

    /// <summary>
    /// The active tab decides which grid is loaded: the readjustment page fills the line grid, and
    /// any other page fills the readjusted additives.
    /// </summary>
    private void FillBy()
    {
        if (tabControl.SelectedTabPage.Equals(tabPageReadjustment))
            FillGridView();
        else
            FillReadjusteds();
    }

    private void ButtonCleanFilters_Click(object sender, EventArgs e)
    {
        try
        {
            CleanFields();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// The readjusteds grid's focused value is taken as the additive id, and a null value is
    /// reported as "additive not found".
    /// </summary>
    private void lnkReadjustedAdditiveId_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        try
        {
            var additiveId = gridViewReadjusteds.GetFocusedValue();

            if (additiveId is null)
                throw new Exception(LanguageExtension.i18n("Aditivo não encontrado"));

            ShowAdditive(additiveId.To<int>());
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Loads the additive and its contract. Customer contracts open the customer additive form, and
    /// any other contract type opens the general additive form in view mode; both open non-modally.
    /// </summary>
    private void ShowAdditive(int additiveId)
    {
        var additive = DataBaseAdapter.GetByKey<ContractAdditive>(additiveId);

        var contract = GetContract(additive.ContractId);
        if(contract.ContractTypeEnum == ContractTypeEnum.Customer)
            new ContractAdditiveCustomerForm(additive).Show();
        else
            new Additivies.ContractAdditiveForm(additive, BoFormMode.fm_VIEW_MODE).Show();
    }
}
