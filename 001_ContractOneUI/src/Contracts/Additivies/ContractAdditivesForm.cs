/*
 * Shows a contract's additives in an upper grid and the lines of the focused additive in a lower
 * grid, with disabled header fields that mirror the focused additive. The constructor runs a fixed
 * sequence: it builds the controls, localizes the texts, and maps field names to header controls.
 * It then sets up columns and lookups on both grid views, loads the data, fills the combos, copies
 * the focused row into the header, relabels currency columns, and only then attaches events. After
 * that, each focus change or data source change on the additive view refreshes the header and
 * reloads the lines. The linked button on the Id column opens a detail form chosen by contract
 * type.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.Administrations;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ContractOne.UI.Contracts.Additivies
{
    /// <summary>
    /// The form implements IFormLanguage through SetAllText, which the constructor calls right
    /// after the controls are created.
    /// </summary>
    public class ContractAdditivesForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Supplies the cost center lookups and the active flags for accounting dimensions 1 to 5
        /// used by the line grid.
        /// </summary>
        private DimensionService _dimensionService;
        /// <summary>
        /// Only Id and ContractTypeEnum are read from this object; FormatCurrency reloads the
        /// contract by Id to get its currency.
        /// </summary>
        private Contract _contract;

        private Obberel.UI.Button cmdOk;
        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.SpliContainer splitContent;
        private Obberel.UI.DataGrid gridAdditive;
        private GridView viewAdditive;
        private Obberel.UI.DataGrid gridAdditiveLine;
        private GridView viewAdditiveLine;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditText txtAdditiveId;
        private Obberel.UI.EditText txtCardName;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditText txtAdditiveSequence;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.LinkedButton linkedButtonAdditive;
        private Obberel.UI.ComboBox cboType;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText lblCompany;
        
        /// <summary>
        /// Maps ContractAdditive field names to the header controls; SetBinds fills it and
        /// FillControls reads it, so it must be filled before the first FillControls call, and
        /// Dictionary.Add throws on a repeated key.
        /// </summary>
        private Dictionary<string, System.Windows.Forms.Control> _bind = new();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters here: FormatAdditive and FormatAdditiveLine index columns by name before
        /// any data is bound. FormatControls fills the combos before FillControls selects values in
        /// them. FormatCurrency rewrites captions after FormatAdditiveLine has set them.
        /// </summary>
        public ContractAdditivesForm(Contract contract)
        {
            _dimensionService = new();
            _contract = contract;
            InitializeComponent();
            SetAllText();

            SetBinds();
            FormatAdditive();

            FormatAdditiveLine();
            FillAdditive();
            FillAdditiveLine();
            FormatControls();
            FillControls();
            FormatCurrency();
            // Events are attached last, so the DataSourceChanged raised by FillAdditive during
            // construction is not handled; that is why FillControls and FillAdditiveLine are
            // called explicitly above.
            SignEvents();
        }

        /// <summary>
        /// With no focused additive (for example a contract with no additives), the header controls
        /// keep whatever they already show.
        /// </summary>
        private void FillControls()
        {
            var additive = GetSelectedAdditive();
            if(additive is null)
                return;
            _bind.FillControls(additive);
        }

        /// <summary>
        /// Loads the status and type domain values into the combos so the ids copied in by
        /// FillControls can be shown as descriptions.
        /// </summary>
        private void FormatControls()
        {
            var db = new DBContractOne();
            cboStatus.FillValuesBy<ContractStatus, ContractStatusEnum>(db);
            cboType.FillValuesBy<ContractAdditiveType, ContractAdditiveTypeEnum>(db);
        }

        private void SignEvents()
        {
            viewAdditive.FocusedRowChanged += ViewAdditive_FocusedRowChanged;
            viewAdditive.DataSourceChanged += ViewAdditive_DataSourceChanged;
        }

        /// <summary>
        /// CompanyId is bound to txtCompanyId only; txtCompanyName has no entry in the map.
        /// </summary>
        private void SetBinds()
        {
            _bind.Add(ContractAdditive.FieldsName.Id, txtAdditiveId);
            _bind.Add(ContractAdditive.FieldsName.SequenceNumber, txtAdditiveSequence);
            _bind.Add(ContractAdditive.FieldsName.StatusId, cboStatus);
            _bind.Add(ContractAdditive.FieldsName.CardCode, txtCardCode);
            _bind.Add(ContractAdditive.FieldsName.CardName, txtCardName);
            _bind.Add(ContractAdditive.FieldsName.CompanyId, txtCompanyId);
            _bind.Add(ContractAdditive.FieldsName.TypeId, cboType);
        }

        /// <summary>
        /// Replacing the additive list can change the focused row, so the header and the line grid
        /// are refreshed from it; errors are shown in a message and not rethrown.
        /// </summary>
        private void ViewAdditive_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                FillControls();
                FillAdditiveLine();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Each new focused additive copies its fields into the header and reloads its lines from
        /// the database.
        /// </summary>
        private void ViewAdditive_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillControls();
                FillAdditiveLine();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Each CreateFormatGridParam call pairs a column name with an id-to-description map, which
        /// FormatGrid uses to display descriptions instead of raw ids. The company pair is keyed by
        /// the Contract field name constant, so it applies to whichever column carries that name.
        /// </summary>
        private void FormatAdditive()
        {
            var dbContractOne = new DBContractOne();
            TableAdapterFieldCollection collumns = DBContractOne.CreateObject<ContractAdditive>().Collumns;

            KeyValuePair<string, Dictionary<object, string>> GridStatus = dbContractOne.CreateFormatGridParam<ContractStatus>(ContractAdditive.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);
            KeyValuePair<string, Dictionary<object, string>> GridCompany = dbContractOne.CreateFormatGridParam<CompanySource>(Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            KeyValuePair<string, Dictionary<object, string>> GridType = dbContractOne.CreateFormatGridParam<ContractAdditiveType>(ContractAdditive.FieldsName.TypeId, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.Description);

            viewAdditive.FormatGrid(collumns, GridStatus, GridCompany, GridType);
            
            new LinkedButtonHelper().SetContract(viewAdditive, ContractAdditive.FieldsName.ContractId);

            // The click handler does not read the clicked cell; it takes the id from
            // txtAdditiveId, which FillControls fills from the focused row.
            viewAdditive.SetLinkedButton(viewAdditive.Columns[ContractAdditive.FieldsName.Id], linkedButtonAdditive_Click);
            viewAdditive.SetLinkedButton(viewAdditive.Columns[ContractAdditive.FieldsName.CardCode], Obberel.UI.BoLinkedObject.Customer);
            viewAdditive.Columns[ContractAdditive.FieldsName.DateAdd].DisplayFormat.FormatType = FormatType.DateTime;
            viewAdditive.Columns[ContractAdditive.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

            var hideFields = new List<string>()
            {
                ContractAdditive.FieldsName.TypeDocumentId
            };
            viewAdditive.SetVisible(hideFields, false);

            var readOnlyFields = new List<string>()
            {
                ContractAdditive.FieldsName.Id,
                ContractAdditive.FieldsName.ContractId,
                ContractAdditive.FieldsName.CardCode
            };
            // SetReadOnly looks columns up by name, so every name in this list must exist in the
            // view after FormatGrid.
            SetReadOnly(viewAdditive, true, readOnlyFields);
            viewAdditive.FormatAdditiveColors();
            viewAdditive.SetColors();
            viewAdditive.BestFitColumns();
        }

        /// <summary>
        /// Lookups come from two sources: usages, warehouses and project codes are read through the
        /// company database from Program.GetCompanyDb, and the rest through DBContractOne. The
        /// unit-of-measure pair uses Symbol as both key and text, so that column shows the stored
        /// symbol itself.
        /// </summary>
        private void FormatAdditiveLine()
        {
            var db = new DBContractOne();
            string dbNameCompany = Program.GetCompanyDb();
            TableAdapterFieldCollection collumns = DBContractOne.CreateObject<ContractAdditiveLine>().Collumns;
            
            KeyValuePair<string, Dictionary<object, string>> GridMeasurementBy = db.CreateFormatGridParam<MeasurementBy>(ContractAdditiveLine.FieldsName.MeasurementById, TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);
            KeyValuePair<string, Dictionary<object, string>> GridMeasurementUnit = db.CreateFormatGridParam<ContractOne.DI.UnitMeasures.UnitMeasure>(ContractAdditiveLine.FieldsName.MeasureUnitId, ContractOne.DI.UnitMeasures.UnitMeasure.FieldsName.Symbol, ContractOne.DI.UnitMeasures.UnitMeasure.FieldsName.Symbol);
            KeyValuePair<string, Dictionary<object, string>> GridLineSourceNum = db.CreateFormatGridParam<LineSource>(ContractAdditiveLine.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);
            KeyValuePair<string, Dictionary<object, string>> GridUsage = dbNameCompany.CreateFormatGridParam<Obberel.DI.B1.Usages.Usage>(ContractAdditiveLine.FieldsName.UsageId, Obberel.DI.B1.Usages.Usage.FieldsName.ID, Obberel.DI.B1.Usages.Usage.FieldsName.Usage);
            KeyValuePair<string, Dictionary<object, string>> GridWarehouses = Program.GetCompanyDb().CreateFormatGridParam<Obberel.DI.B1.Warehouses.Warehouse>(ContractAdditiveLine.FieldsName.WhsCode, Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsCode, Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsName);
            KeyValuePair<string, Dictionary<object, string>> GridProjectCode = dbNameCompany.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(ContractAdditiveLine.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);
            KeyValuePair<string, Dictionary<object, string>> GridFinancialIndex = db.CreateFormatGridParam<ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex>(ContractAdditiveLine.FieldsName.FinancialIndexId, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol);
            KeyValuePair<string, Dictionary<object, string>> GridType = db.CreateFormatGridParam<ContractAdditiveType>(ContractAdditiveLine.FieldsName.TypeId, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.Description);
            KeyValuePair<string, Dictionary<object, string>> GridMinimumValueType = db.CreateFormatGridParam<MinimumValueType>(ContractAdditiveLine.FieldsName.MinimumValueTypeId, TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.ID, TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.Description);
            KeyValuePair<string, Dictionary<object, string>> GridBillingType = db.CreateFormatGridParam<ContractOne.DI.Contracts.Billings.BillingType>(ContractAdditiveLine.FieldsName.BillingType, TableAdapterDomain<ContractOne.DI.Contracts.Billings.BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractOne.DI.Contracts.Billings.BillingTypeEnum>.FieldsName.Description);
            KeyValuePair<string, Dictionary<object, string>> GridRecurrenceType = db.CreateFormatGridParam<ContractOne.DI.Contracts.Billings.RecurrenceType>(ContractAdditiveLine.FieldsName.RecurrenceType, TableAdapterDomain<ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.Description);

            // Each of the five cost center columns gets its own lookup built from the centers of
            // dimension 1 to 5.
            KeyValuePair<string, Dictionary<object, string>> GridDimension1 = _dimensionService.GetCenterConst(1).CreateGridParam(ContractAdditiveLine.FieldsName.OcrCode);
            KeyValuePair<string, Dictionary<object, string>> GridDimension2 = _dimensionService.GetCenterConst(2).CreateGridParam(ContractAdditiveLine.FieldsName.OcrCode2);
            KeyValuePair<string, Dictionary<object, string>> GridDimension3 = _dimensionService.GetCenterConst(3).CreateGridParam(ContractAdditiveLine.FieldsName.OcrCode3);
            KeyValuePair<string, Dictionary<object, string>> GridDimension4 = _dimensionService.GetCenterConst(4).CreateGridParam(ContractAdditiveLine.FieldsName.OcrCode4);
            KeyValuePair<string, Dictionary<object, string>> GridDimension5 = _dimensionService.GetCenterConst(5).CreateGridParam(ContractAdditiveLine.FieldsName.OcrCode5);

            viewAdditiveLine.FormatGrid(collumns, GridMeasurementBy, GridMeasurementUnit, GridLineSourceNum, GridUsage, GridDimension1, GridDimension2, GridDimension3, GridDimension4, GridDimension5, GridWarehouses, GridProjectCode, GridFinancialIndex, GridType, GridMinimumValueType, GridBillingType, GridRecurrenceType);

            // Single throws unless the Dimension table holds exactly one row for each DimCode from
            // 1 to 5, so a missing or duplicated dimension stops the form from opening.
            var allDim = DBContractOne.GetAll<Obberel.DI.B1.CenterCosts.Dimension>();

            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode].Caption = allDim.Single(p => p.DimCode == 1).DimDesc;
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode2].Caption = allDim.Single(p => p.DimCode == 2).DimDesc;
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode3].Caption = allDim.Single(p => p.DimCode == 3).DimDesc;
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode4].Caption = allDim.Single(p => p.DimCode == 4).DimDesc;
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode5].Caption = allDim.Single(p => p.DimCode == 5).DimDesc;
            // A dimension that is not active hides its column, although its caption and lookup are
            // still set.
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode].Visible = _dimensionService.IsActive(1);
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode2].Visible = _dimensionService.IsActive(2);
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode3].Visible = _dimensionService.IsActive(3);
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode4].Visible = _dimensionService.IsActive(4);
            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.OcrCode5].Visible = _dimensionService.IsActive(5);

            viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            // Keys, parent references and the minimum value and base day settings stay in the data
            // source but are hidden from the grid.
            var hideFields = new List<string>()
            {
                ContractAdditiveLine.FieldsName.Id,
                ContractAdditiveLine.FieldsName.ContractAdditiveId,
                ContractAdditiveLine.FieldsName.ContractId,
                ContractAdditiveLine.FieldsName.MinimumValue,
                ContractAdditiveLine.FieldsName.MinimumValueTypeId,
                ContractAdditiveLine.FieldsName.DueDateBaseDay,
                ContractAdditiveLine.FieldsName.DateBillingBaseDay
            };
            viewAdditiveLine.SetVisible(hideFields, false);
            viewAdditiveLine.SetLinkedButton(viewAdditiveLine.Columns[ContractAdditiveLine.FieldsName.ItemCode], Obberel.UI.BoLinkedObject.Item);

            viewAdditiveLine.FormatServiceColor();
            viewAdditiveLine.SetColors();
            // Adds the localized export menu to the line grid only; the additive grid gets no such
            // menu here.
            viewAdditiveLine.CreateMenuExportLocalized();
        }

        /// <summary>
        /// If no additive is focused, the method returns early and the line grid keeps its current
        /// data source.
        /// </summary>
        private void FillAdditiveLine()
        {
            var additive = GetSelectedAdditive();
            if (additive is null)
                return;

            // Reloads from the database on every call, filtering lines where ContractAdditiveId
            // equals the focused additive's Id.
            gridAdditiveLine.DataSource = DBContractOne.GetAll<ContractAdditiveLine>(new KeyValuePair<string, object>(ContractAdditiveLine.FieldsName.ContractAdditiveId, additive.Id));
        }

        private void FillAdditive()
        {
            // Loads every additive whose ContractId equals the contract passed to the constructor;
            // setting DataSource raises DataSourceChanged on the view once events are attached.
            gridAdditive.DataSource = DBContractOne.GetAll<ContractAdditive>(new KeyValuePair<string, object>(ContractAdditive.FieldsName.ContractId, _contract.Id));
        }

        /// <summary>
        /// Closes the window with an OK result; the form offers no other way to commit changes.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Errors from loading or opening the additive are shown in a message rather than rethrown.
        /// </summary>
        private void linkedButtonAdditive_Click(object? sender, EventArgs e)
        {
            try
            {
                ShowContractAdditive();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The id comes from the header text box, so it refers to the focused additive; if no
        /// additive with that key is found, nothing opens. Supplier contracts open
        /// ContractAdditiveForm in view mode, and every other contract type opens
        /// ContractAdditiveCustomerForm. Either form is shown without blocking this window.
        /// </summary>
        private void ShowContractAdditive()
        {

            int id = txtAdditiveId.Text.To<int>();
            var additive = DBContractOne.GetByKey<ContractAdditive>(id);
            if (additive is null)
                return;

            if (_contract.ContractTypeEnum == ContractTypeEnum.Supplier)
                new ContractAdditiveForm(additive, Obberel.UI.BoFormMode.View).Show();
            else
                new ContractAdditiveCustomerForm(additive).Show();
        }

        /// <summary>
        /// Returns null when no row is focused or when the focused row is not a ContractAdditive,
        /// and callers treat null as "nothing to show".
        /// </summary>
        private ContractAdditive GetSelectedAdditive()
        {
            return viewAdditive.GetFocusedRow() as ContractAdditive;
        }


        /// <summary>
        /// Any line column whose caption contains a known currency code as a substring has its last
        /// space-separated word replaced by the contract currency in parentheses. For example, with
        /// currency "EUR", a caption "Preço (BRL)" splits into ["Preço", "(BRL)"], drops "(BRL)"
        /// and becomes "Preço (EUR)". An empty or null contract currency falls back to "R$".
        /// </summary>
        private void FormatCurrency()
        {
            var contract = DBContractOne.GetByKey<Contract>(_contract.Id);

            List<Currency> currencies = new CurrenciesService().GetCurrencies();

            string currency = string.IsNullOrEmpty(contract.Currency) ? "R$" : contract.Currency;

            foreach (GridColumn col in viewAdditiveLine.Columns)
            {
                if (currencies.Any(c => col.Caption.Contains(c.CurrCode)))
                {
                    var p = col.Caption.Split(' ').ToList();
                    var last = p.LastOrDefault();
                    p.Remove(last);
                    p.Add($"({currency})");
                    col.Caption = string.Join(" ", p.ToArray());
                }
            }
        }

        /// <summary>
        /// Applies one read-only flag to each named column; a name that is not in the view yields
        /// no column and fails on access.
        /// </summary>
        private static void SetReadOnly(GridView gridView, bool readOnly, List<string> columns)
        {
            foreach (string col in columns)
            {
                gridView.Columns[col].OptionsColumn.ReadOnly = readOnly;
            }
        }

        /// <summary>
        /// Replaces the designer texts of the form title, the header labels and the OK button with
        /// localized ones.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticText1.SetText();
            staticText2.SetText();
            staticText3.SetText();
            staticText4.SetText();
            staticText5.SetText();
            lblCompany.SetText();
            cmdOk.SetText();
        }

        /// <summary>
        /// Disposes the designer component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in code. The top split panel is the 67-pixel header, and every header
        /// editor is created disabled, so the header only displays values. The bottom panel holds a
        /// vertical split with the additive grid above and the line grid below, with the line panel
        /// fixed in size. The OK button is anchored to the bottom left.
        /// </summary>
        private void InitializeComponent()
        {
            cmdOk = new Obberel.UI.Button();
            splitClient = new Obberel.UI.SpliContainer();
            txtCompanyName = new Obberel.UI.EditTextButton();
            txtCompanyId = new Obberel.UI.EditText();
            lblCompany = new Obberel.UI.StaticText();
            cboType = new Obberel.UI.ComboBox();
            cboStatus = new Obberel.UI.ComboBox();
            linkedButtonAdditive = new Obberel.UI.LinkedButton();
            txtCardCode = new Obberel.UI.EditText();
            lnkCardCode = new Obberel.UI.LinkedButton();
            staticText5 = new Obberel.UI.StaticText();
            staticText4 = new Obberel.UI.StaticText();
            txtAdditiveSequence = new Obberel.UI.EditText();
            staticText3 = new Obberel.UI.StaticText();
            txtCardName = new Obberel.UI.EditText();
            txtAdditiveId = new Obberel.UI.EditText();
            staticText2 = new Obberel.UI.StaticText();
            staticText1 = new Obberel.UI.StaticText();
            splitContent = new Obberel.UI.SpliContainer();
            gridAdditive = new Obberel.UI.DataGrid();
            viewAdditive = new GridView();
            gridAdditiveLine = new Obberel.UI.DataGrid();
            viewAdditiveLine = new GridView();
            ((System.ComponentModel.ISupportInitialize)splitClient).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitClient.Panel1).BeginInit();
            splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitClient.Panel2).BeginInit();
            splitClient.Panel2.SuspendLayout();
            splitClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtCompanyName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboStatus.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtAdditiveSequence.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCardName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtAdditiveId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContent.Panel1).BeginInit();
            splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContent.Panel2).BeginInit();
            splitContent.Panel2.SuspendLayout();
            splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridAdditive).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewAdditive).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridAdditiveLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewAdditiveLine).BeginInit();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new Point(5, 456);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 16;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // splitClient
            // 
            splitClient.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            splitClient.CollapsePanel = SplitCollapsePanel.Panel1;
            splitClient.Horizontal = false;
            splitClient.Location = new Point(5, 5);
            splitClient.Name = "splitClient";
            splitClient.Panel1.Controls.Add(txtCompanyName);
            splitClient.Panel1.Controls.Add(txtCompanyId);
            splitClient.Panel1.Controls.Add(lblCompany);
            splitClient.Panel1.Controls.Add(cboType);
            splitClient.Panel1.Controls.Add(cboStatus);
            splitClient.Panel1.Controls.Add(linkedButtonAdditive);
            splitClient.Panel1.Controls.Add(lnkCardCode);
            splitClient.Panel1.Controls.Add(staticText5);
            splitClient.Panel1.Controls.Add(staticText4);
            splitClient.Panel1.Controls.Add(txtAdditiveSequence);
            splitClient.Panel1.Controls.Add(staticText3);
            splitClient.Panel1.Controls.Add(txtCardName);
            splitClient.Panel1.Controls.Add(txtCardCode);
            splitClient.Panel1.Controls.Add(txtAdditiveId);
            splitClient.Panel1.Controls.Add(staticText2);
            splitClient.Panel1.Controls.Add(staticText1);
            splitClient.Panel1.Text = "Panel1";
            splitClient.Panel2.Controls.Add(splitContent);
            splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5);
            splitClient.Panel2.Text = "Panel2";
            splitClient.Size = new Size(899, 438);
            splitClient.SplitterPosition = 67;
            splitClient.TabIndex = 15;
            splitClient.Text = "spliContainer1";
            splitClient.UseDisabledStatePainter = false;
            // 
            // txtCompanyName
            // 
            txtCompanyName.DataSourceInformation = null;
            txtCompanyName.Enabled = false;
            txtCompanyName.Location = new Point(170, 43);
            txtCompanyName.Name = "txtCompanyName";
            txtCompanyName.Properties.Appearance.Font = new Font("Tahoma", 7.25f);
            txtCompanyName.Properties.Appearance.Options.UseFont = true;
            txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            txtCompanyName.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtCompanyName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            txtCompanyName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            txtCompanyName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            txtCompanyName.Properties.AutoHeight = false;
            txtCompanyName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            txtCompanyName.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtCompanyName.Properties.EditFormat.FormatString = "f0";
            txtCompanyName.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtCompanyName.Size = new Size(224, 17);
            txtCompanyName.TabIndex = 29;
            // 
            // txtCompanyId
            // 
            txtCompanyId.DataSourceInformation = null;
            txtCompanyId.Enabled = false;
            txtCompanyId.Location = new Point(85, 43);
            txtCompanyId.Name = "txtCompanyId";
            txtCompanyId.Properties.Appearance.Font = new Font("Tahoma", 7.25f);
            txtCompanyId.Properties.Appearance.Options.UseFont = true;
            txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            txtCompanyId.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtCompanyId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCompanyId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCompanyId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCompanyId.Properties.AutoHeight = false;
            txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            txtCompanyId.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtCompanyId.Properties.EditFormat.FormatString = "f0";
            txtCompanyId.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtCompanyId.Size = new Size(83, 17);
            txtCompanyId.TabIndex = 28;
            // 
            // lblCompany
            // 
            lblCompany.Font = new Font("Tahoma", 8.25f);
            lblCompany.ForeColor = Color.FromArgb(40, 40, 40);
            lblCompany.LinkedTo = txtCompanyId;
            lblCompany.Location = new Point(9, 43);
            lblCompany.Name = "lblCompany";
            lblCompany.Size = new Size(76, 17);
            lblCompany.TabIndex = 27;
            lblCompany.Text = "Empresa";
            // 
            // cboType
            // 
            cboType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cboType.DataSourceInformation = null;
            cboType.Enabled = false;
            cboType.Location = new Point(720, 25);
            cboType.Name = "cboType";
            cboType.Properties.Appearance.Font = new Font("Tahoma", 7.25f);
            cboType.Properties.Appearance.Options.UseFont = true;
            cboType.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            cboType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cboType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cboType.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            cboType.Properties.AppearanceFocused.Options.UseBackColor = true;
            cboType.Properties.AppearanceFocused.Options.UseForeColor = true;
            cboType.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            cboType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cboType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cboType.Properties.AutoHeight = false;
            cboType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cboType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboType.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            cboType.Size = new Size(174, 17);
            cboType.TabIndex = 16;
            cboType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // cboStatus
            // 
            cboStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cboStatus.DataSourceInformation = null;
            cboStatus.Enabled = false;
            cboStatus.Location = new Point(720, 7);
            cboStatus.Name = "cboStatus";
            cboStatus.Properties.Appearance.Font = new Font("Tahoma", 7.25f);
            cboStatus.Properties.Appearance.Options.UseFont = true;
            cboStatus.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            cboStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cboStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cboStatus.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            cboStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            cboStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            cboStatus.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            cboStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cboStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cboStatus.Properties.AutoHeight = false;
            cboStatus.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cboStatus.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            cboStatus.Size = new Size(174, 17);
            cboStatus.TabIndex = 15;
            cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // linkedButtonAdditive
            // 
            linkedButtonAdditive.LinkedTo = txtCardCode;
            linkedButtonAdditive.Location = new Point(59, 6);
            linkedButtonAdditive.Name = "linkedButtonAdditive";
            linkedButtonAdditive.Size = new Size(20, 14);
            linkedButtonAdditive.TabIndex = 14;
            linkedButtonAdditive.Text = "linkedButton1";
            linkedButtonAdditive.Click += linkedButtonAdditive_Click;
            // 
            // txtCardCode
            // 
            txtCardCode.DataSourceInformation = null;
            txtCardCode.Enabled = false;
            txtCardCode.Location = new Point(85, 25);
            txtCardCode.Name = "txtCardCode";
            txtCardCode.Properties.Appearance.Font = new Font("Tahoma", 7.25f);
            txtCardCode.Properties.Appearance.Options.UseFont = true;
            txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            txtCardCode.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtCardCode.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCardCode.Properties.AutoHeight = false;
            txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            txtCardCode.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtCardCode.Properties.EditFormat.FormatString = "f0";
            txtCardCode.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtCardCode.Size = new Size(83, 17);
            txtCardCode.TabIndex = 3;
            // 
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.Customer;
            lnkCardCode.LinkedTo = txtCardCode;
            lnkCardCode.Location = new Point(59, 26);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new Size(20, 14);
            lnkCardCode.TabIndex = 13;
            lnkCardCode.Text = "linkedButton1";
            // 
            // staticText5
            // 
            staticText5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            staticText5.Font = new Font("Tahoma", 8.25f);
            staticText5.LinkedTo = cboType;
            staticText5.Location = new Point(654, 25);
            staticText5.Name = "staticText5";
            staticText5.Size = new Size(66, 17);
            staticText5.TabIndex = 8;
            staticText5.Text = "Tipo";
            // 
            // staticText4
            // 
            staticText4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            staticText4.Font = new Font("Tahoma", 8.25f);
            staticText4.LinkedTo = cboStatus;
            staticText4.Location = new Point(654, 7);
            staticText4.Name = "staticText4";
            staticText4.Size = new Size(66, 17);
            staticText4.TabIndex = 7;
            staticText4.Text = "Status";
            // 
            // txtAdditiveSequence
            // 
            txtAdditiveSequence.DataSourceInformation = null;
            txtAdditiveSequence.Enabled = false;
            txtAdditiveSequence.Location = new Point(256, 7);
            txtAdditiveSequence.Name = "txtAdditiveSequence";
            txtAdditiveSequence.Properties.Appearance.Font = new Font("Tahoma", 7.25f);
            txtAdditiveSequence.Properties.Appearance.Options.UseFont = true;
            txtAdditiveSequence.Properties.Appearance.Options.UseTextOptions = true;
            txtAdditiveSequence.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtAdditiveSequence.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtAdditiveSequence.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtAdditiveSequence.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtAdditiveSequence.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtAdditiveSequence.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtAdditiveSequence.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtAdditiveSequence.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtAdditiveSequence.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtAdditiveSequence.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtAdditiveSequence.Properties.AutoHeight = false;
            txtAdditiveSequence.Properties.DisplayFormat.FormatString = "f0";
            txtAdditiveSequence.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtAdditiveSequence.Properties.EditFormat.FormatString = "f0";
            txtAdditiveSequence.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtAdditiveSequence.Size = new Size(138, 17);
            txtAdditiveSequence.TabIndex = 6;
            // 
            // staticText3
            // 
            staticText3.Font = new Font("Tahoma", 8.25f);
            staticText3.LinkedTo = txtAdditiveSequence;
            staticText3.Location = new Point(180, 7);
            staticText3.Name = "staticText3";
            staticText3.Size = new Size(76, 17);
            staticText3.TabIndex = 5;
            staticText3.Text = "Nº do Aditivo";
            // 
            // txtCardName
            // 
            txtCardName.DataSourceInformation = null;
            txtCardName.Enabled = false;
            txtCardName.Location = new Point(170, 25);
            txtCardName.Name = "txtCardName";
            txtCardName.Properties.Appearance.Font = new Font("Tahoma", 7.25f);
            txtCardName.Properties.Appearance.Options.UseFont = true;
            txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            txtCardName.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtCardName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCardName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCardName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCardName.Properties.AutoHeight = false;
            txtCardName.Properties.DisplayFormat.FormatString = "f0";
            txtCardName.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtCardName.Properties.EditFormat.FormatString = "f0";
            txtCardName.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtCardName.Size = new Size(224, 17);
            txtCardName.TabIndex = 4;
            // 
            // txtAdditiveId
            // 
            txtAdditiveId.DataSourceInformation = null;
            txtAdditiveId.Enabled = false;
            txtAdditiveId.Location = new Point(85, 7);
            txtAdditiveId.Name = "txtAdditiveId";
            txtAdditiveId.Properties.Appearance.Font = new Font("Tahoma", 7.25f);
            txtAdditiveId.Properties.Appearance.Options.UseFont = true;
            txtAdditiveId.Properties.Appearance.Options.UseTextOptions = true;
            txtAdditiveId.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtAdditiveId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtAdditiveId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtAdditiveId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtAdditiveId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtAdditiveId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtAdditiveId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtAdditiveId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtAdditiveId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtAdditiveId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtAdditiveId.Properties.AutoHeight = false;
            txtAdditiveId.Properties.DisplayFormat.FormatString = "f0";
            txtAdditiveId.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtAdditiveId.Properties.EditFormat.FormatString = "f0";
            txtAdditiveId.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtAdditiveId.Size = new Size(83, 17);
            txtAdditiveId.TabIndex = 2;
            // 
            // staticText2
            // 
            staticText2.Font = new Font("Tahoma", 8.25f);
            staticText2.LinkedTo = txtCardCode;
            staticText2.Location = new Point(9, 25);
            staticText2.Name = "staticText2";
            staticText2.Size = new Size(76, 17);
            staticText2.TabIndex = 1;
            staticText2.Text = "Parceiro";
            // 
            // staticText1
            // 
            staticText1.Font = new Font("Tahoma", 8.25f);
            staticText1.LinkedTo = txtAdditiveId;
            staticText1.Location = new Point(9, 7);
            staticText1.Name = "staticText1";
            staticText1.Size = new Size(76, 17);
            staticText1.TabIndex = 0;
            staticText1.Text = "Código";
            // 
            // splitContent
            // 
            splitContent.CollapsePanel = SplitCollapsePanel.Panel2;
            splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContent.FixedPanel = SplitFixedPanel.Panel2;
            splitContent.Horizontal = false;
            splitContent.Location = new Point(5, 5);
            splitContent.Name = "splitContent";
            splitContent.Panel1.Controls.Add(gridAdditive);
            splitContent.Panel1.Text = "Panel1";
            splitContent.Panel2.Controls.Add(gridAdditiveLine);
            splitContent.Panel2.Text = "Panel2";
            splitContent.Size = new Size(889, 355);
            splitContent.SplitterPosition = 180;
            splitContent.TabIndex = 0;
            splitContent.Text = "spliContainer2";
            // 
            // gridAdditive
            // 
            gridAdditive.Dock = System.Windows.Forms.DockStyle.Fill;
            gridAdditive.DontSavePosition = false;
            gridAdditive.Font = new Font("Tahoma", 7.25f);
            gridAdditive.Location = new Point(0, 0);
            gridAdditive.MainView = viewAdditive;
            gridAdditive.Name = "gridAdditive";
            gridAdditive.Size = new Size(889, 169);
            gridAdditive.TabIndex = 0;
            gridAdditive.ViewCollection.AddRange(new BaseView[] { viewAdditive });
            // 
            // viewAdditive
            // 
            viewAdditive.GridControl = gridAdditive;
            viewAdditive.Name = "viewAdditive";
            viewAdditive.OptionsView.ColumnAutoWidth = false;
            viewAdditive.OptionsView.ShowDetailButtons = false;
            viewAdditive.OptionsView.ShowGroupPanel = false;
            // 
            // gridAdditiveLine
            // 
            gridAdditiveLine.Dock = System.Windows.Forms.DockStyle.Fill;
            gridAdditiveLine.DontSavePosition = false;
            gridAdditiveLine.Font = new Font("Tahoma", 7.25f);
            gridAdditiveLine.Location = new Point(0, 0);
            gridAdditiveLine.MainView = viewAdditiveLine;
            gridAdditiveLine.Name = "gridAdditiveLine";
            gridAdditiveLine.Size = new Size(889, 180);
            gridAdditiveLine.TabIndex = 0;
            gridAdditiveLine.ViewCollection.AddRange(new BaseView[] { viewAdditiveLine });
            // 
            // viewAdditiveLine
            // 
            viewAdditiveLine.GridControl = gridAdditiveLine;
            viewAdditiveLine.Name = "viewAdditiveLine";
            viewAdditiveLine.OptionsView.ColumnAutoWidth = false;
            viewAdditiveLine.OptionsView.ShowDetailButtons = false;
            viewAdditiveLine.OptionsView.ShowGroupPanel = false;
            // 
            // ContractAdditivesForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(912, 491);
            Controls.Add(cmdOk);
            Controls.Add(splitClient);
            IconOptions.ShowIcon = false;
            Name = "ContractAdditivesForm";
            Text = "Aditivos do Contrato";
            ((System.ComponentModel.ISupportInitialize)splitClient.Panel1).EndInit();
            splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitClient.Panel2).EndInit();
            splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitClient).EndInit();
            splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtCompanyName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboStatus.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtAdditiveSequence.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtAdditiveId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitContent.Panel1).EndInit();
            splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContent.Panel2).EndInit();
            splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContent).EndInit();
            splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridAdditive).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewAdditive).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridAdditiveLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewAdditiveLine).EndInit();
            ResumeLayout(false);
        }
    }
}
