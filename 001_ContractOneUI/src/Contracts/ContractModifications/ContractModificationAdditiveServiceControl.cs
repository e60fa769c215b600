/*
 * Edits the service lines of a contract additive in a grid, plus a documents grid whose focused
 * row drives a second grid of attachments, and lets lines be copied from a purchase quotation,
 * order or request. The constructor stores the contract, additive and setting, formats the grids
 * and wires events in a fixed order. Grid handlers then keep each line consistent as cells change:
 * the document total, apportionments, installments and the guaranteed flags. The owning form calls
 * GetAdditiveToSave to get the additive for saving; for a new additive this narrows, validates and
 * re-flags its lines and documents first.
 */
using DevExpress.XtraGrid.Columns;
using SAPbobsCOM;
using ContractOne.UI.FormHelpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI;
using Obberel.DI.B1.Projects;
using Obberel.UI.Helpers;
using ContractOne.Common.Verifications;
using Obberel.DI;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.DI.B1.SalesPersons;
using ContractOne.Domain;
using ContractOne.DI.Contracts;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.UI.Extensions;
using Obberel.UI.Helpers.Extentions;
using ContractOne.UI.Helpers;
using ContractOne.DependencyInjection;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using Obberel.DI.B1.Itens;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPlaces;
using ContractOne.DI.Sbo.Interfaces;
using Warehouse = Obberel.DI.B1.Warehouses.Warehouse;
using Item = Obberel.DI.B1.Itens.Item;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.Sbo.Repositories;

namespace ContractOne.UI.Contracts.ContractModifications
{
    public class ContractModificationAdditiveServiceControl : UserControl
    {
        /// <summary>
        /// Only this repository, the additive service, the line service and the file helper come
        /// from the kernel; the other helpers below are created directly with new.
        /// </summary>
        readonly IWarehouseRepository _warehouseRepository;
        readonly IContractAdditiveService _additiveService;
        readonly IContractAdditiveLineService _contractAdditiveLineService;
        readonly IFileHelper _fileHelper;
        readonly ISboRepository _sboRepository;
        private readonly UnitMeasurementService _unitService;
        private readonly ContractAdditiveQueryService _additiveQueryServ;
        readonly LinkedButtonHelper _linkedButtonHelper;
        readonly DimensionService _dimensionService;
        readonly CenterConstHelper _centerConstHelper;

        readonly GridViewExtensionsHelper _extensionsHelper;
        /// <summary>
        /// Contract that owns the additive; it supplies the end date for installment refresh and
        /// the price-list lookup when an item is chosen.
        /// </summary>
        private readonly Contract _contract;
        private readonly Setting _setting;
        /// <summary>
        /// The additive being edited, shared with every handler and returned from
        /// GetAdditiveToSave; its Lines list can be replaced there before saving.
        /// </summary>
        private ContractAdditive _additive;
        private ContractModificationForm _mainForm;
        /// <summary>
        /// Editable wrapper over the lines grid, created in FormatGridLines; the constructor steps
        /// after that call and every line handler rely on it existing.
        /// </summary>
        GridViewEditable<ContractAdditiveLine> _gridViewEditableLines;

        /// <summary>
        /// True only when the setting asks for contract lines on service additives and the additive
        /// is new; it turns on checkbox row selection and limits saving to lines marked Sel.
        /// </summary>
        private bool SetContractLinesOnServiceAdditives { get; set; }

        #region STATES
        /// <summary>
        /// A copy of the main form's mode taken in the constructor and not assigned again here;
        /// IsEditAdditive reads it to decide whether changing a total-affecting column needs
        /// confirmation.
        /// </summary>
        BoFormMode FormMode;
        #endregion

        #region CONTRUCTORS
        /// <summary>
        /// Builds the control for one additive. The order matters: designer controls exist only
        /// after InitializeComponent, and the grid wrapper exists only after FormatGridLines, which
        /// FormatDimensions and SetAdditiveLinesByContractLines both use.
        /// </summary>
        public ContractModificationAdditiveServiceControl(
            ContractModificationForm mainForm,
            Contract contract,
            ContractAdditive additive,
            Setting setting)
        {
            InitializeComponent();
            SetAllText();
            // Company database name, passed to the grid extensions helper for the calculation-type
            // lookup.
            string companyDb = Program.GetCompanyDb();
            DBContractOne dbC1 = new DBContractOne();

            _warehouseRepository = AppContractOneKernel.Resolve<IWarehouseRepository>(this);
            _additiveService = AppContractOneKernel.Resolve<IContractAdditiveService>(this);
            _contractAdditiveLineService = AppContractOneKernel.Resolve<IContractAdditiveLineService>(this);
            _fileHelper = AppContractOneKernel.Resolve<IFileHelper>(this);
            _sboRepository = new SboRepository();
            _unitService = new UnitMeasurementService();
            _additiveQueryServ = new ContractAdditiveQueryService();
            _linkedButtonHelper = new LinkedButtonHelper();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _extensionsHelper = new GridViewExtensionsHelper(companyDb);

            _mainForm = mainForm;
            _contract = contract;
            _setting = setting;
            _additive = additive;

            FormMode = mainForm.FormMode;

            // Computed once, so a later change to the additive state does not switch selection
            // mode for this control.
            SetContractLinesOnServiceAdditives = setting.SetContractLinesOnServiceAdditives && _additive.StateRecord == eState.New;

            // Runs before any formatting, so if it throws the constructor fails and no control is
            // built.
            _additiveService.ValidClassificationUser(_additive.ContractId);

            // Creates the line grid wrapper and wires the cell events; must come before the steps
            // that look up line columns by name.
            FormatGridLines(dbC1);
            FormatServiceChooseItem();
            SetSuggestValuesVisible();
            SetEnable();

            SetProjectDesc();
            FormatDimensions();
            FormatDocs(dbC1);
            FormatAttachment();

            // Fills dimension descriptions on the lines already loaded, before any contract lines
            // are appended below.
            FillDimensionsDesc();
            FillControlsDocuments();
            // Does nothing unless SetContractLinesOnServiceAdditives is true; otherwise it appends
            // lines from the contract and rebinds the wrapper.
            SetAdditiveLinesByContractLines(additive);
            SetLinkedButton();
            // Wired last so that filling the DocEntry box and selecting rows during setup do not
            // fire these handlers.
            SetEvents();
        }

        #endregion

        #region METHODS
        /// <summary>
        /// Wires the copy-from menu, the DocEntry box and row selection; the cell-edit events of
        /// the lines grid are wired in FormatGridLines instead.
        /// </summary>
        private void SetEvents()
        {
            buttonCopyFrom.Click += DropDownButton1_Click;

            barButtonPurchaseQuotation.ItemClick += BarButtonPurchaseQuotation_ItemClick1;
            barButtonPurchaseOrder.ItemClick += BarButtonPurchaseOrder_ItemClick1;
            barButtonPurchaseRequest.ItemClick += BarButtonPurchaseRequest_ItemClick;

            txtDocEntry.EditValueChanged += TxtDocEntry_EditValueChanged;

            viewAdditiveServiceLine.SelectionChanged += GridViewLines_SelectionChanged;
        }

        /// <summary>
        /// Keeps each line's Sel flag in step with grid row selection, which is what
        /// SetOnlySelectedLinesOnAdditive filters on at save time.
        /// </summary>
        private void GridViewLines_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                if (!(sender is GridView view))
                    return;

                SetContractLineSel(view);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Lines the wrapper adds while in New state start with the default apportionment; lines in
        /// any other state keep their flag.
        /// </summary>
        private void _gridViewEditableLines_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                if (!(e.item is ContractAdditiveLine additiveLine))
                    return;

                if (additiveLine.StateRecord == eState.New)
                    additiveLine.IsDefaultApportionment = true;
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Any add or remove in the wrapper's list changes the sum, so the total is recalculated.
        /// </summary>
        private void _gridViewEditableLines_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                RefreshDocTotal();
            }
            catch (Exception es)
            {
                ShowMessageError(es, false);
            }
        }

        /// <summary>
        /// Reacts to a committed cell edit on the selected line. The total is refreshed first, then
        /// apportionments are synced, then the checks that follow run against the focused column
        /// rather than e.Column.
        /// </summary>
        private void gridViewLines_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var line = GetLine();
                if (line == null)
                    return;

                RefreshDocTotal();

                // The else-if chain means usage and warehouse edits only push their value into the
                // existing apportionments, even though both columns are also in
                // IsColumnOfApportionment; the other listed columns rebuild the default
                // apportionment.
                if (ContractAdditiveLine.FieldsName.UsageId.Equals(e.Column.FieldName))
                    line.SetUsageInApportionments();
                else if (ContractAdditiveLine.FieldsName.WhsCode.Equals(e.Column.FieldName))
                    line.SetWhsCodeInApportionments();
                else if (IsColumnOfApportionment(e.Column.FieldName))
                    RefreshDefaultApportionment(line);

                // Passes the line to its own SetFields after a billing type change, so fields tied
                // to the billing type are reset from the line itself.
                if (e.Column.FieldName == ContractAdditiveLine.FieldsName.BillingType)
                    line.SetFields(line);

                if (IsEditingReadjustmentValueType(viewAdditiveServiceLine))
                    line.ValidReadjustmentValueType(true);

                if (IsEditingCalculationType(viewAdditiveServiceLine))
                {
                    line.ValidCalculationType(true);
                    line.SetFieldsByCalculationType();
                    // A report calculation type cannot be guaranteed, so Guaranteed,
                    // ChargeNegativeBalance and GuaranteedSeq are cleared in both the grid cell
                    // and the line.
                    if (line.IsCalculationTypeReport())
                        UncheckedGuaranteed(line, viewAdditiveServiceLine, e.RowHandle);
                }

                if (IsEditingGuaranteed(viewAdditiveServiceLine) && line.IsCalculationTypeReport())
                    UncheckedGuaranteed(line, viewAdditiveServiceLine, e.RowHandle);

                if (IsEditingDateTerm(viewAdditiveServiceLine))
                    line.RefreshInstallmentDateTerms();

                if (IsEditingDueDate(viewAdditiveServiceLine))
                {
                    // Recomputed on every due-date edit: true only when the setting enables it and
                    // the line bills by contract.
                    line.CalcDaysProratedFromLastInst = _setting.CalcDaysProratedFromLastInst && line.IsBillingByContract();
                    // The && short-circuits, so installments are refreshed against the contract
                    // end date only when the line says it should; the warning appears only when
                    // that refresh reports a change.
                    if (line.ShouldCalcCalcDaysProratedFromLastInst()
                        && _additive.RefreshInstallmentsByDateEnd(_contract.DateEnd.Date, line))
                        SetTextOnStatusBar(LanguageExtension.i18n("A data das parcelas foram reajustadas de acordo com o vencimento base e fim do contrato"), BoMessageTime.Long,
                            BoStatusBarMessageType.smt_Warning);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Rejects bad editor input before it reaches the line. Any exception from the checks
        /// becomes the editor's error text with Valid set to false, so the value is not accepted.
        /// </summary>
        private void GridViewLines_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (!(sender is GridView view)) return;
                var line = view.GetSelected<ContractAdditiveLine>();
                if (line == null) return;
                // The editor value is converted to int and cast to the enum; whether the contract
                // is a consumer contract is passed in so the line can decide which types are
                // allowed.
                if (IsEditingGuaranteedMinimumType(view))
                    line.ValidGuaranteedMinimumType((GuaranteedMinimumTypeEnum)e.Value.To<int>(), _contract.IsConstumerContract());

                if (IsEditingGrossUpPercent(view))
                    GridViewFormatHelper.ValidPercentValue(e);
            }
            catch (Exception exception)
            {
                e.ErrorText = exception.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Decides per focused cell whether an editor may open. Each block sets e.Cancel for its
        /// own column, and the installment-total checks run in order, so the cancel rule at the
        /// second block is applied after the read-only toggle.
        /// </summary>
        private void gridViewLines_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var line = GetLine();
                if (line == null) return;

                // InstallmentsTotal is writable only for contract billing on an editable additive.
                // The flag is reset on each editor open, because it belongs to the column and not
                // to the row.
                if (viewAdditiveServiceLine.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal)
                {
                    if (line.IsBillingByContract() && _additive.IsEditable())
                        viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = false;
                    else
                        viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = true;
                }

                if (viewAdditiveServiceLine.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal)
                    e.Cancel = (line.IsBillingByMeasuement() || line.IsBillingByCalculation());

                if (IsEditingRecurrenceType(viewAdditiveServiceLine))
                    e.Cancel = (line.IsBillingByMeasuement());

                // Editing a total-affecting column of a saved line asks for confirmation the first
                // time. Refusing cancels the editor; accepting sets the line flag, so later edits
                // on that line go through without asking.
                if (IsModifyingQuantityOfInstallment(viewAdditiveServiceLine, line) && _additive.IsEditable())
                {
                    if (UserAccept(line))
                        SetQuantityOfInstallmentsHasChanged(line);
                    else
                        e.Cancel = true;
                }

                if (IsEditingGuaranteed(viewAdditiveServiceLine))
                {
                    // Guaranteed can only be edited on consumer contracts; on other contracts the
                    // editor never opens.
                    if (!_additive.IsConstumerContract())
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Besides cancelling the editor, it clears Guaranteed and
                    // ChargeNegativeBalance on the line, so a stale true value set before the
                    // calculation type changed does not survive.
                    if (line.IsCalculationTypeReport())
                    {
                        SetTextOnStatusBar(LanguageExtension.i18n("Linha com tipo de cálculo \"Informativo de Venda\" não pode ser \"Garantida\""));
                        line.Guaranteed = false;
                        line.ChargeNegativeBalance = false;
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Fills each lookup editor with fresh choices every time it opens, so the lists reflect
        /// the current line and company rather than what was loaded at startup.
        /// </summary>
        private void GridViewLines_ShownEditor(object sender, EventArgs e)
        {
            try
            {
                var view = sender as GridView;

                if (IsEdtingMeasurementUnit(view))
                    if (view.ActiveEditor is LookUpEdit)
                    {
                        // Units depend on the selected line's item code and on whether the
                        // contract is a consumer contract, so two lines can offer different unit
                        // lists.
                        var additiveLine = viewAdditiveServiceLine.GetSelected<ContractAdditiveLine>();
                        string companyDB = Program.GetCompanyDb();
                        bool isConstumerContract = _additive.IsConstumerContract();
                        var unitList = _unitService.GetUnitCustomerByGroup(additiveLine.ItemCode, companyDB, isConstumerContract);

                        var valueList = new ValidValuesCollection();
                        foreach (DataRow row in unitList.Rows)
                            valueList.Add(new ValidValue(row.Field<string>(UnitMeasure.FieldsName.Symbol), row.Field<string>(UnitMeasure.FieldsName.Name)));

                        var lookUp = (LookUpEdit)view.ActiveEditor;
                        lookUp.Properties.DataSource = valueList;
                    }

                if (IsEdtingPrjCode(view))
                    if (view.ActiveEditor is LookUpEdit)
                    {
                        var valueList = new ValidValuesCollection();
                        // Builds the project lookup from the SBO project list, one entry per
                        // project with code as value and name as text.
                        List<ProjectCode> projects = new ProjectSboService().GetProjects(eYesNo.Yes, true);
                        foreach (ProjectCode item in projects)
                            valueList.Add(new ValidValue(item.PrjCode, item.PrjName));

                        var lookUp = (LookUpEdit)view.ActiveEditor;
                        lookUp.Properties.DataSource = valueList;
                    }

                if (IsWhsCode(view))
                    if (view.ActiveEditor is LookUpEdit)
                    {
                        var valueList = new ValidValuesCollection();

                        string companyDB = Program.GetCompanyDb();
                        int companyId = _additive.CompanyId;
                        // Only warehouses of the additive's company are offered, filtered by
                        // CompanyId.
                        var listWarehouse = _warehouseRepository.GetByCompany(companyDB, companyId);
                        foreach (Warehouse item in listWarehouse)
                            valueList.Add(new ValidValue(item.WhsCode, item.WhsName));

                        var lookUp = (LookUpEdit)view.ActiveEditor;
                        lookUp.Properties.DataSource = valueList;
                    }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Copies the focused row's selection state into its Sel flag, then lets the all-or-none
        /// rule below override every line.
        /// </summary>
        private void SetContractLineSel(GridView view)
        {
            var line = view.GetSelected<ContractAdditiveLine>();
            if (line == null) return;
            line.Sel = view.IsRowSelected(view.FocusedRowHandle);
            SelecteOrUnselectAll(view);
        }

        private void SelecteOrUnselectAll(GridView view)
        {
            // Only the all and none cases touch every line. With 5 rows, 5 selected sets every Sel
            // to true, 0 selected sets every Sel to false, and 3 selected changes nothing here,
            // leaving the per-row update above.
            if (view.RowCount == view.SelectedRowsCount || view.SelectedRowsCount == 0)
            {
                var selectAll = view.RowCount.Equals(view.SelectedRowsCount);
                // ToList copies only the list, so the Sel assignments reach the wrapper's line
                // objects.
                var lines = _gridViewEditableLines.Lines.ToList();
                lines.ForEach(c => c.Sel = selectAll);
            }
        }

        /// <summary>
        /// Each document loads its attachments before the grid is bound, so FillAttachments can
        /// show the focused document's files right away.
        /// </summary>
        private void FillControlsDocuments()
        {
            _additive.Docs.ForEach(c => c.FillAttachments());
            grdAdditiveServiceDoc.DataSource = _additive.Docs;
            FillAttachments();
        }

        /// <summary>
        /// Builds one lookup format per id column, mapping stored ids to display text from
        /// DBContractOne tables or from the company database, and hands them all to the editable
        /// wrapper over _additive.Lines. Column removal runs last because the steps before it
        /// address columns by name.
        /// </summary>
        private void FormatGridLines(DBContractOne dbC1)
        {
            var companyDB = Program.GetCompanyDb();

            var measurementByFormat = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(dbC1, ContractAdditiveLine.FieldsName.MeasurementById,
                Obberel.DI.TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);

            // Unit descriptions come from a dictionary keyed by unit id rather than from a table
            // query.
            var measureUnitFormat =
                new KeyValuePair<string, Dictionary<object, string>>(ContractAdditiveLine.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());

            var lineSourceFormat = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(dbC1, ContractAdditiveLine.FieldsName.SourceId,
                Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            var usageFormat = companyDB.CreateFormatGridParam<Usage>(ContractAdditiveLine.FieldsName.UsageId, Usage.FieldsName.ID,
                Usage.FieldsName.Usage);

            var salesPersonFormat = companyDB.CreateFormatGridParam<SalesPerson>(ContractAdditiveLine.FieldsName.SlpCode, SalesPerson.FieldsName.SlpCode,
                SalesPerson.FieldsName.SlpName);

            var whsCodeFormat = companyDB.CreateFormatGridParam<Warehouse>(ContractAdditiveLine.FieldsName.WhsCode, Warehouse.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsName);

            var lineConsInventFormat = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(dbC1, ContractAdditiveLine.FieldsName.SourceId,
                Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            var billingTypeFormat = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(dbC1, ContractAdditiveLine.FieldsName.BillingType,
                Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);

            var recurrenceTypeFormat = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(dbC1, ContractAdditiveLine.FieldsName.RecurrenceType,
                Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);

            var financialIndexFormat = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex>(dbC1, ContractAdditiveLine.FieldsName.FinancialIndexId, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID,
                ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol);
            var minimumValueTypeFormat = GridViewExtensionAdapter.CreateFormatGridParam<MinimumValueType>(dbC1, ContractAdditiveLine.FieldsName.MinimumValueTypeId,
                Obberel.DI.TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.Description);

            var prjCodeFormat = companyDB.CreateFormatGridParam<ProjectCode>(ContractAdditiveLine.FieldsName.PrjCode, ProjectCode.FieldsName.PrjCode,
                ProjectCode.FieldsName.PrjName);

            // Segment choices come from the user-field valid values for the segment field.
            var itemUserTextsFormat = new KeyValuePair<string, Dictionary<object, string>>(ContractAdditiveLine.FieldsName.Segment,
                 ContractSboService.GetUserFieldValuesFromSegment());

            var readjustmentValueTypeFormat = GridViewExtensionAdapter.CreateFormatGridParam<ReadjustmentValueType>(dbC1, ContractAdditiveLine.FieldsName.ReadjustmentValueType,
                Obberel.DI.TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.Description);

            var calculationTypeFormat = _extensionsHelper.CalculationTypeExprension();

            var saleReportValueSourceFormat = GridViewExtensionAdapter.CreateFormatGridParam<SaleReportValueSource>(dbC1,
                ContractAdditiveLine.FieldsName.SaleReportValueSource,
                Obberel.DI.TableAdapterDomain<SaleReportValueSourceEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<SaleReportValueSourceEnum>.FieldsName.Description);

            var productPriceSourceFormat = GridViewExtensionAdapter.CreateFormatGridParam<ProductPriceSource>(dbC1,
                ContractAdditiveLine.FieldsName.ProductPriceSource,
                Obberel.DI.TableAdapterDomain<ProductPriceSourceEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<ProductPriceSourceEnum>.FieldsName.Description);

            var guaranteedMinimumTypeFormat = GridViewExtensionAdapter.CreateFormatGridParam<GuaranteedMinimumType>(dbC1,
                ContractLineAbstract.FieldsName.GuaranteedMinimumType,
                Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.Description);

            // The wrapper receives _additive.Lines together with every lookup format; its events
            // are attached right after so adds and list changes trigger the handlers above.
            _gridViewEditableLines = new GridViewEditable<ContractAdditiveLine>(viewAdditiveServiceLine, _additive.Lines,
                measurementByFormat, measureUnitFormat, lineSourceFormat, usageFormat, billingTypeFormat,
                recurrenceTypeFormat, whsCodeFormat, financialIndexFormat, lineConsInventFormat,
                minimumValueTypeFormat, prjCodeFormat, itemUserTextsFormat, salesPersonFormat, readjustmentValueTypeFormat,
                calculationTypeFormat, saleReportValueSourceFormat, productPriceSourceFormat, guaranteedMinimumTypeFormat);

            _gridViewEditableLines.OnChangeList += _gridViewEditableLines_OnChangeList;
            _gridViewEditableLines.OnAddList += _gridViewEditableLines_OnAddList;

            // The list is built here but applied only after editability, user fields and linked
            // buttons are set on the full column set.
            var invisibleColumns = GetInvisibleColumns();

            SetEditable();
            SetUserFieldsInGridColumns();
            SetLinkedButtonForLines();
            viewAdditiveServiceLine.BestFitColumns();

            viewAdditiveServiceLine.CellValueChanged += gridViewLines_CellValueChanged;
            viewAdditiveServiceLine.ShowingEditor += gridViewLines_ShowingEditor;
            viewAdditiveServiceLine.ShownEditor += GridViewLines_ShownEditor;
            viewAdditiveServiceLine.ValidatingEditor += GridViewLines_ValidatingEditor;
            FormatStringFromQtdAndPrice();
            // Shows the gross-up percent with four decimals.
            GridViewFormatHelper.FormatNumericColumn(viewAdditiveServiceLine, "n4", ContractAdditiveLine.FieldsName.GrossUpPercent);
            GridViewFormatHelper.RemoveColumns(viewAdditiveServiceLine, invisibleColumns);
        }

        /// <summary>
        /// Sets which line columns accept input. An editable additive opens only the listed columns
        /// and a non-editable one locks them all; the later calls then override specific columns,
        /// so their order matters.
        /// </summary>
        private void SetEditable()
        {
            var editableColumns = new List<string>
            {
                ContractAdditiveLine.FieldsName.ItemCode,
                ContractAdditiveLine.FieldsName.ItemName,
                ContractAdditiveLine.FieldsName.MeasureUnitId,
                ContractAdditiveLine.FieldsName.Quantity,
                ContractAdditiveLine.FieldsName.PriceUnit,
                ContractAdditiveLine.FieldsName.TaxRate,
                ContractAdditiveLine.FieldsName.UsageId,
                ContractAdditiveLine.FieldsName.MeasurementById,
                ContractAdditiveLine.FieldsName.BillingType,
                ContractAdditiveLine.FieldsName.DueDate,
                ContractAdditiveLine.FieldsName.BirthdayDate,
                ContractAdditiveLine.FieldsName.RecurrenceType,
                ContractAdditiveLine.FieldsName.WhsCode,
                ContractAdditiveLine.FieldsName.OcrCode,
                ContractAdditiveLine.FieldsName.OcrCode2,
                ContractAdditiveLine.FieldsName.OcrCode3,
                ContractAdditiveLine.FieldsName.OcrCode4,
                ContractAdditiveLine.FieldsName.OcrCode5,
                ContractAdditiveLine.FieldsName.FinancialIndexId,
                ContractAdditiveLine.FieldsName.PrjCode,
                ContractAdditiveLine.FieldsName.SlpCode,
                ContractAdditiveLine.FieldsName.ReadjustmentValueType,
                ContractAdditiveLine.FieldsName.CalculationTypeId,
                ContractAdditiveLine.FieldsName.ReferenceDate,
                ContractAdditiveLine.FieldsName.Guaranteed,
                ContractAdditiveLine.FieldsName.ChargeNegativeBalance,
                ContractAdditiveLine.FieldsName.ProductPriceSource,
                ContractAdditiveLine.FieldsName.GuaranteedMinimumType,
                ContractAdditiveLine.FieldsName.GrossUpPercent,
                ContractAdditiveLine.FieldsName.Notes
            };

            var canEdit = _additive.IsEditable();
            if (canEdit)
                viewAdditiveServiceLine.SetEditableOnly(editableColumns);
            else viewAdditiveServiceLine.SetAllEditable(false);

            // These four columns are marked editable in both cases; the ReadOnly settings right
            // after still lock ItemCode and InstallmentsTotal when the additive is not editable,
            // and always lock ApportionmentEffectiveId.
            var justInternaluserEditableColumns = new List<string> { ContractAdditiveLine.FieldsName.InstallmentsTotal, ContractAdditiveLine.FieldsName.ItemCode, ContractAdditiveLine.FieldsName.ApportionmentEffectiveId, ContractAdditiveLine.FieldsName.Segment };
            viewAdditiveServiceLine.SetEditable(justInternaluserEditableColumns, true);

            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ApportionmentEffectiveId].OptionsColumn.ReadOnly = true;

            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = !canEdit;
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemName].OptionsColumn.ReadOnly = !canEdit;
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = !canEdit;
            // SaleReportValueSource is always read-only; its value is changed through the range
            // form opened by its linked button.
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.SaleReportValueSource].OptionsColumn.ReadOnly = true;
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.CalculationTypeId].OptionsColumn.ReadOnly = !canEdit;
        }

        /// <summary>
        /// Shows the four readjustment columns only for an approved additive with at least one line
        /// flagged Readjustment; an additive with no lines keeps them hidden.
        /// </summary>
        private void SetSuggestValuesVisible()
        {
            var viewlumns = new List<string>
            {
                ContractAdditiveLine.FieldsName.SuggestedPercentage,
                ContractAdditiveLine.FieldsName.SuggestedReadJustment,
                ContractAdditiveLine.FieldsName.Readjustment,
                ContractAdditiveLine.FieldsName.PercentageApplied
            };

            var visible = _additive.IsAproved() && _additive.Lines.Exists(c => c.Readjustment);
            foreach (var item in viewlumns)
                viewAdditiveServiceLine.Columns[item].Visible = visible;
        }

        /// <summary>
        /// Columns in this list are removed from the lines grid at the end of FormatGridLines, not
        /// merely hidden, so no later code may look them up by name.
        /// </summary>
        private List<string> GetInvisibleColumns()
        {
            List<string> invisibleColumns = new List<string>
            {
                ContractAdditiveLine.FieldsName.Id,
                ContractAdditiveLine.FieldsName.ContractAdditiveId,
                ContractAdditiveLine.FieldsName.ContractId,
                ContractAdditiveLine.FieldsName.AdditiveNewQuantityBalance,
                ContractAdditiveLine.FieldsName.AdditivePercent,
                ContractAdditiveLine.FieldsName.AdditiveQuantity,
                ContractAdditiveLine.FieldsName.AdditivePriceUnit,
                ContractAdditiveLine.FieldsName.AdditiveLineTotal,
                ContractAdditiveLine.FieldsName.AdditiveNewQuantityBalance,
                ContractAdditiveLine.FieldsName.AdditiveNewTotalBalance,
                ContractAdditiveLine.FieldsName.TypeId,
                ContractAdditiveLine.FieldsName.MinimumValue,
                ContractAdditiveLine.FieldsName.MinimumValueTypeId,
                ContractAdditiveLine.FieldsName.DateBillingBase,
                ContractAdditiveLine.FieldsName.GuaranteedSeq,
                ContractAdditiveLine.FieldsName.ParticipationPercent,
                ContractAdditiveLine.FieldsName.ByParticipation,
                ContractAdditiveLine.FieldsName.Prorated,
                ContractAdditiveLine.FieldsName.AutomaticBilling,
                ContractAdditiveLine.FieldsName.ProratedBaseValue,
                ContractAdditiveLine.FieldsName.SaleRepRangeType,
                ContractAdditiveLine.FieldsName.SaleReportValueBase,
                ContractAdditiveLine.FieldsName.CondominiumIndexTypeId,
            };
            return invisibleColumns;
        }

        /// <summary>
        /// Adds the additive's line user fields as grid columns through the wrapper.
        /// </summary>
        private void SetUserFieldsInGridColumns()
        {
            UserFieldsHelper.FormatGrid(_additive.LinesUserFields, viewAdditiveServiceLine, _gridViewEditableLines);
        }

        /// <summary>
        /// Formats the documents grid from the ContractAdditiveDocument definition, hides six
        /// technical columns, opens three for editing, and wires the delete filter, modify tracking
        /// and attachment refresh.
        /// </summary>
        private void FormatDocs(DBContractOne dbC1)
        {
            viewAdditiveServiceDoc.FormatGrid<ContractAdditiveDocument>(dbC1);
            viewAdditiveServiceDoc.SetVisible(new List<string>
			{
				ContractAdditiveDocument.FieldsName.Id,
				ContractAdditiveDocument.FieldsName.ContractAdditiveId,
				ContractAdditiveDocument.FieldsName.Received,
				ContractAdditiveDocument.FieldsName.ArchiveId,
				ContractAdditiveDocument.FieldsName.Comments,
				ContractAdditiveDocument.FieldsName.DateAdd
			}, false);
            viewAdditiveServiceDoc.SetEditable(new List<string>
			{
				ContractAdditiveDocument.FieldsName.Description,
				ContractAdditiveDocument.FieldsName.NeedAttach,
				ContractAdditiveDocument.FieldsName.NeedAttachInTheLastMeasurement
			}, true);

            viewAdditiveServiceDoc.CustomRowFilter += ViewDoc_CustomRowFilter;
            viewAdditiveServiceDoc.CellValueChanged += ViewDoc_CellValueChanged;
            viewAdditiveServiceDoc.FocusedRowChanged += ViewDoc_FocusedRowChanged;
        }

        /// <summary>
        /// Moving to another document swaps the attachments grid to that document's list.
        /// </summary>
        private void ViewDoc_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Any cell edit on a document marks it modified, so the change is written on save.
        /// </summary>
        private void ViewDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var document = viewAdditiveServiceDoc.GetFocusedRow() as ContractAdditiveDocument;
                if (document == null) return;
                document.SetModifyState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Hides documents flagged Delete while keeping them in the list, so saving still sees
        /// them. e.ListSourceRow indexes the bound List, and Handled makes the grid use e.Visible;
        /// other rows keep the grid's default visibility.
        /// </summary>
        private void ViewDoc_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            try
            {
                if (!(grdAdditiveServiceDoc.DataSource is List<ContractAdditiveDocument> listDocs)) return;
                if (listDocs[e.ListSourceRow].StateRecord != eState.Delete) return;
                e.Visible = false;
                e.Handled = true;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// The attachments grid gets two columns added by hand, file name and extension, both shown
        /// but not editable.
        /// </summary>
        private void FormatAttachment()
        {
            viewAdditiveServiceAtach.Columns.AddVisible(ContractAdditiveDocumentAttach.FieldsName.FileName, ContractAdditiveDocumentAttach.FieldsDescription.FileName);
            viewAdditiveServiceAtach.Columns.AddVisible(ContractAdditiveDocumentAttach.FieldsName.ExtensionFile, ContractAdditiveDocumentAttach.FieldsDescription.ExtensionFile);

            viewAdditiveServiceAtach.SetEditable(new List<string>
			{
				ContractAdditiveDocumentAttach.FieldsName.FileName,
				ContractAdditiveDocumentAttach.FieldsName.ExtensionFile,
			}, false);

            viewAdditiveServiceAtach.CellValueChanged += ViewAtach_CellValueChanged;
            viewAdditiveServiceAtach.CustomRowFilter += ViewAtach_CustomRowFilter;
        }

        /// <summary>
        /// Same delete filter as for documents, applied to the focused document's attachment list.
        /// </summary>
        private void ViewAtach_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            try
            {
                if (!(grdAdditiveServiceAtach.DataSource is List<ContractAdditiveDocumentAttach> listAtaches)) return;
                if (listAtaches[e.ListSourceRow].StateRecord != eState.Delete) return;
                e.Visible = false;
                e.Handled = true;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// An edited attachment is marked modified so the change is written on save.
        /// </summary>
        private void ViewAtach_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var attachment = viewAdditiveServiceAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
                if (attachment == null) return;
                attachment.SetModifyState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Copy-from is available only while the additive is editable; the designer starts it
        /// disabled.
        /// </summary>
        private void SetEnable()
        {
            buttonCopyFrom.Enabled = _additive.IsEditable();
        }

        /// <summary>
        /// ItemCode links to the item master; the other four columns open this control's forms
        /// through their click handlers.
        /// </summary>
        private void SetLinkedButtonForLines()
        {
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Item);
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].SetLinkedButton(
                BillingLinkedButtonClick, false);

            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ApportionmentEffectiveId].SetLinkedButton(
                ApportionmentLinkedButtonClick, false);

            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.SaleReportValueSource].SetLinkedButton(
                LnkSaleRepRange_OnClick, false);

            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.CalculationTypeId].SetLinkedButton(
                LnkLimitValue_OnClick, false);
        }

        /// <summary>
        /// Rebuilds apportionments after a total-affecting change. A line with more than one
        /// apportionment, for example 3, is reduced to a single default one. A line with 0 or 1
        /// keeps its default refreshed from the additive's card code and company, and each
        /// apportionment is marked modified so it is saved.
        /// </summary>
        private void RefreshDefaultApportionment(ContractAdditiveLine line)
        {
            if (line.Apportionments.Count() > 1)
                line.DeleteApportionmentsAndCreateDefault(_additive.CardCode, _additive.CompanyId);
            else
            {
                if (_additive.IsEditable())
                    line.IsDefaultApportionment = true;
                line.RefreshDefaultApportionment(_additive.CardCode, _additive.CompanyId);
                line.Apportionments.ForEach(c => c.SetModifyState());
            }
        }

        /// <summary>
        /// Columns whose change alters how the line is apportioned; UsageId and WhsCode are handled
        /// before this check in the cell-change handler.
        /// </summary>
        private bool IsColumnOfApportionment(string columnName)
        {
            List<string> lineColumns = new List<string>
            {
                ContractAdditiveLine.FieldsName.ItemCode,
                ContractAdditiveLine.FieldsName.ItemName,
                ContractAdditiveLine.FieldsName.PriceUnit,
                ContractAdditiveLine.FieldsName.Quantity,
                ContractAdditiveLine.FieldsName.UsageId,
                ContractAdditiveLine.FieldsName.BillingType,
                ContractAdditiveLine.FieldsName.RecurrenceType,
                ContractAdditiveLine.FieldsName.InstallmentsTotal,
                ContractAdditiveLine.FieldsName.BirthdayDate,
                ContractAdditiveLine.FieldsName.WhsCode
            };

            return lineColumns.Exists(c => c == columnName);
        }

        /// <summary>
        /// Validates the selected line's apportionment, then opens the apportionment form for the
        /// whole additive as a modal dialog, disposed when it closes.
        /// </summary>
        private void ApportionmentLinkedButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                var line = GetLine();
                _additive.ValidateApportionment(line);
                using var form = new ContractAdditiveContractAdditiveApportionmentForm(_additive, true);
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Opens the installments form for the selected line, allowed only on consumer contracts.
        /// The in-editor value wins over the stored one: stored 3 with editor 6 sets 6 and
        /// refreshes. When both are equal and 0, the count becomes 1 so there is at least one
        /// installment.
        /// </summary>
        private void BillingLinkedButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                if (!_additive.IsConstumerContract())
                    throw new Exception(LanguageExtension.i18n("Apenas contratos para clientes podem ser parcelados."));

                var line = GetLine();
                if (line == null) return;

                if (line.InstallmentsTotal != viewAdditiveServiceLine.EditingValue.To<int>())
                {
                    line.InstallmentsTotal = viewAdditiveServiceLine.EditingValue.To<int>();
                    RefreshInstallments();
                }
                else if (line.InstallmentsTotal == 0)
                {
                    line.InstallmentsTotal = 1;
                    RefreshInstallments();
                }

                // The form is shown modelessly, so the grid refresh runs in FormClosed and only
                // when the form closes with OK.
                var formInstallments = new ContractAdditiveInstallmentsForm(line, _additive);
                formInstallments.Show();
                formInstallments.FormClosed += (s, e1) =>
                {
                    if (formInstallments.DialogResult != DialogResult.OK) return;
                    gridAdditiveServiceLine.RefreshDataSource();
                };
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Asserts the recurrence type and single-installment count before regenerating
        /// installments, then sets the billing date from the line's billing month and day; the
        /// warning shows only if the refresh reported a change.
        /// </summary>
        private void RefreshInstallments()
        {
            var additiveLine = GetLine();
            if (additiveLine == null) return;
            additiveLine.AssertRecurrenceType();
            additiveLine.AssertInstallmentsQuantityForSingleInstallment();
            var couldRefresh = additiveLine.RefreshInstallments();
            additiveLine.SetDateBillingFromInstallments(additiveLine.BillingMonth, additiveLine.BillingDay);
            if (couldRefresh)
                SetTextOnStatusBar(LanguageExtension.i18n("A data das parcelas foram reajustadas de acordo com o vencimento base"), BoMessageTime.Long,
                    BoStatusBarMessageType.smt_Warning);
        }

        /// <summary>
        /// Fills the dimension description fields on every line currently in the additive.
        /// </summary>
        private void FillDimensionsDesc()
        {
            foreach (var line in _additive.Lines)
                _dimensionService.FillDimensions(line);
        }

        /// <summary>
        /// Sets the dimension columns and their chooser, then applies the same editability to the
        /// code and name columns.
        /// </summary>
        private void FormatDimensions()
        {
            bool editable = _additive.IsEditable();
            _centerConstHelper.FormatDimensions(viewAdditiveServiceLine, editable);
            _centerConstHelper.CreateChooseDimensions(viewAdditiveServiceLine, _gridViewEditableLines);
            SetCenterCostEdit(editable);
        }


        /// <summary>
        /// The chained assignments give all five OcrCode columns and all five name columns the same
        /// AllowEdit value.
        /// </summary>
        private void SetCenterCostEdit(bool editable)
        {
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode].OptionsColumn.AllowEdit = viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode2].OptionsColumn.AllowEdit =
                viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode3].OptionsColumn.AllowEdit = viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode4].OptionsColumn.AllowEdit =
                    viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode5].OptionsColumn.AllowEdit = editable;
            viewAdditiveServiceLine.Columns["OcrCodeName"].OptionsColumn.AllowEdit = viewAdditiveServiceLine.Columns["OcrCode2Name"].OptionsColumn.AllowEdit =
             viewAdditiveServiceLine.Columns["OcrCode3Name"].OptionsColumn.AllowEdit = viewAdditiveServiceLine.Columns["OcrCode4Name"].OptionsColumn.AllowEdit =
                 viewAdditiveServiceLine.Columns["OcrCode5Name"].OptionsColumn.AllowEdit = editable;
        }

        /// <summary>
        /// Sets up the item chooser on ItemCode and ItemName. The query inner-joins items T0 to
        /// item groups T1 on group code and keeps only valid items that are sale items, so other
        /// items cannot be picked.
        /// </summary>
        private void FormatServiceChooseItem()
        {
            string companyDB = Program.GetCompanyDb();
            Item rel_0 = new Item(companyDB);
            ItemGroup rel_1 = new ItemGroup(companyDB);
            var q = new TableQuery(rel_0, isHeader: true, aliasName: "T0");
            var q2 = new TableQuery(rel_1, isHeader: false, aliasName: "T1");
            q.Fields.Add(rel_1.Collumns["ItmsGrpNam"]);
            // Gives the joined group-name column a localized label for the chooser.
            rel_1.Collumns["ItmsGrpNam"].Description = LanguageExtension.i18n("Nome Grupo de Itens");

            q.Joins.Add(new Join(q2,
                new WhereCollection(
                    new QueryParam(rel_0.Collumns[Item.FieldsName.ItmsGrpCod]) { Value1Column = new QueryParam(rel_1.Collumns["ItmsGrpCod"]) }
                    )
            )
            { RelationShip = eJoinRelationShip.Inner }
            );

            q.Where.Add(new QueryParam(rel_0.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));
            q.Where.Add(new QueryParam(rel_0.Collumns[Item.FieldsName.SellItem], "Y"));

            Obberel.UI.Helpers.ChooseFromListHelper chooseFromList = new Obberel.UI.Helpers.ChooseFromListHelper(viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemCode],
                viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemName],
                q,
                Item.FieldsName.ItemCode,
                Item.FieldsName.ItemName,
                LanguageExtension.i18n("Itens")
                );

            chooseFromList.VisbleColumns.Add(Item.FieldsName.ItemCode);
            chooseFromList.VisbleColumns.Add(Item.FieldsName.ItemName);
            chooseFromList.VisbleColumns.Add(Item.FieldsName.ItmsGrpCod);
            // The group name comes from the joined T1 table, so it is added by raw field name.
            chooseFromList.VisbleColumns.Add("ItmsGrpNam");

            chooseFromList.AfterTryGetRecord += ChooseItem_AfterTryGetRecord;
        }

        /// <summary>
        /// Fills the selected line from the chosen item. Source is set to Additive, tax rate to 100
        /// and type to the additive's type, then unit and warehouse are filled. A row not yet in
        /// the list is appended with the default apportionment. Any exception cancels the choice
        /// and shows the message.
        /// </summary>
        private void ChooseItem_AfterTryGetRecord(object sender, Obberel.UI.Helpers.ChooseFromListEventArgs e)
        {
            try
            {
                string companyDB = Program.GetCompanyDb();
                // Reads the setting again here for the price lookup instead of using the one
                // passed to the constructor.
                var setting = ContractOne.DI.Settings.Setting.GetSetting();
                var row = viewAdditiveServiceLine.GetSelected<ContractAdditiveLine>();
                row.ItemCode = e.Record[Obberel.DI.B1.Itens.Item.FieldsName.ItemCode].ToString();
                row.ItemName = e.Record[Obberel.DI.B1.Itens.Item.FieldsName.ItemName].ToString();
                row.SourceEnum = LineSourceNum.Additive;
                row.TaxRate = 100;
                row.TypeEnum = _additive.TypeEnum;
                FillMeasureUnitId(e, row);
                FillWhsCode(e, row);

                if (!_gridViewEditableLines.Lines.Contains(row))
                {
                    _gridViewEditableLines.Lines.Add(row);
                    row.IsDefaultApportionment = true;
                }
                // Price is set after the row is in the list and after unit and warehouse are
                // filled.
                row.SetPriceUnitWithPriceList(companyDB, _contract, setting);
                _gridViewEditableLines.FillAll();
                viewAdditiveServiceLine.BestFitColumns();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Has its own catch, so a unit lookup failure is shown on the status bar and the item
        /// choice continues without a unit.
        /// </summary>
        private void FillMeasureUnitId(Obberel.UI.Helpers.ChooseFromListEventArgs e, ContractAdditiveLine row)
        {
            try
            {
                var itemCode = e.Record[Item.FieldsName.ItemCode].To<string>();
                var isConstumerContract = _additive.IsConstumerContract();
                row.MeasureUnitId = _unitService.GetUnitIfNotManual(itemCode, isConstumerContract);
            }
            catch (Exception es)
            {
                SetTextOnStatusBar(es.Message);
            }
        }

        /// <summary>
        /// Picks the line warehouse. The item's default warehouse is used when it is set and, in a
        /// multi-branch setup, belongs to the company's business place. Otherwise the business
        /// place's default warehouse is used when it has one. For example, an item default in
        /// another branch falls back to the company's branch default; with neither, WhsCode is left
        /// as it was.
        /// </summary>
        private void FillWhsCode(Obberel.UI.Helpers.ChooseFromListEventArgs e, ContractAdditiveLine row)
        {
            string companyDB = Program.GetCompanyDb();
            var company = DBContractOne.GetByKey<CompanySource>(_additive.CompanyId, LanguageExtension.i18n("Empresa"));
            string itemWhsCode = e.Record[Item.FieldsName.DfltWH].ToString();
            var userWarehouse = new Warehouse(companyDB);
            userWarehouse.GetByKey(itemWhsCode);
            var isMultiBranch = Setting.IsMultiBranch() && userWarehouse != null && !userWarehouse.BPLid.Equals(company.BusinessPlaceId);
            if (e.Record[Item.FieldsName.DfltWH] != null && !string.IsNullOrEmpty(e.Record[Item.FieldsName.DfltWH].ToString()) && !isMultiBranch)
                row.WhsCode = itemWhsCode;
            else
            {
                var businessPlace = new BusinessPlace(companyDB);
                if (businessPlace.GetByKey(company.BusinessPlaceId) && !string.IsNullOrEmpty(businessPlace.DflWhs))
                    row.WhsCode = businessPlace.DflWhs;
            }
        }

        /// <summary>
        /// Opens the document picker modelessly and applies the choice in Closed. Exceptions from
        /// the fill are caught inside the lambda, because the calling handler's try has already
        /// returned by then.
        /// </summary>
        private void ShowSelectQuotationForm(BoObjectTypes boObjectTypes)
        {
            SelectQuotationForm formSelect = new SelectQuotationForm(_contract, boObjectTypes);
            formSelect.Show();
            formSelect.Closed += (o, e) =>
            {
                if (formSelect.Document != null)
                {
                    try
                    {
                        // Fills the additive from the chosen document, rebinds the grid, shows the
                        // DocEntry (which fires EditValueChanged and refreshes the linked button),
                        // recomputes the total and marks the additive modified.
                        _additive.FillByPurchaseOrQuotationsOrder(formSelect.Document.DocEntry, boObjectTypes, _sboRepository);
                        _gridViewEditableLines.FillAll();
                        txtDocEntry.EditValue = _additive.DocEntrySbo;
                        RefreshDocTotal();
                        _additive.SetModifyState();
                    }
                    catch (Exception ex)
                    {
                        SetTextOnStatusBar(ex.Message);
                    }
                }
            };
        }

        private void DropDownButton1_Click(object sender, EventArgs e)
        {
            try
            {
                buttonCopyFrom.ShowDropDown();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// The wait cursor covers only opening the picker, since it is modeless. The linked-button
        /// type is set at once, before the user picks a document.
        /// </summary>
        private void BarButtonPurchaseOrder_ItemClick1(object sender, ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ShowSelectQuotationForm(BoObjectTypes.oPurchaseOrders);
                lbDocEntry.LinkedObjectType =
                    _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(BoObjectTypes.oPurchaseOrders);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ShowMessageError(ex, false);
            }
        }

        private void BarButtonPurchaseRequest_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ShowSelectQuotationForm(BoObjectTypes.oPurchaseRequest);
                lbDocEntry.LinkedObjectType =
                    _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(BoObjectTypes.oPurchaseRequest);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ShowMessageError(ex, false);
            }
        }

        private void BarButtonPurchaseQuotation_ItemClick1(object sender, ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ShowSelectQuotationForm(BoObjectTypes.oPurchaseQuotations);
                lbDocEntry.LinkedObjectType =
                    _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(BoObjectTypes.oPurchaseQuotations);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ShowMessageError(ex, false);
            }
        }

        private void TxtDocEntry_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetLinkedButton();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Sums LineTotalBalance over lines not flagged Delete. For lines of 100, 250 and a deleted
        /// 40 the total is 350. The sum is written to both the additive and the main form's total
        /// box.
        /// </summary>
        private void RefreshDocTotal()
        {
            decimal docTotal =
                _additive.Lines
                    .Where(c => c.StateRecord != eState.Delete)
                    .Sum(c => c.LineTotalBalance);

            _additive.DocTotal = docTotal;
            _mainForm.txtAdditiveServiceTotal.EditValue = docTotal;
        }

        /// <summary>
        /// For a new additive, flags every line and document that is neither New nor Delete as New,
        /// so they are inserted with it. Deleted ones and attachments are left alone, and an
        /// existing additive is untouched.
        /// </summary>
        private void ChangeStateRecordForNewLines(ContractAdditive additive)
        {
            if (additive.StateRecord != eState.New) return;

            foreach (var line in additive.Lines.Where(c => c.StateRecord != eState.New && c.StateRecord != eState.Delete))
                line.StateRecord = eState.New;

            foreach (var doc in additive.Docs.Where(c => c.StateRecord != eState.New && c.StateRecord != eState.Delete))
                doc.StateRecord = eState.New;
        }

        /// <summary>
        /// The link target is set only when a document is attached, but the button is enabled
        /// whenever the DocEntry box has text.
        /// </summary>
        private void SetLinkedButton()
        {
            if (_additive.HasDocumentAtached())
                lbDocEntry.LinkedObjectType =
                    _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(_additive.ObjTypeSboEnum);
            lbDocEntry.Enabled = !txtDocEntry.Text.IsEmpty();
        }

        /// <summary>
        /// Ties the quantity and price columns to the unit column for display formatting.
        /// </summary>
        private void FormatStringFromQtdAndPrice()
        {
            var measureHelper = new UnitMeasureGridHelper(viewAdditiveServiceLine);
            measureHelper.SetUnitFieldName(ContractAdditiveLine.FieldsName.MeasureUnitId);
            measureHelper.SetQuantityFieldNames(ContractAdditiveLine.FieldsName.Quantity);
            measureHelper.SetValueFieldNames(ContractAdditiveLine.FieldsName.PriceUnit);
        }

        /// <summary>
        /// These checks all read the view's focused column, so they are only meaningful while that
        /// column holds the cell being edited.
        /// </summary>
        private bool IsEdtingMeasurementUnit(GridView view)
        {
            return view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.MeasureUnitId;
        }

        private static bool IsEdtingPrjCode(GridView view)
        {
            return view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.PrjCode;
        }

        private static bool IsWhsCode(GridView view)
        {
            return view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.WhsCode;
        }

        private bool IsEditingReadjustmentValueType(GridView view)
        {
            return view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.ReadjustmentValueType;
        }

        private bool IsEditingRecurrenceType(GridView view)
        {
            return ContractAdditiveLine.FieldsName.RecurrenceType.Equals(view.FocusedColumn.FieldName);
        }


        private bool IsEditingCalculationType(GridView view)
        {
            return ContractAdditiveLine.FieldsName.CalculationTypeId.Equals(view.FocusedColumn.FieldName);
        }
        private bool IsEditingGuaranteedMinimumType(GridView view)
        {
            return ContractLineAbstract.FieldsName.GuaranteedMinimumType.Equals(view.FocusedColumn.FieldName);
        }
        private bool IsEditingGuaranteed(GridView view)
        {
            return ContractLineAbstract.FieldsName.Guaranteed.Equals(view.FocusedColumn.FieldName);
        }
        private bool IsEditingDateTerm(GridView view)
        {
            return ContractAdditiveLine.FieldsName.ReferenceDate.Equals(view.FocusedColumn.FieldName);
        }
        private bool IsEditingDueDate(GridView view)
        {
            return ContractAdditiveLine.FieldsName.DueDate.Equals(view.FocusedColumn.FieldName);
        }
        private bool IsEditingGrossUpPercent(GridView view)
        {
            return ContractAdditiveLine.FieldsName.GrossUpPercent.Equals(view.FocusedColumn.FieldName);
        }

        /// <summary>
        /// Selected line of the lines grid; may be null when no row is selected, and callers check
        /// for that.
        /// </summary>
        private ContractAdditiveLine GetLine()
        {
            return viewAdditiveServiceLine.GetSelected<ContractAdditiveLine>();
        }

        /// <summary>
        /// Loads project descriptions and applies them to the PrjCode column display.
        /// </summary>
        private void SetProjectDesc()
        {
            new ProjectCodeHelper().FillPrjDesc()
                .SetProjectDesc(viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.PrjCode]);
        }

        /// <summary>
        /// Writes false and 0 into both the grid cells and the line object, and touches each field
        /// only when it is set, so lines already cleared are left alone.
        /// </summary>
        private void UncheckedGuaranteed(ContractAdditiveLine additiveLine, GridView view, int rowHandle)
        {
            if (additiveLine.Guaranteed)
            {
                view.SetRowCellValue(rowHandle, view.Columns[ContractAdditiveLine.FieldsName.Guaranteed], false);
                additiveLine.Guaranteed = false;
                additiveLine.ChargeNegativeBalance = false;
            }

            if (additiveLine.GuaranteedSeq != 0)
            {
                view.SetRowCellValue(rowHandle, view.Columns[ContractAdditiveLine.FieldsName.GuaranteedSeq], 0);
                additiveLine.GuaranteedSeq = 0;
            }
        }

        /// <summary>
        /// True only in edit or update mode, on one of the seven total-affecting columns, for a
        /// line billed by line value or by contract, and not New. A line added in this session
        /// never prompts.
        /// </summary>
        private bool IsModifyingQuantityOfInstallment(GridView view, ContractAdditiveLine line)
        {
            return IsEditAdditive() && ModifyQuantityInstallmentsOfContractPending(view, line) &&
                   line.StateRecord != eState.New;
        }

        private bool IsEditAdditive()
        {
            return FormMode == BoFormMode.fm_EDIT_MODE || FormMode == BoFormMode.fm_UPDATE_MODE;
        }

        private bool ModifyQuantityInstallmentsOfContractPending(GridView view, ContractAdditiveLine line)
        {
            return (view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal ||
                   view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.PriceUnit ||
                   view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.Quantity ||
                   view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.BillingType ||
                   view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.RecurrenceType ||
                   view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.DueDate ||
                   view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.BirthdayDate
                   ) &&

                   (line.IsBillingByLineValue() || line.IsBillingByContract());
        }

        /// <summary>
        /// Asks once per line; after the flag is set this returns true without asking again.
        /// </summary>
        private bool UserAccept(ContractAdditiveLine line)
        {
            if (line.QuantityOfInstallmentsHasChanged)
                return true;

            var message = LanguageExtension.i18n("Ao alterar campos que alterem o total, saldo ou o total de parcelas da linha, todas as parcelas da linha serão recalculadas, deseja continuar?");
            return FormHelper.UserConfirm(_mainForm, message);
        }

        private static void SetQuantityOfInstallmentsHasChanged(ContractAdditiveLine line)
        {
            line.QuantityOfInstallmentsHasChanged = true;
        }

        private void LnkSaleRepRange_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ShowSaleRepRangeForm();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void LnkLimitValue_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ShowLimitValueForm();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// The range form only applies to lines CanUseSaleRepRange allows; others throw with a
        /// message. On close, only the SaleReportValueSource cell of the row focused at that time
        /// is redrawn.
        /// </summary>
        private void ShowSaleRepRangeForm()
        {
            var additiveLine = GetLine();
            if (additiveLine == null) return;

            if (!additiveLine.CanUseSaleRepRange())
                throw new Exception(LanguageExtension.i18n("Processo disponível apenas para itens faturados por \"Cálculo\" e tipo de cálculo \"Informativo de Venda\" ou definido pelo usuário."));

            var form = new AdditiveLineSaleRepRangeForm(_additive, additiveLine);
            form.Show();

            form.FormClosed += (s, e) =>
            {
                var view = viewAdditiveServiceLine;
                var col = view.Columns[ContractAdditiveLine.FieldsName.SaleReportValueSource];
                view.RefreshRowCell(view.FocusedRowHandle, col);
            };
        }

        /// <summary>
        /// Opens the negotiation form for the selected line modelessly; nothing in the grid is
        /// refreshed when it closes.
        /// </summary>
        private void ShowLimitValueForm()
        {
            var additiveLine = GetLine();
            if (additiveLine == null) return;

            var form = new AdditiveLineNegotiationForm(_additive, additiveLine);
            form.Show();
        }
        #endregion

        #region METHODS

        #region DOCS
        private void buttonNewDoc_Click(object sender, EventArgs e)
        {
            try
            {
                AddDocument();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Creates the document through DBContractOne's factory and adds it to the additive's list;
        /// the refresh makes it appear.
        /// </summary>
        private void AddDocument()
        {
            var additiveDoc = DBContractOne.CreateObject<ContractAdditiveDocument>();
            _additive.Docs.Add(additiveDoc);
            viewAdditiveServiceDoc.RefreshData();
        }

        private void buttonRemoveDoc_Click(object sender, EventArgs e)
        {
            try
            {
                EditDocument();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Removes the focused document: one still New is dropped from the list, and a saved one is
        /// flagged Delete so the row filter hides it and saving deletes it. With no focused
        /// document it throws.
        /// </summary>
        private void EditDocument()
        {
            if (!(viewAdditiveServiceDoc.GetFocusedRow() is ContractAdditiveDocument doc))
                throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
            if (doc.StateRecord == eState.New)
                _additive.Docs.Remove(doc);
            else doc.StateRecord = eState.Delete;
            viewAdditiveServiceDoc.RefreshData();
        }
        #endregion

        #region ATTACHMENT
        private void buttonNewAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                AddAttachment();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Requires a focused document. The chosen file is read fully, its length checked by the
        /// file helper with 100 as the limit argument, and its bytes kept in memory with its name
        /// and extension; the document is marked modified. The refreshes run even if the dialog is
        /// cancelled.
        /// </summary>
        private void AddAttachment()
        {
            if (!(viewAdditiveServiceDoc.GetFocusedRow() is ContractAdditiveDocument doc))
                throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                var attachment = DBContractOne.CreateObject<ContractAdditiveDocumentAttach>();
                byte[] file = System.IO.File.ReadAllBytes(openFileDialog.FileName);
                _fileHelper.ValidFileLenght(file.Length, 100);
                attachment.Archive = new MemoryStream(file);
                attachment.FileName = Path.GetFileName(openFileDialog.FileName);
                attachment.ExtensionFile = Path.GetExtension(openFileDialog.FileName);
                doc.Attachments.Add(attachment);
                doc.SetModifyState();
            }
            FillAttachments();
            viewAdditiveServiceDoc.RefreshData();
        }

        /// <summary>
        /// With no focused document the attachments grid keeps its previous data source.
        /// </summary>
        private void FillAttachments()
        {
            if (!(viewAdditiveServiceDoc.GetFocusedRow() is ContractAdditiveDocument doc))
                return;

            grdAdditiveServiceAtach.DataSource = doc.Attachments;
            viewAdditiveServiceAtach.RefreshData();
        }

        private void buttonRemoveAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveAttachment();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Removes the focused attachment in the same way as documents, dropping New ones and
        /// flagging saved ones Delete. The owning document is marked modified in both cases so the
        /// change is saved.
        /// </summary>
        private void RemoveAttachment()
        {
            if (!(viewAdditiveServiceDoc.GetFocusedRow() is ContractAdditiveDocument doc))
                throw new Exception(LanguageExtension.i18n("Selecione um documento"));
            if (!(viewAdditiveServiceAtach.GetFocusedRow() is ContractAdditiveDocumentAttach attachment))
                throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
            if (attachment.StateRecord == eState.New)
                doc.Attachments.Remove(attachment);
            else
                attachment.StateRecord = eState.Delete;
            doc.SetModifyState();
            viewAdditiveServiceDoc.RefreshData();
            FillAttachments();
        }

        private void abrirArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Saves a copy of the focused attachment. A saved attachment (state None) is read from the
        /// Archive table by ArchiveId; any other state uses the in-memory stream. The extension
        /// from Path.GetExtension includes its dot, so ".pdf" gives the filter pattern "*.pdf".
        /// </summary>
        private void OpenFile()
        {
            ContractAdditiveDocumentAttach attachment = viewAdditiveServiceAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
            if (attachment == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));

            Archive file = attachment.StateRecord == eState.None ? DBContractOne.GetByKey<Archive>(attachment.ArchiveId) : null;
            if (attachment.StateRecord == eState.None && file == null)
                throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));

            string strFilter_AttachFile = LanguageExtension.i18n("Anexo|*") + attachment.ExtensionFile;
            var saveFileDialog = new SaveFileDialog { Filter = strFilter_AttachFile, DefaultExt = attachment.ExtensionFile };
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (attachment.StateRecord == eState.None)
                    File.WriteAllBytes(saveFileDialog.FileName, file.File.ToArray());
                else File.WriteAllBytes(saveFileDialog.FileName, attachment.Archive.ToArray());
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
        }

        private void visualizarArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ViewFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Opens the focused attachment in the default application, always reading the stored
        /// Archive row by ArchiveId.
        /// </summary>
        private void ViewFile()
        {
            ContractAdditiveDocumentAttach attachment = viewAdditiveServiceAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
            if (attachment == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));

            Archive file = DBContractOne.GetByKey<Archive>(attachment.ArchiveId);
            if (file == null) throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));

            // GetTempFileName creates an empty file; the path is re-extended, for example
            // "abc.tmp" to "abc.pdf", the empty file is deleted, and the bytes are written under
            // the new name so the right program opens it.
            string tmpPath = Path.GetTempFileName();
            string filePath = Path.ChangeExtension(tmpPath, attachment.ExtensionFile);
            File.Delete(tmpPath);
            File.WriteAllBytes(filePath, file.File.ToArray());
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(filePath);
        }

        /// <summary>
        /// When contract lines were loaded, throws if the grid has no selected rows, then replaces
        /// the additive's Lines with a new list holding only the wrapper's lines whose Sel is true.
        /// </summary>
        private void SetOnlySelectedLinesOnAdditive()
        {
            if (SetContractLinesOnServiceAdditives)
            {
                var selecteds = GetSelectedsHelper.GetSelectedList<ContractAdditiveLine>(viewAdditiveServiceLine);
                if (selecteds == null || !selecteds.Any()) throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

                _additive.Lines = new List<ContractAdditiveLine>();
                _additive.Lines.AddRange(_gridViewEditableLines.Lines.Where(c => c.Sel));
            }
        }

        /// <summary>
        /// Appends lines built from the contract through the line service, rebinds the wrapper to
        /// the additive's list and switches the grid to checkbox row selection.
        /// </summary>
        private void SetAdditiveLinesByContractLines(ContractAdditive additive)
        {
            if (!SetContractLinesOnServiceAdditives)
                return;

            _contractAdditiveLineService.AddAdditiveLinesByContractLines(additive);
            _gridViewEditableLines.Lines = additive.Lines;
            _gridViewEditableLines.FillAll();
            GridViewFormatHelper.SetViewCheckBoxRowSelect(viewAdditiveServiceLine);
        }

        /// <summary>
        /// When Verify.IsBrCompany is true, throws on the first line whose UsageId is 0.
        /// </summary>
        private void CheckIfUsageIsEmpty(List<ContractAdditiveLine> additiveLines)
        {
            additiveLines.ForEach(c =>
            {
                if (0 == c.UsageId && Verify.IsBrCompany())
                    throw new ArgumentException(LanguageExtension.i18n("O campo utilização é obrigatório."));
            });
        }

        /// <summary>
        /// Checks usage on lines not flagged Delete; when contract lines are loaded, only the lines
        /// marked Sel are checked.
        /// </summary>
        private void ApplyImpeditiveValidation(ContractAdditive additive)
        {
            var additiveLines = SetContractLinesOnServiceAdditives ?
              additive.Lines.Where(c => eState.Delete.Equals(c.StateRecord) == false && c.Sel)
              .ToList() : additive.Lines
                       .Where(c => eState.Delete.Equals(c.StateRecord) == false)
                       .ToList();

            CheckIfUsageIsEmpty(additiveLines);
        }

        #endregion

        /// <summary>
        /// Called by the owning form to get the additive for saving. For a new additive the steps
        /// run in order: narrow to selected lines, validate usage, flag lines and documents New; a
        /// validation failure throws before the flags change, though Lines has already been
        /// replaced. An existing additive only has product availability checked.
        /// </summary>
        public ContractAdditive GetAdditiveToSave()
        {
            if (_additive.StateRecord == eState.New)
            {
                SetOnlySelectedLinesOnAdditive();
                ApplyImpeditiveValidation(_additive);
                ChangeStateRecordForNewLines(_additive);
            }
            else
            {
                _additive.ValidAvailableProduct();
            }

            return _additive;
        }

        #region MESSAGE
        private void ShowSucessfullMessage(string message = "Operação realizada com sucesso.")
        {
            this.SetTextOnStatusBar(message, Obberel.UI.BoMessageTime.Medium, Obberel.UI.BoStatusBarMessageType.smt_Success);
        }

        /// <summary>
        /// The stack trace flag is not used here; the dialog always gets the exception.
        /// </summary>
        private void ShowMessageError(Exception exception, bool showStackTace = false)
        {
            Obberel.UI.Helpers.MessageExceptionForm.Show(exception);
        }

        /// <summary>
        /// Defaults to a medium-length error message; callers pass other types for warnings and
        /// success.
        /// </summary>
        public void SetTextOnStatusBar(string text, BoMessageTime seconds = BoMessageTime.Medium, BoStatusBarMessageType type = BoStatusBarMessageType.smt_Error)
        {
            Obberel.UI.Application.GetInstance().SetTextOnStatusBar(text, seconds, type);
        }
        #endregion

        #region LANGUAGE

        /// <summary>
        /// Applies localized text to the labels, tabs and buttons.
        /// </summary>
        private void SetAllText()
        {
            this.staticTextDocEntry.SetText();
            this.lbDescriptionAdditiveService.SetText();
            this.tabPageAdditiveServiceLine.SetText();
            this.tabPageAdditiveServiceDocument.SetText();
            this.btnAdditiveServiceNewDoc.SetText();
            this.btnAdditiveServiceRemoveDoc.SetText();
            this.btnAdditiveServiceNewAttachFile.SetText();
            this.btnAdditiveServiceRemoveAttachFile.SetText();
            this.lblAdditiveServiceDocs.SetText();
            this.lblAdditiveServiceAttach.SetText();
        }
        #endregion

        #endregion

        #region DISPOSE & COMPONENT

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Drop-down for the copy-from button, holding the purchase quotation, order and request
        /// items.
        /// </summary>
        internal DevExpress.XtraBars.PopupMenu popupMenu1;
        internal DevExpress.XtraBars.BarButtonItem barButtonPurchaseQuotation;
        internal DevExpress.XtraBars.BarButtonItem barButtonPurchaseOrder;
        internal DevExpress.XtraBars.BarButtonItem barButtonPurchaseRequest;
        internal DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        internal DevExpress.XtraBars.BarButtonItem barButtonSalesQuotation;
        internal Obberel.UI.TabControl tabControlAdditiveService;
        internal DevExpress.XtraTab.XtraTabPage tabPageAdditiveServiceLine;
        internal Obberel.UI.LinkedButton lbDocEntry;
        /// <summary>
        /// Shows the DocEntry of the document the lines were copied from; it is disabled, so the
        /// value is set only in code.
        /// </summary>
        internal Obberel.UI.EditText txtDocEntry;
        internal Obberel.UI.StaticText staticTextDocEntry;
        internal DevExpress.XtraEditors.DropDownButton buttonCopyFrom;
        internal DevExpress.XtraEditors.LabelControl lbDescriptionAdditiveService;
        internal Obberel.UI.DataGrid gridAdditiveServiceLine;
        internal DevExpress.XtraGrid.Views.Grid.GridView viewAdditiveServiceLine;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        internal DevExpress.XtraTab.XtraTabPage tabPageAdditiveServiceDocument;
        private Obberel.UI.SpliContainer splitDocs;
        internal Obberel.UI.Button btnAdditiveServiceRemoveDoc;
        internal Obberel.UI.Button btnAdditiveServiceNewDoc;
        internal Obberel.UI.DataGrid grdAdditiveServiceDoc;
        internal DevExpress.XtraGrid.Views.Grid.GridView viewAdditiveServiceDoc;
        internal Obberel.UI.StaticText lblAdditiveServiceDocs;
        internal Obberel.UI.Button btnAdditiveServiceRemoveAttachFile;
        internal Obberel.UI.Button btnAdditiveServiceNewAttachFile;
        internal Obberel.UI.DataGrid grdAdditiveServiceAtach;
        internal DevExpress.XtraGrid.Views.Grid.GridView viewAdditiveServiceAtach;
        internal Obberel.UI.StaticText lblAdditiveServiceAttach;
        /// <summary>
        /// Attachment grid context menu; its first item saves a copy through OpenFile and its
        /// second opens the file through ViewFile.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttach;
        private System.Windows.Forms.ToolStripMenuItem abrirArquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualizarArquivoToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            barButtonPurchaseQuotation = new DevExpress.XtraBars.BarButtonItem();
            barButtonPurchaseOrder = new DevExpress.XtraBars.BarButtonItem();
            barButtonPurchaseRequest = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barButtonSalesQuotation = new DevExpress.XtraBars.BarButtonItem();
            tabControlAdditiveService = new Obberel.UI.TabControl();
            tabPageAdditiveServiceLine = new DevExpress.XtraTab.XtraTabPage();
            lbDocEntry = new LinkedButton();
            txtDocEntry = new EditText();
            staticTextDocEntry = new StaticText();
            buttonCopyFrom = new DevExpress.XtraEditors.DropDownButton();
            lbDescriptionAdditiveService = new DevExpress.XtraEditors.LabelControl();
            gridAdditiveServiceLine = new Obberel.UI.DataGrid();
            viewAdditiveServiceLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageAdditiveServiceDocument = new DevExpress.XtraTab.XtraTabPage();
            splitDocs = new SpliContainer();
            btnAdditiveServiceRemoveDoc = new Obberel.UI.Button();
            btnAdditiveServiceNewDoc = new Obberel.UI.Button();
            grdAdditiveServiceDoc = new Obberel.UI.DataGrid();
            viewAdditiveServiceDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblAdditiveServiceDocs = new StaticText();
            btnAdditiveServiceRemoveAttachFile = new Obberel.UI.Button();
            btnAdditiveServiceNewAttachFile = new Obberel.UI.Button();
            grdAdditiveServiceAtach = new Obberel.UI.DataGrid();
            viewAdditiveServiceAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblAdditiveServiceAttach = new StaticText();
            contextMenuStripAttach = new ContextMenuStrip(components);
            abrirArquivoToolStripMenuItem = new ToolStripMenuItem();
            visualizarArquivoToolStripMenuItem = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabControlAdditiveService)).BeginInit();
            tabControlAdditiveService.SuspendLayout();
            tabPageAdditiveServiceLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtDocEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridAdditiveServiceLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewAdditiveServiceLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).BeginInit();
            tabPageAdditiveServiceDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitDocs.Panel1)).BeginInit();
            splitDocs.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitDocs.Panel2)).BeginInit();
            splitDocs.Panel2.SuspendLayout();
            splitDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdAdditiveServiceDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewAdditiveServiceDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdAdditiveServiceAtach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewAdditiveServiceAtach)).BeginInit();
            contextMenuStripAttach.SuspendLayout();
            SuspendLayout();
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonPurchaseQuotation), new LinkPersistInfo(barButtonPurchaseOrder), new LinkPersistInfo(barButtonPurchaseRequest) });
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // barButtonPurchaseQuotation
            // 
            barButtonPurchaseQuotation.Caption = " Oferta de compra";
            barButtonPurchaseQuotation.Id = 1;
            barButtonPurchaseQuotation.Name = "barButtonPurchaseQuotation";
            // 
            // barButtonPurchaseOrder
            // 
            barButtonPurchaseOrder.Caption = " Pedido de compra";
            barButtonPurchaseOrder.Id = 2;
            barButtonPurchaseOrder.Name = "barButtonPurchaseOrder";
            // 
            // barButtonPurchaseRequest
            // 
            barButtonPurchaseRequest.Caption = " Solicitação de Compra";
            barButtonPurchaseRequest.Id = 3;
            barButtonPurchaseRequest.Name = "barButtonPurchaseRequest";
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonSalesQuotation, barButtonPurchaseQuotation, barButtonPurchaseOrder, barButtonPurchaseRequest });
            barManager1.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(838, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 354);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(838, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 354);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(838, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 354);
            // 
            // barButtonSalesQuotation
            // 
            barButtonSalesQuotation.Caption = "Cotação de venda";
            barButtonSalesQuotation.Id = 0;
            barButtonSalesQuotation.Name = "barButtonSalesQuotation";
            // 
            // tabControlAdditiveService
            // 
            tabControlAdditiveService.Dock = DockStyle.Fill;
            tabControlAdditiveService.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            tabControlAdditiveService.Location = new Point(0, 0);
            tabControlAdditiveService.Name = "tabControlAdditiveService";
            tabControlAdditiveService.SelectedTabPage = tabPageAdditiveServiceLine;
            tabControlAdditiveService.Size = new Size(838, 354);
            tabControlAdditiveService.TabIndex = 4;
            tabControlAdditiveService.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageAdditiveServiceLine, tabPageAdditiveServiceDocument });
            // 
            // tabPageAdditiveServiceLine
            // 
            tabPageAdditiveServiceLine.Controls.Add(lbDocEntry);
            tabPageAdditiveServiceLine.Controls.Add(staticTextDocEntry);
            tabPageAdditiveServiceLine.Controls.Add(txtDocEntry);
            tabPageAdditiveServiceLine.Controls.Add(buttonCopyFrom);
            tabPageAdditiveServiceLine.Controls.Add(lbDescriptionAdditiveService);
            tabPageAdditiveServiceLine.Controls.Add(gridAdditiveServiceLine);
            tabPageAdditiveServiceLine.Name = "tabPageAdditiveServiceLine";
            tabPageAdditiveServiceLine.Size = new Size(810, 347);
            tabPageAdditiveServiceLine.Text = "Serviço";
            // 
            // lbDocEntry
            // 
            lbDocEntry.Anchor =  AnchorStyles.Bottom | AnchorStyles.Right;
            lbDocEntry.LinkedTo = txtDocEntry;
            lbDocEntry.Location = new Point(524, 318);
            lbDocEntry.Name = "lbDocEntry";
            lbDocEntry.Size = new Size(20, 14);
            lbDocEntry.TabIndex = 105;
            lbDocEntry.Text = "linkedButton1";
            // 
            // txtDocEntry
            // 
            txtDocEntry.Anchor =  AnchorStyles.Bottom | AnchorStyles.Right;
            txtDocEntry.DataSourceInformation = null;
            txtDocEntry.Enabled = false;
            txtDocEntry.Location = new Point(550, 318);
            txtDocEntry.Name = "txtDocEntry";
            txtDocEntry.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtDocEntry.Properties.Appearance.Options.UseFont = true;
            txtDocEntry.Properties.Appearance.Options.UseTextOptions = true;
            txtDocEntry.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDocEntry.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtDocEntry.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDocEntry.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDocEntry.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtDocEntry.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDocEntry.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDocEntry.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtDocEntry.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDocEntry.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDocEntry.Properties.AutoHeight = false;
            txtDocEntry.Properties.DisplayFormat.FormatString = "f0";
            txtDocEntry.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDocEntry.Properties.EditFormat.FormatString = "f0";
            txtDocEntry.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDocEntry.Size = new Size(142, 17);
            txtDocEntry.TabIndex = 103;
            // 
            // staticTextDocEntry
            // 
            staticTextDocEntry.Anchor =   AnchorStyles.Bottom | AnchorStyles.Right;
            staticTextDocEntry.Font = new Font("Tahoma", 8.25F);
            staticTextDocEntry.LinkedTo = txtDocEntry;
            staticTextDocEntry.Location = new Point(429, 318);
            staticTextDocEntry.Name = "staticTextDocEntry";
            staticTextDocEntry.Size = new Size(121, 17);
            staticTextDocEntry.TabIndex = 104;
            staticTextDocEntry.Text = "Nº Documento";
            // 
            // buttonCopyFrom
            // 
            buttonCopyFrom.Anchor =  AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCopyFrom.Enabled = false;
            buttonCopyFrom.Location = new Point(698, 316);
            buttonCopyFrom.Name = "buttonCopyFrom";
            buttonCopyFrom.Size = new Size(108, 23);
            buttonCopyFrom.TabIndex = 66;
            buttonCopyFrom.Text = "Copiar de:";
            buttonCopyFrom.DropDownControl = popupMenu1;
            // 
            // lbDescriptionAdditiveService
            // 
            lbDescriptionAdditiveService.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            lbDescriptionAdditiveService.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbDescriptionAdditiveService.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            lbDescriptionAdditiveService.Appearance.Options.UseFont = true;
            lbDescriptionAdditiveService.Appearance.Options.UseForeColor = true;
            lbDescriptionAdditiveService.Location = new Point(3, 319);
            lbDescriptionAdditiveService.Name = "lbDescriptionAdditiveService";
            lbDescriptionAdditiveService.Size = new Size(118, 16);
            lbDescriptionAdditiveService.TabIndex = 28;
            lbDescriptionAdditiveService.Text = "Aditivo de Serviço";
            // 
            // gridAdditiveServiceLine
            // 
            gridAdditiveServiceLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridAdditiveServiceLine.DontSavePosition = false;
            gridAdditiveServiceLine.Font = new Font("Tahoma", 7.25F);
            gridAdditiveServiceLine.Location = new Point(0, 0);
            gridAdditiveServiceLine.MainView = viewAdditiveServiceLine;
            gridAdditiveServiceLine.Name = "gridAdditiveServiceLine";
            gridAdditiveServiceLine.Size = new Size(807, 311);
            gridAdditiveServiceLine.TabIndex = 26;
            gridAdditiveServiceLine.ViewCollection.AddRange(new BaseView[] { viewAdditiveServiceLine, gridView3 });
            // 
            // viewAdditiveServiceLine
            // 
            viewAdditiveServiceLine.GridControl = gridAdditiveServiceLine;
            viewAdditiveServiceLine.Name = "viewAdditiveServiceLine";
            viewAdditiveServiceLine.OptionsCustomization.AllowFilter = false;
            viewAdditiveServiceLine.OptionsCustomization.AllowGroup = false;
            viewAdditiveServiceLine.OptionsCustomization.AllowSort = false;
            viewAdditiveServiceLine.OptionsView.ColumnAutoWidth = false;
            viewAdditiveServiceLine.OptionsView.ShowGroupPanel = false;
            // 
            // gridView3
            // 
            gridView3.GridControl = gridAdditiveServiceLine;
            gridView3.Name = "gridView3";
            // 
            // tabPageAdditiveServiceDocument
            // 
            tabPageAdditiveServiceDocument.Controls.Add(splitDocs);
            tabPageAdditiveServiceDocument.Name = "tabPageAdditiveServiceDocument";
            tabPageAdditiveServiceDocument.Size = new Size(812, 352);
            tabPageAdditiveServiceDocument.Text = "Documentos";
            // 
            // splitDocs
            // 
            splitDocs.Dock = DockStyle.Fill;
            splitDocs.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            splitDocs.Location = new Point(0, 0);
            splitDocs.Name = "splitDocs";
            // 
            // splitDocs.Panel1
            // 
            splitDocs.Panel1.Controls.Add(btnAdditiveServiceRemoveDoc);
            splitDocs.Panel1.Controls.Add(btnAdditiveServiceNewDoc);
            splitDocs.Panel1.Controls.Add(grdAdditiveServiceDoc);
            splitDocs.Panel1.Controls.Add(lblAdditiveServiceDocs);
            splitDocs.Panel1.Text = "Panel1";
            // 
            // splitDocs.Panel2
            // 
            splitDocs.Panel2.Controls.Add(btnAdditiveServiceRemoveAttachFile);
            splitDocs.Panel2.Controls.Add(btnAdditiveServiceNewAttachFile);
            splitDocs.Panel2.Controls.Add(grdAdditiveServiceAtach);
            splitDocs.Panel2.Controls.Add(lblAdditiveServiceAttach);
            splitDocs.Panel2.Text = "Panel2";
            splitDocs.Size = new Size(812, 352);
            splitDocs.SplitterPosition = 395;
            splitDocs.TabIndex = 6;
            splitDocs.Text = "spliContainer4";
            // 
            // btnAdditiveServiceRemoveDoc
            // 
            btnAdditiveServiceRemoveDoc.Anchor =  AnchorStyles.Bottom | AnchorStyles.Right;
            btnAdditiveServiceRemoveDoc.DialogResult = DialogResult.Cancel;
            btnAdditiveServiceRemoveDoc.Location = new Point(318, 326);
            btnAdditiveServiceRemoveDoc.Name = "btnAdditiveServiceRemoveDoc";
            btnAdditiveServiceRemoveDoc.Size = new Size(75, 23);
            btnAdditiveServiceRemoveDoc.TabIndex = 6;
            btnAdditiveServiceRemoveDoc.Text = "Remover";
            btnAdditiveServiceRemoveDoc.Click +=  buttonRemoveDoc_Click;
            // 
            // btnAdditiveServiceNewDoc
            // 
            btnAdditiveServiceNewDoc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAdditiveServiceNewDoc.DialogResult = DialogResult.Cancel;
            btnAdditiveServiceNewDoc.Location = new Point(237, 326);
            btnAdditiveServiceNewDoc.Name = "btnAdditiveServiceNewDoc";
            btnAdditiveServiceNewDoc.Size = new Size(75, 23);
            btnAdditiveServiceNewDoc.TabIndex = 5;
            btnAdditiveServiceNewDoc.Text = "Novo";
            btnAdditiveServiceNewDoc.Click += buttonNewDoc_Click;
            // 
            // grdAdditiveServiceDoc
            // 
            grdAdditiveServiceDoc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdAdditiveServiceDoc.DontSavePosition = false;
            grdAdditiveServiceDoc.Font = new Font("Tahoma", 7.25F);
            grdAdditiveServiceDoc.Location = new Point(2, 17);
            grdAdditiveServiceDoc.MainView = viewAdditiveServiceDoc;
            grdAdditiveServiceDoc.Name = "grdAdditiveServiceDoc";
            grdAdditiveServiceDoc.Size = new Size(393, 305);
            grdAdditiveServiceDoc.TabIndex = 3;
            grdAdditiveServiceDoc.ViewCollection.AddRange(new BaseView[] { viewAdditiveServiceDoc });
            // 
            // viewAdditiveServiceDoc
            // 
            viewAdditiveServiceDoc.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            viewAdditiveServiceDoc.Appearance.FocusedCell.ForeColor = Color.Black;
            viewAdditiveServiceDoc.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            viewAdditiveServiceDoc.Appearance.FocusedRow.ForeColor = Color.Black;
            viewAdditiveServiceDoc.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            viewAdditiveServiceDoc.Appearance.HideSelectionRow.ForeColor = Color.Black;
            viewAdditiveServiceDoc.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            viewAdditiveServiceDoc.Appearance.SelectedRow.ForeColor = Color.Black;
            viewAdditiveServiceDoc.GridControl = grdAdditiveServiceDoc;
            viewAdditiveServiceDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewAdditiveServiceDoc.Name = "viewAdditiveServiceDoc";
            viewAdditiveServiceDoc.OptionsCustomization.AllowColumnMoving = false;
            viewAdditiveServiceDoc.OptionsCustomization.AllowFilter = false;
            viewAdditiveServiceDoc.OptionsCustomization.AllowGroup = false;
            viewAdditiveServiceDoc.OptionsCustomization.AllowSort = false;
            viewAdditiveServiceDoc.OptionsDetail.EnableMasterViewMode = false;
            viewAdditiveServiceDoc.OptionsView.ColumnAutoWidth = false;
            viewAdditiveServiceDoc.OptionsView.ShowGroupPanel = false;
            // 
            // lblAdditiveServiceDocs
            // 
            lblAdditiveServiceDocs.Dock = DockStyle.Top;
            lblAdditiveServiceDocs.Font = new Font("Tahoma", 8.25F);
            lblAdditiveServiceDocs.ForeColor = Color.FromArgb(40, 40, 40);
            lblAdditiveServiceDocs.LinkedTo = null;
            lblAdditiveServiceDocs.Location = new Point(0, 0);
            lblAdditiveServiceDocs.Name = "lblAdditiveServiceDocs";
            lblAdditiveServiceDocs.Size = new Size(396, 17);
            lblAdditiveServiceDocs.TabIndex = 4;
            lblAdditiveServiceDocs.Text = "Documentos que devem ser entregues na medição";
            // 
            // btnAdditiveServiceRemoveAttachFile
            // 
            btnAdditiveServiceRemoveAttachFile.Anchor =  AnchorStyles.Bottom | AnchorStyles.Right;
            btnAdditiveServiceRemoveAttachFile.DialogResult = DialogResult.Cancel;
            btnAdditiveServiceRemoveAttachFile.Location = new Point(337, 326);
            btnAdditiveServiceRemoveAttachFile.Name = "btnAdditiveServiceRemoveAttachFile";
            btnAdditiveServiceRemoveAttachFile.Size = new Size(75, 23);
            btnAdditiveServiceRemoveAttachFile.TabIndex = 9;
            btnAdditiveServiceRemoveAttachFile.Text = "Remover";
            btnAdditiveServiceRemoveAttachFile.Click += buttonRemoveAttachFile_Click;
            // 
            // btnAdditiveServiceNewAttachFile
            // 
            btnAdditiveServiceNewAttachFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAdditiveServiceNewAttachFile.DialogResult = DialogResult.Cancel;
            btnAdditiveServiceNewAttachFile.Location = new Point(256, 326);
            btnAdditiveServiceNewAttachFile.Name = "btnAdditiveServiceNewAttachFile";
            btnAdditiveServiceNewAttachFile.Size = new Size(75, 23);
            btnAdditiveServiceNewAttachFile.TabIndex = 8;
            btnAdditiveServiceNewAttachFile.Text = "Novo";
            btnAdditiveServiceNewAttachFile.Click +=  buttonNewAttachFile_Click;
            // 
            // grdAdditiveServiceAtach
            // 
            grdAdditiveServiceAtach.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdAdditiveServiceAtach.DontSavePosition = false;
            grdAdditiveServiceAtach.Font = new Font("Tahoma", 7.25F);
            grdAdditiveServiceAtach.Location = new Point(2, 17);
            grdAdditiveServiceAtach.MainView = viewAdditiveServiceAtach;
            grdAdditiveServiceAtach.Name = "grdAdditiveServiceAtach";
            grdAdditiveServiceAtach.Size = new Size(410, 305);
            grdAdditiveServiceAtach.TabIndex = 7;
            grdAdditiveServiceAtach.ContextMenuStrip = contextMenuStripAttach;
            grdAdditiveServiceAtach.ViewCollection.AddRange(new BaseView[] { viewAdditiveServiceAtach });
            // 
            // viewAdditiveServiceAtach
            // 
            viewAdditiveServiceAtach.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            viewAdditiveServiceAtach.Appearance.FocusedCell.ForeColor = Color.Black;
            viewAdditiveServiceAtach.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            viewAdditiveServiceAtach.Appearance.FocusedRow.ForeColor = Color.Black;
            viewAdditiveServiceAtach.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            viewAdditiveServiceAtach.Appearance.HideSelectionRow.ForeColor = Color.Black;
            viewAdditiveServiceAtach.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            viewAdditiveServiceAtach.Appearance.SelectedRow.ForeColor = Color.Black;
            viewAdditiveServiceAtach.GridControl = grdAdditiveServiceAtach;
            viewAdditiveServiceAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewAdditiveServiceAtach.Name = "viewAdditiveServiceAtach";
            viewAdditiveServiceAtach.OptionsCustomization.AllowColumnMoving = false;
            viewAdditiveServiceAtach.OptionsCustomization.AllowFilter = false;
            viewAdditiveServiceAtach.OptionsCustomization.AllowGroup = false;
            viewAdditiveServiceAtach.OptionsCustomization.AllowSort = false;
            viewAdditiveServiceAtach.OptionsDetail.EnableMasterViewMode = false;
            viewAdditiveServiceAtach.OptionsView.ColumnAutoWidth = false;
            viewAdditiveServiceAtach.OptionsView.ShowGroupPanel = false;
            // 
            // lblAdditiveServiceAttach
            // 
            lblAdditiveServiceAttach.Dock = DockStyle.Top;
            lblAdditiveServiceAttach.Font = new Font("Tahoma", 8.25F);
            lblAdditiveServiceAttach.ForeColor = Color.FromArgb(40, 40, 40);
            lblAdditiveServiceAttach.LinkedTo = null;
            lblAdditiveServiceAttach.Location = new Point(0, 0);
            lblAdditiveServiceAttach.Name = "lblAdditiveServiceAttach";
            lblAdditiveServiceAttach.Size = new Size(410, 17);
            lblAdditiveServiceAttach.TabIndex = 6;
            lblAdditiveServiceAttach.Text = "Anexos do Aditivo";
            // 
            // contextMenuStripAttach
            // 
            contextMenuStripAttach.Items.AddRange(new ToolStripItem[] { abrirArquivoToolStripMenuItem, visualizarArquivoToolStripMenuItem });
            contextMenuStripAttach.Name = "contextMenuStrip1";
            contextMenuStripAttach.Size = new Size(167, 48);
            // 
            // abrirArquivoToolStripMenuItem
            // 
            abrirArquivoToolStripMenuItem.Name = "abrirArquivoToolStripMenuItem";
            abrirArquivoToolStripMenuItem.Size = new Size(166, 22);
            abrirArquivoToolStripMenuItem.Text = "Salvar arquivo";
            abrirArquivoToolStripMenuItem.Click += abrirArquivoToolStripMenuItem_Click;
            // 
            // visualizarArquivoToolStripMenuItem
            // 
            visualizarArquivoToolStripMenuItem.Name = "visualizarArquivoToolStripMenuItem";
            visualizarArquivoToolStripMenuItem.Size = new Size(166, 22);
            visualizarArquivoToolStripMenuItem.Text = "Visualizar arquivo";
            visualizarArquivoToolStripMenuItem.Click += visualizarArquivoToolStripMenuItem_Click;
            // 
            // ContractModificationAdditiveServiceControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControlAdditiveService);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ContractModificationAdditiveServiceControl";
            Size = new Size(838, 354);
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabControlAdditiveService)).EndInit();
            tabControlAdditiveService.ResumeLayout(false);
            tabPageAdditiveServiceLine.ResumeLayout(false);
            tabPageAdditiveServiceLine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtDocEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridAdditiveServiceLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewAdditiveServiceLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).EndInit();
            tabPageAdditiveServiceDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitDocs.Panel1)).EndInit();
            splitDocs.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitDocs.Panel2)).EndInit();
            splitDocs.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitDocs)).EndInit();
            splitDocs.ResumeLayout(false);
             ((System.ComponentModel.ISupportInitialize)(grdAdditiveServiceDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewAdditiveServiceDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdAdditiveServiceAtach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewAdditiveServiceAtach)).EndInit();
            contextMenuStripAttach.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #endregion
    }
}
