/*
 * Runs the supplier comparison grid of the quotation form: the acceptance and removal actions, the
 * supplier summary drawn under the footer, printing with a stored page layout, and drag and drop
 * into the grid. Handlers change the shared _quotation, recompute prorated freight and discount
 * where acceptance changed, and refresh the affected grid rows. Supplier columns and bands are
 * found through the supplier id, which is kept in each column's Tag and used as the band name. For
 * printing, the page layout is loaded from or saved to the layout settings record with key 1, and
 * written back when the preview closes. A drag starts from a business partner view and ends in
 * QuotationGrid_DragDrop, which adds partners or request lines.
 */
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.DI.Factory;
using ContractOne.DI.LayoutSettings;
using ContractOne.DI.Supply;
using ContractOne.DI.Supply.Quotations;
using ContractOne.UI.ExtentionsUI;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System.Data;
using WinFormsColors = System.Windows.Forms.Design;
using Microsoft.Win32;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using StringAlignment = System.Drawing.StringAlignment;
using StringFormat = System.Drawing.StringFormat;
using RectangleF = System.Drawing.RectangleF;
using Size = System.Drawing.Size;
using Brushes = System.Drawing.Brushes;
using LayoutSettings = ContractOne.DI.LayoutSettings.LayoutSettings;
using ContractOne.Common.Localizations;
using System.Collections.Generic;
using DevExpress.XtraSplashScreen;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Supply
{
    public partial class QuotationForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Accepts every line of the supplier whose column has focus. A valid focused row is
        /// required, but the supplier comes from the focused column's Tag, not from the row. Any
        /// failure is thrown as an Exception and shown by the catch block.
        /// </summary>
        private void acceptAllByCurrentFornecMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (!QuotationAdvBandedGridView.IsValidRowHandle(QuotationAdvBandedGridView.FocusedRowHandle))
                    throw new Exception(i18n("Não há linha selecionada"));

                // Supplier columns carry the supplier id in Tag. Columns without one, such as item
                // columns, leave it null and hit the error below.
                var supplierId = QuotationAdvBandedGridView.FocusedColumn.Tag;

                if (supplierId == null)
                    throw new Exception(i18n("Não foi possível determinar qual o fornecedor você está tentando selecionar"));

                // The loop below matches the supplier through To<string>() on the same Tag, so
                // only the accepted supplier's prorated lines are recalculated.
                _quotation.SetAccept(supplierId.ToString());

                foreach (var quotationSupplier in _quotation.Suppliers)//atualiza o arredondamento do fornecedor por causa do rateio do frete/desconto
                {
                    if (quotationSupplier.SupplierId == supplierId.To<string>())
                        quotationSupplier.CalcFreightAndDiscountProratedLines();
                }

                // Refreshes the three fields that acceptance and proration change: the accept
                // flag, the analysis price and the analysis line total.
                RefreshRowsBySupplier(new string[] { QuotationSupplierLine.FieldsName.Accept, QuotationSupplierLine.FieldsName.PriceAnalysis, QuotationSupplierLine.FieldsName.LineTotalOfAnalysis });

                ShowSucessfullMessage(i18n("Todas as opções previamente selecionadas foram desmarcadas com sucesso"));
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// This button and the next three forward to existing handlers, so a toolbar button and its
        /// menu item run the same code.
        /// </summary>
        private void bestOfferButton_Click(object sender, EventArgs e)
        {
            BestOfferToolStripMenuItemClick(sender, e);
        }

        private void selectOfferCurrentSupplierButton_Click(object sender, EventArgs e)
        {
            SelectedSupplierToolStripMenuItemClick(sender, e);
        }

        /// <summary>
        /// Runs the same accept-all-lines logic as the context menu item for the focused supplier.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            acceptAllByCurrentFornecMenu_Click(sender, e);
        }

        private void removeSupplierButton_Click(object sender, EventArgs e)
        {
            RemoveSupplierToolStripMenuItemClick(sender, e);
        }

        /// <summary>
        /// Replaces the shared _toolTip items with a title and a line naming the supplier's
        /// CarrierName. Clearing first stops lines from an earlier supplier from piling up.
        /// </summary>
        private void SetToolTip(QuotationSupplier supplier, BandedGridColumn col)
        {
            ToolTipTitleItem superTip1 = new ToolTipTitleItem();

            superTip1.Text = i18n("Melhores preços");

            ToolTipItem superTip2 = new ToolTipItem();

            superTip2.Text = supplier.CarrierName + i18n(" possui melhor preço");

            _toolTip.Items.Clear();
            _toolTip.Items.Add(superTip1);
            _toolTip.Items.Add(superTip2);
        }

        /// <summary>
        /// Builds the five value rows shown under a supplier's line-total column, in the same order
        /// as the rows of GetLabelSummary, so each value lines up with its label. Each value is
        /// right-aligned in 10 characters with two decimals. For example, 1234.5 becomes "
        /// 1,234.50" in an en-US culture.
        /// </summary>
        private string GetSupplierSummary(QuotationSupplier supplier)
        {
            var strBuilder = new System.Text.StringBuilder();
            // GetDifPercentEconomical already returns formatted text. For a string argument the n2
            // part is ignored and only the width of 10 applies.
            strBuilder.AppendFormat("{0,10:n2}", GetDifPercentEconomical(supplier));
            strBuilder.Append("\r\n");
            strBuilder.AppendFormat("{0,10:n2}", GetSupplierExpenses(supplier));
            strBuilder.Append("\r\n");
            strBuilder.AppendFormat("{0,10:n2}", supplier.DiscountValue);
            strBuilder.Append("\r\n");
            strBuilder.AppendFormat("{0,10:n2}", GetSupplierTotalOfAnalysis(supplier));
            strBuilder.Append("\r\n");
            strBuilder.AppendFormat("{0,10:n2}", GetSupplierTotalOfAnalysisSelected(supplier));
            strBuilder.Append("\r\n");

            var txt = strBuilder.ToString();

            return txt;
        }

        /// <summary>
        /// Returns, as text, how much cheaper the economical supplier is than this one. The result
        /// is "0.00" for the economical supplier itself and when the quotation has no economical
        /// supplier. The number uses the current culture's n2 format.
        /// </summary>
        private string GetDifPercentEconomical(QuotationSupplier supplier)
        {
            var economical = _quotation.GetEconomicalSupplier();

            if (supplier.EconomicalSupplier || economical == null)
                return decimal.Zero.ToString("n2");

            // Only lines where this supplier quoted a nonzero unit price are compared, so items it
            // did not price are not counted against it.
            var supplierLinesUnit = supplier.Lines.Where(c => c.PriceUnit != decimal.Zero).ToList();
            var economicalLines = new List<QuotationSupplierLine>();

            foreach (var item in supplierLinesUnit)
            {
                // Economical lines are paired by QuotationLineId. If the economical supplier has
                // several lines with one id, all of them are added to the sum.
                economicalLines.AddRange(economical.Lines.Where(d => d.QuotationLineId == item.QuotationLineId).ToList());
            }

            // Savings percent is one minus the economical supplier's total over this supplier's
            // total with freight, times 100, counting only the lines where this supplier quoted a
            // nonzero unit price. Example: economical lines summing 900 against a DocTotal of 950
            // plus freight 50 give (1 - 900/1000) * 100 = 10.00. When DocTotal + FreightValue
            // is zero there is nothing to compare against, so 0.00 is shown.
            var divisor = supplier.DocTotal + supplier.FreightValue;
            if (divisor == decimal.Zero)
                return decimal.Zero.ToString("n2");

            // If the economical lines add up to more than the divisor, the result is negative.
            var total = (decimal.One - economicalLines.Sum(c => c.LineTotalOfAnalysis)
                / divisor)
                 * 100;//fator de economia

            return total.ToString("n2");
        }

        /// <summary>
        /// Builds the label rows that match GetSupplierSummary. Each label is left-aligned in 10
        /// characters followed by a space. For the economical supplier, every row except Total
        /// shows "-", since comparing it with itself says nothing.
        /// </summary>
        private string GetLabelSummary(QuotationSupplier supplier)
        {
            var strBuilder = new System.Text.StringBuilder();
            strBuilder.AppendFormat("{0,-10} ", (supplier.EconomicalSupplier ? "-" : i18n("% Eco")));
            strBuilder.Append("\r\n");
            strBuilder.AppendFormat("{0,-10} ", (supplier.EconomicalSupplier ? "-" : i18n("Frete")));
            strBuilder.Append("\r\n");
            strBuilder.AppendFormat("{0,-10} ", (supplier.EconomicalSupplier ? "-" : i18n("Desconto")));
            strBuilder.Append("\r\n");
            strBuilder.AppendFormat("{0,-10} ", i18n("Total"));
            strBuilder.Append("\r\n");
            strBuilder.AppendFormat("{0,-10} ", (supplier.EconomicalSupplier ? "-" : i18n("Total sel")));
            strBuilder.Append("\r\n");

            var txt = strBuilder.ToString();
            return txt;
        }

        /// <summary>
        /// One shared font serves every footer repaint, so it is not built per draw. Code that uses
        /// it must not dispose it.
        /// </summary>
        private static readonly Font SummaryFont = new Font("Arial", 8);

        /// <summary>
        /// Draws each supplier's footer in two parts. The line-total column gets the values and the
        /// supplier's products total, and the unit-price column gets the labels and its own footer
        /// text. Setting Handled first stops default painting for every footer cell, including
        /// cells of other columns. Errors go to the status bar rather than a message box, because
        /// this runs on every repaint.
        /// </summary>
        private void QuotationAdvBandedGridView_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            try
            {
                e.Handled = true;
                // Supplier columns are found by the name Tag plus field name, so each supplier has
                // one column per field. Comparing the FieldName picks the branch for the cell
                // being drawn.
                if (e.Column.FieldName == QuotationAdvBandedGridView.Columns[e.Column.Tag + QuotationSupplierLine.FieldsName.LineTotalOfAnalysis].FieldName)
                {
                    // Paints the cell normally first, and keeps its original bounds in r so
                    // SetSummaryHead can repaint over the same area.
                    e.Painter.DrawObject(e.Info);
                    Rectangle r = e.Info.Bounds;
                    var supplierId = e.Column.Tag.ToString();
                    if (string.IsNullOrEmpty(supplierId))
                        return;

                    e.Handled = true;
                    var supplier = GetSupplier(supplierId);
                    Font fontArial = SummaryFont;
                    string text = GetSupplierSummary(supplier);

                    CreateCustomSummary(e, text, fontArial, StringAlignment.Far);

                    // The products total becomes the header text of the line-total footer cell,
                    // formatted with two decimals.
                    var amount = GetSupplierProductsTotal(supplier).ToString("n2");

                    SetSummaryHead(e, amount, fontArial, r, HorzAlignment.Far, supplier);
                }
                else if (e.Column.FieldName == QuotationAdvBandedGridView.Columns[e.Column.Tag + QuotationSupplierLine.FieldsName.PriceUnit].FieldName)
                {
                    e.Painter.DrawObject(e.Info);
                    Rectangle r = e.Info.Bounds;
                    var supplierId = e.Column.Tag.ToString();
                    if (string.IsNullOrEmpty(supplierId))
                        return;

                    e.Handled = true;
                    var supplier = GetSupplier(supplierId);

                    Font fontArial = SummaryFont;
                    string text = GetLabelSummary(supplier);
                    CreateCustomSummary(e, text, fontArial, StringAlignment.Near);

                    // The unit-price cell keeps its own footer text, so only the alignment, font
                    // and colour change there.
                    SetSummaryHead(e, e.Info.DisplayText, fontArial, r, HorzAlignment.Near, supplier);
                }
                e.Handled = true;
            }
            catch (Exception exception)
            {
                SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Fills a grey strip starting 1 px below the footer cell, as wide as the cell and 60 px
        /// taller than it, and writes the white text inside it. For example, a cell at Y 500 with
        /// height 20 gives a strip at Y 521 with height 80. Far alignment right-aligns the values
        /// and Near left-aligns the labels.
        /// </summary>
        private void CreateCustomSummary(FooterCellCustomDrawEventArgs e, string text, Font font,
            StringAlignment stringAlignment)
        {
            Rectangle r = new Rectangle(e.Info.Bounds.Left, e.Info.Bounds.Bottom + 1,
                e.Info.Bounds.Width, e.Info.Bounds.Height + 60);
            e.Graphics.FillRectangle(Brushes.Gray, r);
            using StringFormat format = new StringFormat();
            format.Alignment = stringAlignment;
            e.Graphics.DrawString(text, font, Brushes.White, r, format);
        }

        /// <summary>
        /// Repaints the footer cell itself with the given text and alignment, centred vertically.
        /// The text is blue when the supplier holds the best offer by total and black otherwise.
        /// </summary>
        private void SetSummaryHead(FooterCellCustomDrawEventArgs e, string text, Font font, Rectangle rec,
            HorzAlignment horzAlignment, QuotationSupplier supplier)
        {
            e.Info.Appearance.TextOptions.HAlignment = horzAlignment;
            e.Info.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            // The bounds and text are set before DrawObject, so they affect the cell painted
            // here. This applies to the header text, the font and the colour set below.
            e.Info.Bounds = rec;
            e.Info.DisplayText = text;
            e.Info.BackAppearance.Font = font;
            if (supplier.BestOfferByTotal)
                e.Info.BackAppearance.ForeColor = Color.Blue;
            else
                e.Info.BackAppearance.ForeColor = Color.Black;
            e.Painter.DrawObject(e.Info);
            e.Handled = true;
        }

        /// <summary>
        /// Removes the focused item after a Yes answer. The quotation line is found by ItemCode,
        /// and only the first line with that code is removed. ItemCode is read from the row before
        /// the row is removed from ItensData. FillItens then rebuilds the item display from the
        /// changed data.
        /// </summary>
        private void removeItemMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox(i18n("Deseja remover permanentemente o item selecionado?"), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                    return;

                var row = QuotationAdvBandedGridView.GetFocusedDataRow();

                if (row == null)
                    return;

                var itemCode = row[QuotationLine.FieldsName.ItemCode].ToString();

                var removeItem = _quotation.Lines.FirstOrDefault(c => c.ItemCode == itemCode);
                _quotation.Lines.Remove(removeItem);

                ItensData.Rows.Remove(row);
                FillItens();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Removes the focused supplier after confirmation. The economical purchase band has its
        /// own tag and cannot be removed. A supplier that is still new is taken out of
        /// _quotation.Suppliers. Any other supplier stays in the collection with state Deleted. In
        /// both cases its band is removed from the grid.
        /// </summary>
        private void removeSupplierButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (null == QuotationAdvBandedGridView.FocusedColumn || QuotationAdvBandedGridView.FocusedColumn.Tag == null)
                    throw new Exception(i18n("Não foi possível identificar o fornecedor selecionado, verifique se o mesmo está em foco"));

                var supplierId = QuotationAdvBandedGridView.FocusedColumn.Tag.ToString();

                // The focused column may belong to the economical purchase band, whose Tag is
                // EconomicalPurchaseBandedName instead of a supplier id.
                if (supplierId == EconomicalPurchaseBandedName)
                    throw new Exception(i18n("Selecione uma linha do fornecedor que deseja remover"));

                if (string.IsNullOrEmpty(supplierId))
                    throw new Exception(i18n("Não foi possível identificar o fornecedor selecionado"));

                if (string.IsNullOrEmpty(supplierId))
                    return;

                var supplier = GetSupplier(supplierId);

                if ((null == supplier))
                    return;

                if (MessageBox(i18n("Deseja remover o fornecedor ") + supplier.SupplierName + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                if (eState.New.Equals(supplier.StateRecord))
                    _quotation.Suppliers.Remove(supplier);
                else
                    supplier.StateRecord = eState.Deleted;

                RemoveSupplierBand(supplierId);

            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Bands are named by supplier id. A missing band raises a localized error that includes
        /// the id.
        /// </summary>
        public void RemoveSupplierBand(string supplierId)
        {
            var supplierBand = QuotationAdvBandedGridView.Bands[supplierId];

            if (supplierBand == null)
                throw new Exception(i18n("Não foi possível excluir a visualização fo fornecedor {0} da tela", supplierId));

            QuotationAdvBandedGridView.Bands.Remove(supplierBand);
        }

        /// <summary>
        /// RefreshDataSource redraws the grid, so the footer colour, which depends on
        /// BestOfferByTotal, shows the new result.
        /// </summary>
        private void bestOfferByTotalOfSupplierMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _quotation.SetBestOfferByTotal();
                QuotationGrid.RefreshDataSource();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Works only when the pointer is over a GridControl, no tooltip info has been set yet, and
        /// the focused view is an AdvBandedGridView.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                if (e.SelectedControl is GridControl && e.Info == null)
                {
                    AdvBandedGridView view = QuotationGrid.FocusedView as AdvBandedGridView;

                    if (view == null)
                        return;

                    BandedGridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        #region Imprimir

        /// <summary>
        /// Sets the page header and footer, then applies the page layout. If the layout record with
        /// key 1 exists (Id not 0), its stored file is written next to its own file name with the
        /// stored extension and loaded. If not, the current page settings are saved to PrintPreview
        /// and stored as a new QuotationPrintLayout record. The preview is then shown as a dialog.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                printableComponentLink1.PageHeaderFooter = GetHeaderFooter();
                var layoutSettings = DBContractOne.GetByKey<LayoutSettings>(1);

                if (layoutSettings.Id != 0)
                {
                    var archive = layoutSettings.GetArchiveFromDb();
                    var temp = Path.ChangeExtension(archive.FileName, layoutSettings.ExtensionFile);
                    File.WriteAllBytes(temp, archive.File.ToArray());
                    printingSystem1.PageSettings.RestoreFromXml(temp);

                    // A separate XtraPageSettings is read from the same file so that orientation,
                    // margins and paper kind can be copied onto the link. The link uses those
                    // properties when it builds the pages.
                    var p = new XtraPageSettings((printableComponentLink1.PrintingSystem));
                    p.RestoreFromXml(temp);

                    var pageSettings = p;
                    printableComponentLink1.Landscape = pageSettings.Landscape;
                    printableComponentLink1.Margins = pageSettings.Margins;
                    printableComponentLink1.PaperKind = pageSettings.PaperKind;
                }
                else
                {
                    printingSystem1.PageSettings.SaveToXml(PrintPreview);
                    var content = File.ReadAllBytes(PrintPreview);

                    layoutSettings.LayoutSettingsTypeEnum = LayoutSettingsTypeEnum.QuotationPrintLayout;
                    layoutSettings.Archive = new MemoryStream(content);
                    layoutSettings.FileName = Path.GetFileName(PrintPreview);
                    layoutSettings.ExtensionFile = Path.GetExtension(PrintPreview);
                    layoutSettings.Add();
                }

                // The handler is detached before it is attached, so the save on close runs once
                // per preview even after repeated prints.
                printingSystem1.PreviewFormEx.FormClosed -= PreviewFormEx_FormClosed;
                printingSystem1.PreviewFormEx.FormClosed += PreviewFormEx_FormClosed;
                printableComponentLink1.ShowPreviewDialog();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// After the preview closes, saves the page settings the user may have changed there and
        /// updates the stored layout. This happens only if the file exists and the record with key
        /// 1 already exists. A new record is created only by the print handler.
        /// </summary>
        private void PreviewFormEx_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                printingSystem1.PageSettings.SaveToXml(PrintPreview);

                if (!File.Exists(PrintPreview))
                    return;

                var layoutSettings = DBContractOne.GetByKey<LayoutSettings>(1);

                if (layoutSettings.Id == 0)
                    return;

                var content = File.ReadAllBytes(PrintPreview);
                layoutSettings.Archive = new MemoryStream(content);
                layoutSettings.UpdateArchive();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Adds the current date and time, centred and dark green, to the page header. The 100 by
        /// 20 box is a starting size, and AutoWidth lets the brick grow to fit its text.
        /// </summary>
        private void printableComponentLink1_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            try
            {
                PageInfoBrick brick1 = e.Graph.DrawPageInfo(PageInfo.DateTime,
                    "", Color.FromArgb(0, 102, 0), new RectangleF(0, 0, 100, 20), BorderSide.None);
                brick1.LineAlignment = BrickAlignment.Center;
                brick1.Alignment = BrickAlignment.Center;
                brick1.AutoWidth = true;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        private void printableComponentLink1_CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            try
            {
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        #endregion

        /// <summary>
        /// The wait cursor is reset in finally, so it comes back even if BestFitColumns fails.
        /// </summary>
        private void adjustWidthColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                QuotationAdvBandedGridView.BestFitColumns();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the item selection menu 50 px right of and below NewItemButton's top-left corner,
        /// in form coordinates.
        /// </summary>
        private void selectButton_Click(object sender, EventArgs e)
        {
            SelectItensContextMenuStrip.Show(this, new Point(NewItemButton.Left + 50, NewItemButton.Top + 50));
        }

        /// <summary>
        /// Clears acceptance for every supplier, recalculates its prorated freight and discount,
        /// and refreshes the rows after each supplier.
        /// </summary>
        private void uncheckAllItensToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var supplier in _quotation.Suppliers)
                {
                    _quotation.SetNotAccept(supplier.SupplierId);
                    supplier.CalcFreightAndDiscountProratedLines();
                    RefreshRowsBySupplier(new string[] { QuotationSupplierLine.FieldsName.Accept, QuotationSupplierLine.FieldsName.PriceAnalysis, QuotationSupplierLine.FieldsName.LineTotalOfAnalysis });
                }

                ShowSucessfullMessage(i18n("Todas as opções previamente selecionadas foram desmarcadas com sucesso"));
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        #region Drag and Drop

        /// <summary>
        /// Starts a drag only while the left button is held after a press on a data row
        /// (downHitInfo set). The drag rectangle is centred on the press point and sized by the
        /// system DragSize. With a 4 x 4 size and a press at (100,50), the rectangle is
        /// (98,48)-(102,52), so moving to (103,50) starts the drag. Clearing downHitInfo allows one
        /// drag per press.
        /// </summary>
        private void businessPartnerView_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                GridView view = (GridView)sender;

                if (e.Button == MouseButtons.Left && downHitInfo != null)
                {
                    Size dragSize = SystemInformation.DragSize;

                    Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2,
                        downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                    if (!dragRect.Contains(new Point(e.X, e.Y)))
                    {
                        view.GridControl.DoDragDrop(GetDragData(view), DragDropEffects.All);
                        downHitInfo = null;
                    }
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Returns the first column's display text for each selected row, usually the partner codes
        /// that the drop handler reads. It returns null when the view gives no selection. As a side
        /// effect, a single selected row turns the quotation grid's band panels gold.
        /// </summary>
        public string[] GetDragData(GridView view)
        {
            int[] selection = view.GetSelectedRows();
            if (selection == null)
                return null;

            int nCounter = 0;
            int nMax = selection.Length;
            string[] selectedRows = null;
            selectedRows = new string[nMax];
            for (nCounter = 0; nCounter <= nMax - 1; nCounter++)
            {
                selectedRows[nCounter] = view.GetRowCellDisplayText(selection[nCounter], view.Columns[0]);
            }

            if (selection.Length == 1)
            {
                QuotationAdvBandedGridView.Appearance.BandPanel.BackColor = System.Drawing.Color.Gold;
            }

            return selectedRows;
        }

        /// <summary>
        /// Records the hit only for a left click with no modifier keys on a data row. Rows with
        /// negative handles are ignored, and Ctrl or Shift clicks are left to the grid's own
        /// selection. downHitInfo is reset first so a failed or ignored press cannot start a drag
        /// later.
        /// </summary>
        private void businessPartnerView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                GridView view = sender as GridView;
                downHitInfo = null;

                GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
                if (ModifierKeys != Keys.None)
                    return;
                if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
                    downHitInfo = hitInfo;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// _windowDragDrop tells the two payload types apart. For the Supplier window it is a
        /// string[] of partner codes, and otherwise it is a list of purchase request lines. A
        /// missing payload simply returns. The finally block still resets the cursor and calls
        /// CloseWaitForm, on early returns as well.
        /// </summary>
        private void QuotationGrid_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (_windowDragDrop == ChildWindow.Supplier)
                {
                    string[] arrayDragDrop = (string[])e.Data.GetData(typeof(string[]));

                    if (arrayDragDrop == null)
                        return;

                    // At the drop the effect only goes back to the drag's source, which ignores it, so
                    // every dragged partner is added, one or several.
                    if (arrayDragDrop.Length > 1)
                        e.Effect = DragDropEffects.None;
                    else
                        e.Effect = DragDropEffects.Copy;

                    Cursor = Cursors.WaitCursor;
                    // The add runs once, when the partners are dropped on the grid.
                    AddNewBusinessPartners(arrayDragDrop);
                }
                else
                {
                    // Request lines get the same treatment as partners: the effect depends on the
                    // count, and all dropped lines go to AddNewItems together.
                    List<RequestPurchaseLineSbo> listRequestPurchaseLineSbo = (List<RequestPurchaseLineSbo>)e.Data.GetData(typeof(List<RequestPurchaseLineSbo>));

                    if (listRequestPurchaseLineSbo == null)
                        return;

                    if (listRequestPurchaseLineSbo.Count > 1)
                        e.Effect = DragDropEffects.None;
                    else
                        e.Effect = DragDropEffects.Copy;

                    Cursor = Cursors.WaitCursor;
                    AddNewItems(listRequestPurchaseLineSbo);
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
            finally
            {
                Cursor = Cursors.Default;
                CloseWaitForm();
            }
        }
        #endregion
    }
}
