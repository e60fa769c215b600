/*
 * A read-only preview window for distribution accounting entries that the caller has already
 * computed. It is grouped by undertaking. The constructor stores the accountings and the prejudice
 * values, resolves the contract-line service, sets up all three grids, fills them and then
 * localizes the captions. The undertakings grid is built from the contract of the first
 * accounting. Focusing a row in it reloads the accounting header, the entry lines and the values
 * tab, each filtered by that row's UndertakingId. Both lists are read only by matching on
 * UndertakingId. The OK button closes the form with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI;
using ContractOne.DI.Accountings;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using DevExpress.XtraTab;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;
using GroupBox = Obberel.UI.GroupBox;
using TabControl = Obberel.UI.TabControl;

namespace ContractOne.UI.DistributionInvestors.AccountingScenarios;

/// <summary>
/// Both the accounting list and the prejudice list are supplied by the caller and are only
/// displayed; nothing in this form writes them back.
/// </summary>
public class PreviewDistributionAccountingForm : Form
{
    /// <summary>
    /// Looked up by UndertakingId. When two accountings share an undertaking, only the first match
    /// is ever shown.
    /// </summary>
    private readonly List<IDistributionAccounting> _distributionAccountings;
    /// <summary>
    /// Filtered per undertaking for the values tab, and rebuilt into a new list on every focus
    /// change.
    /// </summary>
    private readonly List<DistributionCalculationPrejudice> _distributionCalculationPrejudices;
    /// <summary>
    /// Used only to list the undertakings of the contract that the first accounting refers to.
    /// </summary>
    private readonly IContractLineDistributionValueService _contractLineDistributionValueService;
    private GroupBox groupBox2;
    private DataGrid grdValues;
    private DevExpress.XtraGrid.Views.Grid.GridView viewValues;
    private XtraTabPage tblValor;
    private Obberel.UI.StaticText staticText7;
    private TabControl tblContract;
    private XtraTabPage tblValores;
    private XtraTabPage tblContabilizacao;
    private System.Windows.Forms.GroupBox groupBox1;
    private DataGrid grdUndertakings;
    private DevExpress.XtraGrid.Views.Grid.GridView viewUndertakings;
    private Button cmdOK;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private GroupBox gbAccounting;
    private DevExpress.XtraGrid.Views.Grid.GridView viewDetail;
    private DataGrid grdDetail;
    private EditText scenarioEdit;
    private Obberel.UI.StaticText codigoStatic;
    private Obberel.UI.StaticText staticText1;
    private EditText distributionId;
    private Obberel.UI.StaticText staticText2;
    private EditText refDateEdit;
    private Obberel.UI.StaticText staticText3;
    private EditText taxDateEdit;
    private Obberel.UI.StaticText staticText4;
    private EditText dueDateEdit;
    private Obberel.UI.StaticText staticText5;
    private EditText totalDebitEdit;
    private Obberel.UI.StaticText staticText6;
    private EditText totalCreditEdit;

    private IContainer components = null;

    public PreviewDistributionAccountingForm(List<IDistributionAccounting> distributionAccountings, List<DistributionCalculationPrejudice> distributionCalculationPrejudices)
    {
        // Has to run first, because every control that the later steps format and fill is created
        // here.
        InitializeComponent();

        _distributionAccountings = distributionAccountings;
        _distributionCalculationPrejudices = distributionCalculationPrejudices;

        // Resolved before FillControls, which needs it to load the undertakings.
        _contractLineDistributionValueService = AppContractOneKernel.Resolve<IContractLineDistributionValueService>(this);
        
        // Columns, combos and summaries are defined before any data source is bound. The focus
        // handler is also attached here, before the undertakings grid receives its rows.
        FormatControls();
        FillControls();
        SetAllText();
    }
    private void FormatControls()
    {
        FormatGridUndertakings();
        FormataAccountingGrid();
        FormataValuesGrid();
    }
    private void FillControls()
    {
        // Requires a non-empty list. The first accounting supplies the contract for the
        // undertakings grid and the undertaking whose details appear first.
        var distributionAccounting = _distributionAccountings.FirstOrDefault();

        FillUndertakingControls(distributionAccounting);
        FillAccountingControls(distributionAccounting.UndertakingId);
        FillValuesControls(distributionAccounting.UndertakingId);
    }

    private void FillValuesControls(int undertakingId)
    {
        // Example: undertaking 7 with three prejudices gives a three-row grid, and its footer sums
        // their PrejudiceValue. An undertaking with no prejudices gives an empty grid.
        var prejudices = _distributionCalculationPrejudices.Where(x => x.UndertakingId == undertakingId).ToList();

        viewValues.GridControl.DataSource = prejudices;
        viewValues.BestFitColumns();
    }

    private void FormatGridUndertakings()
    {
        // Column metadata comes from a freshly created row object. Afterwards only the code and
        // name columns are left visible.
        var tableFields = DBContractOne.CreateObject<ContractLineDistributionUndertaking>().Collumns;
        viewUndertakings.FormatGrid(tableFields);
        viewUndertakings.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
        viewUndertakings.SetVisbleOnly(new List<string>()
        {
            ContractLineDistributionUndertaking.FieldsName.UndertakingCode,
            ContractLineDistributionUndertaking.FieldsName.UndertakingName,
        });
    
        viewUndertakings.BestFitColumns();

        // Every focus change in the undertakings grid re-fills both detail tabs for the focused
        // undertaking.
        viewUndertakings.FocusedRowChanged += ViewUndertakingsOnFocusedRowChanged;
    }

    private void ViewUndertakingsOnFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        try
        {
            // GetRow returns null when the handle points at no data row. The early return then
            // leaves the previously shown details in place.
            var contractLineDistributionUndertaking = (ContractLineDistributionUndertaking)viewUndertakings.GetRow(e.FocusedRowHandle);
            if (contractLineDistributionUndertaking == null) return;

            FillAccountingControls(contractLineDistributionUndertaking.UndertakingId);
            FillValuesControls(contractLineDistributionUndertaking.UndertakingId);
        }
        catch (Exception exception)
        {
            // Any exception raised while refilling is shown to the user instead of leaving the
            // grid event.
            ShowMessageError(exception);
        }
    }

    private void FillAccountingControls(int undertakingId)
    {
        // The null-forgiving operator only quiets the compiler. If the undertaking has no
        // accounting, the next line throws NullReferenceException. From the focus handler, that
        // exception ends up in the error message.
        var distributionAccounting = _distributionAccountings.FirstOrDefault(x => x.UndertakingId == undertakingId);
        scenarioEdit.Text = distributionAccounting!.Scenario;
        distributionId.Text = distributionAccounting.DistributionId.ToString();
        // All three dates are written as text in day/month/four-digit-year form, with a
        // zero-padded day and month.
        refDateEdit.Text = distributionAccounting.RefDate.ToString("dd/MM/yyyy");
        taxDateEdit.Text = distributionAccounting.TaxDate.ToString("dd/MM/yyyy");
        dueDateEdit.Text = distributionAccounting.DueDate.ToString("dd/MM/yyyy");
        // The totals are assigned through EditValue, so the editors' "n2" display format applies.
        totalDebitEdit.EditValue = distributionAccounting.TotalDebit;
        totalCreditEdit.EditValue = distributionAccounting.TotalCredit;

        // Both totals are always read-only. Unequal totals paint both boxes red, and balanced
        // totals restore the designer colors, so a color never carries over between projects.
        totalDebitEdit.Properties.ReadOnly = true;
        totalCreditEdit.Properties.ReadOnly = true;
        // The comparison is exact. A debit of 1500.00 against a credit of 1499.99 therefore counts
        // as unbalanced.
        if (distributionAccounting.TotalDebit != distributionAccounting.TotalCredit)
        {
            totalDebitEdit.Properties.Appearance.BackColor = Color.Red;
            totalCreditEdit.Properties.Appearance.BackColor = Color.Red;
            // Both the normal and the read-only appearance are changed, so the color holds
            // whichever appearance the editor draws.
            totalDebitEdit.Properties.AppearanceReadOnly.BackColor = Color.Red;
            totalCreditEdit.Properties.AppearanceReadOnly.BackColor = Color.Red;
        }
        else
        {
            totalDebitEdit.Properties.Appearance.BackColor = Color.White;
            totalCreditEdit.Properties.Appearance.BackColor = Color.White;
            // This light blue is the same read-only background that the designer gives these
            // editors.
            totalDebitEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            totalCreditEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
        }

        // The grid footer, set up in FormataAccountingGrid, sums the Debit and Credit of these
        // lines.
        viewDetail.GridControl.DataSource = distributionAccounting.Lines;
        viewDetail.BestFitColumns();
    }

    private void FillUndertakingControls(IDistributionAccounting distributionAccounting)
    {
        var listaUndertakings = new List<ContractLineDistributionUndertaking>();
        // Each undertaking becomes a grid row. Its ContractId and ContractLineId are copied from
        // the accounting passed in, and its id, code and name from the service result.
        var undertakings = _contractLineDistributionValueService.GetUndertakingBy(distributionAccounting.ContractId);

        undertakings.ForEach(under =>
        {
            var contractLineDistributionUndertaking = DBContractOne.CreateObject<ContractLineDistributionUndertaking>();
            contractLineDistributionUndertaking.ContractId = distributionAccounting.ContractId;
            contractLineDistributionUndertaking.ContractLineId = distributionAccounting.ContractLine;
            contractLineDistributionUndertaking.UndertakingId = under.Id;
            contractLineDistributionUndertaking.UndertakingCode = under.Code;
            contractLineDistributionUndertaking.UndertakingName = under.Name;

            listaUndertakings.Add(contractLineDistributionUndertaking);
        });

        viewUndertakings.GridControl.DataSource = listaUndertakings;

        // The first row is focused only when rows exist. An empty contract leaves the grid with no
        // focused row.
        if(listaUndertakings.Any()) viewUndertakings.FocusedRowHandle = 0;

        viewUndertakings.BestFitColumns();
    }

    private void FormataAccountingGrid()
    {
        // Columns are defined in display order from DistributionAccountingLine properties, with
        // localized captions. The percentage, debit and credit columns show two decimal places.
        viewDetail
            .DefinirColunasCom<DistributionAccountingLine>()
            .IncluirCampo(c => c.ReleaseType, LanguageExtension.i18n("Tipo de Lançamento"))
            .IncluirCampo(c => c.Nature, LanguageExtension.i18n("Natureza"))
            .IncluirCampo(c => c.ValuePercentage, LanguageExtension.i18n("Percentual do Valor")).ComoDecimal(2)
            .IncluirCampo(c => c.Account, LanguageExtension.i18n("Conta"))
            .IncluirCampo(c => c.AccountName, LanguageExtension.i18n("Conta Nome"))
            .IncluirCampo(c => c.Debit, LanguageExtension.i18n("Débito")).ComoDecimal(2)
            .IncluirCampo(c => c.Credit, LanguageExtension.i18n("Crédito")).ComoDecimal(2)
            .IncluirCampo(c => c.OcrCode, LanguageExtension.i18n("Dimensão 1"))
            .IncluirCampo(c => c.OcrCode2, LanguageExtension.i18n("Dimensão 2"))
            .IncluirCampo(c => c.OcrCode3, LanguageExtension.i18n("Dimensão 3"))
            .IncluirCampo(c => c.OcrCode4, LanguageExtension.i18n("Dimensão 4"))
            .IncluirCampo(c => c.OcrCode5, LanguageExtension.i18n("Dimensão 5"))
            .IncluirCampo(c => c.Project, LanguageExtension.i18n("Projeto"))
            .IncluirCampo(c => c.LineMemo, LanguageExtension.i18n("Histórico"));

        // Runs after the column definitions, because it looks the OcrCode columns up by name.
        FormatDimensions(viewDetail);

        var projects = DBContractOne.GetAll<Obberel.DI.B1.Projects.ProjectCode>();

        // The column is found by a field name from AccountingScenarioLine. The lookup works only
        // while that name matches the DistributionAccountingLine property bound here.
        var gridCost = viewDetail.Columns[AccountingScenarioLine.FieldsName.Project];
        // The cell holds the project code, and the combo displays the matching project name from
        // the full project list.
        gridCost.ComoCombo(Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName, projects);
        gridCost.SetLinkedButton(Obberel.UI.BoLinkedObject.lf_ProjectCodes);

        DevExpress.XtraGrid.Columns.GridColumn gridColumnAccount = viewDetail.Columns[nameof(DistributionAccountingLine.Account)];
        // The account column gets a linked button to the chart of accounts.
        gridColumnAccount.SetLinkedButton(Obberel.UI.BoLinkedObject.lf_ChartOfAccounts);

        viewDetail.CreateMenuExportLocalized();

        // The footer is enabled in the designer, and these sums are formatted with two decimals
        // and group separators.
        viewDetail.AddSumSummary(nameof(DistributionAccountingLine.Debit), "{0:N2}");
        viewDetail.AddSumSummary(nameof(DistributionAccountingLine.Credit), "{0:N2}");
    }

    private void FormataValuesGrid()
    {
        viewValues
            .DefinirColunasCom<DistributionCalculationPrejudice>()
            .IncluirCampo(c => c.DistributionReleaseTypeId, LanguageExtension.i18n("Tipo de Lançamento")) 
            .IncluirCampo(c => c.Description, LanguageExtension.i18n("Descrição"))
            .IncluirCampo(c => c.PrejudiceValue, LanguageExtension.i18n("Valor")).ComoDecimal(2)
            .IncluirCampo(c => c.ReferenceDate, LanguageExtension.i18n("Data Referencia"));

        var releaseTypes = DBContractOne.GetAll<DistributionReleaseType>();

        // The stored release type id is shown as the release type's Name through a combo keyed on
        // Id.
        var gridActors = viewValues.Columns[DistributionCalculationPrejudice.FieldsName.DistributionReleaseTypeId];
        gridActors.ComoCombo(DistributionReleaseType.FieldsName.Id, DistributionReleaseType.FieldsName.Name, releaseTypes);
    
        viewValues.CreateMenuExportLocalized();

        viewValues.AddSumSummary(nameof(DistributionCalculationPrejudice.PrejudiceValue), "{0:N2}");
    }

    /// <summary>
    /// Dimensions 1 to 5 are each handled the same way. An inactive dimension keeps its caption but
    /// hides its column. Any other state loads that dimension's cost centers into a Key/Value
    /// combo, sets the caption and shows the column. Example: if dimension 3 is inactive, the
    /// OcrCode3 column is hidden and no cost centers are loaded for it.
    /// </summary>
    private static void FormatDimensions(DevExpress.XtraGrid.Views.Grid.GridView gridView)
    {
        // All five dimension lookups and cost-center loads go through this one instance.
        var dimensionService = new DimensionService();

        var dimensao1 = dimensionService.GetByKey(1);
        var dimensao2 = dimensionService.GetByKey(2);
        var dimensao3 = dimensionService.GetByKey(3);
        var dimensao4 = dimensionService.GetByKey(4);
        var dimensao5 = dimensionService.GetByKey(5);

        var ocrCode = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode];
        var ocrCode2 = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode2];
        var ocrCode3 = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode3];
        var ocrCode4 = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode4];
        var ocrCode5 = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode5];

        // Only tNO hides a column; any other DimActive value counts as active.
        if (dimensao1.DimActive == Obberel.DI.B1.eYesNo.tNO)
        {
            ocrCode.Caption = dimensao1.DimDesc;
            ocrCode.Visible = false;
        }
        else
        {
            var centerCosts1 = dimensionService.GetCenterConst(1).ToList();
            ocrCode.ComoCombo("Key", "Value", centerCosts1);
            ocrCode.Caption = dimensao1.DimDesc;
            ocrCode.Visible = true;
        }

        if (dimensao2.DimActive == Obberel.DI.B1.eYesNo.tNO)
        {
            ocrCode2.Caption = dimensao2.DimDesc;
            ocrCode2.Visible = false;
        }
        else
        {
            var centerCosts2 = dimensionService.GetCenterConst(2).ToList();
            ocrCode2.ComoCombo("Key", "Value", centerCosts2);
            ocrCode2.Caption = dimensao2.DimDesc;
            ocrCode2.Visible = true;
        }

        if (dimensao3.DimActive == Obberel.DI.B1.eYesNo.tNO)
        {
            ocrCode3.Visible = false;
            ocrCode3.Caption = dimensao3.DimDesc;
        }
        else
        {
            var centerCosts3 = dimensionService.GetCenterConst(3).ToList();
            ocrCode3.ComoCombo("Key", "Value", centerCosts3);
            ocrCode3.Caption = dimensao3.DimDesc;
            ocrCode3.Visible = true;
        }

        if (dimensao4.DimActive == Obberel.DI.B1.eYesNo.tNO)
        {
            ocrCode4.Caption = dimensao4.DimDesc;
            ocrCode4.Visible = false;
        }
        else
        {
            var centerCosts4 = dimensionService.GetCenterConst(4).ToList();
            ocrCode4.ComoCombo("Key", "Value", centerCosts4);
            ocrCode4.Caption = dimensao4.DimDesc;
            ocrCode4.Visible = true;
        }

        if (dimensao5.DimActive == Obberel.DI.B1.eYesNo.tNO)
        {
            ocrCode5.Caption = dimensao5.DimDesc;
            ocrCode5.Visible = false;
        }
        else
        {
            var centerCosts5 = dimensionService.GetCenterConst(5).ToList();
            ocrCode5.ComoCombo("Key", "Value", centerCosts5);
            ocrCode5.Caption = dimensao5.DimDesc;
            ocrCode5.Visible = true;
        }
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        try
        {
            // DialogResult is set before Close, so a caller of ShowDialog receives OK.
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception err)
        {
            ShowMessageError(err);
        }
    }

    private void SetAllText()
    {
        // Only the controls listed here are re-captioned through SetText, beginning with the form
        // itself.
        this.SetText(); // formulário
        groupBox1.SetText();
        codigoStatic.SetText();
        staticText2.SetText();
        staticText5.SetText();
        staticText3.SetText();
        staticText6.SetText();
        staticText7.SetText();
        staticText1.SetText();
        gbAccounting.SetText();
        groupBox2.SetText();
        tblContabilizacao.SetText();
        tblValor.SetText();
    }

    /// <summary>
    /// Disposes the designer container when disposing managed resources, then hands over to the
    /// base form.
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
    /// Builds the controls, their layout and appearance, and wires the OK button's Click event. The
    /// header editors are read-only. The two total editors use the dt_SUM data type with "n2"
    /// formatting. Each BeginInit and SuspendLayout call is paired with an EndInit or ResumeLayout
    /// at the end.
    /// </summary>
    private void InitializeComponent()
    {
        this.cmdOK = new Obberel.UI.Button();
        this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.grdUndertakings = new Obberel.UI.DataGrid();
        this.viewUndertakings = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.tblContract = new Obberel.UI.TabControl();
        this.tblContabilizacao = new DevExpress.XtraTab.XtraTabPage();
        this.dueDateEdit = new Obberel.UI.EditText();
        this.gbAccounting = new Obberel.UI.GroupBox();
        this.grdDetail = new Obberel.UI.DataGrid();
        this.viewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.taxDateEdit = new Obberel.UI.EditText();
        this.totalCreditEdit = new Obberel.UI.EditText();
        this.totalDebitEdit = new Obberel.UI.EditText();
        this.refDateEdit = new Obberel.UI.EditText();
        this.distributionId = new Obberel.UI.EditText();
        this.scenarioEdit = new Obberel.UI.EditText();
        this.staticText4 = new Obberel.UI.StaticText();
        this.staticText7 = new Obberel.UI.StaticText();
        this.staticText3 = new Obberel.UI.StaticText();
        this.staticText6 = new Obberel.UI.StaticText();
        this.staticText5 = new Obberel.UI.StaticText();
        this.staticText2 = new Obberel.UI.StaticText();
        this.staticText1 = new Obberel.UI.StaticText();
        this.codigoStatic = new Obberel.UI.StaticText();
        this.tblValor = new DevExpress.XtraTab.XtraTabPage();
        this.groupBox2 = new Obberel.UI.GroupBox();
        this.grdValues = new Obberel.UI.DataGrid();
        this.viewValues = new DevExpress.XtraGrid.Views.Grid.GridView();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdUndertakings)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewUndertakings)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tblContract)).BeginInit();
        this.tblContract.SuspendLayout();
        this.tblContabilizacao.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dueDateEdit.Properties)).BeginInit();
        this.gbAccounting.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewDetail)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.taxDateEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.totalCreditEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.totalDebitEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.refDateEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.distributionId.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.scenarioEdit.Properties)).BeginInit();
        this.tblValor.SuspendLayout();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdValues)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewValues)).BeginInit();
        this.SuspendLayout();
        // 
        // cmdOK
        // 
        this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cmdOK.Location = new System.Drawing.Point(10, 536);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 0;
        this.cmdOK.Text = "OK";
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // gridView1
        // 
        this.gridView1.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        this.gridView1.Name = "gridView1";
        // 
        // groupBox1
        // 
        this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox1.Controls.Add(this.grdUndertakings);
        this.groupBox1.Location = new System.Drawing.Point(10, 12);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(830, 152);
        this.groupBox1.TabIndex = 21;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Empreendimentos";
        // 
        // grdUndertakings
        // 
        this.grdUndertakings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.grdUndertakings.DontSavePosition = false;
        this.grdUndertakings.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdUndertakings.Location = new System.Drawing.Point(7, 20);
        this.grdUndertakings.MainView = this.viewUndertakings;
        this.grdUndertakings.Name = "grdUndertakings";
        this.grdUndertakings.Size = new System.Drawing.Size(817, 126);
        this.grdUndertakings.TabIndex = 2;
        this.grdUndertakings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUndertakings});
        // 
        // viewUndertakings
        // 
        this.viewUndertakings.GridControl = this.grdUndertakings;
        this.viewUndertakings.Name = "viewUndertakings";
        this.viewUndertakings.OptionsView.ColumnAutoWidth = false;
        this.viewUndertakings.OptionsView.ShowDetailButtons = false;
        this.viewUndertakings.OptionsView.ShowGroupPanel = false;
        // 
        // tblContract
        // 
        this.tblContract.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tblContract.AppearancePage.Header.Options.UseTextOptions = true;
        this.tblContract.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.tblContract.Location = new System.Drawing.Point(10, 170);
        this.tblContract.Name = "tblContract";
        this.tblContract.SelectedTabPage = this.tblContabilizacao;
        this.tblContract.Size = new System.Drawing.Size(830, 360);
        this.tblContract.TabIndex = 22;
        this.tblContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tblContabilizacao,
            this.tblValor});
        this.tblContract.TabPageWidth = 100;
        // 
        // tblContabilizacao
        // 
        this.tblContabilizacao.Controls.Add(this.dueDateEdit);
        this.tblContabilizacao.Controls.Add(this.gbAccounting);
        this.tblContabilizacao.Controls.Add(this.taxDateEdit);
        this.tblContabilizacao.Controls.Add(this.totalCreditEdit);
        this.tblContabilizacao.Controls.Add(this.totalDebitEdit);
        this.tblContabilizacao.Controls.Add(this.refDateEdit);
        this.tblContabilizacao.Controls.Add(this.distributionId);
        this.tblContabilizacao.Controls.Add(this.scenarioEdit);
        this.tblContabilizacao.Controls.Add(this.staticText4);
        this.tblContabilizacao.Controls.Add(this.staticText7);
        this.tblContabilizacao.Controls.Add(this.staticText3);
        this.tblContabilizacao.Controls.Add(this.staticText6);
        this.tblContabilizacao.Controls.Add(this.staticText5);
        this.tblContabilizacao.Controls.Add(this.staticText2);
        this.tblContabilizacao.Controls.Add(this.staticText1);
        this.tblContabilizacao.Controls.Add(this.codigoStatic);
        this.tblContabilizacao.Name = "tblContabilizacao";
        this.tblContabilizacao.Size = new System.Drawing.Size(823, 333);
        this.tblContabilizacao.Text = "Contabilização";
        // 
        // dueDateEdit
        // 
        this.dueDateEdit.DataSourceInformation = null;
        this.dueDateEdit.DecimalPlaces = 0;
        this.dueDateEdit.Enabled = false;
        this.dueDateEdit.Location = new System.Drawing.Point(459, 39);
        this.dueDateEdit.Name = "dueDateEdit";
        this.dueDateEdit.Properties.AllowMouseWheel = false;
        this.dueDateEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.dueDateEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.dueDateEdit.Properties.Appearance.Options.UseBackColor = true;
        this.dueDateEdit.Properties.Appearance.Options.UseFont = true;
        this.dueDateEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.dueDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.dueDateEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.dueDateEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.dueDateEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.dueDateEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.dueDateEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.dueDateEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.dueDateEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.dueDateEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.dueDateEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.dueDateEdit.Properties.AutoHeight = false;
        this.dueDateEdit.Properties.DisplayFormat.FormatString = "n0";
        this.dueDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.dueDateEdit.Properties.EditFormat.FormatString = "n0";
        this.dueDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.dueDateEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
        this.dueDateEdit.Properties.MaskSettings.Set("mask", "f0");
        this.dueDateEdit.Properties.ReadOnly = true;
        this.dueDateEdit.Size = new System.Drawing.Size(78, 17);
        this.dueDateEdit.TabIndex = 23;
        // 
        // gbAccounting
        // 
        this.gbAccounting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbAccounting.Controls.Add(this.grdDetail);
        this.gbAccounting.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gbAccounting.Location = new System.Drawing.Point(3, 82);
        this.gbAccounting.Name = "gbAccounting";
        this.gbAccounting.Size = new System.Drawing.Size(822, 250);
        this.gbAccounting.TabIndex = 22;
        this.gbAccounting.TabStop = false;
        this.gbAccounting.Text = "Detalhe da Contabilização";
        // 
        // grdDetail
        // 
        this.grdDetail.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grdDetail.DontSavePosition = false;
        this.grdDetail.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdDetail.Location = new System.Drawing.Point(3, 16);
        this.grdDetail.MainView = this.viewDetail;
        this.grdDetail.Name = "grdDetail";
        this.grdDetail.Size = new System.Drawing.Size(816, 231);
        this.grdDetail.TabIndex = 0;
        this.grdDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDetail});
        // 
        // viewDetail
        // 
        this.viewDetail.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
        this.viewDetail.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
        this.viewDetail.Appearance.FocusedCell.Options.UseBackColor = true;
        this.viewDetail.Appearance.FocusedCell.Options.UseForeColor = true;
        this.viewDetail.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
        this.viewDetail.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
        this.viewDetail.Appearance.FocusedRow.Options.UseBackColor = true;
        this.viewDetail.Appearance.FocusedRow.Options.UseForeColor = true;
        this.viewDetail.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
        this.viewDetail.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
        this.viewDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
        this.viewDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
        this.viewDetail.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
        this.viewDetail.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
        this.viewDetail.Appearance.SelectedRow.Options.UseBackColor = true;
        this.viewDetail.Appearance.SelectedRow.Options.UseForeColor = true;
        this.viewDetail.GridControl = this.grdDetail;
        this.viewDetail.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        this.viewDetail.Name = "viewDetail";
        this.viewDetail.OptionsView.ColumnAutoWidth = false;
        this.viewDetail.OptionsView.ShowDetailButtons = false;
        this.viewDetail.OptionsView.ShowFooter = true;
        this.viewDetail.OptionsView.ShowGroupPanel = false;
        // 
        // taxDateEdit
        // 
        this.taxDateEdit.DataSourceInformation = null;
        this.taxDateEdit.DecimalPlaces = 0;
        this.taxDateEdit.Enabled = false;
        this.taxDateEdit.Location = new System.Drawing.Point(276, 39);
        this.taxDateEdit.Name = "taxDateEdit";
        this.taxDateEdit.Properties.AllowMouseWheel = false;
        this.taxDateEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.taxDateEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.taxDateEdit.Properties.Appearance.Options.UseBackColor = true;
        this.taxDateEdit.Properties.Appearance.Options.UseFont = true;
        this.taxDateEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.taxDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.taxDateEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.taxDateEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.taxDateEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.taxDateEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.taxDateEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.taxDateEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.taxDateEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.taxDateEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.taxDateEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.taxDateEdit.Properties.AutoHeight = false;
        this.taxDateEdit.Properties.DisplayFormat.FormatString = "n0";
        this.taxDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.taxDateEdit.Properties.EditFormat.FormatString = "n0";
        this.taxDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.taxDateEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
        this.taxDateEdit.Properties.MaskSettings.Set("mask", "f0");
        this.taxDateEdit.Properties.ReadOnly = true;
        this.taxDateEdit.Size = new System.Drawing.Size(78, 17);
        this.taxDateEdit.TabIndex = 17;
        // 
        // totalCreditEdit
        // 
        this.totalCreditEdit.DataSourceInformation = null;
        this.totalCreditEdit.DataType = Obberel.UI.BoDataType.dt_SUM;
        this.totalCreditEdit.Location = new System.Drawing.Point(276, 59);
        this.totalCreditEdit.Name = "totalCreditEdit";
        this.totalCreditEdit.Properties.AllowMouseWheel = false;
        this.totalCreditEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.totalCreditEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.totalCreditEdit.Properties.Appearance.Options.UseBackColor = true;
        this.totalCreditEdit.Properties.Appearance.Options.UseFont = true;
        this.totalCreditEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.totalCreditEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.totalCreditEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.totalCreditEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.totalCreditEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.totalCreditEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.totalCreditEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.totalCreditEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.totalCreditEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.totalCreditEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.totalCreditEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.totalCreditEdit.Properties.AutoHeight = false;
        this.totalCreditEdit.Properties.DisplayFormat.FormatString = "n2";
        this.totalCreditEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.totalCreditEdit.Properties.EditFormat.FormatString = "n2";
        this.totalCreditEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.totalCreditEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
        this.totalCreditEdit.Properties.MaskSettings.Set("mask", "f0");
        this.totalCreditEdit.Size = new System.Drawing.Size(78, 17);
        this.totalCreditEdit.TabIndex = 16;
        // 
        // totalDebitEdit
        // 
        this.totalDebitEdit.DataSourceInformation = null;
        this.totalDebitEdit.DataType = Obberel.UI.BoDataType.dt_SUM;
        this.totalDebitEdit.Location = new System.Drawing.Point(99, 59);
        this.totalDebitEdit.Name = "totalDebitEdit";
        this.totalDebitEdit.Properties.AllowMouseWheel = false;
        this.totalDebitEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.totalDebitEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.totalDebitEdit.Properties.Appearance.Options.UseBackColor = true;
        this.totalDebitEdit.Properties.Appearance.Options.UseFont = true;
        this.totalDebitEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.totalDebitEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.totalDebitEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.totalDebitEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.totalDebitEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.totalDebitEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.totalDebitEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.totalDebitEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.totalDebitEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.totalDebitEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.totalDebitEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.totalDebitEdit.Properties.AutoHeight = false;
        this.totalDebitEdit.Properties.DisplayFormat.FormatString = "n2";
        this.totalDebitEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.totalDebitEdit.Properties.EditFormat.FormatString = "n2";
        this.totalDebitEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.totalDebitEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
        this.totalDebitEdit.Properties.MaskSettings.Set("mask", "f0");
        this.totalDebitEdit.Size = new System.Drawing.Size(78, 17);
        this.totalDebitEdit.TabIndex = 18;
        // 
        // refDateEdit
        // 
        this.refDateEdit.DataSourceInformation = null;
        this.refDateEdit.DecimalPlaces = 0;
        this.refDateEdit.Enabled = false;
        this.refDateEdit.Location = new System.Drawing.Point(99, 39);
        this.refDateEdit.Name = "refDateEdit";
        this.refDateEdit.Properties.AllowMouseWheel = false;
        this.refDateEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.refDateEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.refDateEdit.Properties.Appearance.Options.UseBackColor = true;
        this.refDateEdit.Properties.Appearance.Options.UseFont = true;
        this.refDateEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.refDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.refDateEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.refDateEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.refDateEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.refDateEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.refDateEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.refDateEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.refDateEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.refDateEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.refDateEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.refDateEdit.Properties.AutoHeight = false;
        this.refDateEdit.Properties.DisplayFormat.FormatString = "n0";
        this.refDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.refDateEdit.Properties.EditFormat.FormatString = "n0";
        this.refDateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.refDateEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
        this.refDateEdit.Properties.MaskSettings.Set("mask", "f0");
        this.refDateEdit.Properties.ReadOnly = true;
        this.refDateEdit.Size = new System.Drawing.Size(78, 17);
        this.refDateEdit.TabIndex = 21;
        // 
        // distributionId
        // 
        this.distributionId.DataSourceInformation = null;
        this.distributionId.DecimalPlaces = 0;
        this.distributionId.Location = new System.Drawing.Point(652, 19);
        this.distributionId.Name = "distributionId";
        this.distributionId.Properties.AllowMouseWheel = false;
        this.distributionId.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.distributionId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.distributionId.Properties.Appearance.Options.UseBackColor = true;
        this.distributionId.Properties.Appearance.Options.UseFont = true;
        this.distributionId.Properties.Appearance.Options.UseTextOptions = true;
        this.distributionId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.distributionId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.distributionId.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.distributionId.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.distributionId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.distributionId.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.distributionId.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.distributionId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.distributionId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.distributionId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.distributionId.Properties.AutoHeight = false;
        this.distributionId.Properties.DisplayFormat.FormatString = "n0";
        this.distributionId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.distributionId.Properties.EditFormat.FormatString = "n0";
        this.distributionId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.distributionId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
        this.distributionId.Properties.MaskSettings.Set("mask", "f0");
        this.distributionId.Properties.ReadOnly = true;
        this.distributionId.Size = new System.Drawing.Size(78, 17);
        this.distributionId.TabIndex = 20;
        // 
        // scenarioEdit
        // 
        this.scenarioEdit.DataSourceInformation = null;
        this.scenarioEdit.DecimalPlaces = 0;
        this.scenarioEdit.Location = new System.Drawing.Point(99, 19);
        this.scenarioEdit.Name = "scenarioEdit";
        this.scenarioEdit.Properties.AllowMouseWheel = false;
        this.scenarioEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.scenarioEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.scenarioEdit.Properties.Appearance.Options.UseBackColor = true;
        this.scenarioEdit.Properties.Appearance.Options.UseFont = true;
        this.scenarioEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.scenarioEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.scenarioEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.scenarioEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.scenarioEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.scenarioEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
        this.scenarioEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.scenarioEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.scenarioEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
        this.scenarioEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.scenarioEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.scenarioEdit.Properties.AutoHeight = false;
        this.scenarioEdit.Properties.DisplayFormat.FormatString = "f0";
        this.scenarioEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.scenarioEdit.Properties.EditFormat.FormatString = "f0";
        this.scenarioEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.scenarioEdit.Properties.ReadOnly = true;
        this.scenarioEdit.Size = new System.Drawing.Size(438, 17);
        this.scenarioEdit.TabIndex = 19;
        // 
        // staticText4
        // 
        this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.staticText4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticText4.LinkedTo = null;
        this.staticText4.Location = new System.Drawing.Point(360, 19);
        this.staticText4.Name = "staticText4";
        this.staticText4.Size = new System.Drawing.Size(48, 17);
        this.staticText4.TabIndex = 15;
        this.staticText4.Text = "Vencimento";
        // 
        // staticText7
        // 
        this.staticText7.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.staticText7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticText7.LinkedTo = null;
        this.staticText7.Location = new System.Drawing.Point(360, 39);
        this.staticText7.Name = "staticText7";
        this.staticText7.Size = new System.Drawing.Size(93, 17);
        this.staticText7.TabIndex = 10;
        this.staticText7.Text = "Data Vencimento";
        // 
        // staticText3
        // 
        this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.staticText3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticText3.LinkedTo = this.taxDateEdit;
        this.staticText3.Location = new System.Drawing.Point(183, 39);
        this.staticText3.Name = "staticText3";
        this.staticText3.Size = new System.Drawing.Size(93, 17);
        this.staticText3.TabIndex = 10;
        this.staticText3.Text = "Data Documento";
        // 
        // staticText6
        // 
        this.staticText6.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.staticText6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticText6.LinkedTo = this.totalCreditEdit;
        this.staticText6.Location = new System.Drawing.Point(183, 59);
        this.staticText6.Name = "staticText6";
        this.staticText6.Size = new System.Drawing.Size(93, 17);
        this.staticText6.TabIndex = 9;
        this.staticText6.Text = "Total Crédito";
        // 
        // staticText5
        // 
        this.staticText5.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.staticText5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticText5.LinkedTo = this.totalDebitEdit;
        this.staticText5.Location = new System.Drawing.Point(3, 59);
        this.staticText5.Name = "staticText5";
        this.staticText5.Size = new System.Drawing.Size(96, 17);
        this.staticText5.TabIndex = 14;
        this.staticText5.Text = "Total Débito";
        // 
        // staticText2
        // 
        this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.staticText2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticText2.LinkedTo = this.refDateEdit;
        this.staticText2.Location = new System.Drawing.Point(3, 39);
        this.staticText2.Name = "staticText2";
        this.staticText2.Size = new System.Drawing.Size(96, 17);
        this.staticText2.TabIndex = 13;
        this.staticText2.Text = "Data Lançamento";
        // 
        // staticText1
        // 
        this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.staticText1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.staticText1.LinkedTo = this.distributionId;
        this.staticText1.Location = new System.Drawing.Point(556, 19);
        this.staticText1.Name = "staticText1";
        this.staticText1.Size = new System.Drawing.Size(96, 17);
        this.staticText1.TabIndex = 12;
        this.staticText1.Text = "Apuração Nº";
        // 
        // codigoStatic
        // 
        this.codigoStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.codigoStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
        this.codigoStatic.LinkedTo = this.scenarioEdit;
        this.codigoStatic.Location = new System.Drawing.Point(3, 19);
        this.codigoStatic.Name = "codigoStatic";
        this.codigoStatic.Size = new System.Drawing.Size(96, 17);
        this.codigoStatic.TabIndex = 11;
        this.codigoStatic.Text = "Cénario";
        // 
        // tblValor
        // 
        this.tblValor.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ControlLight;
        this.tblValor.Appearance.PageClient.Options.UseBackColor = true;
        this.tblValor.Controls.Add(this.groupBox2);
        this.tblValor.Name = "tblValor";
        this.tblValor.Padding = new System.Windows.Forms.Padding(3);
        this.tblValor.Size = new System.Drawing.Size(823, 333);
        this.tblValor.TabPageWidth = 100;
        this.tblValor.Text = "Valores Transferir";
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.grdValues);
        this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBox2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.groupBox2.Location = new System.Drawing.Point(3, 3);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(817, 327);
        this.groupBox2.TabIndex = 23;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Prejuízos a Transferir";
        // 
        // grdValues
        // 
        this.grdValues.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grdValues.DontSavePosition = false;
        this.grdValues.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdValues.Location = new System.Drawing.Point(3, 16);
        this.grdValues.MainView = this.viewValues;
        this.grdValues.Name = "grdValues";
        this.grdValues.Size = new System.Drawing.Size(811, 308);
        this.grdValues.TabIndex = 0;
        this.grdValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewValues});
        // 
        // viewValues
        // 
        this.viewValues.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
        this.viewValues.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
        this.viewValues.Appearance.FocusedCell.Options.UseBackColor = true;
        this.viewValues.Appearance.FocusedCell.Options.UseForeColor = true;
        this.viewValues.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
        this.viewValues.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
        this.viewValues.Appearance.FocusedRow.Options.UseBackColor = true;
        this.viewValues.Appearance.FocusedRow.Options.UseForeColor = true;
        this.viewValues.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
        this.viewValues.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
        this.viewValues.Appearance.HideSelectionRow.Options.UseBackColor = true;
        this.viewValues.Appearance.HideSelectionRow.Options.UseForeColor = true;
        this.viewValues.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
        this.viewValues.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
        this.viewValues.Appearance.SelectedRow.Options.UseBackColor = true;
        this.viewValues.Appearance.SelectedRow.Options.UseForeColor = true;
        this.viewValues.GridControl = this.grdValues;
        this.viewValues.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
        this.viewValues.Name = "viewValues";
        this.viewValues.OptionsView.ColumnAutoWidth = false;
        this.viewValues.OptionsView.ShowDetailButtons = false;
        this.viewValues.OptionsView.ShowFooter = true;
        this.viewValues.OptionsView.ShowGroupPanel = false;
        // 
        // PreviewDistributionAccountingForm
        // 
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(855, 565);
        this.Controls.Add(this.tblContract);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.cmdOK);
        this.IconOptions.ShowIcon = false;
        this.MinimizeBox = false;
        this.Name = "PreviewDistributionAccountingForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Visualização da Pré-Contabilização";
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdUndertakings)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewUndertakings)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tblContract)).EndInit();
        this.tblContract.ResumeLayout(false);
        this.tblContabilizacao.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dueDateEdit.Properties)).EndInit();
        this.gbAccounting.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewDetail)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.taxDateEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.totalCreditEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.totalDebitEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.refDateEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.distributionId.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.scenarioEdit.Properties)).EndInit();
        this.tblValor.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdValues)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewValues)).EndInit();
        this.ResumeLayout(false);
    }
}
