/*
 * Runs the service-additive tab of the contract modification form. It borrows the line, document
 * and attachment grid views from the ContractModificationForm it is given, binds them to one
 * ContractAdditive, and sets up columns, lookups, choose-from-list and linked buttons. The
 * constructor runs a fixed series of formatting and filling steps; SetEvents, called last, wires
 * the main form's buttons and menus. Line edits pass through ShowingEditor (may editing start),
 * ShownEditor (lookup lists), ValidatingEditor and CellValueChanged (apportionments, installments
 * and the document total). GetAdditiveToSave is the exit point: it trims, re-marks and validates
 * the additive before handing it back for saving.
 */
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.SalesPersons;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.DependencyInjection;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.UI.Contracts.Additivies.ContractAdditiveLineItemForms;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Extensions;
using SAPbobsCOM;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.Contracts.ContractModifications
{
    /// <summary>
    /// Holds no controls of its own: every view and button it touches belongs to the main form
    /// passed in, so it lives as long as that form. Nothing in this class detaches the handlers it
    /// attaches.
    /// </summary>
    internal class ContractModificationServiceAdditivePage
    {
        private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
        private readonly ISboRepository _sboRepository;
        private readonly IWarehouseRepository _warehouseRepository;
        private readonly IContractAdditiveService _contractAdditiveService;
        private readonly IContractAdditiveLineService _contractAdditiveLineService;
        private readonly IFileHelper _fileHelper;
        private readonly UnitMeasurementService _unitService;
        private readonly LinkedButtonHelper _linkedButtonHelper;
        private readonly DimensionService _dimensionService;
        private readonly CenterConstHelper _centerConstHelper;
        private readonly GridViewExtensionsHelper _extensionsHelper;
        /// <summary>
        /// The contract being modified and the settings snapshot; both are fixed at construction
        /// and read by pricing, installment and list-item checks.
        /// </summary>
        private readonly Contract _contract;
        private readonly Setting _setting;
        /// <summary>
        /// The additive every handler reads and writes. Its Lines list is the list wrapped by
        /// _gridViewEditableLines, until SetOnlySelectedLinesOnAdditive assigns a new list to
        /// _additive.Lines while the wrapper keeps the old one.
        /// </summary>
        private ContractAdditive _additive;
        private ContractModificationForm _mainForm;
        /// <summary>
        /// Wrapper around the line view and the additive's lines; created in FormatGridLines and
        /// used by later constructor steps, so those steps must run after it.
        /// </summary>
        private GridViewEditable<ContractAdditiveLine> _gridViewEditableLines;
        /// <summary>
        /// True only when the setting is on and the additive is new. In that mode the line grid
        /// shows contract lines with checkbox selection, and only lines whose Sel flag is set are
        /// kept and validated on save.
        /// </summary>
        private bool SetContractLinesOnServiceAdditives { get; set; }

        /// <summary>
        /// These hold the main form's own view instances, not copies, so formatting applied here
        /// shows on the form.
        /// </summary>
        private GridView viewAdditiveServiceLine;
        private GridView viewAdditiveServiceDoc;
        private GridView viewAdditiveServiceAtach;

        /// <summary>
        /// Resolves services, copies references from the main form, then configures the grids in an
        /// order that matters: FormatGridLines creates _gridViewEditableLines, which
        /// FormatDimensions, SetAdditiveLinesByContractLines and SetEnable dereference.
        /// </summary>
        public ContractModificationServiceAdditivePage(ContractModificationForm mainForm, 
            Contract contract, ContractAdditive additive, Setting setting)
        {
            // schema names the company database and is passed to GridViewExtensionsHelper; dbC1 is
            // the application database used to build lookup lists for the line and document grids.
            var schema = Program.GetCompanyDb();
            var dbC1 = new DBContractOne();

            // Interface services come from the kernel with this page as requester; the concrete
            // helpers below are created directly with new.
            _dataBaseHelperRepository = AppContractOneKernel.Resolve<IDataBaseHelperRepository>(this);
            _warehouseRepository = AppContractOneKernel.Resolve<IWarehouseRepository>(this);
            _contractAdditiveService = AppContractOneKernel.Resolve<IContractAdditiveService>(this);
            _contractAdditiveLineService = AppContractOneKernel.Resolve<IContractAdditiveLineService>(this);
            _fileHelper = AppContractOneKernel.Resolve<IFileHelper>(this);
            _sboRepository = new SboRepository();
            _unitService = new UnitMeasurementService();
            _linkedButtonHelper = new LinkedButtonHelper();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _extensionsHelper = new GridViewExtensionsHelper(schema);

            _mainForm = mainForm;
            viewAdditiveServiceLine = mainForm.viewAdditiveServiceLine;
            viewAdditiveServiceDoc = mainForm.viewAdditiveServiceDoc;
            viewAdditiveServiceAtach = mainForm.viewAdditiveServiceAtach;
            _contract = contract;
            _setting = setting;
            _additive = additive;
            // Selection mode needs both the setting and a new additive; an additive opened for
            // update never enters it, even with the setting on.
            SetContractLinesOnServiceAdditives = setting.SetContractLinesOnServiceAdditives && _additive.StateRecord == eState.New;
            // Runs before any formatting: if it throws, the constructor fails and none of the
            // grids are formatted or wired.
            _contractAdditiveService.ValidClassificationUser(_contract.Id);
            SetAllText();
            FormatGridLines(dbC1, _extensionsHelper);
            FormatServiceChooseItem();
            SetSuggestValuesVisible();
            SetProjectDesc();
            FormatDimensions();
            FormatDocs(dbC1);
            FormatAttachment();
            FillDimensionsDesc();
            FillControlsDocuments();
            // Runs after FillDimensionsDesc, so lines added by the contract-line service are not
            // passed through FillDimensionsDesc in this constructor.
            SetAdditiveLinesByContractLines(additive);
            SetLinkedButton();
            // Computed after lines may have been added from the contract, so the total shown on
            // open includes them.
            RefreshDocTotal();
            SetEnable();
            SetEvents();
        }

        /// <summary>
        /// Wires only the main form's buttons, bar items, doc-entry text box, line selection and
        /// context menu; the grids' own edit, filter and focus handlers are attached in
        /// FormatGridLines, FormatDocs and FormatAttachment.
        /// </summary>
        private void SetEvents()
        {
            viewAdditiveServiceLine.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            _mainForm.buttonCopyFrom.Click += DropDownButton1_Click;
            _mainForm.barButtonPurchaseQuotation.ItemClick += BarButtonPurchaseQuotation_ItemClick1;
            _mainForm.barButtonPurchaseOrder.ItemClick += BarButtonPurchaseOrder_ItemClick1;
            _mainForm.barButtonPurchaseRequest.ItemClick += BarButtonPurchaseRequest_ItemClick;
            _mainForm.barButtonSalesQuotation.ItemClick += BarButtonSalesQuotation_ItemClick;
            _mainForm.barButtonSalesOrder.ItemClick += BarButtonSalesOrder_ItemClick;

            _mainForm.txtDocEntry.EditValueChanged += TxtDocEntry_EditValueChanged;

            _mainForm.viewAdditiveServiceLine.SelectionChanged += GridViewLines_SelectionChanged;
            _mainForm.btnAdditiveServiceNewDoc.Click += btnAdditiveServiceNewDoc_Click;
            _mainForm.btnAdditiveServiceRemoveDoc.Click += btnAdditiveServiceRemoveDoc_Click;
            _mainForm.btnAdditiveServiceNewAttachFile.Click += btnAdditiveServiceNewAttachFile_Click;
            _mainForm.btnAdditiveServiceRemoveAttachFile.Click += btnAdditiveServiceRemoveAttachFile_Click;
            _mainForm.menuItemServiceAdditiveAttachOpenFile.Click += menuItemServiceAdditiveAttachOpenFile_Click;
            _mainForm.menuItemServiceAdditiveAttachViewFile.Click += menuItemServiceAdditiveAttachViewFile_Click;
        }

        /// <summary>
        /// Disables the first item of the line grid's context menu whenever the form is not in add
        /// mode. Nothing here sets it back to enabled.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (FormHelper.IsFormAdd(_mainForm) == false)
                {
                    // If the sender is not a ContextMenuStrip, menu is null and the resulting
                    // exception is shown through the catch.
                    var menu = sender as ContextMenuStrip;
                    menu.Items[0].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Keeps each line's Sel flag in step with the grid's row selection, which is what
        /// selection mode saves.
        /// </summary>
        private void GridViewLines_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                if (view == null) return;

                SetContractLineSel(view);

            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Newly added lines start with IsDefaultApportionment equal to whether the additive is a
        /// consumer contract; lines loaded in any other state keep their stored value. Errors go to
        /// the status bar instead of a message box.
        /// </summary>
        private void _gridViewEditableLines_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var line = e.item as ContractAdditiveLine;
                if (line == null) return;

                if (line.StateRecord == eState.New) line.IsDefaultApportionment = _additive.IsConstumerContract();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message,
               BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Any add or remove in the wrapped list recomputes the document total.
        /// </summary>
        private void _gridViewEditableLines_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                RefreshDocTotal();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reacts to a committed cell change on the line grid: refreshes the total, then runs the
        /// follow-up rules for the column that was edited (apportionments, billing fields,
        /// calculation type, guarantee, installments, list items). Any exception, including the
        /// deliberate one from ShowErrorListItem, ends in a message box.
        /// </summary>
        private void gridViewLines_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                if (view == null) return;

                // The line comes from the view's selection rather than from e.RowHandle, so the
                // edited row is assumed to be the selected one.
                var line = view.GetSelected<ContractAdditiveLine>();
                if (line == null) return;
                // The total is refreshed first, from the values as they stand before the
                // column-specific steps below run.
                RefreshDocTotal();

                // Only the first matching branch runs. UsageId and WhsCode are also in
                // IsColumnOfApportionment, but a change to WhsCode only calls
                // SetWhsCodeInApportionments and never reaches RefreshDefaultApportionment,
                // because the chain stops at the first match.
                if (ContractAdditiveLine.FieldsName.UsageId.Equals(e.Column.FieldName)) line.SetUsageInApportionments();
                else if (ContractAdditiveLine.FieldsName.WhsCode.Equals(e.Column.FieldName)) line.SetWhsCodeInApportionments();
                else if (_mainForm.IsCustomerContract && IsColumnOfApportionment(e.Column.FieldName)) RefreshDefaultApportionment(line);
                // Changing the billing type makes the line reapply its dependent fields, passing
                // itself as the source.
                if (e.Column.FieldName == ContractAdditiveLine.FieldsName.BillingType) line.SetFields(line);
                // This and the following checks test the focused column, not e.Column, so they
                // assume the changed cell is in the focused column.
                if (IsEditingReadjustmentValueType(view)) line.ValidReadjustmentValueType(true);

                // A new calculation type is validated and its dependent fields reset; a
                // report-type calculation also clears Guaranteed, ChargeNegativeBalance and
                // GuaranteedSeq through UncheckedGuaranteed.
                if (IsEditingCalculationType(view))
                {
                    line.ValidCalculationType(true);
                    line.SetFieldsByCalculationType();
                    if (line.IsCalculationTypeReport()) UncheckedGuaranteed(line, view, e.RowHandle);
                }

                // Ticking Guaranteed on a report-type line is undone straight away; ShowingEditor
                // normally stops this earlier with a warning.
                if (IsEditingGuaranteed(view) && line.IsCalculationTypeReport()) UncheckedGuaranteed(line, view, e.RowHandle);
                if (IsEditingDateTerm(view)) line.RefreshInstallmentDateTerms();

                // On each due-date change the prorating flag is recomputed from the setting and
                // whether the line bills by contract. If the line then calls for it, its
                // installments are realigned to the contract end date, and a warning appears only
                // when that call reports a change.
                if (IsEditingDueDate(view))
                {
                    line.CalcDaysProratedFromLastInst = _setting.CalcDaysProratedFromLastInst && line.IsBillingByContract();
                    if (line.ShouldCalcCalcDaysProratedFromLastInst())
                        if (_additive.RefreshInstallmentsByDateEnd(_contract.DateEnd.Date, line))
                            _mainForm.SetTextOnStatusBar(LanguageExtension.i18n("A data das parcelas foram reajustadas de acordo com o vencimento base e fim do contrato"), BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
                }

                // Turning on list items where the contract does not allow them is reverted with
                // SetNotUseListItem before ShowErrorListItem throws, so the line never keeps an
                // invalid list-item flag.
                if (IsColumnLineItems(view) && line.UseListItem() && !line.CanAddListItems(_contract))
                {
                    line.SetNotUseListItem();
                    ShowErrorListItem();
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs before an edited value is committed. A thrown exception is turned into the editor's
        /// error text and Valid = false, which rejects the value and keeps the editor open.
        /// </summary>
        private void GridViewLines_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                if (view == null) return;

                var additiveLine = view.GetSelected<ContractAdditiveLine>();
                if (additiveLine == null) return;

                // The raw editor value is converted to int and cast to GuaranteedMinimumTypeEnum;
                // the line's validation throws to reject it, using the contract's consumer flag.
                if (IsEditingGuaranteedMinimumType(view)) additiveLine.ValidGuaranteedMinimumType((GuaranteedMinimumTypeEnum)e.Value.To<int>(), _contract.IsConstumerContract());
                if (IsEditingGrossUpPercent(view)) GridViewFormatHelper.ValidPercentValue(e);
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Decides whether the focused cell may enter edit mode, setting e.Cancel to block it.
        /// Later checks can add a cancel, but accepting the installment prompt never clears one set
        /// earlier.
        /// </summary>
        private void gridViewLines_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var line = viewAdditiveServiceLine.GetSelected<ContractAdditiveLine>();
                if (line == null) return;

                // InstallmentsTotal is switched per row: writable only for contract-billed lines
                // while the form is adding or updating, read-only otherwise.
                if (viewAdditiveServiceLine.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal)
                {
                    if (line.IsBillingByContract() && FormHelper.IsFormAddOrUpdate(_mainForm))
                        viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = false;
                    else
                        viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = true;
                }

                // Lines billed by measurement or by calculation can never open the
                // InstallmentsTotal editor, whatever the read-only flag above says.
                if (viewAdditiveServiceLine.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal)
                    e.Cancel = line.IsBillingByMeasuement() || line.IsBillingByCalculation();

                // Recurrence has no editor for measurement-billed lines.
                if (IsEditingRecurrenceType(viewAdditiveServiceLine))
                    e.Cancel = line.IsBillingByMeasuement();

                // For an already saved line billed by line value or contract, editing a column
                // that drives installments asks once for confirmation. Declining cancels the edit;
                // accepting sets QuantityOfInstallmentsHasChanged, so later edits on that line are
                // not asked again.
                if (IsModifyingQuantityOfInstallment(viewAdditiveServiceLine, line) && FormHelper.IsFormAddOrUpdate(_mainForm))
                {
                    if (UserAccept(line)) SetQuantityOfInstallmentsHasChanged(line);
                    else e.Cancel = true;
                }

                // Guaranteed is editable only on consumer contracts. On report-type lines the
                // editor is refused, a warning is shown and both guarantee flags are forced off.
                if (IsEditingGuaranteed(viewAdditiveServiceLine))
                {
                    if (!_additive.IsConstumerContract())
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (line.IsCalculationTypeReport())
                    {
                        _mainForm.SetTextOnStatusBar(LanguageExtension.i18n("Linha com tipo de cálculo \"Informativo de Venda\" não pode ser \"Garantida\""),
                            BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);

                        line.Guaranteed = false;
                        line.ChargeNegativeBalance = false;
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Fills lookup editors when they open, querying fresh data each time, so the lists follow
        /// the current line, company and database state rather than a list cached at format time.
        /// </summary>
        private void GridViewLines_ShownEditor(object sender, EventArgs e)
        {
            try
            {
                var view = sender as GridView;
                // Units offered depend on the selected line's item code and the consumer flag.
                // Each data row becomes a ValidValue of Symbol (key) and Name (text).
                if (IsEdtingMeasurementUnit(view) && view.ActiveEditor is LookUpEdit)
                {
                    var line = viewAdditiveServiceLine.GetSelected<ContractAdditiveLine>();
                    var schema = Program.GetCompanyDb();
                    var isConsumer = _additive.IsConstumerContract();
                    var dtTable = _unitService.GetUnitCustomerByGroup(line.ItemCode, schema, isConsumer);
                    var validValuesCollection = new ValidValuesCollection();
                    foreach (DataRow dtRow in dtTable.Rows)
                        validValuesCollection.Add(new ValidValue(dtRow.Field<string>(UnitMeasure.FieldsName.Symbol),
                            dtRow.Field<string>(UnitMeasure.FieldsName.Name)));

                    var lookUp = (LookUpEdit)view.ActiveEditor;
                    lookUp.Properties.DataSource = validValuesCollection;
                }
                if (IsEdtingPrjCode(view) && view.ActiveEditor is LookUpEdit)
                {
                    var validValuesCollection = new ValidValuesCollection();
                    var prjCodes = new ProjectSboService().GetProjects(eYesNo.Yes, false);

                    foreach (var prjCode in prjCodes) validValuesCollection.Add(new ValidValue(prjCode.PrjCode, prjCode.PrjName));
                    var lookUp = (LookUpEdit)view.ActiveEditor;
                    lookUp.Properties.DataSource = validValuesCollection;
                }
                // Warehouses are limited to those of the additive's company, through the warehouse
                // repository.
                if (IsWhsCode(view) && view.ActiveEditor is LookUpEdit)
                {
                    var validValuesCollection = new ValidValuesCollection();
                    var schema = Program.GetCompanyDb();
                    var companyId = _additive.CompanyId;
                    var warehouses = _warehouseRepository.GetByCompany(schema, companyId);
                    foreach (var warehouse in warehouses) validValuesCollection.Add(new ValidValue(warehouse.WhsCode, warehouse.WhsName));
                    var lookUp = (LookUpEdit)view.ActiveEditor;
                    lookUp.Properties.DataSource = validValuesCollection;
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Sets Sel on the focused line from the focused row's selection state, then applies the
        /// select-all or clear-all rule.
        /// </summary>
        private void SetContractLineSel(GridView view)
        {
            var line = view.GetSelected<ContractAdditiveLine>();
            if (line == null) return;
            line.Sel = view.IsRowSelected(view.FocusedRowHandle);
            SelecteOrUnselectAll(view);
        }
        /// <summary>
        /// Acts only at the extremes. With 5 rows and 5 selected, every line in the wrapper gets
        /// Sel = true; with 0 selected, every line gets Sel = false; with 3 selected, nothing
        /// changes here and only the focused line was updated by the caller.
        /// </summary>
        private void SelecteOrUnselectAll(GridView view)
        {
            if (view.RowCount == view.SelectedRowsCount || view.SelectedRowsCount == 0)
            {
                var selectAll = view.RowCount.Equals(view.SelectedRowsCount);
                var line = _gridViewEditableLines.Lines.ToList();
                line.ForEach(c => c.Sel = selectAll);
            }
        }
        /// <summary>
        /// Loads each document's attachments before binding Docs to the document grid, then shows
        /// the attachments of whichever document is focused.
        /// </summary>
        private void FillControlsDocuments()
        {
            _additive.Docs.ForEach(c =>
            {
                c.FillAttachments();
            });
            _mainForm.grdAdditiveServiceDoc.DataSource = _additive.Docs;
            FillAttachments();
        }

        /// <summary>
        /// Builds one lookup parameter per coded column, mapping stored IDs to display text. Most
        /// come from application domain tables (dbC1) or company tables (schema); units and
        /// segments come from services. All are passed to the GridViewEditable wrapper bound to
        /// _additive.Lines, after which columns are configured, handlers attached and hidden
        /// columns removed.
        /// </summary>
        private void FormatGridLines(DBContractOne dbC1, GridViewExtensionsHelper extensionsHelper)
        {
            var schema = Program.GetCompanyDb();
            var measPar = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(dbC1, ContractAdditiveLine.FieldsName.MeasurementById, TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);
            var unitParam = new KeyValuePair<string, Dictionary<object, string>>(ContractAdditiveLine.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());
            var lineSourcesPar = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(dbC1, ContractAdditiveLine.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);
            var usagesPar = GridViewExtension.CreateFormatGridParam<Usage>(schema, ContractAdditiveLine.FieldsName.UsageId, Usage.FieldsName.ID, Usage.FieldsName.Usage);
            var salePersonPar = GridViewExtension.CreateFormatGridParam<SalesPerson>(schema, ContractAdditiveLine.FieldsName.SlpCode, SalesPerson.FieldsName.SlpCode, SalesPerson.FieldsName.SlpName);
            var whsCodePar = GridViewExtension.CreateFormatGridParam<Warehouse>(schema, ContractAdditiveLine.FieldsName.WhsCode, Warehouse.FieldsName.WhsCode, Warehouse.FieldsName.WhsName);
            var lineSource = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(dbC1, ContractAdditiveLine.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);
            var billignTypeParm = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(dbC1, ContractAdditiveLine.FieldsName.BillingType, TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);
            var recTypeParm = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(dbC1, ContractAdditiveLine.FieldsName.RecurrenceType, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);
            var finIndParam = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex>(dbC1, ContractAdditiveLine.FieldsName.FinancialIndexId, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol);
            var minValTypParam = GridViewExtensionAdapter.CreateFormatGridParam<MinimumValueType>(dbC1, ContractAdditiveLine.FieldsName.MinimumValueTypeId, TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.ID, TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.Description);
            var prjCodeParam = GridViewExtension.CreateFormatGridParam<ProjectCode>(schema, ContractAdditiveLine.FieldsName.PrjCode, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName);
            var segmentParam = new KeyValuePair<string, Dictionary<object, string>>(ContractAdditiveLine.FieldsName.Segment, ContractSboService.GetUserFieldValuesFromSegment());
            var redjParam = GridViewExtensionAdapter.CreateFormatGridParam<ReadjustmentValueType>(dbC1, ContractAdditiveLine.FieldsName.ReadjustmentValueType, TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.ID, TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.Description);
            var calcTypePara = extensionsHelper.CalculationTypeExprension();
            var saleRepPara = GridViewExtensionAdapter.CreateFormatGridParam<SaleReportValueSource>(dbC1, ContractAdditiveLine.FieldsName.SaleReportValueSource, TableAdapterDomain<SaleReportValueSourceEnum>.FieldsName.ID, TableAdapterDomain<SaleReportValueSourceEnum>.FieldsName.Description);
            var pricelistPara = GridViewExtensionAdapter.CreateFormatGridParam<ProductPriceSource>(dbC1, ContractAdditiveLine.FieldsName.ProductPriceSource, TableAdapterDomain<ProductPriceSourceEnum>.FieldsName.ID, TableAdapterDomain<ProductPriceSourceEnum>.FieldsName.Description);
            var guaranteedMinimunTyperPara = GridViewExtensionAdapter.CreateFormatGridParam<GuaranteedMinimumType>(dbC1, ContractLineAbstract.FieldsName.GuaranteedMinimumType, TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.ID, TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.Description);
            var useItemListParam = extensionsHelper.UseItemListExtension();

            // The wrapper is bound to the additive's current Lines list; replacing that list
            // elsewhere needs the wrapper's Lines to be updated too, as
            // SetAdditiveLinesByContractLines does.
            _gridViewEditableLines = new GridViewEditable<ContractAdditiveLine>(viewAdditiveServiceLine, _additive.Lines,
                measPar, unitParam, lineSourcesPar, usagesPar, billignTypeParm, recTypeParm, whsCodePar,
                finIndParam, lineSource, minValTypParam, prjCodeParam, segmentParam, salePersonPar, redjParam,
                calcTypePara, saleRepPara, pricelistPara, guaranteedMinimunTyperPara, useItemListParam);
            _gridViewEditableLines.OnChangeList += _gridViewEditableLines_OnChangeList;
            _gridViewEditableLines.OnAddList += _gridViewEditableLines_OnAddList;

            // The hidden-column list is built now but applied last: SetEditable and
            // SetLinkedButtonForLines index columns such as ApportionmentEffectiveId by name, and
            // the indexer returns no column once it has been removed.
            var invisibleColumns = GetInvisibleColumns();
            SetEditable();
            SetUserFieldsInGridColumns();
            SetLinkedButtonForLines();
            viewAdditiveServiceLine.BestFitColumns();

            // The editing handlers are attached here, inside formatting, so they are already
            // active for the remaining constructor steps.
            viewAdditiveServiceLine.CellValueChanged += gridViewLines_CellValueChanged;
            viewAdditiveServiceLine.ShowingEditor += gridViewLines_ShowingEditor;
            viewAdditiveServiceLine.ShownEditor += GridViewLines_ShownEditor;
            viewAdditiveServiceLine.ValidatingEditor += GridViewLines_ValidatingEditor;
            FormatStringFromQtdAndPrice();

            // GrossUpPercent is shown with four decimal places.
            GridViewFormatHelper.FormatNumericColumn(viewAdditiveServiceLine, "n4", new string[] { ContractAdditiveLine.FieldsName.GrossUpPercent });
            GridViewFormatHelper.RemoveColumns(viewAdditiveServiceLine, invisibleColumns);
        }

        /// <summary>
        /// In add or update mode only the listed fields are editable; in any other mode
        /// SetAllEditable is called instead. The per-column flags that follow then lock or unlock
        /// specific columns by mode.
        /// </summary>
        private void SetEditable()
        {
            var editableFields = new List<string>
            {
                ContractAdditiveLine.FieldsName.ItemCode, ContractAdditiveLine.FieldsName.ItemName,
                ContractAdditiveLine.FieldsName.MeasureUnitId, ContractAdditiveLine.FieldsName.Quantity, ContractAdditiveLine.FieldsName.PriceUnit,
                ContractAdditiveLine.FieldsName.TaxRate, ContractAdditiveLine.FieldsName.UsageId, ContractAdditiveLine.FieldsName.MeasurementById,
                ContractAdditiveLine.FieldsName.BillingType, ContractAdditiveLine.FieldsName.DueDate, ContractAdditiveLine.FieldsName.BirthdayDate,
                ContractAdditiveLine.FieldsName.RecurrenceType, ContractAdditiveLine.FieldsName.WhsCode, ContractAdditiveLine.FieldsName.OcrCode,
                ContractAdditiveLine.FieldsName.OcrCode2, ContractAdditiveLine.FieldsName.OcrCode3, ContractAdditiveLine.FieldsName.OcrCode4,
                ContractAdditiveLine.FieldsName.OcrCode5, ContractAdditiveLine.FieldsName.FinancialIndexId, ContractAdditiveLine.FieldsName.PrjCode,
                ContractAdditiveLine.FieldsName.SlpCode, ContractAdditiveLine.FieldsName.ReadjustmentValueType, ContractAdditiveLine.FieldsName.CalculationTypeId,
                ContractAdditiveLine.FieldsName.ReferenceDate, ContractAdditiveLine.FieldsName.Guaranteed, ContractAdditiveLine.FieldsName.ChargeNegativeBalance,
                ContractAdditiveLine.FieldsName.ProductPriceSource, ContractAdditiveLine.FieldsName.GuaranteedMinimumType, ContractAdditiveLine.FieldsName.GrossUpPercent,
                ContractAdditiveLine.FieldsName.Notes, ContractAdditiveLine.FieldsName.UseListItems
            };

            var isFormAdd = FormHelper.IsFormAddOrUpdate(_mainForm);
            if (isFormAdd) viewAdditiveServiceLine.SetEditableOnly(editableFields);
            else viewAdditiveServiceLine.SetAllEditable();
            
            // InstallmentsTotal, ItemCode and Segment are passed through SetEditable after the
            // mode-dependent step; their final read-only state is still set by the lines below.
            var editableRestriction = new List<string>
            {
                ContractAdditiveLine.FieldsName.InstallmentsTotal ,ContractAdditiveLine.FieldsName.ItemCode, ContractAdditiveLine.FieldsName.Segment
            };
            viewAdditiveServiceLine.SetEditable(editableRestriction);
            // ApportionmentEffectiveId and SaleReportValueSource are always read-only in the cell;
            // they change only through their linked-button dialogs set in SetLinkedButtonForLines.
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ApportionmentEffectiveId].OptionsColumn.ReadOnly = true;
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = !isFormAdd;
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemName].OptionsColumn.ReadOnly = !isFormAdd;
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = !isFormAdd;
            viewAdditiveServiceLine.Columns[ContractOne.DI.Contracts.ContractLineAbstract.FieldsName.SaleReportValueSource].OptionsColumn.ReadOnly = true;
            viewAdditiveServiceLine.Columns[ContractOne.DI.Contracts.ContractLineAbstract.FieldsName.CalculationTypeId].OptionsColumn.ReadOnly = !isFormAdd;
        }

        /// <summary>
        /// The four readjustment suggestion columns are shown only for an approved additive with at
        /// least one line flagged Readjustment. An approved additive without readjusted lines, or
        /// any unapproved one, hides them.
        /// </summary>
        private void SetSuggestValuesVisible()
        {
            var suggestFields = new List<string>
            {
                ContractAdditiveLine.FieldsName.SuggestedPercentage, ContractAdditiveLine.FieldsName.SuggestedReadJustment,
                ContractAdditiveLine.FieldsName.Readjustment, ContractAdditiveLine.FieldsName.PercentageApplied
            };

            var isApproved = _additive.IsAproved() && _additive.Lines.Exists(c => c.Readjustment);

            foreach (var field in suggestFields) viewAdditiveServiceLine.Columns[field].Visible = isApproved;
        }
        /// <summary>
        /// Lists identifiers, balances, links and other internal fields that are removed from the
        /// line grid.
        /// </summary>
        private List<string> GetInvisibleColumns()
        {
            var invisibleColumns = new List<string>
            {
                ContractAdditiveLine.FieldsName.Id, ContractAdditiveLine.FieldsName.ContractAdditiveId, ContractAdditiveLine.FieldsName.ContractId,
                ContractAdditiveLine.FieldsName.AdditiveNewQuantityBalance, ContractAdditiveLine.FieldsName.AdditivePercent, ContractAdditiveLine.FieldsName.AdditiveQuantity,
                ContractAdditiveLine.FieldsName.AdditivePriceUnit, ContractAdditiveLine.FieldsName.AdditiveLineTotal, ContractAdditiveLine.FieldsName.AdditiveNewQuantityBalance,
                ContractAdditiveLine.FieldsName.AdditiveNewTotalBalance,
                ContractAdditiveLine.FieldsName.ApportionmentEffectiveId,
                ContractAdditiveLine.FieldsName.TypeId,
                ContractAdditiveLine.FieldsName.MinimumValue, ContractAdditiveLine.FieldsName.MinimumValueTypeId,
                ContractAdditiveLine.FieldsName.DateBillingBase,
                ContractAdditiveLine.FieldsName.GuaranteedSeq, ContractAdditiveLine.FieldsName.ParticipationPercent, ContractAdditiveLine.FieldsName.ByParticipation,
                ContractAdditiveLine.FieldsName.Prorated, ContractAdditiveLine.FieldsName.AutomaticBilling, ContractAdditiveLine.FieldsName.ProratedBaseValue, ContractAdditiveLine.FieldsName.SaleRepRangeType, ContractAdditiveLine.FieldsName.SaleReportValueBase,
                ContractAdditiveLine.FieldsName.CondominiumIndexTypeId,
                ContractAdditiveLine.FieldsName.ContractLineId, ContractAdditiveLine.FieldsName.ContractAdditiveFatherId, ContractAdditiveLine.FieldsName.SourceId, ContractAdditiveLine.FieldsName.QuantityHired, ContractAdditiveLine.FieldsName.Segment,
                ContractAdditiveLine.FieldsName.QuotationLineNum, ContractAdditiveLine.FieldsName.ReadJustmentApplied, ContractAdditiveLine.FieldsName.ReadJustmentValue, ContractAdditiveLine.FieldsName.AdditiveByParticipation, ContractAdditiveLine.FieldsName.AdditiveLineRefId, ContractAdditiveLine.FieldsName.LineProcessType,
                ContractAdditiveLine.FieldsName.GenerateReadjustmentDiff
            };

            // For customer contracts the apportionment column stays, since it carries the
            // apportionment linked button.
            if (_mainForm.IsCustomerContract) invisibleColumns.Remove(ContractAdditiveLine.FieldsName.ApportionmentEffectiveId);
            return invisibleColumns;
        }
        /// <summary>
        /// Adds the additive's user-defined line fields as grid columns, using the wrapper so they
        /// are filled along with the rest of the line.
        /// </summary>
        private void SetUserFieldsInGridColumns()
        {
            UserFieldsHelper.FormatGrid(_additive.LinesUserFields, viewAdditiveServiceLine, _gridViewEditableLines);
        }

        /// <summary>
        /// Formats the document grid from ContractAdditiveDocument with no lookups, hides internal
        /// columns, and leaves only Description, NeedAttach and NeedAttachInTheLastMeasurement
        /// editable. Its handlers hide deleted rows and keep the attachment grid on the focused
        /// document.
        /// </summary>
        private void FormatDocs(DBContractOne dbC1)
        {
            viewAdditiveServiceDoc.FormatGrid<ContractAdditiveDocument>(dbC1, new KeyValuePair<string, Dictionary<object, string>>[] { });
            viewAdditiveServiceDoc.SetVisible(new[]
            {
                ContractAdditiveDocument.FieldsName.Id, ContractAdditiveDocument.FieldsName.ContractAdditiveId,
                ContractAdditiveDocument.FieldsName.Received, ContractAdditiveDocument.FieldsName.ArchiveId,
                ContractAdditiveDocument.FieldsName.Comments, ContractAdditiveDocument.FieldsName.DateAdd
            }.ToList(), false);
            viewAdditiveServiceDoc.SetEditable(new[]
            {
                ContractAdditiveDocument.FieldsName.Description, ContractAdditiveDocument.FieldsName.NeedAttach,
                ContractAdditiveDocument.FieldsName.NeedAttachInTheLastMeasurement
            }.ToList());
            viewAdditiveServiceDoc.CustomRowFilter += ViewDoc_CustomRowFilter;
            viewAdditiveServiceDoc.CellValueChanged += ViewDoc_CellValueChanged;
            viewAdditiveServiceDoc.FocusedRowChanged += ViewDoc_FocusedRowChanged;
            viewAdditiveServiceDoc.DataSourceChanged += ViewAdditiveServiceDoc_DataSourceChanged;
        }
        /// <summary>
        /// A removed document that was already saved stays in Docs with state Delete until save;
        /// this hides it. e.ListSourceRow indexes the bound list, and Docs is bound directly, so
        /// the cast succeeds.
        /// </summary>
        private void ViewDoc_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            try
            {
                var list = _mainForm.grdAdditiveServiceDoc.DataSource as List<ContractAdditiveDocument>;
                if (list != null && list[e.ListSourceRow].StateRecord == eState.Delete)
                {
                    e.Visible = false;
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Any edited document cell marks the focused document and the additive as modified, so the
        /// change is carried into the save.
        /// </summary>
        private void ViewDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var atachment = viewAdditiveServiceDoc.GetFocusedRow() as ContractAdditiveDocument;
                if (atachment == null) return;

                atachment.SetModifyState();
                _additive.SetModifyState();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message,
                    BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// The attachment grid follows the focused document.
        /// </summary>
        private void ViewDoc_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message,
                    BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Rebinding the document grid, as AddDocument and FillGridDocuments do, also refreshes the
        /// attachment grid.
        /// </summary>
        private void ViewAdditiveServiceDoc_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message,
                    BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// The attachment grid gets only FileName and ExtensionFile columns; files are added and
        /// removed through the buttons, not typed in.
        /// </summary>
        private void FormatAttachment()
        {
            viewAdditiveServiceAtach.Columns.AddVisible(ContractAdditiveDocumentAttach.FieldsName.FileName, ContractAdditiveDocumentAttach.FieldsDescription.FileName);
            viewAdditiveServiceAtach.Columns.AddVisible(ContractAdditiveDocumentAttach.FieldsName.ExtensionFile, ContractAdditiveDocumentAttach.FieldsDescription.ExtensionFile);
            viewAdditiveServiceAtach.SetEditable(new[] { ContractAdditiveDocumentAttach.FieldsName.FileName,
                ContractAdditiveDocumentAttach.FieldsName.ExtensionFile }.ToList(), false);
            viewAdditiveServiceAtach.CellValueChanged += ViewAtach_CellValueChanged;
            viewAdditiveServiceAtach.CustomRowFilter += ViewAtach_CustomRowFilter;

        }

        /// <summary>
        /// Same rule as for documents: a saved attachment marked Delete is hidden until save. If
        /// the bound source is not a List of attachments, the filter does nothing.
        /// </summary>
        private void ViewAtach_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            try
            {
                var list = _mainForm.grdAdditiveServiceAtach.DataSource as List<ContractAdditiveDocumentAttach>;
                if (list != null && list[e.ListSourceRow].StateRecord == eState.Delete)
                {
                    e.Visible = false;
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// An attachment edit marks three levels as modified: the attachment, its focused document
        /// and the additive.
        /// </summary>
        private void ViewAtach_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var atachment = viewAdditiveServiceAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
                if (atachment == null) return;

                var document = viewAdditiveServiceDoc.GetFocusedRow() as ContractAdditiveDocument;
                if (document == null) return;

                atachment.SetModifyState();
                document.SetModifyState();
                _additive.SetModifyState();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message,
                    BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Copy-from is available only when adding. The four document and attachment buttons are
        /// enabled in add or update mode; the chained assignment gives isAddOrUp that same value.
        /// The line wrapper becomes read-only in read-only mode.
        /// </summary>
        private void SetEnable()
        {
            _mainForm.buttonCopyFrom.Enabled = FormHelper.IsFormAdd(_mainForm);
            var btnNewDoc = _mainForm.btnAdditiveServiceNewDoc;
            var btnRemoveDoc = _mainForm.btnAdditiveServiceRemoveDoc;
            var isAddOrUp = _mainForm.btnAdditiveServiceNewAttachFile.Enabled =
                _mainForm.btnAdditiveServiceRemoveAttachFile.Enabled = FormHelper.IsFormAddOrUpdate(_mainForm);
            btnRemoveDoc.Enabled = isAddOrUp;
            btnNewDoc.Enabled = isAddOrUp;
            _gridViewEditableLines.ReadOnly = FormHelper.IsFormReadOnly(_mainForm);
        }
        /// <summary>
        /// Item codes link to the item master record; the other linked buttons open this page's
        /// dialogs for installments, apportionment (customer contracts only), sale-report ranges,
        /// limit values and list items.
        /// </summary>
        private void SetLinkedButtonForLines()
        {
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].SetLinkedButton(BillingLinkedButtonClick, false);
            if (_mainForm.IsCustomerContract) viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ApportionmentEffectiveId].SetLinkedButton(ApportionmentLinkedButtonClick, false);
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.SaleReportValueSource].SetLinkedButton(LnkSaleRepRange_OnClick, false);
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.CalculationTypeId].SetLinkedButton(LnkLimitValue_OnClick, false);
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.UseListItems].SetLinkedButton(LnkAdditivetLineItem_OnClick, false);
        }

        /// <summary>
        /// A line with more than one apportionment has them replaced through
        /// DeleteApportionmentsAndCreateDefault. A line with one or none is marked default (only in
        /// add or update mode), refreshed from the card code and company, and each apportionment is
        /// flagged modified so the recalculated split is saved.
        /// </summary>
        private void RefreshDefaultApportionment(ContractAdditiveLine line)
        {
            if (line.Apportionments.Count > 1) line.DeleteApportionmentsAndCreateDefault(_additive.CardCode, _additive.CompanyId);
            else
            {
                if (FormHelper.IsFormAddOrUpdate(_mainForm)) line.IsDefaultApportionment = true;
                line.RefreshDefaultApportionment(_additive.CardCode, _additive.CompanyId);
                line.Apportionments.ForEach(c => c.SetModifyState());
            }
        }
        /// <summary>
        /// Columns whose change refreshes the default apportionment for customer contracts. UsageId
        /// and WhsCode are listed, but CellValueChanged handles them in earlier branches.
        /// </summary>
        private bool IsColumnOfApportionment(string columnName)
        {
            var fields = new List<string>
            {
                ContractAdditiveLine.FieldsName.ItemCode, ContractAdditiveLine.FieldsName.ItemName, ContractAdditiveLine.FieldsName.PriceUnit,
                ContractAdditiveLine.FieldsName.Quantity, ContractAdditiveLine.FieldsName.UsageId, ContractAdditiveLine.FieldsName.BillingType,
                ContractAdditiveLine.FieldsName.RecurrenceType , ContractAdditiveLine.FieldsName.InstallmentsTotal, ContractAdditiveLine.FieldsName.BirthdayDate,
                ContractAdditiveLine.FieldsName.WhsCode
            };

            return fields.Exists(c => c == columnName);
        }
        /// <summary>
        /// Validates the selected line's apportionment against the additive, then opens the
        /// apportionment dialog modally for the whole additive. Failures show on the status bar.
        /// </summary>
        private void ApportionmentLinkedButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var line = GetLine();
                _additive.ValidateApportionment(line);

                using var frmApportiomnents = new ContractAdditiveContractAdditiveApportionmentForm(_additive, true);
                frmApportiomnents.ShowDialog(_mainForm);
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Syncs InstallmentsTotal with the value in the open cell editor before showing
        /// installments. For example, stored 3 with 6 typed regenerates six installments; stored 0
        /// with 0 typed forces 1 so there is at least one installment. The form opens non-modally,
        /// and the grid refreshes only if it closes with OK.
        /// </summary>
        private void BillingLinkedButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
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

                var formInstallments = new ContractAdditiveInstallmentsForm(line, _additive);
                formInstallments.Show();
                formInstallments.FormClosed += (s, e1) =>
                {
                    if (formInstallments.DialogResult != DialogResult.OK) return;
                    _mainForm.gridAdditiveServiceLine.RefreshDataSource();
                };
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Checks the recurrence type and the single-installment quantity (either may throw to the
        /// caller's catch), regenerates the installments, then recomputes the billing date from
        /// BillingMonth and BillingDay. A warning shows when regeneration reports that installment
        /// dates were shifted.
        /// </summary>
        private void RefreshInstallments()
        {
            var line = GetLine();
            if (line == null) return;
            line.AssertRecurrenceType();
            line.AssertInstallmentsQuantityForSingleInstallment();
            var isReadJustiment = line.RefreshInstallments();
            line.SetDateBillingFromInstallments(line.BillingMonth, line.BillingDay);
            if (isReadJustiment)
                _mainForm.SetTextOnStatusBar(LanguageExtension.i18n("A data das parcelas foram reajustadas de acordo com o vencimento base"), BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
        }

        /// <summary>
        /// Fills dimension descriptions for the lines present now; lines added later are not
        /// covered by this call.
        /// </summary>
        private void FillDimensionsDesc()
        {
            foreach (var line in _additive.Lines)
                _dimensionService.FillDimensions(line);
        }
        /// <summary>
        /// Sets up the dimension columns and their choosers; it needs _gridViewEditableLines, so it
        /// runs after FormatGridLines.
        /// </summary>
        private void FormatDimensions()
        {
            var isEditable = FormHelper.IsFormAddOrUpdate(_mainForm);
            _centerConstHelper.FormatDimensions(viewAdditiveServiceLine, isEditable);
            _centerConstHelper.CreateChooseDimensions(viewAdditiveServiceLine, _gridViewEditableLines);
            SetCenterCostEdit(isEditable);
        }

        /// <summary>
        /// Switches the five dimension code columns and their five name columns together. The name
        /// columns are looked up by literal names, so they must already exist; this runs right
        /// after the CenterConstHelper calls.
        /// </summary>
        private void SetCenterCostEdit(bool editable)
        {
            viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode5].OptionsColumn.AllowEdit =
                viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode4].OptionsColumn.AllowEdit =
                 viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode3].OptionsColumn.AllowEdit =
                 viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode2].OptionsColumn.AllowEdit =
                 viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.OcrCode].OptionsColumn.AllowEdit = editable;
            viewAdditiveServiceLine.Columns["OcrCode5Name"].OptionsColumn.AllowEdit =
                viewAdditiveServiceLine.Columns["OcrCode4Name"].OptionsColumn.AllowEdit =
                viewAdditiveServiceLine.Columns["OcrCode3Name"].OptionsColumn.AllowEdit =
                viewAdditiveServiceLine.Columns["OcrCode2Name"].OptionsColumn.AllowEdit =
                viewAdditiveServiceLine.Columns["OcrCodeName"].OptionsColumn.AllowEdit = editable;
        }

        /// <summary>
        /// Builds the item choose-from-list for the ItemCode and ItemName columns: items (T0)
        /// left-joined to item groups (T1) on group code, limited to valid items that are sellable
        /// for customer contracts or purchasable otherwise. Code, name, group code and group name
        /// are shown, and the before and after handlers gate and apply the pick.
        /// </summary>
        private void FormatServiceChooseItem()
        {
            var schema = Program.GetCompanyDb();
            var item = new Item(schema);
            var itemGroup = new ItemGroup(schema);

            var query = new TableQuery(item, true, "T0");
            var queryGroup = new TableQuery(itemGroup, false, "T1");
            query.Fields.Add(itemGroup.Collumns["ItmsGrpNam"]);
            // Sets the caption of the group name column shown in the list.
            itemGroup.Collumns["ItmsGrpNam"].Description = LanguageExtension.i18n("Nome Grupo de Itens");
            query.Joins.Add(new Join(queryGroup, new WhereCollection(new QueryParam(item.Collumns[Item.FieldsName.ItmsGrpCod]) { Value1Column = new QueryParam(itemGroup.Collumns["ItmsGrpCod"]) }))
            { RelationShip = eJoinRelationShip.LeftJoin });

            var itemPurchaseOrSale = _mainForm.IsCustomerContract ? Item.FieldsName.SellItem : Item.FieldsName.PrchseItem;
            query.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));
            query.Where.Add(new QueryParam(item.Collumns[itemPurchaseOrSale], "Y"));

            var itemHelpr = new ChooseFromListHelper(viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemCode], viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.ItemName],
                query, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, LanguageExtension.i18n("Itens"));
            itemHelpr.VisbleColumns.Add(Item.FieldsName.ItemCode);
            itemHelpr.VisbleColumns.Add(Item.FieldsName.ItemName);
            itemHelpr.VisbleColumns.Add(Item.FieldsName.ItmsGrpCod);
            itemHelpr.VisbleColumns.Add("ItmsGrpNam");
            itemHelpr.BeforeTryGetRecord += ChooseItem_BeforeTryGetRecord;
            itemHelpr.AfterTryGetRecord += ChooseItem_AfterTryGetRecord;
        }
        /// <summary>
        /// Blocks the list while the form is read-only; any error also cancels it.
        /// </summary>
        private void ChooseItem_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                e.Cancel = FormHelper.IsFormReadOnly(_mainForm);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                _mainForm.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Applies a picked item to the selected line: code, name, source, TaxRate 100, type from
        /// the additive and due date from the server date; then unit and warehouse, adding the line
        /// if new, price from the price list and, for customer contracts, the default
        /// apportionment, before refreshing the grid. Any error cancels the pick.
        /// </summary>
        private void ChooseItem_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var schema = Program.GetCompanyDb();
                var setting = Setting.GetSetting();
                var gridLines = viewAdditiveServiceLine.GetSelected<ContractAdditiveLine>();
                gridLines.ItemCode = e.Record[Item.FieldsName.ItemCode].ToString();
                gridLines.ItemName = e.Record[Item.FieldsName.ItemName].ToString();
                gridLines.SourceEnum = LineSourceNum.Additive;
                gridLines.TaxRate = 100;
                gridLines.TypeEnum = _additive.TypeEnum;
                gridLines.DueDate = _dataBaseHelperRepository.GetServerDate();

                FillMeasureUnitId(e, gridLines);
                FillWhsCode(e, gridLines);

                // The Contains check stops a line from being added twice when an item is picked
                // again on a line already in the list; only a first pick on a customer contract
                // marks the line as default apportionment.
                if (!_gridViewEditableLines.Lines.Contains(gridLines))
                {
                    _gridViewEditableLines.Lines.Add(gridLines);
                    if (_mainForm.IsCustomerContract) gridLines.IsDefaultApportionment = true;
                }

                // The price is set after unit and warehouse have been filled, as that call comes
                // later in the sequence.
                gridLines.SetPriceUnitWithPriceList(schema, _contract, setting);
                if (_mainForm.IsCustomerContract) RefreshDefaultApportionment(gridLines);
                _gridViewEditableLines.FillAll();
                viewAdditiveServiceLine.BestFitColumns();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                _mainForm.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// A unit lookup failure is reported on the status bar and the line keeps its previous
        /// unit; the item pick still completes.
        /// </summary>
        private void FillMeasureUnitId(ChooseFromListEventArgs e, ContractAdditiveLine row)
        {
            try
            {
                var itemCode = e.Record[Item.FieldsName.ItemCode].To<string>();
                var isCustomer = _additive.IsConstumerContract();
                row.MeasureUnitId = _unitService.GetUnitIfNotManual(itemCode, isCustomer);
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Uses the item's default warehouse unless it is empty or, on a multi-branch setup,
        /// belongs to another branch. Example: item warehouse in branch 2, company branch 1 → the
        /// branch's default warehouse is used. If neither source gives a warehouse, WhsCode stays
        /// unchanged.
        /// </summary>
        private void FillWhsCode(ChooseFromListEventArgs e, ContractAdditiveLine row)
        {
            var schema = Program.GetCompanyDb();
            var companySource = DBContractOne.GetByKey<CompanySource>(_additive.CompanyId, LanguageExtension.i18n("Empresa"));
            var dfltWHCorrespondingToCompanyBranch = e.Record[Item.FieldsName.DfltWH].ToString();
            var wareHouse = new Warehouse(schema);
            wareHouse.GetByKey(dfltWHCorrespondingToCompanyBranch);
            var otherBranchWarehouse = Setting.IsMultiBranch() && wareHouse != null && !wareHouse.BPLid.Equals(companySource.BusinessPlaceId);

            if (e.Record[Item.FieldsName.DfltWH] != null && !string.IsNullOrEmpty(e.Record[Item.FieldsName.DfltWH].ToString()) && !otherBranchWarehouse)
                row.WhsCode = dfltWHCorrespondingToCompanyBranch;
            else
            {
                var branchPlace = new BusinessPlace(schema);
                if (branchPlace.GetByKey(companySource.BusinessPlaceId) && !string.IsNullOrEmpty(branchPlace.DflWhs))
                    row.WhsCode = branchPlace.DflWhs;
            }
        }
        /// <summary>
        /// Opens the document selector non-modally. When it closes with a chosen document, the
        /// additive is filled from it (quotation path for customer contracts, purchase path
        /// otherwise), and the grid, doc entry, total and modify state are refreshed. Errors are
        /// caught here because this runs after the button handler has already returned.
        /// </summary>
        private void ShowSelectQuotationForm(BoObjectTypes boObjectTypes)
        {
            var formSelect = new SelectQuotationForm(_contract, boObjectTypes);
            formSelect.Show();
            formSelect.Closed += (o, e) =>
            {
                if (formSelect.Document != null)
                {
                    try
                    {
                        if (_mainForm.IsCustomerContract) _additive.FillByQuotation(formSelect.Document.DocEntry, boObjectTypes, _sboRepository);
                        else _additive.FillByPurchaseOrQuotationsOrder(formSelect.Document.DocEntry, boObjectTypes, _sboRepository);

                        _gridViewEditableLines.FillAll();
                        _mainForm.txtDocEntry.EditValue = _additive.DocEntrySbo;
                        RefreshDocTotal();
                        _additive.SetModifyState();
                    }
                    catch (Exception ex)
                    {
                        _mainForm.SetTextOnStatusBar(ex.Message,
                        BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                    }
                }
            };
        }

        /// <summary>
        /// The copy-from button only opens its drop-down; the bar items in it do the work.
        /// </summary>
        private void DropDownButton1_Click(object sender, EventArgs e)
        {
            try
            {
                _mainForm.buttonCopyFrom.ShowDropDown();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Each of the five source buttons opens the selector and sets the doc-entry link type
        /// straight away, before the user picks a document, because the selector is non-modal. For
        /// the same reason the wait cursor is reset as soon as the form is shown.
        /// </summary>
        private void BarButtonPurchaseOrder_ItemClick1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ShowSelectQuotationForm(BoObjectTypes.oPurchaseOrders);
                _mainForm.lbDocEntry.LinkedObjectType = _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(BoObjectTypes.oPurchaseOrders);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                _mainForm.ShowMessageError(ex);
            }
        }

        private void BarButtonPurchaseRequest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ShowSelectQuotationForm(BoObjectTypes.oPurchaseRequest);
                _mainForm.lbDocEntry.LinkedObjectType = _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(BoObjectTypes.oPurchaseRequest);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                _mainForm.ShowMessageError(ex);
            }
        }

        private void BarButtonSalesQuotation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ShowSelectQuotationForm(BoObjectTypes.oQuotations);
                _mainForm.lbDocEntry.LinkedObjectType = _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(BoObjectTypes.oQuotations);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                _mainForm.ShowMessageError(ex);
            }
        }

        private void BarButtonSalesOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ShowSelectQuotationForm(BoObjectTypes.oOrders);
                _mainForm.lbDocEntry.LinkedObjectType = _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(BoObjectTypes.oOrders);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                _mainForm.ShowMessageError(ex);
            }
        }

        private void BarButtonPurchaseQuotation_ItemClick1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ShowSelectQuotationForm(BoObjectTypes.oPurchaseQuotations);
                _mainForm.lbDocEntry.LinkedObjectType = _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(BoObjectTypes.oPurchaseQuotations);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Re-evaluates the doc-entry link whenever its text changes, including when a copied
        /// document sets it.
        /// </summary>
        private void TxtDocEntry_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetLinkedButton();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Sums LineTotalBalance over lines not marked Delete and writes it to the additive and the
        /// total box. Example: 100, 250 (deleted) and 50 give 150; with no lines the sum is 0.
        /// </summary>
        private void RefreshDocTotal()
        {
            var getDocTotal = _additive.Lines.Where(c => c.StateRecord != eState.Delete).Sum(c => c.LineTotalBalance);
            _additive.DocTotal = getDocTotal;
            _mainForm.txtAdditiveServiceTotal.EditValue = getDocTotal;
        }

        /// <summary>
        /// For a new additive, every line and document that is neither New nor Delete, such as
        /// those copied from the contract or a source document, is switched to New so it is
        /// inserted with the additive. Deleted ones keep their state.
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
        /// The link type is set only when a document is attached; the link is enabled whenever the
        /// doc-entry text is non-empty.
        /// </summary>
        private void SetLinkedButton()
        {
            if (_additive.HasDocumentAtached()) _mainForm.lbDocEntry.LinkedObjectType = _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(_additive.ObjTypeSboEnum);
            _mainForm.lbDocEntry.Enabled = !_mainForm.txtDocEntry.Text.ToCharArray().IsEmpty();
        }

        /// <summary>
        /// Registers MeasureUnitId as the unit field and Quantity and PriceUnit as its quantity and
        /// value fields in UnitMeasureGridHelper.
        /// </summary>
        private void FormatStringFromQtdAndPrice()
        {
            var unitHelper = new UnitMeasureGridHelper(viewAdditiveServiceLine);
            unitHelper.SetUnitFieldName(ContractAdditiveLine.FieldsName.MeasureUnitId);
            unitHelper.SetQuantityFieldNames(ContractAdditiveLine.FieldsName.Quantity);
            unitHelper.SetValueFieldNames(ContractAdditiveLine.FieldsName.PriceUnit);
        }

        /// <summary>
        /// These predicates all compare the view's focused column, not the column of the event
        /// being handled.
        /// </summary>
        private bool IsEdtingMeasurementUnit(GridView view)
        {
            return view.FocusedColumn.FieldName == ContractLineAbstract.FieldsName.MeasureUnitId;
        }

        private static bool IsEdtingPrjCode(GridView view)
        {
            return view.FocusedColumn.FieldName == ContractLineAbstract.FieldsName.PrjCode;
        }

        private static bool IsWhsCode(GridView view)
        {
            return view.FocusedColumn.FieldName == ContractLineAbstract.FieldsName.WhsCode;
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
        /// Returns the selected line or null; most callers return early on null.
        /// </summary>
        private ContractAdditiveLine GetLine()
        {
            return viewAdditiveServiceLine.GetSelected<ContractAdditiveLine>();
        }

        private void SetProjectDesc()
        {
            new ProjectCodeHelper()
                .FillPrjDesc()
                .SetProjectDesc(viewAdditiveServiceLine.Columns[ContractAdditiveLine.FieldsName.PrjCode]);
        }

        /// <summary>
        /// Clears the guarantee in both the grid cell and the object, writing only values that
        /// differ. Guaranteed and ChargeNegativeBalance are cleared together, and GuaranteedSeq is
        /// reset to 0.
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
        /// Only saved lines (not New) in add or update mode prompt before installments are
        /// recalculated.
        /// </summary>
        private bool IsModifyingQuantityOfInstallment(GridView view, ContractAdditiveLine line)
        {
            return FormHelper.IsFormAddOrUpdate(_mainForm)
                   && ModifyQuantityInstallmentsOfContractPending(view, line)
                   && line.StateRecord != eState.New;
        }

        /// <summary>
        /// True when the focused column affects amounts or the installment schedule and the line
        /// bills by line value or by contract. Example: editing Quantity on a contract-billed line
        /// gives true; the same edit on a measurement-billed line gives false.
        /// </summary>
        private bool ModifyQuantityInstallmentsOfContractPending(GridView view, ContractAdditiveLine line)
        {
            return (view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal
                    || view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.PriceUnit
                    || view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.Quantity
                    || view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.BillingType
                    || view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.RecurrenceType
                    || view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.DueDate
                    || view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.BirthdayDate)
                   && (line.IsBillingByLineValue() || line.IsBillingByContract());
        }

        /// <summary>
        /// Once the flag is set the user is not asked again for that line.
        /// </summary>
        private bool UserAccept(ContractAdditiveLine line)
        {
            if (line.QuantityOfInstallmentsHasChanged) return true;

            var message = LanguageExtension.i18n("Ao alterar campos que alterem o total, saldo ou o total de parcelas da linha, todas as parcelas da linha serão recalculadas, deseja continuar?");
            return FormHelper.UserConfirm(_mainForm, message);
        }
        private void SetQuantityOfInstallmentsHasChanged(ContractAdditiveLine line)
        {
            line.QuantityOfInstallmentsHasChanged = true;
        }

        /// <summary>
        /// Dialog errors, including the CanUseSaleRepRange guard, are reported on the status bar.
        /// </summary>
        private void LnkSaleRepRange_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ShowSaleRepRangeForm();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message,
                    BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        private void LnkLimitValue_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ShowLimitValueForm();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message,
                    BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Only lines that pass CanUseSaleRepRange may open the range form. It opens non-modally,
        /// and on close the SaleReportValueSource cell of the row focused at that moment is
        /// repainted.
        /// </summary>
        private void ShowSaleRepRangeForm()
        {
            var line = GetLine();
            if (line == null) return;
            if (!line.CanUseSaleRepRange())
                throw new Exception(LanguageExtension.i18n("Processo disponível apenas para itens faturados por \"Cálculo\" e tipo de cálculo \"Informativo de Venda\" ou definido pelo usuário."));

            var formSaleRep = new AdditiveLineSaleRepRangeForm(_additive, line);
            formSaleRep.Show();
            formSaleRep.FormClosed += (s, e) =>
            {
                var view = viewAdditiveServiceLine;
                if (view == null) return;
                var column = view.Columns[ContractAdditiveLine.FieldsName.SaleReportValueSource];
                view.RefreshRowCell(view.FocusedRowHandle, column);
            };
        }

        /// <summary>
        /// Opens the negotiation form non-modally for the selected line; nothing in the grid is
        /// refreshed when it closes.
        /// </summary>
        private void ShowLimitValueForm()
        {
            var line = GetLine();
            if (line == null) return;
            var formSaleRep = new AdditiveLineNegotiationForm(_additive, line);
            formSaleRep.Show();
        }

        private void btnAdditiveServiceNewDoc_Click(object sender, EventArgs e)
        {
            try
            {
                AddDocument();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Appends a new document from DBContractOne and rebinds the grid so it shows the added
        /// item.
        /// </summary>
        private void AddDocument()
        {
            var doc = DBContractOne.CreateObject<ContractAdditiveDocument>();
            _additive.Docs.Add(doc);
            FillGridDocuments(_additive);
            viewAdditiveServiceDoc.RefreshData();
        }

        private void btnAdditiveServiceRemoveDoc_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveDocument();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Needs a focused document and confirmation. A document never saved (New) is removed from
        /// Docs; a saved one is marked Delete and hidden by the row filter until save. Either way
        /// the additive is marked modified.
        /// </summary>
        private void RemoveDocument()
        {
            var doc = viewAdditiveServiceDoc.GetFocusedRow() as ContractAdditiveDocument;
            if (doc == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

            var message = LanguageExtension.i18n("Deseja realmente remover o documento?");
            if (!FormHelper.UserConfirm(_mainForm, message)) return;

            if (doc.StateRecord == eState.New) _additive.Docs.Remove(doc);
            else doc.StateRecord = eState.Delete;

            _additive.SetModifyState();
            viewAdditiveServiceDoc.RefreshData();
        }

        /// <summary>
        /// Clearing the data source first forces the grid to rebind even though the same Docs list
        /// instance is assigned again.
        /// </summary>
        private void FillGridDocuments(ContractAdditive additive)
        {
            viewAdditiveServiceDoc.GridControl.DataSource = null;
            viewAdditiveServiceDoc.GridControl.DataSource = additive.Docs;
            viewAdditiveServiceDoc.GridControl.RefreshDataSource();
            viewAdditiveServiceDoc.BestFitColumns();
        }

        private bool IsColumnLineItems(GridView view)
        {
            return ContractAdditiveLine.FieldsName.UseListItems.Equals(view.FocusedColumn.FieldName);
        }

        private void LnkAdditivetLineItem_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ShowAdditiveLineItemForm();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message,
                    BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Returns quietly when the line does not use list items. ShowErrorListItem always throws,
        /// so the list-item form opens only when CanAddListItems holds, and it receives the main
        /// form's current mode.
        /// </summary>
        private void ShowAdditiveLineItemForm()
        {
            var line = GetLine();
            if (!line.UseListItem()) return;
            if (!line.CanAddListItems(_contract)) ShowErrorListItem();
            var listItemFomr = new ContractAdditiveLineItemForm(_additive, line, _mainForm.FormMode);
            listItemFomr.Show();
        }
        /// <summary>
        /// Always throws; callers use it to abort, and their catch blocks show the message.
        /// </summary>
        private void ShowErrorListItem()
        {
            throw new Exception(
                LanguageExtension.i18n(
                    "Processo de lista de item é possível apenas para aditivo faturado por [medição] e medido por [valor]"));
        }

        private void btnAdditiveServiceNewAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                AddAttachment();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Needs a focused document. The chosen file is read whole into memory and its length
        /// checked with ValidFileLenght before being stored. If that check throws, the attachment
        /// object is dropped. Cancelling the dialog still refreshes the grids.
        /// </summary>
        private void AddAttachment()
        {
            var doc = viewAdditiveServiceDoc.GetFocusedRow() as ContractAdditiveDocument;
            if (doc == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

            var openFileDialog1 = new OpenFileDialog();
            if (openFileDialog1.ShowDialog(_mainForm) == DialogResult.OK)
            {
                var attach = DBContractOne.CreateObject<ContractAdditiveDocumentAttach>();
                var bytes = File.ReadAllBytes(openFileDialog1.FileName);
                _fileHelper.ValidFileLenght(bytes.Length, 100);
                attach.Archive = new MemoryStream(bytes);
                attach.FileName = Path.GetFileName(openFileDialog1.FileName);
                attach.ExtensionFile = Path.GetExtension(openFileDialog1.FileName);
                doc.Attachments.Add(attach);
                doc.SetModifyState();
                _additive.SetModifyState();
            }
            FillAttachments();
            viewAdditiveServiceDoc.RefreshData();
        }

        /// <summary>
        /// When no document is focused, the attachment grid keeps whatever it showed before.
        /// </summary>
        private void FillAttachments()
        {
            var doc = viewAdditiveServiceDoc.GetFocusedRow() as ContractAdditiveDocument;
            if (doc == null) return;

            _mainForm.grdAdditiveServiceAtach.DataSource = doc.Attachments;
            viewAdditiveServiceAtach.RefreshData();
        }

        private void btnAdditiveServiceRemoveAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveAttachment();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Needs both a focused document and a focused attachment. A new attachment is removed from
        /// the list; a saved one is marked Delete and hidden by the filter. The document and the
        /// additive are marked modified.
        /// </summary>
        private void RemoveAttachment()
        {
            var doc = viewAdditiveServiceDoc.GetFocusedRow() as ContractAdditiveDocument;
            var attach = viewAdditiveServiceAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;

            if (doc == null) throw new Exception(LanguageExtension.i18n("Selecione um documento"));
            if (attach == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));

            var message = LanguageExtension.i18n("Deseja realmente remover o documento?");
            if (!FormHelper.UserConfirm(_mainForm, message)) return;

            if (attach.StateRecord == eState.New) doc.Attachments.Remove(attach);
            else attach.StateRecord = eState.Delete;

            doc.SetModifyState();
            _additive.SetModifyState();
            viewAdditiveServiceDoc.RefreshData();
            FillAttachments();
        }

        private void menuItemServiceAdditiveAttachOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFile();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Saves the focused attachment to a file the user picks. The filter is a localized label
        /// joined to the extension. A Normal (saved) attachment writes the stored archive bytes;
        /// any other state writes the in-memory stream.
        /// </summary>
        private void OpenFile()
        {
            var attach = viewAdditiveServiceAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
            if (attach == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
            var archive = DBContractOne.GetByKey<Archive>(attach.ArchiveId);
            if (archive == null) throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));
            var fileText = LanguageExtension.i18n("Anexo|*") + attach.ExtensionFile;
            var saveFileDialog1 = new SaveFileDialog { Filter = fileText, DefaultExt = attach.ExtensionFile };
            if (saveFileDialog1.ShowDialog(_mainForm) != DialogResult.OK) return;

            if (attach.StateRecord == eState.Normal) File.WriteAllBytes(saveFileDialog1.FileName, archive.File.ToArray());
            else File.WriteAllBytes(saveFileDialog1.FileName, attach.Archive.ToArray());
            _mainForm.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        private void menuItemServiceAdditiveAttachViewFile_Click(object sender, EventArgs e)
        {
            try
            {
                ViewFile();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Writes the stored archive bytes to a temp path and opens it with the default
        /// application. GetTempFileName creates a uniquely named file, its extension is swapped for
        /// the attachment's, and the empty placeholder is deleted. The written file is not removed
        /// here.
        /// </summary>
        private void ViewFile()
        {
            var attach = viewAdditiveServiceAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
            if (attach == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
            var archive = DBContractOne.GetByKey<Archive>(attach.ArchiveId);
            if (archive == null) throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));

            var tempfilePath = Path.GetTempFileName();
            var filepath = Path.ChangeExtension(tempfilePath, attach.ExtensionFile);
            File.Delete(tempfilePath);
            File.WriteAllBytes(filepath, archive.File.ToArray());
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(filepath);
        }

        /// <summary>
        /// In selection mode, at least one grid row must be selected or an exception is thrown.
        /// _additive.Lines then becomes a new list of the wrapper's lines with Sel set, while the
        /// wrapper keeps its own list.
        /// </summary>
        private void SetOnlySelectedLinesOnAdditive()
        {
            if (SetContractLinesOnServiceAdditives)
            {
                var selectedLines = GetSelectedsHelper.GetSelectedList<ContractAdditiveLine>(viewAdditiveServiceLine);
                if (selectedLines == null || !selectedLines.Any()) throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));
                _additive.Lines = new List<ContractAdditiveLine>();
                _additive.Lines.AddRange(_gridViewEditableLines.Lines.Where(c => c.Sel));
            }
        }
        /// <summary>
        /// In selection mode, contract lines are added to the additive by the line service, and the
        /// wrapper is pointed at the result, refilled and switched to checkbox row selection.
        /// </summary>
        private void SetAdditiveLinesByContractLines(ContractAdditive additive)
        {
            if (!SetContractLinesOnServiceAdditives) return;
            _contractAdditiveLineService.AddAdditiveLinesByContractLines(additive);
            _gridViewEditableLines.Lines = additive.Lines;
            _gridViewEditableLines.FillAll();
            GridViewFormatHelper.SetViewCheckBoxRowSelect(viewAdditiveServiceLine);
        }

        /// <summary>
        /// A UsageId of 0 is rejected only when Verify.IsBrCompany() holds; the first offending
        /// line throws an ArgumentException and no further lines are checked.
        /// </summary>
        private void CheckIfUsageIsEmpty(List<ContractAdditiveLine> additiveLines)
        {
            additiveLines.ForEach(c =>
            {
                if (0 == c.UsageId && Verify.IsBrCompany())throw new ArgumentException(LanguageExtension.i18n("O campo utilização é obrigatório."));
            });
        }

        /// <summary>
        /// In selection mode only selected, non-deleted lines are checked; otherwise every
        /// non-deleted line is.
        /// </summary>
        private void ApplyImpeditiveValidation(ContractAdditive additive)
        {
            var additiveLines = SetContractLinesOnServiceAdditives ?
                additive.Lines.Where(c => !eState.Delete.Equals(c.StateRecord) && c.Sel).ToList() :
                additive.Lines.Where(c => !eState.Delete.Equals(c.StateRecord)).ToList();

            CheckIfUsageIsEmpty(additiveLines);
        }

        /// <summary>
        /// Returns the same additive instance, prepared for saving. For a new additive it first
        /// trims to the selected lines and marks the remaining lines and documents New. Usage and
        /// product checks then run on every additive, and their exceptions propagate to the caller.
        /// </summary>
        public ContractAdditive GetAdditiveToSave()
        {
            if (_additive.StateRecord == eState.New)
            {
                SetOnlySelectedLinesOnAdditive();
                ChangeStateRecordForNewLines(_additive);
            }
            ApplyImpeditiveValidation(_additive);
            _additive.ValidAvailableProduct();
            return _additive;
        }
        /// <summary>
        /// Applies localized captions to the tab's labels, tabs and buttons through the SetText
        /// extension.
        /// </summary>
        private void SetAllText()
        {
            _mainForm.staticTextDocEntry.SetText();
            _mainForm.tabPageAdditiveServiceLine.SetText();
            _mainForm.tabPageAdditiveServiceDocument.SetText();
            _mainForm.btnAdditiveServiceNewDoc.SetText();
            _mainForm.btnAdditiveServiceRemoveDoc.SetText();
            _mainForm.btnAdditiveServiceNewAttachFile.SetText();
            _mainForm.btnAdditiveServiceRemoveAttachFile.SetText();
            _mainForm.lblAdditiveServiceDocs.SetText();
            _mainForm.lblAdditiveServiceAttach.SetText();
        }
    }
}
