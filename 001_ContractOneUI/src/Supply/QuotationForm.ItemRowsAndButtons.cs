/*
 * Builds parts of the quotation item grid and moves data between the `_quotation` model and the
 * `ItensData` table that the grid shows. Each supplier has its own columns in `ItensData`, named
 * by putting the supplier id in front of a quotation field name. The Set… methods copy quantities,
 * document references and prices into those columns, taking them from the quotation lines or from
 * each supplier's own lines. The button and key handlers add suppliers, show detail dialogs, and
 * save the quotation through `_quotationSaveService` according to its record state, then report
 * how long the save took on the status bar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.UI.Helpers.Extentions;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.DI.Supply.Quotations;
using ContractOne.UI.FormHelpers;
using ContractOne.DI.Factory;
using ContractOne.UI.Supply.Quotations;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.BandedGrid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.PaymentTerms;
using Obberel.Framework;
using Obberel.UI;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using ContractOne.Common.Verifications;
using static System.Windows.Forms.DialogResult;
using DevExpress.Utils;
using ContractOne.UI.ExtentionsUI;
using Localizations = ContractOne.Common.Localizations;

namespace ContractOne.UI.Supply
{
    public partial class QuotationForm : Obberel.UI.Form, IFormLanguage
    {
        #region Methods

        /// <summary>
        /// Adds the last-purchase columns to the item band and a matching column in `ItensData` for
        /// each one. The payment-term column gets a lookup editor, while the others are plain
        /// columns that cannot be edited. The later lookups by field name expect the price, doc
        /// entry, date and payment-term columns to be among the ones created here.
        /// </summary>
        private void CreateColumnsLastPurchaseData(GridBand itemBand, List<TableAdapterField> columnsQuotation)
        {
            // Keeps only the quotation fields whose name appears in `_purchaseColumnNames`, in the
            // order they come in `columnsQuotation`.
            var columns = columnsQuotation.Where(c => _purchaseColumnNames.Select(l => l).Contains(c.Name));

            foreach (var f in columns)
            {
                if(f.Name != QuotationLine.FieldsName.GroupNumLastPrice)
                {
                    var col = new BandedGridColumn
                    {
                        Caption = f.Description, 
                        FieldName = f.Name, 
                        Name = f.Name
                    };
                    itemBand.Columns.Add(col);
                    col.Visible = true;
                    // The data column takes the field's own type, so the grid's numeric and date
                    // formatting work on real values.
                    ItensData.Columns.Add(f.Name, f.GetDbType());
                    col.OptionsColumn.AllowEdit = false;
                } 
                else if (f.Name == QuotationLine.FieldsName.GroupNumLastPrice)
                {
                    // With only a name given, the payment-term data column has type string. The
                    // lookup editor shows the matching payment-term name in its place.
                    ItensData.Columns.Add(f.Name);
                    var pmToBindColumnLookUp = new BandedGridColumnLookUp()
                    {
                        Caption = f.Description, 
                        FieldName = f.Name, 
                        Name = f.Name
                    };

                    itemBand.Columns.Add(pmToBindColumnLookUp);
                    pmToBindColumnLookUp.Visible = true;
                    CreateLookupGrupNum(pmToBindColumnLookUp);
                }
            }

            // The price is shown with two decimals, so 12.5 shows as 12.50.
            var priceColumn = itemBand.Columns[QuotationLine.FieldsName.LastPrice];
            priceColumn.DisplayFormat.FormatType = FormatType.Numeric;
            priceColumn.DisplayFormat.FormatString = "F2";
            itemBand.Columns[QuotationLine.FieldsName.DocEntryLastPrice].SetLinkedButton(BoLinkedObject.lf_PurchaseInvoice);
            itemBand.Columns[QuotationLine.FieldsName.GroupNumLastPrice].ToolTip = Localizations.LanguageExtension.i18n("Condição de Pagamento");

            var dateEdit = new RepositoryItemDateEdit();
            dateEdit.NullText = "";
            // A stored `DateTime.MinValue` counts as no date, so the cell is shown empty and not
            // as the minimum date.
            dateEdit.NullDate = DateTime.MinValue;
            dateEdit.NullValuePrompt = "";

            var columDate = itemBand.Columns[QuotationLine.FieldsName.DateLastPrice];
            columDate.ColumnEdit = dateEdit;

            // The button on the price cell opens the last-purchase detail for the focused row. It
            // passes the row's item code and the doc entry of the last purchase.
            priceColumn.SetLinkedButton((object button, ButtonPressedEventArgs e) =>
            {
                var rowFocused = QuotationAdvBandedGridView.GetFocusedDataRow();
                var itemCode = rowFocused[QuotationLine.FieldsName.ItemCode].ToString();
                var docEntry = rowFocused[QuotationLine.FieldsName.DocEntryLastPrice].To<int>();
                new QuatationPurchaseLastForm(itemCode, docEntry).ShowDialog(this);
            }, false);
        }

        /// <summary>
        /// Fills a grid lookup with every payment term read through `DBContractOne`. It stores
        /// `GroupNum` and shows `PymntGroup`, so the cell keeps the numeric key and displays its
        /// name.
        /// </summary>
        private void CreateLookupGrupNum(BandedGridColumnLookUp bandedCol)
        {
            var gridLookUpEdit = new RepositoryItemGridLookUpEdit();
            var paymentTerms = DBContractOne.GetAll<PaymentTerm>();

            gridLookUpEdit.DataSource = paymentTerms.ToDataTable();
            gridLookUpEdit.DisplayMember = PaymentTerm.FieldsName.PymntGroup;
            gridLookUpEdit.ValueMember = PaymentTerm.FieldsName.GroupNum;

            gridLookUpEdit.View.BestFitColumns();
            gridLookUpEdit.View.Columns.AddVisible(PaymentTerm.FieldsName.GroupNum, PaymentTerm.Description.PymntGroup);
            gridLookUpEdit.View.Columns.AddVisible(PaymentTerm.FieldsName.PymntGroup, PaymentTerm.Description.PymntGroup);

            // The key column is added only so the lookup can match values. It is hidden, which
            // leaves the payment-term name as the only visible column.
            gridLookUpEdit.View.Columns[PaymentTerm.FieldsName.GroupNum].Visible = false;
            gridLookUpEdit.View.OptionsView.ShowColumnHeaders = false;
            gridLookUpEdit.View.OptionsView.ShowIndicator = false;
            gridLookUpEdit.View.OptionsView.ShowPreviewRowLines = DefaultBoolean.True;
            gridLookUpEdit.View.OptionsView.ShowPreviewRowLines = DefaultBoolean.True;

            bandedCol.ColumnEdit = gridLookUpEdit;
            QuotationGrid.AllowDrop = true;
            // The lookup shows names but the column stays read-only, so the user can see the
            // payment term and cannot change it here.
            bandedCol.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Does the same as the payment-term lookup, but for destination document types. It stores
        /// their `ID` and shows their `Description`, and the column stays read-only.
        /// </summary>
        private void CreateLookupTypeColumn(BandedGridColumnLookUp bandedCol)
        {
            var gridLookUpEdit = new RepositoryItemGridLookUpEdit();
            // Every destination document type 010 declares (contract, purchase order) can be picked
            // in this column.
            var documentsType = DBContractOne.GetAll<QuotationDestinationDocType>().ToList();

            gridLookUpEdit.DataSource = documentsType.ToDataTable();
            gridLookUpEdit.DisplayMember = QuotationDestinationDocType.FieldsName.Description;
            gridLookUpEdit.ValueMember = QuotationDestinationDocType.FieldsName.ID;

            gridLookUpEdit.View.BestFitColumns();
            gridLookUpEdit.View.Columns.AddVisible(QuotationDestinationDocType.FieldsName.ID, QuotationDestinationDocType.FieldsDescription.ID);
            gridLookUpEdit.View.Columns.AddVisible(QuotationDestinationDocType.FieldsName.Description, QuotationDestinationDocType.FieldsDescription.Description);

            gridLookUpEdit.View.Columns[QuotationDestinationDocType.FieldsName.ID].Visible = false;
            gridLookUpEdit.View.OptionsView.ShowColumnHeaders = false;
            gridLookUpEdit.View.OptionsView.ShowIndicator = false;
            gridLookUpEdit.View.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            gridLookUpEdit.View.OptionsView.ShowVerticalLines = DefaultBoolean.True;

            bandedCol.ColumnEdit = gridLookUpEdit;
            QuotationGrid.AllowDrop = true;
            bandedCol.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Opens the detail dialog for the focused row. It finds the first quotation line with the
        /// same item code and passes that line's `Itens`. If no line matches, `First` throws and
        /// the error is shown in a message; if no row is focused, nothing happens.
        /// </summary>
        private void ShowQuantityDetails(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                var quotationRow = QuotationAdvBandedGridView.GetFocusedDataRow();
                if (quotationRow == null) return;
                var itemCode = quotationRow[QuotationLine.FieldsName.ItemCode].ToString();
                var quotationLine = _quotation.Lines.First(c => c.ItemCode == itemCode);
                new QuotationLineDetailsForm(quotationLine.Itens.ToList()).ShowDialog(this);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
             
      
        /// <summary>
        /// Clearing the data source before binding it again makes the grid rebind to `ItensData`,
        /// so columns added since the last binding appear. The widths are then fitted to the new
        /// content.
        /// </summary>
        void FillItens()
        {
            QuotationGrid.DataSource = null;
            QuotationGrid.DataSource = ItensData;
            QuotationAdvBandedGridView.BestFitColumns();
        }

        /// <summary>
        /// Copies the quantity and unit of measure from the quotation lines into the base columns
        /// of each row, matching by item code. Every matching line writes in turn, so if two lines
        /// share an item code, the last one in `_quotation.Lines` decides the values.
        /// </summary>
        void SetQuantityRequestedInRowItem()
        {
            foreach (DataRow row in ItensData.Rows)
            {
                foreach (var line in _quotation.Lines)
                {
                    if (row[QuotationLine.FieldsName.ItemCode].ToString() == line.ItemCode)
                    {
                        row[QuotationLine.FieldsName.Quantity] = line.Quantity;
                        row[QuotationLine.FieldsName.MeasureUnitId] = line.MeasureUnitId;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the base quantity, doc entry, line number and object type into each supplier's
        /// own columns. It overwrites a value only if it is still zero. The economical-purchase
        /// band is the exception: its values are always overwritten, so it follows the requested
        /// data.
        /// </summary>
        void SetQuantityRequestedInNewRowSupplier()
        {
            foreach (var supplier in _quotation.Suppliers)
            {
                foreach (DataRow row in ItensData.Rows)
                {
                    // `To<decimal>()` turns the cell into a number before the test. For example,
                    // with a supplier id of S1, the cell named S1 plus the Quantity field is
                    // filled from the base Quantity only while it is 0.
                    if(row[supplier.SupplierId + QuotationLine.FieldsName.Quantity].To<decimal>() == 0 || supplier.SupplierId.Equals(EconomicalPurchaseBandedName))
                        row[supplier.SupplierId + QuotationLine.FieldsName.Quantity] = row[QuotationLine.FieldsName.Quantity];

                    if (row[supplier.SupplierId + QuotationLine.FieldsName.DocEntry].To<int>() == 0 || supplier.SupplierId.Equals(EconomicalPurchaseBandedName))
                        row[supplier.SupplierId + QuotationLine.FieldsName.DocEntry] = row[QuotationLine.FieldsName.DocEntry];

                    if (row[supplier.SupplierId + QuotationLine.FieldsName.LineNum].To<int>() == 0 || supplier.SupplierId.Equals(EconomicalPurchaseBandedName))
                        row[supplier.SupplierId + QuotationLine.FieldsName.LineNum] = row[QuotationLine.FieldsName.LineNum];

                    if (row[supplier.SupplierId + QuotationLine.FieldsName.ObjType].To<int>() == 0 || supplier.SupplierId.Equals(EconomicalPurchaseBandedName))
                        row[supplier.SupplierId + QuotationLine.FieldsName.ObjType] = row[QuotationLine.FieldsName.ObjType];
                }
            }
        }

        /// <summary>
        /// Loads the stored line values of one supplier into that supplier's columns on every row.
        /// It throws if the supplier id is not in the quotation. It also throws when a row has no
        /// matching supplier line, and rows already written by then keep their new values.
        /// </summary>
        void SetItensDataBySupplier(string supplierId)
        {
            var supplier = _quotation.Suppliers.FirstOrDefault(c => c.SupplierId == supplierId);

            if(supplier == null)
                throw new Exception(Localizations.LanguageExtension.i18n("Não foi possível atualizar as linhas do fornecedor ") + supplierId);

            // Marking the supplier as modified makes the save include its changed lines. The
            // economical supplier is never marked here.
            if(!supplier.EconomicalSupplier)
                supplier.SetModifyState();

            foreach (DataRow row in ItensData.Rows)
            {
                var rowItemCode = row[QuotationSupplierLine.FieldsName.ItemCode].ToString();
                // The matching supplier line is looked up from the row and its item code, and this
                // lookup decides which of the supplier's lines feeds the row.
                var supplierLine = GetSupplierLineByQuotationLineRow(supplier, row, rowItemCode);
                if (supplierLine == null) throw new Exception(Localizations.LanguageExtension.i18n("Não encontrado linha para o fornecedor [{0}]-[{1}] referente ao item [{2}]", supplier.SupplierId, supplier.SupplierName, rowItemCode));
                // Thirteen fields are copied, from quantity and prices through totals, analysis
                // values and the source document reference (doc entry, line number and object
                // type).
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.Quantity] = supplierLine.Quantity;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceUnitAfterDisc] = supplierLine.PriceUnitAfterDisc;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceUnit] = supplierLine.PriceUnit;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.DiscountValue] = supplierLine.DiscountValue;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.DiscountPercent] = supplierLine.DiscountPercent;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.Comments] = supplierLine.Comments;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotal] = supplierLine.LineTotal;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.BestOffer] = supplierLine.BestOffer;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceAnalysis] = supplierLine.PriceAnalysis;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotalOfAnalysis] = supplierLine.LineTotalOfAnalysis;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.DocEntry] = supplierLine.DocEntry;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineNum] = supplierLine.LineNum;
                row[supplier.SupplierId + QuotationSupplierLine.FieldsName.ObjType] = supplierLine.ObjType;
            }
        }

        /// <summary>
        /// Fills the columns under `prefix` with the requested quantities. When items are not
        /// grouped, each row matches its own quotation line through `IsTheSameLineOfTheDataRow`,
        /// and the document reference is copied along with the quantity. When items are grouped,
        /// rows match by item code and only the quantity is copied.
        /// </summary>
        void SetQuantityRequestedInRowSupplier(string prefix)
        {
            if (_notGroupItemOnQuotation)
            {
                foreach (DataRow row in ItensData.Rows)
                {
                    foreach (var line in _quotation.Lines)
                    {
                        if (line.IsTheSameLineOfTheDataRow(row))
                        {
                            row[prefix + QuotationSupplierLine.FieldsName.Quantity] = line.Quantity;
                            row[prefix + QuotationSupplierLine.FieldsName.DocEntry] = line.DocEntry;
                            row[prefix + QuotationSupplierLine.FieldsName.ObjType] = line.ObjType;
                            row[prefix + QuotationSupplierLine.FieldsName.LineNum] = line.LineNum;
                        }
                    }
                }
            }
            else
            {
                foreach (DataRow row in ItensData.Rows)
                {
                    foreach (var line in _quotation.Lines)
                    {
                        if (row[QuotationLine.FieldsName.ItemCode].ToString() == line.ItemCode)
                        {
                            row[prefix + QuotationSupplierLine.FieldsName.Quantity] = line.Quantity;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the business partner search. If a partner is chosen, it is added as a supplier. A
        /// partner already present among the suppliers that are not deleted is refused with an
        /// error; a deleted supplier with the same code does not block it.
        /// </summary>
        private void AddBusinessParnterButtonClick(object sender, EventArgs e)
        {
            try
            {
                var form = new QuotationBusinessPartnerSearchForm(Program.GetCompanyDb(), _quotation.CompanyId);
                form.TopMost = true;
                // Records which child window is open, which the drag-and-drop handling reads to
                // know where a drop comes from.
                _windowDragDrop = ChildWindow.Supplier;
                var messageDialogResult = form.ShowDialog(this);
                if (messageDialogResult == OK)
                {
                    if (_quotation.Suppliers.Where(supplier => !supplier.StateRecord.Equals(eState.Deleted)).ToList()
                            .Exists(c => c.SupplierId == form.BusinessPartnerSelected.CardCode))
                        throw new Exception(Localizations.LanguageExtension.i18n("Fornecedor já existe na cotação"));

                    Cursor = Cursors.WaitCursor;
                    AddNewBusinessPartner(form.BusinessPartnerSelected.CardCode);
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception exception)
            {
                // The cursor is set back here as well, because an exception from the add step
                // skips the reset after it.
                Cursor = Cursors.Default;
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Adds a new supplier, with its code, name and payment term taken from the business
        /// partner record. The payment term group is narrowed to `short` to fit `ConditionPayment`.
        /// Only `_quotation.Suppliers` is changed; the grid columns are not built here.
        /// </summary>
        private void AddNewBusinessPartner(string cardCode)
        {
            var businessPartner = GetBusinessPartnerIfIsValidFor(cardCode);
            var supplier = DBContractOne.CreateObject<QuotationSupplier>();
            supplier.SupplierId = businessPartner.CardCode;
            supplier.SupplierName = businessPartner.CardName;
            supplier.ConditionPayment = (short)businessPartner.GroupNum;
            _quotation.Suppliers.Add(supplier);
        }

        /// <summary>
        /// Loads the partner by card code and returns it unless it counts as inactive.
        /// </summary>
        private BusinessPartner GetBusinessPartnerIfIsValidFor(string cardCode)
        {
            var businessPartner = new BusinessPartner(Program.GetCompanyDb());
            businessPartner.GetByKey(cardCode);
            var validFor = businessPartner.validFor == eYesNo.Yes.ToYesNoString();
            var hasNotValidDate = businessPartner.frozenFrom == DateTime.MinValue && businessPartner.frozenTo == DateTime.MinValue;
            var validDate = businessPartner.frozenFrom < DataBaseAdapter.GetServerDate() || businessPartner.frozenTo > DataBaseAdapter.GetServerDate();
            // A partner not flagged as valid is refused if both frozen dates are unset. It is also
            // refused if the frozen-from date is earlier than the server date, or the frozen-to
            // date is later than it. In every other case the partner is returned.
            if (validFor == false)
                if (hasNotValidDate || validDate) throw new Exception(Localizations.LanguageExtension.i18n("Parceiro [{0}] está inativo", businessPartner.CardCode));
            return businessPartner;
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The grid's data source is refreshed before the form closes, so any value being
                // edited is pushed to the row first.
                QuotationAdvBandedGridView.GridControl.RefreshDataSource();
                Activate();
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Asks the user to confirm, fills the quotation from the form, and saves it according to
        /// its record state. A queued quotation is added and a modified one is updated. The New and
        /// Deleted states save nothing, but the form still closes with OK. The `finally` block runs
        /// even when the user declines, so the cursor, status text and wait form are always reset.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.UserConfirm(Localizations.LanguageExtension.i18n("Deseja realmente salvar a cotação?"))) return;
                Cursor = Cursors.WaitCursor;

                // The start time is taken before `FillClass`, so the duration shown includes
                // filling the model as well as saving it.
                ProcessDuration = DataBaseAdapter.GetServerDate();
                FillClass();

                switch (_quotation.StateRecord)
                {
                    case eState.InDataQueue:
                        _quotationSaveService.AddQuotation(_quotation);
                        break;
                    case eState.New:
                        break;
                    case eState.Deleted:
                        break;
                    case eState.Modified:
                        _quotationSaveService.UpdateQuotation(_quotation);
                        break;
                }

                DialogResult = OK;
                Close();
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                SetTextProcessDuration();
                CloseWaitForm();
            }
        }

        /// <summary>
        /// Shows on the status bar the time since `ProcessDuration`, measured with the server
        /// clock. The `hh` format shows only the hours part, so a save of 75 seconds shows as
        /// 00:01:15, and whole days are not shown.
        /// </summary>
        private void SetTextProcessDuration()
        {
            if (Verify.IsValidDate(ProcessDuration))
            {
                var timeSpainIncremental = DataBaseAdapter.GetServerDate().Subtract(ProcessDuration);
                SetTextOnStatusBar($"{Localizations.LanguageExtension.i18n("Tempo de execução para salvar cotação: ")}{timeSpainIncremental:hh\\:mm\\:ss}");
            }
        }

        /// <summary>
        /// F2 is checked on its own, and the other keys form one chain starting at F3. F9 opens the
        /// supplier data form for the supplier id kept in the focused column's `Tag`; a column with
        /// no tag passes null.
        /// </summary>
        private void QuotationFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) NewItemButtonClick(sender, e);
            if (e.KeyCode == Keys.F3) RemoveItemButtonClick(sender, e);
            else if (e.KeyCode == Keys.F4) AddBusinessParnterButtonClick(sender, e);
            else if (e.KeyCode == Keys.Escape) CancelButtonClick(sender, e);
            else if (e.KeyCode == Keys.F9) OpenQuotationSupplierDataForm(QuotationAdvBandedGridView.FocusedColumn.Tag?.ToString());
        }

        private void RemoveItemButtonClick(object sender, EventArgs e)
        {
            // The remove options appear in a context menu 50 pixels below the top of the new-item
            // button.
            contextMenuStripRemove.Show(this, new Point(NewItemButton.Left, NewItemButton.Top + 50));
        }

        /// <summary>
        /// Reacts only to a supplier's accept column, whose name is its `Tag` (the supplier id)
        /// plus the Accept field name. The value is written into the row straight away, before the
        /// edit is committed. This lets the value-changed handler and the selected total already
        /// see the new value.
        /// </summary>
        private void QuotationAdvBandedGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.Name == e.Column.Tag?.ToString() + QuotationSupplierLine.FieldsName.Accept)
                {
                    var row = QuotationAdvBandedGridView.GetFocusedDataRow();
                    row[e.Column.Name] = e.Value;
                    QuotationAdvBandedGridViewCellValueChanged(sender, e);
                    SetSelectedTotal();
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }
        #endregion
    }
}
