/*
 * Collects the inputs for a distribution calculation and hands them back as an
 * IDistributionCalculationParam. A reference date, an optional contract id and a classification
 * feed one service query, and the matching contracts fill a grid whose rows are picked by
 * checkbox. The constructor must resolve the service before FormatControls runs, because
 * FormatControls queries through it to build the contract lookup and the classification list.
 * Changing the classification empties the grid, so the user has to filter again. OK checks the
 * date and the selection, fills DistributionCalculationParam and closes with DialogResult.OK,
 * which is the only path here that sets that property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Button = Obberel.UI.Button;
using ComboBox = Obberel.UI.ComboBox;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;

#nullable enable

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation;

public partial class DistributionCalculationParamForm : Form
{
    /// <summary>
    /// Supplies the classification list and the contract query that both the lookup and the Filter
    /// button use.
    /// </summary>
    private readonly IDistributionCalculationService _distributionCalculationService;

    private readonly LinkedButtonHelper _lnkButtonHelper;

    /// <summary>
    /// Read by the caller after the dialog returns OK; only FillParameters assigns it.
    /// </summary>
    public IDistributionCalculationParam? DistributionCalculationParam { get; set; }

    private Button cmdClear;

    private LinkedButton lnkContract;

    private EditText txtContractId;

    private StaticText staticText15;

    private EditTextButton txtBtnContract;

    private StaticText staticText4;

    private Button cmdOk;

    private Button btnCancel;

    private StaticText staticText7;

    private ComboBox cboClassification;

    private EditDateTime txtReferenceDate;

    private DataGrid grdContract;

    private DevExpress.XtraGrid.Views.Grid.GridView viewContract;

    private Button cmdFilter;

    public DistributionCalculationParamForm()
    {
        this.InitializeComponent();
        // Has to come after InitializeComponent and before FormatControls, which calls this
        // service; moving it later would leave the field null there.
        this._distributionCalculationService = AppContractOneKernel.Resolve<IDistributionCalculationService>(this);
        this._lnkButtonHelper = new LinkedButtonHelper();
        this.FormatControls();
        this.SetAllText();
        base.UpdateFormMode(this.cmdOk, BoFormMode.fm_OK_MODE);
    }

    private void FormatContract()
    {
        // This is the same query the Filter button runs, here with no date and zeros for
        // classification and contract. The zeros match what the filter sends for the "all
        // classifications" entry and for an empty contract id.
        TableQuery query = this._distributionCalculationService.GetContractQueryByDistributionCalculation(null, 0, 0, true);
        // Links txtContractId and txtBtnContract to the lookup, keyed on contract Id and showing
        // CardName.
        ChooseFromListHelper chooseFromListHelper = new ChooseFromListHelper(this.txtContractId, this.txtBtnContract, query, Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
        chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.Id);
        chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
        chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.CardCode);
        chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.CardName);
        chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.DateStart);
        chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.DateEnd);
        chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.DateConclusion);
    }

    private void FormatControls()
    {
        this.FormatContract();
        this._lnkButtonHelper.SetContract(this.lnkContract, this.txtContractId);
        this.cmdFilter.Click += CmdFilterOnClick;
        this.cmdClear.Click += CmdClearOnClick;

        var queryClassification = this._distributionCalculationService.GetClassificationQueryByDistributionCalculation();
        var classification = DBContractOne.CreateObject<Classification>();
        List<Classification> classifications = classification.FillCollection<Classification>(queryClassification);
        // Entry 0 is added before the real classifications so that Select(0) on the next lines
        // picks it.
        this.cboClassification.ValidValues.Add(0, "Todas as Classificações".i18n());
        classifications.ForEach(t => this.cboClassification.ValidValues.Add(t.Id, t.Name));
        this.cboClassification.Select(0);
        // Subscribed only after the initial Select(0), so filling the combo does not trigger the
        // grid-clearing handler.
        this.cboClassification.SelectedValueChanged += CboClassificationOnSelectedValueChanged;

        TableAdapterFieldCollection fields = DBContractOne.CreateObject<Contract>().Collumns;
        var dbo = new DBContractOne();
        // Each of the three parameters maps a Contract foreign-key column (classification, status,
        // type) to the Id and Name/Description columns used to show it in the grid.
        var classificationAdater = dbo.CreateFormatGridParam<Classification>(Contract.FieldsName.ClassificationId,
            Classification.FieldsName.Id, Classification.FieldsName.Name);

        var statusParam = dbo.CreateFormatGridParam<ContractStatus>(Contract.FieldsName.ContractStatusId,
            TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

        var typeParam = dbo.CreateFormatGridParam<ContractType>(Contract.FieldsName.ContractTypeId,
            TableAdapterDomain<ContractTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractTypeEnum>.FieldsName.Description);

        this.viewContract.FormatGrid(fields, classificationAdater, statusParam, typeParam);
        this.viewContract.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.False;
        // Only these columns stay visible in the grid. DateConclusion appears in the lookup but is
        // not in this list.
        this.viewContract.SetVisbleOnly(new List<string>
        {
            Contract.FieldsName.Id,
            Contract.FieldsName.AlternateNumber,
            Contract.FieldsName.ContractStatusId,
            Contract.FieldsName.ContractTypeId,

            Contract.FieldsName.ClassificationId,
            Contract.FieldsName.CardCode,
            Contract.FieldsName.CardName,
            Contract.FieldsName.DateStart,
            Contract.FieldsName.DateEnd,
        });
    }

    private void CmdClearOnClick(object? sender, EventArgs e)
    {
        try
        {
            // Resets every filter input to its empty state; classification goes back to the "all"
            // entry 0.
            this.txtBtnContract.EditValue = null;
            this.txtContractId.EditValue = null;
            this.txtReferenceDate.EditValue = null;

            this.cboClassification.Select(0.To<int>());
        }
        catch (Exception exception)
        {
            this.ShowMessageError(exception);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    private void CmdFilterOnClick(object? sender, EventArgs e)
    {
        try
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            // Checked on Text before EditValue is converted below, so an empty date reports a
            // message instead of failing conversion.
            if (string.IsNullOrEmpty(this.txtReferenceDate.Text))
                throw new Exception("Informe a data de referência.".i18n());

            DateTime referenceDate = this.txtReferenceDate.EditValue.To<DateTime>().Date;
            // With no selection this falls back to 0, the same value the "all classifications"
            // entry carries.
            var classificationId = this.cboClassification.Selected?.Value.To<int>() ?? 0.To<int>();
            // An empty contract field becomes 0; for example, typing 1234 gives contractId 1234.
            int contractId = (this.txtContractId.EditValue ?? 0.To<int>()).To<int>();
            var query = this._distributionCalculationService.GetContractQueryByDistributionCalculation(referenceDate, classificationId, contractId, true);
            var contracts = DBContractOne.CreateObject<Contract>().FillCollection<Contract>(query);
            // Replacing the data source drops any rows checked from an earlier filter.
            this.viewContract.GridControl.DataSource = contracts;
            this.viewContract.BestFitColumns();
        }
        catch (Exception exception)
        {
            this.ShowMessageError(exception);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    private void CboClassificationOnSelectedValueChanged(object? sender, EventArgs e)
    {
        try
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            // Limpa os contratos do DataGridView
            this.viewContract.GridControl.DataSource = new List<Contract>();
        }
        catch (Exception exception)
        {
            this.ShowMessageError(exception);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    private void cmdOk_Click(object? sender, EventArgs e)
    {
        try
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            // FillParameters throws when the date or the selection is missing; the catch then
            // shows the message and Close is skipped, so the form stays open.
            this.FillParameters();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        catch (Exception exception)
        {
            this.ShowMessageError(exception);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    private void FillParameters()
    {
        // Rechecked here because the date can be cleared after filtering.
        if (string.IsNullOrEmpty(this.txtReferenceDate.Text))
        {
            throw new Exception("A data de referência não foi informada.".i18n());
        }

        // Uses the rows checked in the grid's checkbox column.
        List<Contract> contractsSelected = this.GetContractsSelected();

        if (!contractsSelected.Any())
        {
            throw new Exception("Nenhum contrato selecionado!".i18n());
        }

        this.DistributionCalculationParam = AppContractOneKernel.Resolve<IDistributionCalculationParam>(this);
        // Only the Ids are passed on; for example, checked rows with Id 5 and 9 give ContractIds
        // containing 5 and 9.
        this.DistributionCalculationParam.ContractIds = contractsSelected.Select(x => x.Id).ToList();
        // Taken from the date field at OK time, which can differ from the date used in the last
        // filter; .Date drops any time part.
        this.DistributionCalculationParam.ReferenceDate = this.txtReferenceDate.EditValue.To<DateTime>().Date;
        this.DistributionCalculationParam.UserName = Program.GetUserName();
    }

    private List<Contract> GetContractsSelected()
    {
        List<Contract> contracts = this.viewContract.GetRowsSelected<Contract>();
        return contracts;
    }

    private void btnCancel_Click(object? sender, EventArgs e)
    {
        try
        {
            // Cancel leaves DistributionCalculationParam as it was.
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }
        catch (Exception exception)
        {
            this.ShowMessageError(exception);
        }
    }

    private void DistributionCalculationParamForm_Shown(object? sender, EventArgs e)
    {
        try
        {
            // Puts the cursor in the reference date first, since that field is required for both
            // Filter and OK.
            this.txtReferenceDate.Focus();
        }
        catch (Exception exception)
        {
            this.ShowMessageError(exception);
        }
    }

    private void SetAllText()
    {
        // Applies localized text to the form caption, the three labels and the four buttons.
        this.SetText();
        this.staticText4.SetText();
        this.staticText15.SetText();
        this.staticText7.SetText();
        this.cmdFilter.SetText();
        this.cmdClear.SetText();
        this.btnCancel.SetText();
        this.cmdOk.SetText();
    }
}
