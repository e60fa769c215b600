/*
 * Edits a list of extra charges (ProductExtraCost lines) for one contract in a grid and saves them
 * through the extra-cost service. Each constructor runs in a fixed order: build the controls, set
 * the form mode, create the services, grid binding and lookups in Initialize, optionally load
 * lines, and only then attach the event handlers. Grid events recompute the line total and
 * quantity sign, mark lines as modified and move the form toward Updeting mode. Lookups for
 * contract, item, undertaking and product fill fields on the focused line. Save stamps the
 * contract onto new and updated lines and sends the whole list to Add or Update, depending on the
 * form mode.
 */
using DevExpress.Data.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.ProductExtraCosts;
using ContractOne.DI.ProductExtraCosts.Services;
using ContractOne.DI.Sbo;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Services;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.ProductExtraCosts
{
    public partial class ProductExtraCostForm : Obberel.UI.Form
    {
        #region private properties
        /// <summary>
        /// These fields are assigned in Initialize, so nothing may use them before it runs. The
        /// dimension service feeds CenterConstHelper, which supplies the five ocrCode column
        /// parameters for the grid binding and later adjusts those columns' labels and visibility.
        /// </summary>
        private DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;
        private ContractOne.DI.ProductExtraCosts.Services.IProductExtraCostService _extraCostServ;
        private ContractOne.DI.Undertakings.Products.UndertakingProducts.Services.IUndertakingProductService _undkProductServ;
        private ContractOne.DI.Undertakings.Services.IUndertakingService _undkServ;
        /// <summary>
        /// This is created at declaration, unlike the other services. ViewExtraCost_ShownEditor
        /// uses it to load the unit list and FillMeasureUnitId uses it to find an item's unit.
        /// FormatGrid builds its own instance to get the unit display dictionary.
        /// </summary>
        private ContractOne.DI.UnitMeasures.UnitMeasurementService _unitService = new UnitMeasurementService();
        /// <summary>
        /// Binds the lines list to viewProdExtraCost. It is created in FormatGrid with an empty
        /// list, replaced in FillControls, and its Lines are what Save hands to the service,
        /// including lines flagged for deletion.
        /// </summary>
        private GridViewEditable<ProductExtraCost> _gridEditLine;
        /// <summary>
        /// Created in FormatContract. SetEvents hooks it so that each search rebuilds its query.
        /// </summary>
        private ChooseFromListHelper _chooseContract;
        #endregion

        #region Constructors
        /// <summary>
        /// Opens the form for new entries in Add mode. The mode is set before Initialize because
        /// FormatGrid branches on whether the form is read-only. SetEvents comes last because it
        /// subscribes to objects that Initialize creates.
        /// </summary>
        public ProductExtraCostForm()
        {
            InitializeComponent();
            SetAllText();
            SetFormMode(BoFormMode.Add);
            Initialize();
            SetEvents();
        }

        /// <summary>
        /// Opens existing lines in the mode the caller passes. FillControls needs the grid binding
        /// from Initialize. Handlers are attached only after filling, so loading the lines does not
        /// go through them. The contract fields are then disabled so the lines' contract cannot be
        /// changed.
        /// </summary>
        public ProductExtraCostForm(List<ProductExtraCost> extraCosts, BoFormMode formMode)
        {
            InitializeComponent();
            SetFormMode(formMode);
            Initialize();
            FillControls(extraCosts);
            SetReadOnly();
            SetEvents();
        }
        #endregion

        #region Initializes

        /// <summary>
        /// _centerConstHelper must exist before FormatGrid because its ocrCode members are passed
        /// into the grid binding. The undertaking service receives the product service instance.
        /// FormatControls creates _chooseContract, which SetEvents later depends on.
        /// </summary>
        private void Initialize()
        {
            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();

            _dimensionService = new DimensionService();
            this._centerConstHelper = new CenterConstHelper(_dimensionService);

            _extraCostServ = new ProductExtraCostService();
            _undkProductServ = new UndertakingProductService();
            _undkServ = new UndertakingService(_undkProductServ);
           
            
            FormatGrid(db, companyDb);
            FormatControls();
        }

        private void SetEvents()
        {
            // The query given when the lookup was created has no status filter. Before every
            // search it is swapped for one that also requires Active contracts, so only active
            // contracts can be picked.
            _chooseContract.BeforeTryGetRecord += (s, e) => ((ChooseFromListHelper)s).Query = GetContractQuery(true);

            viewProdExtraCost.CellValueChanged += ViewExtraCost_CellValueChanged;
            viewProdExtraCost.ShownEditor += ViewExtraCost_ShownEditor;
            viewProdExtraCost.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;

            _gridEditLine.OnChangeList += _gridEditLine_OnChangeList;
            _gridEditLine.OnAddList += _gridEditLine_OnAddList;
            _gridEditLine.OnRemoveList += _gridEditLine_OnRemoveList;
        }

        /// <summary>
        /// Changing Quantity adjusts the quantity's sign and then recomputes LineTotal. Changing
        /// PriceUnit only recomputes LineTotal. Changing Type only re-applies the sign. The checks
        /// use the grid's focused column, not e.Column. RefreshRow redraws the derived values. Any
        /// change marks the line modified and asks for Updeting mode.
        /// </summary>
        private void ViewExtraCost_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                var extraCost = viewProdExtraCost.GetSelected<ProductExtraCost>();
                
                // When no line is selected, such as on an empty grid, the handler changes nothing
                // and leaves the form mode as it is.
                if (extraCost == null)
                    return;

                // regras de negócio para preenchimento do Total e do sinal da Quantidade
                if (IsEdtingPriceUnit(view) || IsEdtingQuantity(view))
                {
                    if (IsEdtingQuantity(view)) extraCost.SetQuantityNegativeOrPositive();

                    extraCost.SetLineTotal();
                    view.RefreshRow(view.FocusedRowHandle);
                }
                else if (IsEdtingType(view))
                {
                    extraCost.SetQuantityNegativeOrPositive();
                    view.RefreshRow(view.FocusedRowHandle);
                }
               
                extraCost.SetModifyState();
                SetFormMode(BoFormMode.Updeting);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Each time the unit cell's lookup editor opens, its data source is rebuilt from the units
        /// for that line's item. The list therefore follows the item chosen on the line rather than
        /// staying fixed from setup.
        /// </summary>
        private void ViewExtraCost_ShownEditor(object sender, EventArgs e)
        {
            try
            {
                var view = sender as GridView;

                if (IsEdtingMeasurementUnit(view) && view.ActiveEditor is LookUpEdit)
                {
                    var extraCost = viewProdExtraCost.GetSelected<ProductExtraCost>();
                    var companyDb = Program.GetCompanyDb();
                    var basedOnGroup = true;

                    // The unit query is run per group (basedOnGroup true) against the current
                    // company database. Each returned row becomes one symbol and name pair in the
                    // editor.
                    var units = _unitService.GetUnitCustomerByGroup(extraCost.ItemCode, companyDb, basedOnGroup);
                    var validValues = new ValidValuesCollection();

                    foreach (DataRow dr in units.Rows)
                        validValues.Add(new ValidValue(dr.Field<string>(UnitMeasure.FieldsName.Symbol),
                                                       dr.Field<string>(UnitMeasure.FieldsName.Name)));

                    var lkp = (LookUpEdit)view.ActiveEditor;
                    lkp.Properties.DataSource = validValues;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// When the form is not in Add mode, the first item of the grid's context menu is disabled
        /// each time the menu opens. Other menu items are left untouched.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (FormHelper.IsFormAdd(this) == false)
                {
                    var menu = sender as ContextMenuStrip;
                    menu.Items[0].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Any change to the bound list asks for Updeting mode. SetFormMode ignores that request
        /// while the form is in Add mode.
        /// </summary>
        private void _gridEditLine_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                SetFormMode(BoFormMode.Updeting);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A new line is refused until a contract is entered, and a warning is shown instead. An
        /// exception also cancels the add.
        /// </summary>
        private void _gridEditLine_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txtContractId.Text))
                {
                    e.Cancel = true;
                    this.SetTextOnStatusBar(i18n("Informe o contrato."), BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                    return;
                }
                SetFormMode(BoFormMode.Updeting);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A line that was never saved (state New) is dropped from the list outright. A stored line
        /// stays in the list flagged Delete, so the Update call receives it. A failure cancels the
        /// removal and shows only a status-bar warning.
        /// </summary>
        private void _gridEditLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var extraCost = viewProdExtraCost.GetSelected<ProductExtraCost>();

                if (extraCost.IsEqualStateRecord(Obberel.DI.eState.New))
                    _gridEditLine.Lines.Remove(extraCost);
                else
                    extraCost.StateRecord = Obberel.DI.eState.Delete;

                SetFormMode(BoFormMode.Updeting);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
            }
        }
        #endregion

        #region SetFormMode
        /// <summary>
        /// While the current mode is Add, only a request for Browser is applied. For example, from
        /// Add a request for Updeting returns early and Add is kept, which makes Save call Add for
        /// a new form. The base mode change runs only when the mode differs, but the OK caption is
        /// reapplied on every accepted call.
        /// </summary>
        private void SetFormMode(BoFormMode formMode)
        {
            if (BoFormMode.Add.Equals(FormMode) && !BoFormMode.Browser.Equals(formMode))
                return;
            
            if (this.FormMode != formMode)
                base.UpdateFormMode(cmdOk, formMode);

            SetTextButtonTranslation(cmdOk, formMode);
        }

        /// <summary>
        /// Both the contract id box and its lookup box are disabled together.
        /// </summary>
        private void SetReadOnly()
        {
            this.txtContractId.Enabled = this.txtBtnContract.Enabled = false;
        }

        #endregion

        #region FillControls
        /// <summary>
        /// The contract shown is taken from the first line's ContractId. An empty list leaves the
        /// contract field unset but still binds the empty list. The list object passed in becomes
        /// the grid's Lines, then the grid is filled and its columns fitted.
        /// </summary>
        private void FillControls(List<ProductExtraCost> extraCosts)
        {
            if (extraCosts.Any())
            {
                var row = extraCosts.FirstOrDefault();
                this.txtContractId.EditValue = row.ContractId;
            }
            _gridEditLine.Lines = extraCosts;
            _gridEditLine.FillAll();
            viewProdExtraCost.BestFitColumns();
        }
        #endregion

        #region FormatGrid

        /// <summary>
        /// Builds display dictionaries keyed by line field for unit, usage, project, status and
        /// type. Usage and project come from the company database, and status and type come from
        /// the contract database. It then decides which columns are editable or visible and which
        /// lookups are attached.
        /// </summary>
        private void FormatGrid(DBContractOne db, string companyDb)
        {
            var lineUnitDict = new KeyValuePair<string, Dictionary<object, string>>(
                ProductExtraCost.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());
            var usageNameDict = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Usages.Usage>(companyDb, ProductExtraCost.FieldsName.UsageId, Obberel.DI.B1.Usages.Usage.FieldsName.ID,
                                                                              Obberel.DI.B1.Usages.Usage.FieldsName.Usage);
            var prjNameDict = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(companyDb, ProductExtraCost.FieldsName.PrjCode,
                                                                            Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
                                                                            Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);
            var statusDict = db.CreateFormatGridParam<ProductExtraCostStatus>(ProductExtraCost.FieldsName.Status, ProductExtraCostStatus.FieldsName.ID,
                                                                            ProductExtraCostStatus.FieldsName.Description);
            var typeDist = db.CreateFormatGridParam<ProductExtraCostType>(ProductExtraCost.FieldsName.Type, ProductExtraCostType.FieldsName.ID,
                                                                            ProductExtraCostType.FieldsName.Description);

            // The binding starts with an empty list. FillControls replaces it when existing lines
            // are opened.
            _gridEditLine = new GridViewEditable<ProductExtraCost>(viewProdExtraCost, new List<ProductExtraCost>(),
                lineUnitDict, usageNameDict, prjNameDict, statusDict, typeDist,
                _centerConstHelper.ocrCode, _centerConstHelper.ocrCode2,
                _centerConstHelper.ocrCode3, _centerConstHelper.ocrCode4, _centerConstHelper.ocrCode5);

            // LineTotal and DateAdd are shown but are not in the editable list; LineTotal is
            // computed by SetLineTotal. The five OcrCode columns are editable but not listed here,
            // because their visibility is left to _centerConstHelper after SetVisbleOnly runs.
            var visibleColumns = new List<string>
            {
                ProductExtraCost.FieldsName.UndertakingCode,
                ProductExtraCost.FieldsName.UndertakingName,
                ProductExtraCost.FieldsName.ProductCode,
                ProductExtraCost.FieldsName.ProductName,
                ProductExtraCost.FieldsName.ItemCode,
                ProductExtraCost.FieldsName.ItemName,
                ProductExtraCost.FieldsName.MeasureUnitId,
                ProductExtraCost.FieldsName.DueDate,
                ProductExtraCost.FieldsName.ReferenceDateInitial,
                ProductExtraCost.FieldsName.ReferenceDateFinal,
                ProductExtraCost.FieldsName.DateBilling,
                ProductExtraCost.FieldsName.Type,
                ProductExtraCost.FieldsName.Quantity,
                ProductExtraCost.FieldsName.PriceUnit,
                ProductExtraCost.FieldsName.LineTotal,
                ProductExtraCost.FieldsName.UsageId,
                ProductExtraCost.FieldsName.PrjCode,
                ProductExtraCost.FieldsName.DateAdd
            };

            var listEditableColumns = new List<string>()
            {
                ProductExtraCost.FieldsName.UndertakingCode,
                ProductExtraCost.FieldsName.UndertakingName,
                ProductExtraCost.FieldsName.ProductCode,
                ProductExtraCost.FieldsName.ProductName,
                ProductExtraCost.FieldsName.ItemCode,
                ProductExtraCost.FieldsName.ItemName,
                ProductExtraCost.FieldsName.MeasureUnitId,
                ProductExtraCost.FieldsName.DueDate,
                ProductExtraCost.FieldsName.ReferenceDateInitial,
                ProductExtraCost.FieldsName.ReferenceDateFinal,
                ProductExtraCost.FieldsName.DateBilling,
                ProductExtraCost.FieldsName.Type,
                ProductExtraCost.FieldsName.Quantity,
                ProductExtraCost.FieldsName.PriceUnit,
                ProductExtraCost.FieldsName.UsageId,
                ProductExtraCost.FieldsName.PrjCode,
                ProductExtraCost.FieldsName.OcrCode,
                ProductExtraCost.FieldsName.OcrCode2,
                ProductExtraCost.FieldsName.OcrCode3,
                ProductExtraCost.FieldsName.OcrCode4,
                ProductExtraCost.FieldsName.OcrCode5,
            };

            // Lookups and the editable-column list apply only when the form is editable. A
            // read-only form gets no lookups, and only ItemCode is explicitly marked read-only.
            if (FormHelper.IsFormReadOnly(this) == false)
            {
                FormatItem(companyDb);
                FormatUndertaking();
                FormatProduct();
                viewProdExtraCost.SetEditableOnly(listEditableColumns);
            }
            else
            {
                GridViewFormatHelper.SetReadOnlyColumns(viewProdExtraCost, new List<string> { ProductExtraCost.FieldsName.ItemCode }, true);
            }

            
            // Column visibility is set before the dimension helper runs, so the helper decides the
            // OcrCode columns after the general hide.
            FormatStringFromQtdAndPrice();
            viewProdExtraCost.SetVisbleOnly(visibleColumns);
            _centerConstHelper.ChageLabelsDimensionsCode(this.viewProdExtraCost);
            _centerConstHelper.ChangeVisibilityDimensionsCode(this.viewProdExtraCost);
            // The ItemCode column gets a linked button to the items object. After that the export
            // menu is added and columns are fitted.
            viewProdExtraCost.Columns[ProductExtraCost.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            viewProdExtraCost.CreateMenuExportLocalized();
            viewProdExtraCost.BestFitColumns();
        }

        /// <summary>
        /// Registers the unit column, the quantity column and the unit-price column together with
        /// UnitMeasureGridHelper on this grid.
        /// </summary>
        private void FormatStringFromQtdAndPrice()
        {
            UnitMeasureGridHelper unitMeasureGridHelper = new UnitMeasureGridHelper(viewProdExtraCost);
            unitMeasureGridHelper.SetUnitFieldName(ProductExtraCost.FieldsName.MeasureUnitId);
            unitMeasureGridHelper.SetQuantityFieldNames(new[] { ProductExtraCost.FieldsName.Quantity});
            unitMeasureGridHelper.SetValueFieldNames(new[] { ProductExtraCost.FieldsName.PriceUnit});
        }

        /// <summary>
        /// The item search lists only items whose validFor and SellItem fields are Yes. A pick
        /// writes into the ItemCode and ItemName columns.
        /// </summary>
        private void FormatItem(string companyDb)
        {
            var item = new Obberel.DI.B1.Itens.Item(companyDb);
            var chooseItemQry = new Obberel.DI.TableQuery(item, false);

            chooseItemQry.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.validFor],
                                                Obberel.DI.B1.YesNoClass.ToYesNoString(Obberel.DI.B1.eYesNo.Yes)));
            chooseItemQry.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.SellItem],
                                                Obberel.DI.B1.YesNoClass.ToYesNoString(Obberel.DI.B1.eYesNo.Yes)));

            var chooseItem = new ChooseFromListHelper(viewProdExtraCost.Columns[ProductExtraCost.FieldsName.ItemCode],
                                                      viewProdExtraCost.Columns[ProductExtraCost.FieldsName.ItemName],
                                                      chooseItemQry,
                                                      Obberel.DI.B1.Itens.Item.FieldsName.ItemCode,
                                                      Obberel.DI.B1.Itens.Item.FieldsName.ItemName,
                                                      i18n("Procurando Itens"));

            chooseItem.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemCode);
            chooseItem.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemName);

            chooseItem.BeforeTryGetRecord += ChooseItem_BeforeTryGetRecord;
            chooseItem.AfterTryGetRecord += ChooseItem_AfterTryGetRecord;
        }

        /// <summary>
        /// Item searches are blocked until a contract is entered.
        /// </summary>
        private void ChooseItem_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txtContractId.Text))
                {
                    e.Cancel = true;
                    this.SetTextOnStatusBar(i18n("Informe o contrato."), BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// After an item is picked, its code and name are copied to the focused line and its unit
        /// is filled. The line is added to the bound list if it is not already there, as happens
        /// with a row just typed into the grid.
        /// </summary>
        private void ChooseItem_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var row = viewProdExtraCost.GetSelected<ProductExtraCost>();
                row.ItemCode = e.Record[Obberel.DI.B1.Itens.Item.FieldsName.ItemCode].ToString();
                row.ItemName = e.Record[Obberel.DI.B1.Itens.Item.FieldsName.ItemName].ToString();
                FillMeasureUnitId(e, row);

                if (!_gridEditLine.Lines.Contains(row))
                    _gridEditLine.Lines.Add(row);
                SetFormMode(BoFormMode.Updeting);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
            }
        }

        /// <summary>
        /// The query built here uses the contract id present at setup.
        /// ChooseUndk_BeforeTryGetRecord rebuilds it before each search using the current contract.
        /// </summary>
        private void FormatUndertaking()
        {
            var undkQry = _undkServ.GetTableQryUndertakingByContractUndertakings(txtContractId.EditValue.To<int>());
            var chooseUndk = new ChooseFromListHelper(viewProdExtraCost.Columns[ProductExtraCost.FieldsName.UndertakingCode],
                                          viewProdExtraCost.Columns[ProductExtraCost.FieldsName.UndertakingName],
                                          undkQry,
                                          Undertaking.FieldsName.Code,
                                          Undertaking.FieldsName.Name,
                                          i18n("Empreendimentos"));

            chooseUndk.VisbleColumns.Add(Undertaking.FieldsName.Code);
            chooseUndk.VisbleColumns.Add(Undertaking.FieldsName.Name);
            chooseUndk.VisbleColumns.Add(Undertaking.FieldsName.Country);
            chooseUndk.VisbleColumns.Add(Undertaking.FieldsName.State);
            chooseUndk.VisbleColumns.Add(Undertaking.FieldsName.County);

            chooseUndk.BeforeTryGetRecord += ChooseUndk_BeforeTryGetRecord;
            chooseUndk.AfterTryGetRecord += ChooseUndk_AfterTryGetRecord;
        }

        /// <summary>
        /// Requires a contract, then limits the undertaking search to the entered contract's
        /// undertakings.
        /// </summary>
        private void ChooseUndk_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txtContractId.Text))
                {
                    e.Cancel = true;
                    this.SetTextOnStatusBar(i18n("Informe o contrato."), BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                    return;
                }

                var cfl = sender as ChooseFromListHelper;
                cfl.Query = _undkServ.GetTableQryUndertakingByContractUndertakings(txtContractId.EditValue.To<int>());
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Copies the picked undertaking's Id, Code and Name to the focused line. The Id is what
        /// ChooseProduct_BeforeTryGetRecord later checks.
        /// </summary>
        private void ChooseUndk_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var row = viewProdExtraCost.GetSelected<ProductExtraCost>();
                if (row == null)
                    return;

                row.UndertakingId = e.Record[Undertaking.FieldsName.Id].To<int>();
                row.UndertakingCode = e.Record[Undertaking.FieldsName.Code].ToString();
                row.UndertakingName = e.Record[Undertaking.FieldsName.Name].ToString();

                if (!_gridEditLine.Lines.Contains(row))
                    _gridEditLine.Lines.Add(row);
                SetFormMode(BoFormMode.Updeting);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void FormatProduct()
        {
            // the query is the focused line's undertaking's; ChooseProduct_BeforeTryGetRecord sets it again for each line
            var row = viewProdExtraCost.GetSelected<ProductExtraCost>();
            // When no line is focused, the query is built for undertaking id 0.
            var productQry = _undkProductServ.GetTableQueryByUndertaking(row?.UndertakingId ?? 0);
            var chooseProduct = new ChooseFromListHelper(viewProdExtraCost.Columns[ProductExtraCost.FieldsName.ProductCode],
                                                      viewProdExtraCost.Columns[ProductExtraCost.FieldsName.ProductName],
                                                      productQry,
                                                      UndertakingProduct.FieldsName.Code,
                                                      UndertakingProduct.FieldsName.Name,
                                                      i18n("Produtos"));

            chooseProduct.VisbleColumns.Add(UndertakingProduct.FieldsName.Id);
            chooseProduct.VisbleColumns.Add(UndertakingProduct.FieldsName.Code);
            chooseProduct.VisbleColumns.Add(UndertakingProduct.FieldsName.Name);
            chooseProduct.VisbleColumns.Add(UndertakingProduct.FieldsName.Status);

            chooseProduct.BeforeTryGetRecord += ChooseProduct_BeforeTryGetRecord;
            chooseProduct.AfterTryGetRecord += ChooseProduct_AfterTryGetRecord;
        }

        /// <summary>
        /// A product can be searched only after the line has an undertaking, meaning a nonzero
        /// UndertakingId and a non-empty UndertakingCode. With no focused line the search is not
        /// cancelled and runs with the previous query.
        /// </summary>
        private void ChooseProduct_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var row = viewProdExtraCost.GetSelected<ProductExtraCost>();
                if (row == null)                
                    return;
                
                if (decimal.Zero.Equals((decimal)row.UndertakingId) ||
                    string.IsNullOrEmpty(row.UndertakingCode))
                {
                    e.Cancel = true;
                    this.SetTextOnStatusBar(i18n("Informe um empreendimento."), BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                    return;
                }

                var cfl = sender as ChooseFromListHelper;
                cfl.Query = _undkProductServ.GetTableQueryByUndertaking(row.UndertakingId);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Copies the picked product's Id, Code and Name to the focused line. The line is added to
        /// the bound list if it is missing.
        /// </summary>
        private void ChooseProduct_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var row = viewProdExtraCost.GetSelected<ProductExtraCost>();
                if (row == null)
                    return;

                row.ProductId = e.Record[UndertakingProduct.FieldsName.Id].To<int>();
                row.ProductCode = e.Record[UndertakingProduct.FieldsName.Code].ToString();
                row.ProductName = e.Record[UndertakingProduct.FieldsName.Name].ToString();

                if (!_gridEditLine.Lines.Contains(row))
                    _gridEditLine.Lines.Add(row);
                SetFormMode(BoFormMode.Updeting);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Sets up the contract linked button on the id box, then builds the contract lookup.
        /// </summary>
        private void FormatControls()
        {
            var constHelper = new LinkedButtonHelper();
            constHelper.SetContract(this.lnkContract, this.txtContractId);
            FormatContract();
        }

        /// <summary>
        /// This query has no status filter. The lookup writes the contract Id into txtContractId
        /// and its CardName into txtBtnContract, whose text Save later stores as AlternateNumber.
        /// </summary>
        private void FormatContract()
        {
            TableQuery queryBuilder = GetContractQuery(false);
            _chooseContract = new ChooseFromListHelper(this.txtContractId, this.txtBtnContract, queryBuilder,
                Contract.FieldsName.Id, Contract.FieldsName.CardName, i18n("Contratos"));

            _chooseContract.VisbleColumns.Add(Contract.FieldsName.Id);
            _chooseContract.VisbleColumns.Add(Contract.FieldsName.CardCode);
            _chooseContract.VisbleColumns.Add(Contract.FieldsName.CardName);
        }

        /// <summary>
        /// Returns customer contracts joined to their classification (T0.ClassificationId = T1.Id)
        /// and limited to the condominium classification type. useStatusCondition adds the Active status
        /// filter.
        /// </summary>
        private static TableQuery GetContractQuery(bool useStatusCondition)
        {
            var tableAdapter = DBContractOne.CreateObject<Contract>();
            var tableClassification = DBContractOne.CreateObject<Classification>();
            var tableQueryBuilder = new TableQuery(tableAdapter, true, "T0");
            var tableQueryClassification = new TableQuery(tableClassification, false, "T1");

            tableQueryBuilder.Joins.Add(new Join(tableQueryClassification, new WhereCollection(new QueryParam(tableAdapter.Collumns[Contract.FieldsName.ClassificationId])
            { Value1Column = new QueryParam(tableClassification.Collumns[Classification.FieldsName.Id]) })));

            tableQueryBuilder.Where.Add(new QueryParam(tableAdapter.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
            tableQueryBuilder.Where.Add(new QueryParam(tableClassification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Condominium));

            if (useStatusCondition)
                tableQueryBuilder.Where.Add(new QueryParam(tableAdapter.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            return tableQueryBuilder;
        }

        /// <summary>
        /// A failure to find the unit only shows a status-bar warning. The item pick still
        /// completes with MeasureUnitId unchanged.
        /// </summary>
        private void FillMeasureUnitId(ChooseFromListEventArgs e, ProductExtraCost row)
        {
            try
            {
                string itemCode = e.Record[Obberel.DI.B1.Itens.Item.FieldsName.ItemCode].To<string>();
                bool basedOnGroup = true;
                row.MeasureUnitId = _unitService.GetUnitIfNotManual(itemCode, basedOnGroup);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
            }
        }

        #endregion

        #region GridViewEvents
        /// <summary>
        /// These checks compare the grid's focused column, not the column named in an event.
        /// </summary>
        private bool IsEdtingMeasurementUnit(GridView view) => ProductExtraCost.FieldsName.MeasureUnitId.Equals(view.FocusedColumn.FieldName);
        private bool IsEdtingQuantity(GridView view) => ProductExtraCost.FieldsName.Quantity.Equals(view.FocusedColumn.FieldName);
        private bool IsEdtingPriceUnit(GridView view) => ProductExtraCost.FieldsName.PriceUnit.Equals(view.FocusedColumn.FieldName);
        private bool IsEdtingType(GridView view) => ProductExtraCost.FieldsName.Type.Equals(view.FocusedColumn.FieldName);
        #endregion
        
        #region ButtonEvents

        /// <summary>
        /// Nothing is saved when the form is read-only; it goes straight to the success message and
        /// closes. Declining the confirmation returns with the form still open.
        /// </summary>
        private void Save()
        {
            if (FormHelper.IsFormReadOnly(this) == false)
            {
                if (!FormHelper.UserConfirm(this, i18n("Deseja salvar os registros?")))
                {
                    return;
                }

                // Only lines in state New or Update get the current contract id and the lookup box
                // text. Lines flagged Delete keep their values. The list is copied first so the
                // loop runs over a snapshot.
                _gridEditLine.Lines.ToList()
                                   .Where(c => Obberel.DI.eState.New.Equals(c.StateRecord) ||
                                               Obberel.DI.eState.Update.Equals(c.StateRecord))
                                   .ToList()
                                   .ForEach(c =>
                                   {
                                       c.ContractId = txtContractId.EditValue.To<int>();
                                       c.AlternateNumber = this.txtBtnContract.Text;
                                   });

                // The whole list, including unchanged and Delete-flagged lines, goes to the
                // service. A form opened for new entries stays in Add mode until this point, so it
                // always calls Add.
                if (BoFormMode.Add.Equals(base.FormMode))
                    _extraCostServ.Add(_gridEditLine.Lines.ToList());
                else
                    _extraCostServ.Update(_gridEditLine.Lines.ToList());

                SetFormMode(BoFormMode.Browser);
            }

                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
                this.DialogResult = DialogResult.OK;
                this.Close();          
        }

        /// <summary>
        /// An exception from Save is shown as an error and the form stays open, because closing
        /// happens only after saving succeeds.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes with a Cancel result. Lines edited in the grid are not sent to the service.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion

        #region Localização
        /// <summary>
        /// Applies localized text to the form, both buttons and the contract label.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.cmdOk.SetText();
            this.cmdCancel.SetText();
            this.lblContract.SetText();
        }

        /// <summary>
        /// Sets the OK button caption for Browser, Add and Updeting. Any other mode leaves the
        /// caption unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Browser:
                    pButton.Text = i18n("&OK");
                    break;
                case BoFormMode.Add:
                    pButton.Text = i18n("&Inserir");
                    break;
                case BoFormMode.Updeting:
                    pButton.Text = i18n("&Atualizar");
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
