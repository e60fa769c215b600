/*
 * Shows one quotation in a banded grid, with one row per quotation line and one band per supplier.
 * The constructor fills the DataTable ItensData from the lines, adds a band for each supplier, and
 * fills that supplier's values into every row. It subscribes to the quotation's Lines and
 * Suppliers change events so that later additions reach the table and the bands. The form is made
 * read-only for quotations that are browsed or finished, and every failure while filling is shown
 * as an error message instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.Parameters;
using Obberel.UI.Permissions;
using ContractOne.DI.Supply.Quotations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.DI.Supply;

namespace ContractOne.UI.Supply
{
    public partial class QuotationForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Integer value of the purchase-request link kind, taken from the
        /// Obberel.UI.BoLinkedObject enum.
        /// </summary>
        private const int lf_PurchaseRequest = (int)Obberel.UI.BoLinkedObject.lf_PurchaseRequest;

        private Dictionary<string, Control> _binds = new Dictionary<string, Control>();

        private ContractOne.Common.Helpers.IPercentageCalculator _percCalculator;
        private ContractOne.DI.Supply.Quotations.IQuotationService _quotationSaveService;
        private ContractOne.DI.Supply.IRequestPurchaseLineSboService _reqPurchaseServ;

        /// <summary>
        /// Grid data with one row per quotation line. Rows are written by column name, so the
        /// QuotationLine.FieldsName columns must exist before SetItensData runs; indexing a missing
        /// DataRow column throws, and that error is caught and shown.
        /// </summary>
        private DataTable ItensData { get; set; }
        private readonly Quotation _quotation;
        private ChildWindow _windowDragDrop;
        private GridHitInfo downHitInfo = null;
        private SuperToolTip _toolTip = new SuperToolTip();
        public DateTime ProcessDuration { get; set; }
        /// <summary>
        /// Copied from quotation.NotGroupItem in the constructor.
        /// </summary>
        public bool _notGroupItemOnQuotation { get; set; }

        /// <summary>
        /// File name under which the grid's print settings are kept.
        /// </summary>
        private const string PrintPreview = "QuotationFormPrintSettings.xml";

        private const string EconomicalPurchaseBandedName = "EconomicalPurchaseBandedName";

        private GridBand EconomicalPurchaseBand;

        /// <summary>
        /// The steps run in a fixed order: services are resolved and the lines loaded, then the
        /// table, bands and controls are filled, and only then are the change events hooked and the
        /// checkbox handlers applied.
        /// </summary>
        public QuotationForm(Quotation quotation)
        {
            // The permission check comes first, before InitializeComponent creates any control.
            Permission.HasPermission(Security.Quotation, Obberel.DI.B1.UserPermissions.PermissionType.Write, true);

            InitializeComponent();

            SetAllText();
            WindowState = FormWindowState.Maximized;

            _percCalculator = new PercentageCalculator();
            _reqPurchaseServ = DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Supply.IRequestPurchaseLineSboService>(this);
            _quotationSaveService = DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Supply.Quotations.IQuotationService>(this);
            ItensData = new DataTable();

            this._quotation = quotation;

            this._notGroupItemOnQuotation = quotation.NotGroupItem;

            // Must run before SetItensData, which reads _quotation.Lines.
            _quotation.FillLines();

            FormatControls();
            SetItensData();
            SetBinds();
            QuotationGrid.RefreshDataSource();
            FillControls();
            FillItens();
            // A quotation in browse state or already finished (converted) is shown read-only. IsEditableForm
            // is narrower and treats every status other than OnQuotation as not editable.
            if (quotation.StateRecord == Obberel.DI.eState.Browse || quotation.StatusEnum == QuotationStatusEnum.Finished)
                SetFormReadOnly();

            // The handlers are hooked only after the initial fill. A line or supplier added to the
            // collections before this point is written only by SetItensData and is not added a
            // second time by the handlers.
            _quotation.Suppliers.CollectionChanged += SuppliersCollectionChanged;
            _quotation.Lines.CollectionChanged += LinesCollectionChanged;

            SetSelectedTotal();

            SetEconomicalPurchaseData();

            // The checkbox handlers are called directly so that the grid matches the checkboxes'
            // initial state.
            checkBoxEconomicalPurchase_CheckedChanged(this, new System.EventArgs());
            checkBoxLastPurchase_CheckedChanged(this, new System.EventArgs());

            SetEventsFromService(_reqPurchaseServ);
        }

        private void SetFormReadOnly()
        {
            // The chained assignment sets all seven controls to Enabled = false.
            this.NewItemButton.Enabled = this.RemoveItemButton.Enabled = this.AddBusinessParnterButton.Enabled = this.selectButton.Enabled = this.autoBestOferCheckBox.Enabled = this.commentsTxt.Enabled = this.dateLimitTxt.Enabled = false;
            // Every grid column is locked, including supplier columns added by AddBandSupplier
            // before this call.
            foreach (GridColumn col in QuotationAdvBandedGridView.Columns)
            {
                col.OptionsColumn.ReadOnly = true;
            }
        }

        /// <summary>
        /// Switches the four context-menu actions for removing a supplier, picking best offers and
        /// selecting, all together.
        /// </summary>
        private void EnableControls(bool enable)
        {
            this.removeSupplierToolStripMenuItem.Enabled = enable;
            this.bestOfferToolStripMenuItem.Enabled = enable;
            this.bestOfferByTotalOfSupplierMenuItem.Enabled = enable;
            this.selectToolStripMenuItem.Enabled = enable;
        }

        /// <summary>
        /// True only for OnQuotation, so a quotation in any other status counts as not editable.
        /// </summary>
        private bool IsEditableForm()
        {
            return this._quotation.StatusEnum == QuotationStatusEnum.OnQuotation;
        }

        /// <summary>
        /// The header has three areas: left holds the quotation id and the limit date on two lines,
        /// the middle is empty, and the right holds the translated print date and time text. The
        /// footer puts the translated page text on the right.
        /// </summary>
        private PageHeaderFooter GetHeaderFooter()
        {
            return new PageHeaderFooter(
                new PageHeaderArea(
                    new string[]
                        {
                            $"{"Cotação: ".i18n()}{_quotation.Id}\r\n" +$"{"Data Limite: ".i18n()}{_quotation.DateLimit.ToShortDateString()}",
                            "", "[Data de Impressão]-[Horário de Impressão]".i18n()
                        },
                    new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0), BrickAlignment.Near),
                new PageFooterArea(
                    new string[] { "", "", "[Pág. #]".i18n() },
                        new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0), BrickAlignment.Near));
        }

        /// <summary>
        /// Errors are caught and shown, not rethrown, so the rows and bands added before a failure
        /// stay in the grid.
        /// </summary>
        private void SetItensData()
        {
            try
            {
                foreach (QuotationLine line in _quotation.Lines)
                {
                    // Fills the same fields as the Add branch of LinesCollectionChanged. A new
                    // QuotationLine field must be added in both places.
                    var row = ItensData.NewRow();
                    row[QuotationLine.FieldsName.Id] = line.Id;
                    row[QuotationLine.FieldsName.ItemCode] = line.ItemCode;
                    row[QuotationLine.FieldsName.Quantity] = line.Quantity;
                    row[QuotationLine.FieldsName.ItemName] = line.ItemName;
                    row[QuotationLine.FieldsName.DocTypeId] = line.DocTypeId;
                    row[QuotationLine.FieldsName.MeasureUnitId] = line.MeasureUnitId;
                    row[QuotationLine.FieldsName.LastPrice] = line.LastPrice;
                    row[QuotationLine.FieldsName.GroupNumLastPrice] = line.GroupNumLastPrice;
                    row[QuotationLine.FieldsName.DateLastPrice] = line.DateLastPrice;
                    row[QuotationLine.FieldsName.DocEntryLastPrice] = line.DocEntryLastPrice;
                    row[QuotationLine.FieldsName.MeasureUnitIdLastPrice] = line.MeasureUnitIdLastPrice;
                    row[QuotationLine.FieldsName.DocEntry] = line.DocEntry;
                    row[QuotationLine.FieldsName.LineNum] = line.LineNum;
                    row[QuotationLine.FieldsName.ObjType] = line.ObjType;
                    row[QuotationLine.FieldsName.FreeTxt] = line.FreeTxt;
                    ItensData.Rows.Add(row);
                }

                // The column names of a supplier line, read once from a new QuotationSupplierLine
                // instance and reused for every RefreshRowBy call.
                var tableadapLine = new QuotationSupplierLine().Collumns.Select(c => c.Name).ToList();
                foreach (QuotationSupplier supplier in _quotation.Suppliers)
                {
                    // Each supplier gets its band first and then is applied to every row. For
                    // example, 3 lines and 2 suppliers give 2 bands and 6 RefreshRowBy calls.
                    AddBandSupplier(supplier);
                    foreach (DataRow r in ItensData.Rows)
                    {
                        this.RefreshRowBy(supplier, r, tableadapLine);
                    }
                }
            }
            catch (Exception exc)
            {
                ShowMessageError(exc, false);
            }
        }

        /// <summary>
        /// Keeps ItensData in step with lines added after construction. Only the first entry of
        /// NewItems or OldItems is read.
        /// </summary>
        private void LinesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    // The as cast yields null for an item that is not a QuotationLine. The
                    // exception thrown then is caught below and shown as an error.
                    var line = e.NewItems[0] as QuotationLine;
                    if (line == null)
                        throw new Exception("linha não pode ser incluída (Linha do fornecedor)".i18n());

                    var row = ItensData.NewRow();
                    row[QuotationLine.FieldsName.Id] = line.Id;
                    row[QuotationLine.FieldsName.DocTypeId] = line.DocTypeId;
                    row[QuotationLine.FieldsName.ItemCode] = line.ItemCode;
                    row[QuotationLine.FieldsName.Quantity] = line.Quantity;
                    row[QuotationLine.FieldsName.ItemName] = line.ItemName;
                    row[QuotationLine.FieldsName.MeasureUnitId] = line.MeasureUnitId;
                    row[QuotationLine.FieldsName.LastPrice] = line.LastPrice;
                    row[QuotationLine.FieldsName.DateLastPrice] = line.DateLastPrice;
                    row[QuotationLine.FieldsName.DocEntryLastPrice] = line.DocEntryLastPrice;
                    row[QuotationLine.FieldsName.GroupNumLastPrice] = line.GroupNumLastPrice;
                    row[QuotationLine.FieldsName.MeasureUnitIdLastPrice] = line.MeasureUnitIdLastPrice;
                    row[QuotationLine.FieldsName.DocEntry] = line.DocEntry;
                    row[QuotationLine.FieldsName.LineNum] = line.LineNum;
                    row[QuotationLine.FieldsName.ObjType] = line.ObjType;
                    row[QuotationLine.FieldsName.FreeTxt] = line.FreeTxt;
                    ItensData.Rows.Add(row);
                }
                else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    // A removed quotation line does not delete its row from ItensData here. The
                    // quotation itself removes the matching supplier lines.
                    var lineRemoved = e.OldItems[0] as QuotationLine;
                    if (lineRemoved == null)
                        throw new Exception("linha não pode ser removida (Linha do fornecedor)".i18n());
                }
            }
            catch (Exception exc)
            {
                ShowMessageError(exc, false);
            }
        }

        /// <summary>
        /// Only Add is handled; every other change to the supplier collection leaves the grid as it
        /// is.
        /// </summary>
        private void SuppliersCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    // After the new supplier's band is added, FillItens runs again so that the
                    // band's columns get their values.
                    AddBandSupplier(e.NewItems[0] as QuotationSupplier);
                    FillItens();
                }
            }
            catch (Exception exc)
            {
                ShowMessageError(exc, false);
            }
        }

        #region Designer Functions

        #endregion
    }
}
