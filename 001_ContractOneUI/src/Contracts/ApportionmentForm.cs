/*
 * Lets the user edit how each line of a contract is split into apportionment rows, with a
 * percentage, item, partner, company, usage and warehouse on each row. The constructor keeps the
 * contract's non-deleted lines and fills blank fields on unsaved apportionments from their line,
 * the partner and the company. It then copies the apportionments so Restore can bring them back,
 * and sets up two grids. Focusing a row in the upper contract-line grid binds that line's live
 * apportionments to the lower grid, where cell edits mark rows modified and recompute quantity and
 * value. When several lines are selected and the user confirms, one set of rows typed in the lower
 * grid is copied to every selected line by Apply. OK validates and writes changed apportionments
 * by their state record, then closes the form.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Helpers;
using ContractOne.UI.Extensions;
using ContractOne.UI.FormHelpers;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DependencyInjection;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.UI;
using Obberel.UI.ExtentionsUI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.UI.ExtentionsUI;
using Button = Obberel.UI.Button;
using CheckBox = Obberel.UI.CheckBox;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Contracts
{
    /// <summary>
    /// Window for a contract's apportionments. The row lists it edits belong to the Contract object
    /// passed in, so changes made here are visible to the caller even when nothing is saved.
    /// </summary>
    public class ApportionmentForm : Form, IFormLanguage
    {
        /// <summary>
        /// Resolved from the kernel with this form as argument. Used only in ValidatateValue, which
        /// calls it to set and update the apportionment effective id of each changed contract line.
        /// </summary>
        private readonly IContractLineService _contractLineService;
        /// <summary>
        /// Supplies the cost-center lookups for the five OcrCode columns of the contract-line grid.
        /// </summary>
        private DimensionService _dimensionService;
        /// <summary>
        /// Contract passed to the constructor. Its Id, CardCode, CardName and CompanyId seed new
        /// apportionments in NewApportionment.
        /// </summary>
        private Contract _currentContract;
        /// <summary>
        /// Lines of the contract whose state is not Delete. Both grids and every bulk operation
        /// work on this list only.
        /// </summary>
        private List<ContractLine> _contractLines;
        /// <summary>
        /// Mode the form was opened in. CheckIsMeasurement changes the controls to view mode but
        /// never updates this field, so Save and btnRestore_Click still act on the original mode.
        /// </summary>
        private BoFormMode _formMode;
        /// <summary>
        /// Company loaded by id in the constructor. It supplies the header fields and the default
        /// CompanyId for unsaved apportionments.
        /// </summary>
        private CompanySource _company;
        /// <summary>
        /// Business partner loaded by card code. It supplies the header fields and the default
        /// CardCode and CardName for unsaved apportionments.
        /// </summary>
        private BusinessPartner _partner;
        private SpliContainer splitClient;
        private LinkedButton lnkCardCode;
        private EditText txtCardCode;
        private EditText txtCompanyId;
        private StaticText lblCompany;
        private StaticText lblCardCode;
        private SpliContainer splitContent;
        private Button cmdOK;
        private EditText txtContract;
        private StaticText lblContract;
        private DataGrid grdContractLine;
        private GridView viewContractLine;
        private DataGrid grdApportionmentItemLine;
        private GridView viewApportionmentItemLine;
        private EditDateTime txtEffective;
        private StaticText lblEffective;
        private EditText txtCompanyName;
        private Button btnNewApportionment;
        private EditText txtCardName;
        private Button btnApply;
        private Button btnRemoveLine;
        private Button btnNewLine;
        private Button btnRestore;
        private EditText txtTotalApportionment;
        private StaticText staticText1;
        private Button btnApplyEffectiveDate;
        private List<Apportionment> _apportionments = new List<Apportionment>();
        /// <summary>
        /// Staging copies of the lower grid's rows. newApportionmentMulteSelected fills this list,
        /// ApplyApportionment turns it into rows on each selected line, and then it is cleared.
        /// </summary>
        private List<Apportionment> _multeSelected = new List<Apportionment>();
        /// <summary>
        /// Field-by-field copies of the apportionments as they stood after the constructor filled
        /// in defaults. SetRestoreApportionment reads these copies back into the lines.
        /// </summary>
        private List<Apportionment> _contractLineStandard = new List<Apportionment>();
        /// <summary>
        /// Designer component container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters here. The partner and company must be loaded before
        /// SetValuesApportionment, which reads them for defaults. The snapshot is taken after
        /// defaults are filled, so Restore returns the defaulted values. InitializeForm runs last
        /// because it reads every field set above.
        /// </summary>
        public ApportionmentForm(Contract pCurrentContract, BoFormMode pFormMode, string pCardCode, int pCompanyId)
        {
            InitializeComponent();
            _contractLineService = AppContractOneKernel.Resolve<IContractLineService>(this);
            _formMode = pFormMode;
            _dimensionService = new DimensionService();
            _currentContract = pCurrentContract;
            // Deleted lines stay in the contract's Lines collection but are never shown or
            // processed by this form.
            _contractLines = _currentContract.Lines.Where(c => c.StateRecord != eState.Delete).ToList();
            _partner = GetPartner(pCardCode);
            _company = GetCompany(pCompanyId);
            SetValuesApportionment(_contractLines);
            SetStandardApportionment();
            InitializeForm();
        }

        /// <summary>
        /// Fills the header, configures both grids, then binds the data and applies the
        /// mode-dependent enabling. The grids are formatted before FillControls binds the data, so
        /// the FocusedRowChanged handler attached in FormatContractLine is already in place when
        /// the first row gets focus.
        /// </summary>
        private void InitializeForm()
        {
            var db = new DBContractOne();
            var selectedRow = _contractLines.FirstOrDefault();
            // The header date comes from the first apportionment of the first line. When that line
            // has no apportionment, a fresh object supplies the default date instead.
            var actualApportionment = selectedRow.Apportionments.FirstOrDefault() ?? DBContractOne.CreateObject<Apportionment>();
            txtContract.EditValue = _currentContract.Id;
            txtEffective.EditValue = actualApportionment.EffectiveDate;
            txtCompanyId.EditValue = _company.Id;
            txtCompanyName.EditValue = _company.CompanyName;
            txtCardCode.EditValue = _partner.CardCode;
            txtCardName.EditValue = _partner.CardName;
            FormatContractLine(db);
            FormatApportment(db);
            AcceptButton = cmdOK;
            SetAllText();
            // The OK button is set up for the mode first, and then SetTextButtonTranslation gives
            // it a caption matching that mode.
            UpdateFormMode(cmdOK, _formMode);
            SetTextButtonTranslation(cmdOK, _formMode);
            FillControls();
            SetEditVisible(_formMode);
            // In edit mode the form may be locked further if the contract already has measurements
            // with a provisioned payment.
            if (_formMode == BoFormMode.fm_EDIT_MODE)
                CheckIsMeasurement();
            // Attached only after binding and formatting are done, so that only later user edits
            // mark apportionments modified and recompute their values.
            viewApportionmentItemLine.CellValueChanged += ApportionmentItemLineCellValueChanged;
        }

        /// <summary>
        /// Builds a partner object on the company database and loads it by card code. The object is
        /// returned whether or not the key is found.
        /// </summary>
        private BusinessPartner GetPartner(string pCardCode)
        {
            BusinessPartner partner = new BusinessPartner(Program.GetCompanyDb());
            partner.GetByKey(pCardCode);
            return partner;
        }

        /// <summary>
        /// Loads the company by primary key from the contract database. The translated label is
        /// passed to GetByKey along with the key.
        /// </summary>
        private CompanySource GetCompany(int pCompanyId)
        {
            return DBContractOne.GetByKey<CompanySource>(pCompanyId, "Empresa".i18n());
        }

        /// <summary>
        /// Looks up measurements of this contract whose status is PaymentProvisioned. If any exist,
        /// the controls are switched to view mode and the new-apportionment button is enabled, so
        /// the existing rows can no longer be edited in place.
        /// </summary>
        private void CheckIsMeasurement()
        {
            var listMeasurement = DBContractOne.GetAll<Measurement>(
                new KeyValuePair<string, object>(Measurement.FieldsName.ContractId, _currentContract.Id),
                new KeyValuePair<string, object>(Measurement.FieldsName.StatusId, MeasurementStatusEnum.PaymentProvisioned));
            if (listMeasurement.Count != 0)
            {
                SetEditVisible(BoFormMode.fm_VIEW_MODE);
                btnNewApportionment.Enabled = true;
            }
        }

        /// <summary>
        /// Copies every apportionment of every line into new objects, except on lines billed by
        /// calculation. Each copy keeps its Id so restored rows still match their stored records.
        /// EffectiveDate is cut to its date part. StateRecord is not copied; it is whatever
        /// CreateObject gives the copy.
        /// </summary>
        private void SetStandardApportionment()
        {
            foreach (var contractLine in _contractLines)
            {
                if (contractLine.IsBillingByCalculation())
                    continue;
                foreach (var apportionment in contractLine.Apportionments)
                {
                    Apportionment aptm = DBContractOne.CreateObject<Apportionment>();
                    aptm.Id = apportionment.Id;
                    aptm.EffectiveDate = apportionment.EffectiveDate.Date;
                    aptm.ContractId = apportionment.ContractId;
                    aptm.LineNum = apportionment.LineNum;
                    aptm.ContractLineId = apportionment.ContractLineId;
                    aptm.ItemCode = apportionment.ItemCode;
                    aptm.ItemName = apportionment.ItemName;
                    aptm.PriceUnit = apportionment.PriceUnit;
                    aptm.CardCode = apportionment.CardCode;
                    aptm.CardName = apportionment.CardName;
                    aptm.Percentage = apportionment.Percentage;
                    aptm.Quantity = apportionment.Quantity;
                    aptm.Value = apportionment.Value;
                    aptm.CompanyId = apportionment.CompanyId;
                    aptm.Usages = apportionment.Usages;
                    aptm.DateAdd = apportionment.DateAdd;
                    aptm.UserName = apportionment.UserName;
                    aptm.WhsCode = apportionment.WhsCode;
                    aptm.AlternativeItemName = apportionment.AlternativeItemName;
                    _contractLineStandard.Add(aptm);
                }
            }
        }

        /// <summary>
        /// Gives each line back its snapshot rows. Saved lines (Id not 0) match on ContractLineId,
        /// and unsaved lines match on ItemCode, since their Id is still 0. The lines receive the
        /// snapshot objects themselves, not copies.
        /// </summary>
        private void SetRestoreApportionment()
        {
            foreach (var line in _contractLines)
            {
                line.Apportionments.Clear();
                if (line.Id != 0)
                    line.Apportionments = _contractLineStandard.Where(c => c.ContractLineId == line.Id).ToList();
                else
                    line.Apportionments = _contractLineStandard.Where(c => c.ItemCode == line.ItemCode).ToList();
                // On a line that is already stored, a snapshot row with an Id but a New state is
                // marked Modify, so SaveApportionment updates the existing record instead of
                // inserting a second one.
                if (line.StateRecord == eState.Normal)
                    line.Apportionments.Where(c => c.StateRecord == eState.New && c.Id != 0).ToList().ForEach(c => c.StateRecord = eState.Modify);
            }
            // After a restore, Restore, New and Apply-Effective-Date stay disabled until the
            // form's mode is set again.
            btnRestore.Enabled = false;
            btnNewApportionment.Enabled = false;
            btnApplyEffectiveDate.Enabled = false;
        }

        /// <summary>
        /// Switches buttons and grid read-only flags for a mode. Apply is always disabled here, and
        /// only SetNoVisible turns it on. Edit mode changes nothing beyond those first two lines,
        /// so the controls keep their current state.
        /// </summary>
        private void SetEditVisible(BoFormMode formMode)
        {
            btnApply.Enabled = false;
            btnNewApportionment.Visible = false;
            switch (formMode)
            {
                case BoFormMode.fm_ADD_MODE:
                    btnNewApportionment.Enabled = false;
                    btnNewLine.Enabled = true;
                    btnRemoveLine.Enabled = true;
                    btnNewApportionment.Enabled = true;
                    txtEffective.Enabled = true;
                    // Multi-select on the contract-line grid is what lets viewContractLine_Click
                    // offer to give several lines the same apportionment.
                    viewContractLine.OptionsSelection.MultiSelect = true;
                    btnRestore.Enabled = true;
                    btnApplyEffectiveDate.Enabled = true;
                    viewContractLine.OptionsBehavior.ReadOnly = false;
                    viewApportionmentItemLine.OptionsBehavior.ReadOnly = false;
                    break;
                case BoFormMode.fm_EDIT_MODE:
                    break;
                case BoFormMode.fm_VIEW_MODE:
                    btnNewLine.Enabled = false;
                    btnRemoveLine.Enabled = false;
                    btnNewApportionment.Enabled = false;
                    txtEffective.Enabled = false;
                    viewContractLine.OptionsSelection.MultiSelect = false;
                    btnRestore.Enabled = false;
                    btnApplyEffectiveDate.Enabled = false;
                    viewContractLine.OptionsBehavior.ReadOnly = true;
                    viewApportionmentItemLine.OptionsBehavior.ReadOnly = true;
                    break;
            }
        }

        /// <summary>
        /// Binds the lower grid to a new list of the focused line's non-deleted apportionments. The
        /// list is new, but the objects in it are the line's own, so cell edits change the line
        /// directly. Deleted rows drop out of view the next time this runs.
        /// </summary>
        private void FillApportement()
        {
            ContractLine row = viewContractLine.GetSelected<ContractLine>(); ;
            if (row == null)
                return;
            grdApportionmentItemLine.DataSource = row.Apportionments.Where(c => c.StateRecord != eState.Delete).ToList();
            viewApportionmentItemLine.BestFitColumns();
            // The total box is refreshed from the list that was just bound.
            SetTotalPercentage();
        }

        /// <summary>
        /// Fills blank fields of apportionments that are not Normal (new or changed) from their
        /// contract line, the partner and the company. Lines billed by calculation are skipped.
        /// PriceUnit is always overwritten with the line's price, while every other field is set
        /// only when it is empty or zero.
        /// </summary>
        private void SetValuesApportionment(List<ContractLine> contractLine)
        {
            foreach (var selectedRow in contractLine)
            {
                if (selectedRow.IsBillingByCalculation())
                    continue;
                foreach (var apportionment in selectedRow.Apportionments.ToList())
                {
                    if (apportionment.StateRecord != eState.Normal)
                    {
                        if (apportionment.LineNum == 0)
                            apportionment.LineNum = selectedRow.LineNum;
                        if (string.IsNullOrEmpty(apportionment.ItemCode))
                            apportionment.ItemCode = selectedRow.ItemCode;
                        if (string.IsNullOrEmpty(apportionment.ItemName))
                            apportionment.ItemName = selectedRow.ItemName;
                        apportionment.PriceUnit = selectedRow.PriceUnit;
                        if (string.IsNullOrEmpty(apportionment.CardCode))
                            apportionment.CardCode = _partner.CardCode;
                        if (string.IsNullOrEmpty(apportionment.CardName))
                            apportionment.CardName = _partner.CardName;
                        if (apportionment.Usages == 0)
                            apportionment.Usages = selectedRow.UsageId;
                        // Quantity and value are the line's balances scaled by the percentage. For
                        // example, QuantityBalance 200 at 25% gives 50, and LineTotalBalance 1000
                        // at 25% gives 250.
                        if (apportionment.Quantity == 0)
                            apportionment.Quantity = selectedRow.QuantityBalance * apportionment.Percentage / 100;
                        if (apportionment.Value == 0)
                            apportionment.Value = selectedRow.LineTotalBalance * apportionment.Percentage / 100;
                        if (apportionment.CompanyId == 0)
                            apportionment.CompanyId = _company.Id;
                        if (string.IsNullOrEmpty(apportionment.WhsCode))
                            apportionment.WhsCode = selectedRow.WhsCode;
                    }
                }
            }
        }


        /// <summary>
        /// The DataSource is set to null first so the grid rebinds even though the same list
        /// instance is assigned again. This refreshes rows after their apportionments change.
        /// </summary>
        private void FillControls()
        {
            grdContractLine.DataSource = null;
            grdContractLine.DataSource = _contractLines;
            viewContractLine.BestFitColumns();
        }

        /// <summary>
        /// Sets up the contract-line grid. It builds lookup parameters that show a description for
        /// coded columns, read from the contract database or the company database depending on the
        /// table. It then shows a fixed set of columns, makes them non-editable, and hooks row
        /// focus to the lower grid.
        /// </summary>
        private void FormatContractLine(DBContractOne db)
        {
            var companyDb = Program.GetCompanyDb();
            var formatGridMeasurementBy = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(db,
                ContractAdditiveLine.FieldsName.MeasurementById,
                TableAdapterDomain<MeasurementByEnum>.FieldsName.ID,
                new string[] { TableAdapterDomain<MeasurementByEnum>.FieldsName.Description });

            var formatGridMeasureUnitId = GridViewExtension.CreateFormatGridParam<UnitMeasure>(db,
                ContractAdditiveLine.FieldsName.MeasureUnitId,
                UnitMeasure.FieldsName.Symbol,
                new string[] { UnitMeasure.FieldsName.Symbol });

            var formatGridLineSource = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(db,
                ContractAdditiveLine.FieldsName.SourceId,
                TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                new string[] { TableAdapterDomain<LineSourceNum>.FieldsName.Description });

            var formatGridUsageId = GridViewExtension.CreateFormatGridParam<Usage>(companyDb,
                 ContractAdditiveLine.FieldsName.UsageId,
                 Usage.FieldsName.ID,
                 new string[] { Usage.FieldsName.Usage });

            var formatGridWhsCode = GridViewExtension.CreateFormatGridParam<Warehouse>(companyDb,
                 ContractAdditiveLine.FieldsName.WhsCode,
                 Warehouse.FieldsName.WhsCode,
                 new string[] { Warehouse.FieldsName.WhsName });

            var formatGridSourceId = GridViewExtension.CreateFormatGridParam<LineSource>(db,
                 ContractAdditiveLine.FieldsName.SourceId,
                 TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                 new string[] { TableAdapterDomain<LineSourceNum>.FieldsName.Description });

            var formatGridBillingType = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(db,
                ContractAdditiveLine.FieldsName.BillingType,
                TableAdapterDomain<BillingTypeEnum>.FieldsName.ID,
                new string[] { TableAdapterDomain<BillingTypeEnum>.FieldsName.Description });

            var formatGridRecurrenceType = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(db,
                ContractAdditiveLine.FieldsName.RecurrenceType,
                TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID,
                new string[] { TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description });

            var formatGridFinancialIndexId = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex>(db,
                 ContractAdditiveLine.FieldsName.FinancialIndexId,
                 ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID,
                 new string[] { ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol });

            var formatGridMinimumValueType = GridViewExtensionAdapter.CreateFormatGridParam<MinimumValueType>(db,
                ContractAdditiveLine.FieldsName.MinimumValueTypeId,
                TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.ID,
                new string[] { TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.Description });

            var formatGridPrjCode = GridViewExtension.CreateFormatGridParam<ProjectCode>(companyDb,
                 ContractAdditiveLine.FieldsName.PrjCode,
                 ProjectCode.FieldsName.PrjCode,
                 new string[] { ProjectCode.FieldsName.PrjName });

            // Cost-center dimensions 1 to 5 from the dimension service are mapped to OcrCode
            // through OcrCode5.
            var centroCustoOneFormat = _dimensionService.GetCenterConst(1).CreateGridParam(ContractAdditiveLine.FieldsName.OcrCode);
            var centroCustoTwoFormat = _dimensionService.GetCenterConst(2).CreateGridParam(ContractLineAbstract.FieldsName.OcrCode2);
            var centroCustoThreeFormat = _dimensionService.GetCenterConst(3).CreateGridParam(ContractLineAbstract.FieldsName.OcrCode3);
            var centroCustoQuarterFormat = _dimensionService.GetCenterConst(4).CreateGridParam(ContractLineAbstract.FieldsName.OcrCode4);
            var centroCustoFiveFormat = _dimensionService.GetCenterConst(5).CreateGridParam(ContractLineAbstract.FieldsName.OcrCode5);

            viewContractLine.FormatGrid<ContractLine>(db,
            formatGridMeasurementBy,
            formatGridMeasureUnitId,
            formatGridLineSource,
            formatGridUsageId,
            formatGridWhsCode,
            formatGridSourceId,
            formatGridBillingType,
            formatGridRecurrenceType,
            formatGridFinancialIndexId,
            formatGridMinimumValueType,
            formatGridPrjCode,
            centroCustoOneFormat,
            centroCustoTwoFormat,
            centroCustoThreeFormat,
            centroCustoQuarterFormat,
            centroCustoFiveFormat
            );

            // Despite the variable's name, this list is passed to SetVisbleOnly, so it names the
            // columns that stay shown.
            var removeCollumn = new List<string>
            {
                ContractLineAbstract.FieldsName.ItemCode,
                ContractLineAbstract.FieldsName.ItemName,
                ContractLineAbstract.FieldsName.PriceUnit,
                ContractLineAbstract.FieldsName.Quantity,
                ContractLineAbstract.FieldsName.LineTotal,
                ContractLineAbstract.FieldsName.QuantityBalance,
                ContractLineAbstract.FieldsName.LineTotalBalance,
                ContractLineAbstract.FieldsName.BillingType,
                ContractLineAbstract.FieldsName.RecurrenceType,
                ContractLineAbstract.FieldsName.UsageId,
                ContractLineAbstract.FieldsName.WhsCode
            };

            viewContractLine.SetVisbleOnly(removeCollumn);

            // Editing is turned off on every column except ItemCode. ItemCode is then marked
            // ReadOnly below, so its cell can be activated for the linked button but its value
            // cannot be changed.
            foreach (GridColumn item in viewContractLine.Columns)
            {
                item.OptionsColumn.AllowEdit = false;
                if (item == viewContractLine.Columns[ContractLineAbstract.FieldsName.ItemCode])
                    item.OptionsColumn.AllowEdit = true;
            }

            viewContractLine.Columns[ContractLineAbstract.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            viewContractLine.Columns[ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            // Every change of focus in the upper grid rebinds the lower grid to the newly focused
            // line.
            viewContractLine.FocusedRowChanged += viewContractLine_FocusedRowChanged;
        }

        /// <summary>
        /// Errors raised while rebinding the lower grid are shown to the user instead of being
        /// thrown out of the grid event.
        /// </summary>
        private void viewContractLine_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillApportement();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Sets up the apportionment grid. It adds lookups for usage, company and warehouse, hides
        /// the technical columns, and opens the editable columns. It also attaches item and
        /// customer pickers that write into the selected row, and adds 6-decimal footer sums for
        /// percentage, quantity and value.
        /// </summary>
        private void FormatApportment(DBContractOne dbContractOne)
        {
            string companyDb = Program.GetCompanyDb();

            var formatGridUsage = GridViewExtension.CreateFormatGridParam<Usage>(companyDb,
                Apportionment.FieldsName.Usages,
                Usage.FieldsName.ID,
                new string[] { Usage.FieldsName.Usage });

            var formatGridEntity = GridViewExtension.CreateFormatGridParam<CompanySource>(dbContractOne,
                Apportionment.FieldsName.CompanyId,
                CompanySource.FieldsName.Id,
                new string[] { CompanySource.FieldsName.CompanyName });

            var formatGridWarehouse = GridViewExtension.CreateFormatGridParam<Warehouse>(companyDb,
                Apportionment.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsCode,
                new string[] { Warehouse.FieldsName.WhsName });

            viewApportionmentItemLine.FormatGrid<Apportionment>(dbContractOne,
                formatGridUsage,
                formatGridEntity,
                formatGridWarehouse
            );

            viewApportionmentItemLine.Columns[Apportionment.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);

            viewApportionmentItemLine.Columns[Apportionment.FieldsName.Id].Visible = false;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.EffectiveDate].Visible = false;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.ContractId].Visible = false;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.LineNum].Visible = false;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.DateAdd].Visible = false;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.UserName].Visible = false;

            viewApportionmentItemLine.Columns[Apportionment.FieldsName.CardCode].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.CardName].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.Percentage].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.ItemName].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.Quantity].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.Value].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.CompanyId].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.Usages].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.WhsCode].OptionsColumn.AllowEdit = true;
            viewApportionmentItemLine.Columns[Apportionment.FieldsName.AlternativeItemName].OptionsColumn.AllowEdit = true;

            // The item picker lists only items flagged both valid and sellable in the company
            // database.
            var oConds = new Item(companyDb);
            var items = new TableQuery(oConds as TableAdapter, false);
            items.Where.Add(new QueryParam(oConds.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));
            items.Where.Add(new QueryParam(oConds.Collumns[Item.FieldsName.SellItem], "Y"));

            var cflApportionmentItem = new ChooseFromListHelper(
                    viewApportionmentItemLine.Columns[Apportionment.FieldsName.ItemCode],
                    viewApportionmentItemLine.Columns[Apportionment.FieldsName.ItemName],
                    items,
                    Item.FieldsName.ItemCode,
                    Item.FieldsName.ItemName,
                    "Procurando Itens".i18n());
            cflApportionmentItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
            cflApportionmentItem.VisbleColumns.Add(Item.FieldsName.ItemName);
            // After an item is picked, its code and name are copied into the selected
            // apportionment, which is marked modified so ValidatateValue will write it.
            cflApportionmentItem.AfterTryGetRecord += (s, e) =>
            {
                var aptm = viewApportionmentItemLine.GetSelected<Apportionment>();
                aptm.ItemCode = e.Record[Item.FieldsName.ItemCode].ToString();
                aptm.ItemName = e.Record[Item.FieldsName.ItemName].ToString();
                aptm.SetModifyState();
                viewApportionmentItemLine.BestFitColumns();
                viewApportionmentItemLine.RefreshData();
            };

            // The partner picker is limited to customers of the company database.
            var items2 = new BusinessPartnerService().GetBusinessPartner(eCardType.Customer, companyDb);

            var cflApportionmentCardCode = new ChooseFromListHelper(
                viewApportionmentItemLine.Columns[Apportionment.FieldsName.CardCode],
                viewApportionmentItemLine.Columns[Apportionment.FieldsName.CardName],
                items2,
                BusinessPartner.FieldsName.CardCode,
                BusinessPartner.FieldsName.CardName,
                "Procurar por Parceiros de Negócios".i18n());
            // Same as the item picker, but for the partner. It returns early when no apportionment
            // row is selected.
            cflApportionmentCardCode.AfterTryGetRecord += (object sender, ChooseFromListEventArgs e) =>
            {
                var aptm = viewApportionmentItemLine.GetSelected<Apportionment>(); ;
                if (aptm == null)
                    return;
                aptm.CardCode = e.Record[BusinessPartner.FieldsName.CardCode].ToString();
                aptm.CardName = e.Record[BusinessPartner.FieldsName.CardName].ToString();
                aptm.SetModifyState();
                viewApportionmentItemLine.RefreshData();
            };

            // Footer sums show whether the rows of the focused line add up. For example, rows of
            // 40 and 60 give a percentage footer of 100.000000.
            viewApportionmentItemLine.SetSummary(Apportionment.FieldsName.Percentage, SummaryItemType.Sum, "{0:n6}");
            viewApportionmentItemLine.SetSummary(Apportionment.FieldsName.Quantity, SummaryItemType.Sum, "{0:n6}");
            viewApportionmentItemLine.SetSummary(Apportionment.FieldsName.Value, SummaryItemType.Sum, "{0:n6}");
            viewApportionmentItemLine.FormatNumericColumn("n6",
                            Apportionment.FieldsName.Percentage,
                            Apportionment.FieldsName.Quantity,
                            Apportionment.FieldsName.Value);
            viewApportionmentItemLine.BestFitColumns();
        }

        /// <summary>
        /// Runs ApplyApportionment under a wait cursor. The cursor is reset on both the success
        /// path and the error path.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetCursor(Cursors.WaitCursor);
                ApplyApportionment();
                this.SetCursor(Cursors.Default);
            }
            catch (Exception ex)
            {
                this.SetCursor(Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Copies every row currently bound to the lower grid into _multeSelected. Id is not
        /// copied, so each copy is a new record. When the grid has no list bound, the staging list
        /// is simply left empty.
        /// </summary>
        private void newApportionmentMulteSelected()
        {
            _multeSelected.Clear();
            var apportionment = viewApportionmentItemLine.DataSource as List<Apportionment>;
            if (apportionment == null)
                return;
            foreach (var item in apportionment)
            {
                Apportionment aptm = DBContractOne.CreateObject<Apportionment>();
                aptm.EffectiveDate = item.EffectiveDate.Date;
                aptm.ContractId = item.ContractId;
                aptm.LineNum = item.LineNum;
                aptm.ContractLineId = item.ContractLineId;
                aptm.ItemCode = item.ItemCode;
                aptm.ItemName = item.ItemName;
                aptm.PriceUnit = item.PriceUnit;
                aptm.CardCode = item.CardCode;
                aptm.CardName = item.CardName;
                aptm.Percentage = item.Percentage;
                aptm.Quantity = item.Quantity;
                aptm.Value = item.Value;
                aptm.CompanyId = item.CompanyId;
                aptm.Usages = item.Usages;
                aptm.DateAdd = item.DateAdd;
                aptm.UserName = item.UserName;
                aptm.WhsCode = item.WhsCode;
                _multeSelected.Add(aptm);
            }
        }

        /// <summary>
        /// Copies one apportionment to several lines. Every existing row of each selected line is
        /// marked Delete, then each staged row is added to each line with that line's LineNum, Id
        /// and PriceUnit. For example, staged rows of 40% and 60% on a line with LineTotalBalance
        /// 500 get values of 200 and 300.
        /// </summary>
        private void ApplyApportionment()
        {
            // Staging runs first so the values typed in the lower grid are captured before the
            // loops below mark those same rows as deleted.
            newApportionmentMulteSelected();
            var rows = viewContractLine.GetRowsSelected<ContractLine>();
            if (rows == null)
                return;
            foreach (var row in rows)
            {
                foreach (var item in row.Apportionments)
                {
                    item.StateRecord = eState.Delete;
                }
            }
            foreach (var row in rows)
            {
                foreach (var item in _multeSelected)
                {
                    Apportionment aptm = DBContractOne.CreateObject<Apportionment>();
                    aptm.EffectiveDate = item.EffectiveDate.Date;
                    aptm.ContractId = item.ContractId;
                    aptm.LineNum = row.LineNum;
                    aptm.ContractLineId = row.Id;
                    aptm.ItemCode = item.ItemCode;
                    aptm.ItemName = item.ItemName;
                    aptm.PriceUnit = row.PriceUnit;
                    aptm.CardCode = item.CardCode;
                    aptm.CardName = item.CardName;
                    aptm.Percentage = item.Percentage;
                    // Quantity and value are recalculated per target line, because each line has
                    // its own balances, rather than being copied from the staged row.
                    aptm.Quantity = row.QuantityBalance * aptm.Percentage / 100;
                    aptm.Value = row.LineTotalBalance * aptm.Percentage / 100;
                    aptm.CompanyId = item.CompanyId;
                    aptm.Usages = item.Usages;
                    aptm.DateAdd = item.DateAdd;
                    aptm.UserName = item.UserName;
                    aptm.WhsCode = item.WhsCode;
                    row.Apportionments.Add(aptm);
                }
            }
            _multeSelected.Clear();
            FillControls();
            // Passing false shows the quantity, value and price columns again and disables Apply.
            // OK is then re-enabled, having been disabled while the shared rows were being
            // entered.
            SetNoVisible(viewApportionmentItemLine, false);
            Obberel.UI.Application.GetInstance().SetTextOnStatusBar("Rateio aplicado com sucesso!".i18n(), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
            cmdOK.Enabled = true;
        }

        /// <summary>
        /// Adds one apportionment to each selected contract line, taking the percentage still free
        /// on that line. First it refuses when an effective date is missing, or when any selected
        /// line already totals 100% or more. It then focuses the last row of the lower grid and
        /// opens its ItemCode editor.
        /// </summary>
        private void NewLineClick(object sender, EventArgs e)
        {
            try
            {
                this.SetCursor(Cursors.WaitCursor);
                // An empty date editor yields DateTime.MinValue, which is how a missing effective
                // date is detected.
                if (txtEffective.DateTime.Date == DateTime.MinValue)
                    throw new Exception("Informe a data de vigência.".i18n());
                var listRowsContractLine = viewContractLine.GetRowsSelected<ContractLine>();
                foreach (var line in listRowsContractLine)
                    ValidPercentage(line.Apportionments.Where(c => c.StateRecord != eState.Delete));

                foreach (var line in listRowsContractLine)
                {
                    Apportionment aptm = DBContractOne.CreateObject<Apportionment>();
                    // The list holds only this line, so the result is 100 minus the sum of its
                    // non-deleted rows. For example, rows of 30 and 30 leave 40.
                    aptm.Percentage = SetPercentageApportionment(new List<ContractLine> { line });
                    aptm.PriceUnit = line.PriceUnit;
                    aptm.Quantity = line.QuantityBalance * aptm.Percentage / 100;
                    aptm.Value = line.LineTotalBalance * aptm.Percentage / 100;
                    aptm.EffectiveDate = txtEffective.DateTime.Date;
                    aptm.ContractId = line.ContractId;
                    aptm.LineNum = line.LineNum;
                    aptm.ContractLineId = line.Id;
                    line.Apportionments.Add(aptm);
                }
                FillApportement();
                viewApportionmentItemLine.RefreshData();
                // Focus moves to the last row, which after FillApportement is the row just added
                // to the focused line, and its ItemCode editor is opened.
                viewApportionmentItemLine.FocusedRowHandle = viewApportionmentItemLine.RowCount - 1;
                viewApportionmentItemLine.Columns[Apportionment.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;
                viewApportionmentItemLine.FocusedColumn = viewApportionmentItemLine.Columns[Apportionment.FieldsName.ItemCode];
                viewApportionmentItemLine.ShowEditor();
                this.SetCursor(Cursors.Default);
            }
            catch (Exception ex)
            {
                this.SetCursor(Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Throws once the given rows reach or pass 100%. For example, rows of 50 and 50 throw, and
        /// 50 and 49.99 pass.
        /// </summary>
        private void ValidPercentage(IEnumerable<Apportionment> apportionments)
        {
            if (apportionments.Sum(c => c.Percentage) >= 100)
                throw new Exception("Não existe saldo para um novo rateio!".i18n());
        }

        /// <summary>
        /// Checks the rows bound to the lower grid. It throws when their percentages total 100 or
        /// more, and it requires item, partner, a non-zero percentage and a company on each row.
        /// Usage is required only when Verify.IsBrCompany returns true. When no list is bound,
        /// nothing is checked.
        /// </summary>
        private void CheckIsApportionmentNotNull()
        {
            var apportionment = viewApportionmentItemLine.DataSource as List<Apportionment>;
            if (apportionment == null)
                return;
            if (apportionment.Sum(c => c.Percentage) >= 100)
                throw new Exception("Não existe saldo para um novo rateio!".i18n());
            foreach (var item in apportionment)
            {
                if (string.IsNullOrEmpty(item.ItemCode))
                    throw new Exception("Por favor, informe o Item!".i18n());
                if (string.IsNullOrEmpty(item.CardCode))
                    throw new Exception("Por favor, informe o Parceiro!".i18n());
                if (item.Percentage == 0)
                    throw new Exception("Por favor, informe o Percentual de Participação!".i18n());
                if (item.CompanyId == 0)
                    throw new Exception("Por favor, informe a Entidade!".i18n());
                if (item.Usages == 0 && Verify.IsBrCompany())
                    throw new Exception("Por favor, informe a Utilização!".i18n());
            }
        }

        /// <summary>
        /// Returns 100 minus the non-deleted percentage total of the last line in the list, and 0
        /// for an empty list. Callers in this form pass a single line.
        /// </summary>
        private decimal SetPercentageApportionment(List<ContractLine> contractLines)
        {
            decimal totalApportionment = 0;
            decimal newPercentage = 0;
            foreach (var line in contractLines)
            {
                var apontionmentActive = line.Apportionments.Where(c => c.StateRecord != eState.Delete);
                totalApportionment = apontionmentActive.Sum(c => c.Percentage);
                newPercentage = 100 - totalApportionment;
            }
            return newPercentage;
        }

        /// <summary>
        /// Shows the sum of the bound rows' percentages, formatted to two decimals for the current
        /// culture, so 33.333333 shows as 33.33.
        /// </summary>
        private void SetTotalPercentage()
        {
            var apportionments = viewApportionmentItemLine.DataSource as List<Apportionment>;
            if (apportionments == null)
                return;
            var total = apportionments.Sum(c => c.Percentage);
            txtTotalApportionment.EditValue = total.ToString("n2");
        }

        /// <summary>
        /// Save can throw from ValidatateValue after it has set the wait cursor, so the cursor is
        /// reset here before the error is shown.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                this.SetCursor(Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Rule: every contract line must have at least one apportionment row, whatever its state.
        /// Only lines with a changed row are processed. For each, the line's own
        /// ValidApportionments runs, and then each changed row is validated. The row is written at
        /// once only when its contract line is not New; for New lines nothing is written here.
        /// After that, the effective id is set, and it is updated for lines that are not New.
        /// </summary>
        private void ValidatateValue()
        {
            this.SetCursor(Cursors.WaitCursor);
            if (_contractLines.Any(c => !c.Apportionments.Any()))
                throw new Exception("Deve existir ao menos uma linha de rateio para a linha do contrato!".i18n());
            var contractLines = _contractLines.Where(c => c.Apportionments.Any(x => !Verify.IsEqualStateRecord(x, eState.Normal)));
            foreach (var contractLine in contractLines)
            {
                var apportionmentStates = contractLine.Apportionments.Where(c => !Verify.IsEqualStateRecord(c, eState.Delete));
                contractLine.ValidApportionments();
                // This is a ToList copy because SaveApportionment removes deleted rows from
                // contractLine.Apportionments. Looping over that collection directly while it
                // shrinks would fail.
                var apportionmentsValidates = contractLine.Apportionments.Where(c => !Verify.IsEqualStateRecord(c, eState.Normal)).ToList();
                foreach (var apportionment in apportionmentsValidates)
                {
                    apportionment.Validate();
                    if (!Verify.IsEqualStateRecord(contractLine, eState.New))
                        SaveApportionment(apportionment, contractLine);
                }
                _contractLineService.SetApportionmentEffectiveId(contractLine);
                if (!contractLine.StateRecord.Equals(eState.New))
                    _contractLineService.UpdateApportionmentEffectiveId(contractLine);
            }
            this.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Writes one row according to its state. New rows are added and Modify rows updated, and
        /// both then become Normal. Delete rows are removed from storage and from the line's list,
        /// and Normal rows are left alone.
        /// </summary>
        private void SaveApportionment(Apportionment row, ContractLine contractLine)
        {
            switch (row.StateRecord)
            {
                case eState.Normal:
                    break;
                case eState.New:
                    row.Add();
                    row.StateRecord = eState.Normal;
                    break;
                case eState.Modify:
                    row.Update();
                    row.StateRecord = eState.Normal;
                    break;
                case eState.Delete:
                    row.Remove();
                    contractLine.Apportionments.Remove(row);
                    break;
            }
        }

        /// <summary>
        /// After the user confirms, sets the header's effective date on every non-deleted
        /// apportionment of every bound line and marks each one modified, so the new date is
        /// written on OK.
        /// </summary>
        private void FillClass()
        {

            if (!FormHelper.UserConfirm(this, "Deseja aplicar vigência nas linhas de rateio?".i18n()))
                return;
            var ds = viewContractLine.DataSource as List<ContractLine>;

            foreach (var row in ds)
            {
                foreach (var apt in row.Apportionments)
                {
                    if (apt.StateRecord != eState.Delete)
                    {
                        apt.EffectiveDate = txtEffective.DateTime.Date;
                        apt.SetModifyState();
                    }
                }
            }
        }

        /// <summary>
        /// Marks the edited apportionment modified. When the percentage changed, it recomputes
        /// value and quantity from the focused contract line's balances through CalcValue and
        /// CalcQuantity, then refreshes the total box. It returns early when either grid has no
        /// focused row.
        /// </summary>
        private void ApportionmentItemLineCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var cLine = viewContractLine.GetFocusedRow() as ContractLine;
                var appot = viewApportionmentItemLine.GetFocusedRow() as Apportionment;

                if (cLine == null || appot == null)
                    return;

                appot.SetModifyState();

                if (e.Column.FieldName == Apportionment.FieldsName.Percentage)
                {
                    appot.CalcValue(cLine.LineTotalBalance);
                    appot.CalcQuantity(cLine.QuantityBalance);
                    grdApportionmentItemLine.RefreshDataSource();
                    viewApportionmentItemLine.BestFitColumns();
                }
                SetTotalPercentage();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the form without blocking the caller, so work continues while it is open. Changes
        /// happen on the contract passed in.
        /// </summary>
        internal static void ShowApportionmentForm(Contract currentContract, BoFormMode frmMode, string pCardCode, int pCompanyId)
        {
            ApportionmentForm apportionmentItemForm = new ApportionmentForm(currentContract, frmMode, pCardCode, pCompanyId);
            apportionmentItemForm.Show();
        }

        /// <summary>
        /// When more than one contract line is selected, the user is asked whether to give them all
        /// the same apportionment. No rebinds the grid. Yes replaces each selected line's rows with
        /// one blank row, enables Apply and hides the computed columns, and disables OK until Apply
        /// has run.
        /// </summary>
        private void viewContractLine_Click(object sender, EventArgs e)
        {
            try
            {
                if (viewContractLine.SelectedRowsCount > 1)
                {
                    DialogResult result = MessageBox("Deseja definir o mesmo rateio para todas as linhas selecionadas?".i18n(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                    {
                        FillControls();
                        return;
                    }
                    NewRowApportionmentMulteSelected();
                    SetNoVisible(viewApportionmentItemLine, true);
                    cmdOK.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// true enables Apply and hides the quantity, value and unit price columns, which are
        /// computed per line when Apply runs. false disables Apply and shows those columns again.
        /// </summary>
        private void SetNoVisible(GridView gridView, bool visible)
        {
            if (visible)
                btnApply.Enabled = true;
            else
                btnApply.Enabled = false;
            foreach (GridColumn item in gridView.Columns)
            {
                if (item == gridView.Columns[Apportionment.FieldsName.Quantity] || item == gridView.Columns[Apportionment.FieldsName.Value]
                    || item == gridView.Columns[Apportionment.FieldsName.PriceUnit])
                {
                    if (visible)
                        item.Visible = false;
                    else
                        item.Visible = true;
                }
            }
        }

        /// <summary>
        /// After the user confirms, the selected apportionment is only marked Delete. It stays in
        /// the line's list until SaveApportionment removes it on OK, and FillApportement leaves it
        /// out of the lower grid.
        /// </summary>
        private void btnRemoveLine_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetCursor(Cursors.WaitCursor);
                Apportionment apt = viewApportionmentItemLine.GetSelected<Apportionment>();
                DialogResult result = MessageBox("Deseja remover a linha selecionada?".i18n(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    this.SetCursor(Cursors.Default);
                    return;
                }
                apt.StateRecord = eState.Delete;
                FillControls();
                this.SetCursor(Cursors.Default);
            }
            catch (Exception ex)
            {
                this.SetCursor(Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Asks for confirmation first, because NewApportionment replaces the rows of every line.
        /// </summary>
        private void NewApportionmentClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox(
                    "Um novo rateio padrão será criado para as linhas do contrato.{0}Você pode editar o rateio de acordo com suas necessidades.{0}Deseja continuar?".i18n(Environment.NewLine),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                    return;
                this.SetCursor(Cursors.WaitCursor);
                NewApportionment();
                this.SetCursor(Cursors.Default);
            }
            catch (Exception ex)
            {
                this.SetCursor(Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Switches the controls to add mode and sets the effective date to the server date. Each
        /// line not billed by calculation then gets a single 100% apportionment for the contract's
        /// partner and company, using the line's item, usage and warehouse. For example,
        /// LineTotalBalance 800 gives Value 800.
        /// </summary>
        private void NewApportionment()
        {
            SetEditVisible(BoFormMode.fm_ADD_MODE);
            txtEffective.EditValue = DataBaseAdapter.GetServerDate();
            foreach (var line in _contractLines)
            {
                if (line.IsBillingByCalculation())
                    continue;
                // Remove is called on every existing row here, when the button is pressed, not
                // when OK is clicked.
                line.Apportionments.ForEach(c => c.Remove());
                line.Apportionments.Clear();
                Apportionment aptm = DBContractOne.CreateObject<Apportionment>();
                aptm.ContractId = _currentContract.Id;
                aptm.ContractLineId = line.Id;
                aptm.LineNum = line.LineNum;
                aptm.EffectiveDate = txtEffective.DateTime.Date;
                aptm.ItemCode = line.ItemCode;
                aptm.ItemName = line.ItemName;
                aptm.CardCode = _currentContract.CardCode;
                aptm.CardName = _currentContract.CardName;
                aptm.Percentage = 100;
                aptm.PriceUnit = line.PriceUnit;
                aptm.Quantity = line.QuantityBalance * aptm.Percentage / 100;
                aptm.Value = line.LineTotalBalance * aptm.Percentage / 100;
                aptm.CompanyId = _currentContract.CompanyId;
                aptm.Usages = line.UsageId;
                aptm.WhsCode = line.WhsCode;
                line.Apportionments.Add(aptm);
            }
            FillControls();
        }

        /// <summary>
        /// Marks every row of each selected line Delete and adds one blank apportionment to each
        /// line. The lower grid then shows the focused line's blank row, where the shared values
        /// are typed before Apply.
        /// </summary>
        private void NewRowApportionmentMulteSelected()
        {
            var cLines = viewContractLine.GetRowsSelected<ContractLine>().ToList();
            foreach (var cLine in cLines)
            {
                Apportionment aptm;
                foreach (var apui in cLine.Apportionments.ToList())
                {
                    apui.StateRecord = eState.Delete;
                }
                aptm = DBContractOne.CreateObject<Apportionment>();
                cLine.Apportionments.Add(aptm);
            }
            FillApportement();
        }

        /// <summary>
        /// Restore is refused when the form was opened in view mode. It is still allowed when
        /// CheckIsMeasurement switched the controls to view mode, because _formMode is not changed
        /// there.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                if (_formMode != BoFormMode.fm_VIEW_MODE)
                {
                    DialogResult result = MessageBox(
                        "Todas as linhas do rateio serão restauradas para o padrão original!{0}Deseja continuar?".i18n(Environment.NewLine),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (result != DialogResult.Yes) return;
                    this.SetCursor(Cursors.WaitCursor);
                    RestoreApportionments();
                    this.SetCursor(Cursors.Default);
                }
            }
            catch (Exception ex)
            {
                this.SetCursor(Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Puts the snapshot rows back on the lines, then rebinds the upper grid so the lower one
        /// shows them.
        /// </summary>
        private void RestoreApportionments()
        {
            SetRestoreApportionment();
            FillControls();
        }

        /// <summary>
        /// Add, update and edit modes validate and write before closing. View and OK modes only
        /// close. If validation throws, the form stays open. Any other mode does nothing.
        /// </summary>
        private void Save()
        {
            switch (_formMode)
            {
                case BoFormMode.fm_ADD_MODE:
                    ValidatateValue();
                    Close();
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                case BoFormMode.fm_EDIT_MODE:
                    ValidatateValue();
                    Close();
                    break;
                case BoFormMode.fm_VIEW_MODE:
                    Close();
                    break;
                case BoFormMode.fm_OK_MODE:
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Does nothing for a contract still in New state. Otherwise, after the user confirms,
        /// calls SaveApportionments on every bound contract line.
        /// </summary>
        private void UpdateApportionments()
        {
            if (eState.New.Equals(_currentContract.StateRecord))
                return;
            if (FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n()))
            {
                var ds = viewContractLine.DataSource as List<ContractLine>;
                if (ds == null)
                    return;
                foreach (var row in ds)
                    row.SaveApportionments();
            }
        }

        /// <summary>
        /// Applies translated text to the form and its controls. It also replaces the date editor's
        /// mask with the pattern LocalizedDateFormat gives for the current culture, so dates follow
        /// that pattern rather than the designer default.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticText1.SetText();
            btnNewLine.SetText();
            viewApportionmentItemLine.SetGroupPanelText();
            cmdOK.SetText();
            btnApply.SetText();
            btnRemoveLine.SetText();
            viewContractLine.SetGroupPanelText();
            lblCardCode.SetText();
            lblCompany.SetText();
            lblContract.SetText();
            lblEffective.SetText();
            btnNewApportionment.SetText();
            btnRestore.SetText();
            btnApplyEffectiveDate.SetText();
            string culturePattern = System.Globalization.CultureInfo.CurrentCulture.Name;
            txtEffective.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(culturePattern));
        }

        /// <summary>
        /// Gives the OK button a translated caption for OK, Add and Edit modes. Other modes keep
        /// the current caption.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = "&Inserir".i18n();
                    break;
                case BoFormMode.fm_EDIT_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Errors raised while stamping the effective date are shown to the user.
        /// </summary>
        private void btnApplyEffectiveDate_Click(object sender, EventArgs e)
        {
            try
            {
                FillClass();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base form release the
        /// rest.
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
        /// Designer layout. An upper split panel holds the company, partner, contract and
        /// effective-date fields plus the New, Restore and Apply-Effective-Date buttons. A lower
        /// split holds the contract-line grid above the apportionment grid. The bottom row holds
        /// the OK, Apply, New and Remove buttons and the participation total. The click handlers
        /// used above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApportionmentForm));
            this.splitClient = new Obberel.UI.SpliContainer();
            this.btnApplyEffectiveDate = new Obberel.UI.Button();
            this.btnRestore = new Obberel.UI.Button();
            this.txtCardName = new Obberel.UI.EditText();
            this.btnNewApportionment = new Obberel.UI.Button();
            this.txtCompanyName = new Obberel.UI.EditText();
            this.txtEffective = new Obberel.UI.EditDateTime();
            this.lblEffective = new Obberel.UI.StaticText();
            this.txtContract = new Obberel.UI.EditText();
            this.lblContract = new Obberel.UI.StaticText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtCardCode = new Obberel.UI.EditText();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.splitContent = new Obberel.UI.SpliContainer();
            this.grdContractLine = new Obberel.UI.DataGrid();
            this.viewContractLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdApportionmentItemLine = new Obberel.UI.DataGrid();
            this.viewApportionmentItemLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOK = new Obberel.UI.Button();
            this.btnApply = new Obberel.UI.Button();
            this.btnRemoveLine = new Obberel.UI.Button();
            this.btnNewLine = new Obberel.UI.Button();
            this.txtTotalApportionment = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).BeginInit();
            this.splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).BeginInit();
            this.splitClient.Panel2.SuspendLayout();
            this.splitClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffective.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffective.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).BeginInit();
            this.splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).BeginInit();
            this.splitContent.Panel2.SuspendLayout();
            this.splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdContractLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdApportionmentItemLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApportionmentItemLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalApportionment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitClient
            // 
            this.splitClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitClient.Horizontal = false;
            this.splitClient.Location = new System.Drawing.Point(3, 2);
            this.splitClient.Name = "splitClient";
            this.splitClient.Panel1.Controls.Add(this.btnApplyEffectiveDate);
            this.splitClient.Panel1.Controls.Add(this.btnRestore);
            this.splitClient.Panel1.Controls.Add(this.txtCardName);
            this.splitClient.Panel1.Controls.Add(this.btnNewApportionment);
            this.splitClient.Panel1.Controls.Add(this.txtCompanyName);
            this.splitClient.Panel1.Controls.Add(this.txtEffective);
            this.splitClient.Panel1.Controls.Add(this.lblEffective);
            this.splitClient.Panel1.Controls.Add(this.txtContract);
            this.splitClient.Panel1.Controls.Add(this.lblContract);
            this.splitClient.Panel1.Controls.Add(this.lnkCardCode);
            this.splitClient.Panel1.Controls.Add(this.txtCompanyId);
            this.splitClient.Panel1.Controls.Add(this.lblCompany);
            this.splitClient.Panel1.Controls.Add(this.txtCardCode);
            this.splitClient.Panel1.Controls.Add(this.lblCardCode);
            this.splitClient.Panel1.Text = "Panel1";
            this.splitClient.Panel2.Controls.Add(this.splitContent);
            this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.splitClient.Panel2.Text = "Panel2";
            this.splitClient.Size = new System.Drawing.Size(984, 469);
            this.splitClient.SplitterPosition = 84;
            this.splitClient.TabIndex = 1;
            this.splitClient.Text = "spliContainer1";
            // 
            // btnApplyEffectiveDate
            // 
            this.btnApplyEffectiveDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyEffectiveDate.Location = new System.Drawing.Point(868, 55);
            this.btnApplyEffectiveDate.Name = "btnApplyEffectiveDate";
            this.btnApplyEffectiveDate.Size = new System.Drawing.Size(111, 23);
            this.btnApplyEffectiveDate.TabIndex = 64;
            this.btnApplyEffectiveDate.Text = "Aplicar Vigência";
            this.btnApplyEffectiveDate.Click += new System.EventHandler(this.btnApplyEffectiveDate_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestore.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRestore.Location = new System.Drawing.Point(868, 30);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(111, 23);
            this.btnRestore.TabIndex = 63;
            this.btnRestore.Text = "Restaurar";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Enabled = false;
            this.txtCardName.Location = new System.Drawing.Point(221, 24);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(229, 17);
            this.txtCardName.TabIndex = 63;
            // 
            // btnNewApportionment
            // 
            this.btnNewApportionment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewApportionment.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewApportionment.Location = new System.Drawing.Point(868, 5);
            this.btnNewApportionment.Name = "btnNewApportionment";
            this.btnNewApportionment.Size = new System.Drawing.Size(111, 23);
            this.btnNewApportionment.TabIndex = 62;
            this.btnNewApportionment.Text = "Novo";
            this.btnNewApportionment.Click += new System.EventHandler(this.NewApportionmentClick);
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(221, 5);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(229, 17);
            this.txtCompanyName.TabIndex = 61;
            // 
            // txtEffective
            // 
            this.txtEffective.DataSourceInformation = null;
            this.txtEffective.EditValue = null;
            this.txtEffective.Location = new System.Drawing.Point(308, 42);
            this.txtEffective.Name = "txtEffective";
            this.txtEffective.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEffective.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffective.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtEffective.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtEffective.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEffective.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffective.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEffective.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffective.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEffective.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffective.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEffective.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEffective.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEffective.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtEffective.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtEffective.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtEffective.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtEffective.Size = new System.Drawing.Size(142, 20);
            this.txtEffective.TabIndex = 59;
            // 
            // lblEffective
            // 
            this.lblEffective.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblEffective.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEffective.LinkedTo = this.txtEffective;
            this.lblEffective.Location = new System.Drawing.Point(221, 42);
            this.lblEffective.Name = "lblEffective";
            this.lblEffective.Size = new System.Drawing.Size(87, 20);
            this.lblEffective.TabIndex = 60;
            this.lblEffective.Text = "Vigência";
            // 
            // txtContract
            // 
            this.txtContract.DataSourceInformation = null;
            this.txtContract.Enabled = false;
            this.txtContract.Location = new System.Drawing.Point(142, 44);
            this.txtContract.Name = "txtContract";
            this.txtContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContract.Properties.Appearance.Options.UseFont = true;
            this.txtContract.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContract.Properties.AutoHeight = false;
            this.txtContract.Properties.DisplayFormat.FormatString = "f0";
            this.txtContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContract.Properties.EditFormat.FormatString = "f0";
            this.txtContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContract.Size = new System.Drawing.Size(78, 17);
            this.txtContract.TabIndex = 29;
            // 
            // lblContract
            // 
            this.lblContract.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblContract.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblContract.LinkedTo = this.txtContract;
            this.lblContract.Location = new System.Drawing.Point(3, 44);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(139, 17);
            this.lblContract.TabIndex = 28;
            this.lblContract.Text = "Contrato";
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = this.txtCardCode;
            this.lnkCardCode.Location = new System.Drawing.Point(120, 25);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 4;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Enabled = false;
            this.txtCardCode.Location = new System.Drawing.Point(142, 24);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(78, 17);
            this.txtCardCode.TabIndex = 2;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Enabled = false;
            this.txtCompanyId.Location = new System.Drawing.Point(142, 5);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(78, 17);
            this.txtCompanyId.TabIndex = 0;
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(3, 5);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(139, 17);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "Empresa";
            // 
            // lblCardCode
            // 
            this.lblCardCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCardCode.LinkedTo = this.txtCardCode;
            this.lblCardCode.Location = new System.Drawing.Point(3, 24);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(139, 17);
            this.lblCardCode.TabIndex = 0;
            this.lblCardCode.Text = "Parceiro de Negócio";
            // 
            // splitContent
            // 
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            this.splitContent.Location = new System.Drawing.Point(5, 5);
            this.splitContent.Name = "splitContent";
            this.splitContent.Panel1.Controls.Add(this.grdContractLine);
            this.splitContent.Panel1.Text = "Panel1";
            this.splitContent.Panel2.Controls.Add(this.grdApportionmentItemLine);
            this.splitContent.Panel2.Text = "Panel2";
            this.splitContent.Size = new System.Drawing.Size(974, 369);
            this.splitContent.SplitterPosition = 183;
            this.splitContent.TabIndex = 0;
            this.splitContent.Text = "spliContainer2";
            // 
            // grdContractLine
            // 
            this.grdContractLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdContractLine.DontSavePosition = false;
            this.grdContractLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdContractLine.Location = new System.Drawing.Point(0, 0);
            this.grdContractLine.MainView = this.viewContractLine;
            this.grdContractLine.Name = "grdContractLine";
            this.grdContractLine.Size = new System.Drawing.Size(974, 180);
            this.grdContractLine.TabIndex = 1;
            this.grdContractLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewContractLine});
            // 
            // viewContractLine
            // 
            this.viewContractLine.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewContractLine.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewContractLine.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewContractLine.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewContractLine.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("viewContractLine.Appearance.HeaderPanel.Image")));
            this.viewContractLine.Appearance.HeaderPanel.Options.UseImage = true;
            this.viewContractLine.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewContractLine.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewContractLine.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewContractLine.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewContractLine.GridControl = this.grdContractLine;
            this.viewContractLine.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewContractLine.Name = "viewContractLine";
            this.viewContractLine.OptionsCustomization.AllowColumnMoving = false;
            this.viewContractLine.OptionsCustomization.AllowFilter = false;
            this.viewContractLine.OptionsCustomization.AllowGroup = false;
            this.viewContractLine.OptionsCustomization.AllowSort = false;
            this.viewContractLine.OptionsDetail.EnableMasterViewMode = false;
            this.viewContractLine.OptionsSelection.MultiSelect = true;
            this.viewContractLine.OptionsView.ColumnAutoWidth = false;
            this.viewContractLine.OptionsView.ShowGroupPanel = false;
            // 
            // grdApportionmentItemLine
            // 
            this.grdApportionmentItemLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdApportionmentItemLine.DontSavePosition = false;
            this.grdApportionmentItemLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdApportionmentItemLine.Location = new System.Drawing.Point(0, 0);
            this.grdApportionmentItemLine.MainView = this.viewApportionmentItemLine;
            this.grdApportionmentItemLine.Name = "grdApportionmentItemLine";
            this.grdApportionmentItemLine.Size = new System.Drawing.Size(974, 183);
            this.grdApportionmentItemLine.TabIndex = 1;
            this.grdApportionmentItemLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewApportionmentItemLine});
            // 
            // viewApportionmentItemLine
            // 
            this.viewApportionmentItemLine.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewApportionmentItemLine.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewApportionmentItemLine.Appearance.FocusedCell.Options.UseBackColor = true;
            this.viewApportionmentItemLine.Appearance.FocusedCell.Options.UseForeColor = true;
            this.viewApportionmentItemLine.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewApportionmentItemLine.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewApportionmentItemLine.Appearance.FocusedRow.Options.UseBackColor = true;
            this.viewApportionmentItemLine.Appearance.FocusedRow.Options.UseForeColor = true;
            this.viewApportionmentItemLine.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("viewApportionmentItemLine.Appearance.HeaderPanel.Image")));
            this.viewApportionmentItemLine.Appearance.HeaderPanel.Options.UseImage = true;
            this.viewApportionmentItemLine.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewApportionmentItemLine.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewApportionmentItemLine.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.viewApportionmentItemLine.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.viewApportionmentItemLine.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewApportionmentItemLine.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewApportionmentItemLine.Appearance.SelectedRow.Options.UseBackColor = true;
            this.viewApportionmentItemLine.Appearance.SelectedRow.Options.UseForeColor = true;
            this.viewApportionmentItemLine.GridControl = this.grdApportionmentItemLine;
            this.viewApportionmentItemLine.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewApportionmentItemLine.Name = "viewApportionmentItemLine";
            this.viewApportionmentItemLine.OptionsCustomization.AllowFilter = false;
            this.viewApportionmentItemLine.OptionsCustomization.AllowGroup = false;
            this.viewApportionmentItemLine.OptionsCustomization.AllowSort = false;
            this.viewApportionmentItemLine.OptionsView.ColumnAutoWidth = false;
            this.viewApportionmentItemLine.OptionsView.ShowFooter = true;
            this.viewApportionmentItemLine.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(9, 478);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 57;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnApply.Location = new System.Drawing.Point(90, 478);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 60;
            this.btnApply.Text = "Aplicar";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnRemoveLine
            // 
            this.btnRemoveLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveLine.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRemoveLine.Location = new System.Drawing.Point(909, 478);
            this.btnRemoveLine.Name = "btnRemoveLine";
            this.btnRemoveLine.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveLine.TabIndex = 62;
            this.btnRemoveLine.Text = "Remover";
            this.btnRemoveLine.Click += new System.EventHandler(this.btnRemoveLine_Click);
            // 
            // btnNewLine
            // 
            this.btnNewLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewLine.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewLine.Location = new System.Drawing.Point(829, 478);
            this.btnNewLine.Name = "btnNewLine";
            this.btnNewLine.Size = new System.Drawing.Size(75, 23);
            this.btnNewLine.TabIndex = 61;
            this.btnNewLine.Text = "Novo";
            this.btnNewLine.Click += new System.EventHandler(this.NewLineClick);
            // 
            // txtTotalApportionment
            // 
            this.txtTotalApportionment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTotalApportionment.DataSourceInformation = null;
            this.txtTotalApportionment.Enabled = false;
            this.txtTotalApportionment.Location = new System.Drawing.Point(285, 481);
            this.txtTotalApportionment.Name = "txtTotalApportionment";
            this.txtTotalApportionment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTotalApportionment.Properties.Appearance.Options.UseFont = true;
            this.txtTotalApportionment.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalApportionment.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtTotalApportionment.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotalApportionment.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotalApportionment.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotalApportionment.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtTotalApportionment.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotalApportionment.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotalApportionment.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotalApportionment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTotalApportionment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTotalApportionment.Properties.AutoHeight = false;
            this.txtTotalApportionment.Properties.DisplayFormat.FormatString = "f0";
            this.txtTotalApportionment.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalApportionment.Properties.EditFormat.FormatString = "f0";
            this.txtTotalApportionment.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalApportionment.Size = new System.Drawing.Size(97, 17);
            this.txtTotalApportionment.TabIndex = 64;
            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText1.LinkedTo = this.txtTotalApportionment;
            this.staticText1.Location = new System.Drawing.Point(171, 481);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(114, 17);
            this.staticText1.TabIndex = 63;
            this.staticText1.Text = "Total de Participação";
            // 
            // ApportionmentForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 513);
            this.Controls.Add(this.txtTotalApportionment);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.btnRemoveLine);
            this.Controls.Add(this.btnNewLine);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.splitClient);
            this.IconOptions.ShowIcon = false;
            this.Name = "ApportionmentForm";
            this.Text = "Rateio";
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffective.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffective.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdContractLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdApportionmentItemLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApportionmentItemLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalApportionment.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
