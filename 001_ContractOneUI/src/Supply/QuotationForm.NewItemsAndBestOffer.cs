/*
 * Keeps the quotation comparison grid and the quotation object in step. Edits to a supplier cell
 * go into the quotation's supplier totals. The economic analysis data, the best offer and the
 * approved total are then recomputed. Request lines are added either one quotation line per
 * request line or grouped by item code, depending on _notGroupItemOnQuotation. Double-clicking a
 * band header opens the supplier dialog, which then re-prorates freight and discount.
 * RefreshRowsBySupplier copies supplier line values back into ItensData columns named supplier
 * code plus field name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Supply.Quotations;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Helpers.Events;

namespace ContractOne.UI.Supply {
    public partial class QuotationForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage {
        /// <summary>
        /// Per-supplier columns are named by their Tag (the supplier code) followed by a field
        /// name. For example, Tag "S1" and the PriceUnit field name give the column "S1" + that
        /// name, and the parts are read back from the focused row the same way.
        /// </summary>
        private void QuotationAdvBandedGridViewCellValueChanged(System.Object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            try {
                ContractOne.DI.Supply.Quotations.QuotationSupplierLineParam param = new ContractOne.DI.Supply.Quotations.QuotationSupplierLineParam();
                System.Data.DataRow dataRow = this.QuotationAdvBandedGridView.GetFocusedDataRow();
                param.ItemCode = dataRow[ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.ItemCode].ToString();
                // Columns without a Tag are not supplier columns, so edits to them change nothing
                // in the quotation.
                if(e.Column.Tag == null)
                    return;
                // Only these four supplier fields fill the param from the row. Any other tagged
                // column leaves only ItemCode set, and that param still goes to
                // RefreshSupplierTotal.
                if(e.Column.Name == e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Quantity || e.Column.Name == e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.PriceUnit || e.Column.Name == e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Comments || e.Column.Name == e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Accept) {
                    param.CardCode = e.Column.Tag.ToString();
                    param.PriceUnit = dataRow[e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.PriceUnit].To<System.Decimal>();
                    param.Quantity = dataRow[e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Quantity].To<System.Decimal>();
                    param.Comments = dataRow[e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Comments].ToString();
                    // DBNull is tested first so an empty Accept cell counts as false instead of
                    // being converted.
                    param.Accept = !System.DBNull.Value.Equals(dataRow[e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Accept]) && dataRow[e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Accept].To<System.Boolean>();
                    param.DocEntry = dataRow[e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.DocEntry].To<System.Int32>();
                    param.LineNum = dataRow[e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.LineNum].To<System.Int32>();
                    param.ObjType = dataRow[e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.ObjType].To<System.Int32>();
                }
                // The order matters: supplier totals are refreshed first, so the economic analysis
                // and the best offer below read the updated values.
                this._quotation.RefreshSupplierTotal(param);
                SetEconomicalPurchaseData();
                // Changing Accept alters which lines count as approved, so only then is the
                // approved total recomputed here.
                if(e.Column.Name == e.Column.Tag?.ToString() + ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Accept)
                    SetSelectedTotal();
                // With automatic best offer on, the best offer is recomputed after every edit and
                // the approved total is set again, possibly a second time in the same call.
                if(autoBestOferCheckBox.Checked) {
                    this.SetBetterOffert();
                    SetSelectedTotal();
                }
                QuotationGrid.RefreshDataSource();
                QuotationAdvBandedGridView.RefreshData();
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Formats with the current culture's "n2" pattern, so 1234.5 shows as "1,234.50" under an
        /// en-US culture.
        /// </summary>
        private void SetSelectedTotal() {
            TotalApprovalsTxt.EditValue = this._quotation.GetBestOfferTotal().ToString("n2");
        }
        /// <summary>
        /// Spreads the supplier's freight and discount over its lines, passing each line the
        /// supplier-wide products total as the base. Supplier totals are recalculated only after
        /// every line has its new line total.
        /// </summary>
        private void CalcFreightAndDiscountProratedLines(
            ContractOne.DI.Supply.Quotations.QuotationSupplier supplier
        ) {
            // Summed once before the loop so every line is prorated against the same base total.
            decimal sumProductsTotalValue = supplier.Lines.Sum(c => c.ProductsTotalValue);
            supplier.Lines.ToList().ForEach(c => {
                        c.CalcFreightProrated(sumProductsTotalValue, supplier.FreightValue);
                        c.CalcDiscountProrated(sumProductsTotalValue, supplier.DiscountValue);
                        c.CalcLineTotal();
                    });
            supplier.CalcTotal();
            supplier.CalcTotalAfterDiscount();
        }
        /// <summary>
        /// Exports the grid as shown to an .xls file; nothing is written if the dialog is
        /// cancelled.
        /// </summary>
        private void ExcelToolStripMenuItemClick(System.Object sender, System.EventArgs e) {
            try {
                using(var saveFileDialog = new System.Windows.Forms.SaveFileDialog() {
                    Filter = "Excel|*.xls",
                }) {
                    if(saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                        this.QuotationAdvBandedGridView.ExportToXls(saveFileDialog.FileName);
                        ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                    }
                }
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Despite the handler's name, the file chosen here is written as PDF.
        /// </summary>
        private void TextToolStripMenuItemClick(System.Object sender, System.EventArgs e) {
            try {
                using(var saveFileDialog = new System.Windows.Forms.SaveFileDialog() {
                    Filter = "Pdf|*.Pdf",
                }) {
                    if(saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                        this.QuotationAdvBandedGridView.ExportToPdf(saveFileDialog.FileName);
                        ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                    }
                }
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// The search dialog is scoped to this quotation's Id and CompanyId. The drag-drop window
        /// marker is set before the dialog opens. Cancelling returns without changes, and the
        /// cursor is restored in the finally block even after an error.
        /// </summary>
        private void NewItemButtonClick(System.Object sender, System.EventArgs e) {
            try {
                var quotationRequestSboSearchForm = new ContractOne.UI.Supply.Quotations.QuotationRequestSboSearchForm(this._quotation.Id, this._quotation.CompanyId);

                this._windowDragDrop = ChildWindow.RequestPurchase;

                if(quotationRequestSboSearchForm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;
                this.Cursor = Cursors.WaitCursor;
                this.AddNewItems(quotationRequestSboSearchForm.SelectedLines);
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            } finally {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Progress is reported against the total number of request lines, but only lines actually
        /// added advance the counter. Lines skipped as duplicates do not move the percentage.
        /// </summary>
        private void AddNewItems(System.Collections.Generic.List<ContractOne.DI.Supply.RequestPurchaseLineSbo> reqPurchaseLines) {
            this.Service_OnStartProcessDoc(null, new ProcessDocumentsArgs(0, "Adicionando itens...".i18n(), true, ""));
            try {
            var totalLines = reqPurchaseLines.Count;
            var processingLine = 0;

            var companyDb = Program.GetCompanyDb();

            // In ungrouped mode each request line becomes its own quotation line. A request line
            // is skipped when a line with the same DocEntry (the request LineId), LineNum and
            // ObjType already exists.
            if(this._notGroupItemOnQuotation) {
                foreach(var requestLine in reqPurchaseLines) {
                    if(this._quotation.Lines.Any(c => c.DocEntry == requestLine.LineId && c.LineNum == requestLine.LineNum && c.ObjType == requestLine.ObjType)) continue;

                    var newLine = AddQuotationLine(requestLine);
                    AddQuotationLineItem(newLine, requestLine);

                    processingLine++;
                    this.Service_OnProcessDoc(null, new ProcessDocumentsArgs(_percCalculator.CalcPercentageProcess(processingLine, totalLines), "", true, ""));
                }
            } else {
                // In grouped mode request lines are grouped by item code. For example, lines A/1,
                // A/2 and B/3 give a quotation line for A with two items and one for B with one
                // item.
                foreach(var groupedItems in from c in reqPurchaseLines group c by c.ItemCode) {
                    var fistGroupedItem = groupedItems.First();

                    // If the quotation already has a line for this item code, the whole group is
                    // skipped, including request lines not yet held as items.
                    if(this._quotation.Lines.ToList().Exists(c => c.ItemCode.Equals(fistGroupedItem.ItemCode))) continue;

                    AddQuotationLine(fistGroupedItem);

                    // The check above guarantees no earlier line had this item code, so this finds
                    // the line just added.
                    var quotationLine = this._quotation.Lines.First(c => c.ItemCode.Equals(fistGroupedItem.ItemCode));

                    foreach(var item in groupedItems) {
                        // Within the line, an item is a duplicate when its DocEntry, LineNum and
                        // ObjType all match the request line.
                        var itemQuotationLine = quotationLine.Itens.ToList().Exists(c => c.DocEntry.Equals(item.LineId) && c.LineNum.Equals(item.LineNum) && c.ObjType.Equals(item.ObjType));

                        if(itemQuotationLine) continue;

                        AddQuotationLineItem(quotationLine, item);

                        processingLine++;
                        this.Service_OnProcessDoc(null, new ProcessDocumentsArgs(_percCalculator.CalcPercentageProcess(processingLine, totalLines), "", true, ""));
                    }
                }
            }

            // Requested quantities per item row are set only in grouped mode. Supplier rows are
            // always updated before the grid data is rebuilt by FillItens.
            if(!this._notGroupItemOnQuotation) SetQuantityRequestedInRowItem();
            SetQuantityRequestedInNewRowSupplier();
            this.FillItens();
            } finally {
            // Runs in finally so the progress display is closed even when adding fails.
            this.Service_OnEndProcessDoc(null, null);
            }
        }

        /// <summary>
        /// Builds an open (on quotation) line bound for a purchase order from a request line and adds it to the
        /// quotation. The request's LineId is stored as DocEntry, and the duplicate checks compare
        /// against that field.
        /// </summary>
        private ContractOne.DI.Supply.Quotations.QuotationLine AddQuotationLine(ContractOne.DI.Supply.RequestPurchaseLineSbo requestLine) {
            var newQuotationLine = DBContractOne.CreateObject<ContractOne.DI.Supply.Quotations.QuotationLine>();
            newQuotationLine.DocTypeEnum = ContractOne.DI.Supply.Quotations.QuotationDestinationDocTypeEnum.PurchaseOrder;
            newQuotationLine.StatusEnum = ContractOne.DI.Supply.Quotations.QuotationStatusEnum.OnQuotation;
            newQuotationLine.ItemCode = requestLine.ItemCode;
            newQuotationLine.ItemName = requestLine.ItemName;
            newQuotationLine.MeasureUnitId = requestLine.MeasureUnitId;
            newQuotationLine.QuotationId = this._quotation.Id;
            newQuotationLine.Quantity = requestLine.Quantity;
            newQuotationLine.DocEntry = requestLine.LineId;
            newQuotationLine.LineNum = requestLine.LineNum;
            newQuotationLine.ObjType = requestLine.ObjType;
            newQuotationLine.FreeTxt = requestLine.FreeTxt;
            this._quotation.Lines.Add(newQuotationLine);
            return newQuotationLine;
        }
        /// <summary>
        /// Copies the request line into a new item: LineId becomes DocEntry, FreeTxt becomes
        /// Comments and Project becomes PrjCode.
        /// </summary>
        private void AddQuotationLineItem(ContractOne.DI.Supply.Quotations.QuotationLine quotationLine, ContractOne.DI.Supply.RequestPurchaseLineSbo item) {
            var newQuotationItem = DBContractOne.CreateObject<ContractOne.DI.Supply.Quotations.QuotationLineItens>();
            newQuotationItem.CompanyId = item.CompanyId;
            newQuotationItem.ObjType = item.ObjType;
            newQuotationItem.DocEntry = item.LineId;
            newQuotationItem.LineNum = item.LineNum;
            newQuotationItem.Quantity = item.Quantity;
            newQuotationItem.Comments = item.FreeTxt;
            newQuotationItem.PrjCode = item.Project;
            newQuotationItem.WhsCode = item.WhsCode;

            quotationLine.Itens.Add(newQuotationItem);
        }
        /// <summary>
        /// A band's first column carries the supplier code in its Tag. A left double-click on a
        /// band header opens that supplier's data, except for the economic analysis band, which is
        /// refused with a status bar message. A right-click focuses the band's first column, which
        /// SelectedSupplierToolStripMenuItemClick then reads.
        /// </summary>
        private void QuotationAdvBandedGridViewMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                var hitInfo = QuotationAdvBandedGridView.CalcHitInfo(e.Location);
                if(hitInfo.InBandPanel && e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 2) {
                    if(hitInfo.Band == null) return;
                    var band = hitInfo.Band.Columns[0];
                    var tag = band.Tag;

                    if(tag == null) return;

                    if(tag.Equals(EconomicalPurchaseBandedName)) {
                        Obberel.UI.Application.GetInstance().SetTextOnStatusBar("Não é permitido editar uma análise econômica".i18n());
                        return;
                    }

                    this.OpenQuotationSupplierDataForm(tag.ToString());
                } else if(hitInfo.InBandPanel && hitInfo.Band != null && e.Button == System.Windows.Forms.MouseButtons.Right) {
                    this.QuotationAdvBandedGridView.FocusedColumn = hitInfo.Band.Columns[0];
                }
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Returns without a dialog when the code is empty or the supplier or its lines are not
        /// found. The dialog opens in add mode while the quotation itself is being inserted, and in
        /// update mode otherwise.
        /// </summary>
        private void OpenQuotationSupplierDataForm(string cardCode) {
            if(string.IsNullOrEmpty(cardCode)) return;

            var supplierLines = GetSupplierLines(cardCode);
            var quotationSupplier = GetSupplier(cardCode);
            if(supplierLines == null) return;
            if(quotationSupplier == null) return;
            quotationSupplier.QuotationId = this._quotation.Id;
            Obberel.UI.BoFormMode mode = this._quotation.StateRecord == eState.stInserting
                                    ? Obberel.UI.BoFormMode.fmAdd
                                    : Obberel.UI.BoFormMode.fmUpdate;
            // Only a confirmed dialog re-prorates the lines, reloads this supplier's grid data and
            // resets the approved total. The economic analysis and grid refresh below run either
            // way.
            if(new QuotationSupplierDataForm(quotationSupplier, supplierLines, mode).ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                this.CalcFreightAndDiscountProratedLines(quotationSupplier);
                this.SetItensDataBySupplier(cardCode.ToString());
                SetSelectedTotal();
            }
            SetEconomicalPurchaseData();
            this.QuotationAdvBandedGridView.RefreshData();
        }
        /// <summary>
        /// Returns null when no supplier has this code.
        /// </summary>
        private ContractOne.DI.Supply.Quotations.QuotationSupplier GetSupplier(System.String supplierId) {
            return this._quotation.Suppliers.FirstOrDefault(c => c.SupplierId == supplierId);
        }
        /// <summary>
        /// Expenses here consist of the freight value only; the discount is not included.
        /// </summary>
        private decimal GetSupplierExpenses(DI.Supply.Quotations.QuotationSupplier supplier) {
            return supplier.FreightValue;
        }
        /// <summary>
        /// Sums only accepted lines. With lines of 100 (accepted) and 50 (not accepted), the result
        /// is 100.
        /// </summary>
        private decimal GetSupplierTotalOfAnalysisSelected(DI.Supply.Quotations.QuotationSupplier supplier) {
            return supplier.Lines.Where(c => c.Accept).Sum(c => c.LineTotalOfAnalysis);
        }
        private decimal GetSupplierTotalOfAnalysis(DI.Supply.Quotations.QuotationSupplier supplier) {
            return supplier.Lines.Sum(c => c.LineTotalOfAnalysis);
        }
        private decimal GetSupplierProductsTotal(DI.Supply.Quotations.QuotationSupplier supplier) {
            return supplier.Lines.Sum(c => c.ProductsTotalValue);
        }
        /// <summary>
        /// Returns null when the supplier is missing or has no lines. Otherwise it filters by
        /// QuotationSupplierId against the same code, which can yield an empty list.
        /// </summary>
        private System.Collections.Generic.List<ContractOne.DI.Supply.Quotations.QuotationSupplierLine> GetSupplierLines(System.String supplierId) {
            var supplier = this._quotation.Suppliers.FirstOrDefault(c => c.SupplierId == supplierId);
            if(supplier == null || supplier.Lines.IsEmpty()) return null;
            return supplier.Lines.Where(c => c.QuotationSupplierId == supplierId).ToList();
        }
        /// <summary>
        /// Shows a hand cursor over band headers whose first column has a Tag, the same test the
        /// double-click handler uses to find a supplier.
        /// </summary>
        private void QuotationAdvBandedGridViewMouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                var hitInfo = QuotationAdvBandedGridView.CalcHitInfo(e.Location);
                if(hitInfo.InBandPanel) {
                    if(hitInfo.Band == null) return;
                    this.QuotationGrid.Cursor = hitInfo.Band.Columns[0].Tag != null ? System.Windows.Forms.Cursors.Hand : System.Windows.Forms.Cursors.Default;
                } else {
                    this.QuotationGrid.Cursor = System.Windows.Forms.Cursors.Default;
                }
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// A dropped supplier band moves its supplier from the inserting or none state to updating.
        /// Suppliers in other states keep their state.
        /// </summary>
        private void QuotationAdvBandedGridViewDragObjectDrop(System.Object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e) {
            try {
                if(e.DragObject is DevExpress.XtraGrid.Views.BandedGrid.GridBand band && e.DropInfo.Valid) {
                    var tag = band.Columns[0].Tag;
                    if(tag == null || string.IsNullOrEmpty(tag.ToString())) return;

                    var quotationSupplier = GetSupplier(tag.ToString());

                    if(quotationSupplier == null) return;

                    if(quotationSupplier.StateRecord == eState.stInserting || quotationSupplier.StateRecord == eState.stNone) quotationSupplier.StateRecord = eState.stUpdating;
                }
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Recomputes best offer flags and prices without changing which lines are accepted.
        /// </summary>
        private void BestOfferToolStripMenuItemClick(System.Object sender, System.EventArgs e) {
            try {
                SetBetterOffert();
                QuotationAdvBandedGridView.RefreshData();
                this.ShowSucessfullMessage("Melhores ofertas atualizadas".i18n());
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Marks the best offers as accepted, then refreshes the grid and the approved total so
        /// both show the new selection.
        /// </summary>
        private void BestOfferSelectToolStripMenuItemClick(System.Object sender, System.EventArgs e) {
            try {
                SetAcceptByBestOffer();
                QuotationAdvBandedGridView.RefreshData();
                SetSelectedTotal();
                this.ShowSucessfullMessage("Melhores ofertas selecionadas".i18n());
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Copies Accept, PriceAnalysis and LineTotalOfAnalysis from the supplier lines back into
        /// the grid rows after the quotation changes acceptance.
        /// </summary>
        private void SetAcceptByBestOffer() {
            this._quotation.SetAccepetByBestOffer();
            this.RefreshRowsBySupplier(ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Accept,
                                       ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.PriceAnalysis,
                                       ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.LineTotalOfAnalysis);
        }

        /// <summary>
        /// Needs a valid focused row and a focused column tagged with a supplier code, which a
        /// right-click on a band header provides. Acceptance is set for that supplier and the row's
        /// item code, and only the Accept columns are refreshed.
        /// </summary>
        private void SelectedSupplierToolStripMenuItemClick(System.Object sender, System.EventArgs e) {
            try {
                if(!QuotationAdvBandedGridView.IsValidRowHandle(QuotationAdvBandedGridView.FocusedRowHandle)) throw new System.Exception("Não há linha selecionada".i18n());
                var supplierId = QuotationAdvBandedGridView.FocusedColumn.Tag;
                if(supplierId == null) throw new System.Exception("Não foi possível determinar qual o fornecedor você está tentando selecionar".i18n());
                var currentRow = this.QuotationAdvBandedGridView.GetDataRow(QuotationAdvBandedGridView.FocusedRowHandle);
                this._quotation.SetAccept(supplierId.ToString(), currentRow.Field<System.String>(ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.ItemCode));
                this.RefreshRowsBySupplier(ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.Accept);
                this.ShowSucessfullMessage("O novo fornecedor foi selecionado com sucesso!".i18n());
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        private void RemoveSupplierToolStripMenuItemClick(System.Object sender, System.EventArgs e) {
            try {
                // Forwards to the remove-supplier handler so its errors are shown through this
                // form's error message.
                this.removeSupplierButtonToolStripMenuItem_Click(sender, e);
            } catch(System.Exception ex) {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Each of the three calls makes its own pass over every row and supplier, copying
        /// BestOffer, PriceUnit and LineTotal.
        /// </summary>
        private void SetBetterOffert() {
            this._quotation.SetBestOffer();
            this.RefreshRowsBySupplier(ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.BestOffer);
            this.RefreshRowsBySupplier(ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.PriceUnit);
            this.RefreshRowsBySupplier(ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.LineTotal);
        }
        /// <summary>
        /// Visits every row of ItensData against every supplier. A supplier without a matching line
        /// throws and stops the refresh, leaving earlier rows already updated.
        /// </summary>
        private void RefreshRowsBySupplier(params string[] fieldNames) {
            foreach(DataRow row in this.ItensData.Rows) {
                var itemCode = row.Field<string>(ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.ItemCode);
                foreach(var supplier in this._quotation.Suppliers) {
                    this.RefreshRowBy(supplier, row, fieldNames);
                }
            }
        }
        /// <summary>
        /// Writes each field into the column named supplier code plus field name. Columns missing
        /// from ItensData are skipped, and null values leave the cell's previous content unchanged.
        /// </summary>
        private void RefreshRowBy(ContractOne.DI.Supply.Quotations.QuotationSupplier supplier, System.Data.DataRow dataRow, System.Collections.Generic.IEnumerable<string> fieldNames) {
            var itemCode = dataRow.Field<string>(ContractOne.DI.Supply.Quotations.QuotationSupplierLine.FieldsName.ItemCode);
            var itemForSupplierNaMeasureUnitId = GetSupplierLineByQuotationLineRow(supplier, dataRow, itemCode);
            if(itemForSupplierNaMeasureUnitId == null) throw new System.Exception("Não encontrado linhas para o fornecedor [{0}]-[{1}]".i18n(supplier.SupplierId, supplier.SupplierName));
            foreach(var fieldName in fieldNames) {
                var columnName = string.Format("{0}{1}", supplier.SupplierId, fieldName);
                if(this.ItensData.Columns.Contains(columnName) && itemForSupplierNaMeasureUnitId.Collumns[fieldName].Value != null)
                    dataRow[columnName] = itemForSupplierNaMeasureUnitId.Collumns[fieldName].Value;
            }
        }
        /// <summary>
        /// Ungrouped quotations match a supplier line to the row with IsTheSameLine. Grouped
        /// quotations take the first supplier line with the row's item code.
        /// </summary>
        private ContractOne.DI.Supply.Quotations.QuotationSupplierLine GetSupplierLineByQuotationLineRow(ContractOne.DI.Supply.Quotations.QuotationSupplier supplier, System.Data.DataRow row, string itemCode) {
            if(this._notGroupItemOnQuotation) return supplier.Lines.FirstOrDefault(c => c.IsTheSameLine(row));
            return supplier.Lines.FirstOrDefault(c => c.ItemCode == itemCode);
        }
    }
}
