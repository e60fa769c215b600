/*
 * Handles the quotation form's progress display, column sizing, band toggles, best-offer
 * recalculation and localized texts. AddNewBusinessPartners calls the start, progress and end
 * handlers directly. SetEventsFromService hooks those same three handlers to a request-purchase
 * service's events. All three drive the shared DevExpress SplashScreenManager wait form. Start
 * opens the form only when none is visible, and end closes it only when one is visible, so nested
 * or repeated calls share one wait form. SetAllText applies localized captions, tooltips and the
 * date-limit mask for the current culture.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Extentions;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Supply;
using ContractOne.DI.Supply.Quotations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraSplashScreen;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Forms;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Supply
{
    public partial class QuotationForm : Obberel.UI.Form, IFormLanguage
    {
        private void AddNewBusinessPartners(string[] data)
        {
            // totalData counts every code, including ones skipped as already present, while
            // atTotalData only counts additions. With 4 codes of which 1 exists, the last progress
            // report is for 3 of 4.
            int totalData = data.Count();
            int atTotalData = 0;
            Service_OnStartProcessDoc(null, new ProcessDocumentsArgs(0, "Adicionando fornecedores...".i18n(), true, ""));

            try
            {
                foreach (string cardCode in data)
                {
                    // A code is skipped only if it matches a supplier left after the NotDeleteds
                    // filter.
                    bool exist = _quotation.Suppliers.ToList().NotDeleteds().Exists(c => c.SupplierId == cardCode);

                    if (exist) continue;

                    AddNewBusinessPartner(cardCode);
                    atTotalData++;
                    // Progress is reported only after an actual addition, so skipped codes produce
                    // no update.
                    Service_OnProcessDoc(null, new ProcessDocumentsArgs(_percCalculator.CalcPercentageProcess(atTotalData, totalData), "", true, ""));
                }
            }
            finally
            {
                // Runs even when an addition throws, so the wait form is closed. It passes null
                // args, which the end handler never reads.
                Service_OnEndProcessDoc(null, null);
            }
        }


        private void QuotationGrid_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Accepts any dragged data as a copy; the payload is not checked here.
            e.Effect = DragDropEffects.Copy;
        }

        private void BestFitColumns()
        {
            QuotationAdvBandedGridView.BestFitColumns();

            // Bands are widened only when there are more than two, and the loop starts at index 1,
            // so the first band keeps its best-fit width. With 4 bands, bands 1 to 3 each gain 100
            // pixels; with 2 bands none change.
            if (QuotationAdvBandedGridView.Bands.Count > 2)
            {
                for (var i = 1; i < QuotationAdvBandedGridView.Bands.Count; i++)
                {
                    QuotationAdvBandedGridView.Bands[i].Width += 100;
                }

            }

            foreach (var supplier in _quotation.Suppliers)
            {
                // Each supplier's line-total column is looked up by its supplier id joined with
                // the LineTotal field name.
                var key = supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotal;
                // Any exception from this lookup reaches buttonAdjustColumns_Click, which shows it
                // as status-bar text.
                QuotationAdvBandedGridView.Columns[key].Width += 100;
            }
        }

        private void buttonAdjustColumns_Click(object sender, EventArgs e)
        {
            try
            {
                BestFitColumns();
            }
            catch (Exception ex)
            {
                // Errors are shown on the status bar rather than in a dialog.
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void checkBoxLastPurchase_CheckedChanged(object sender, EventArgs e)
        {
            QuotationAdvBandedGridView.Bands["itemPurchaseBand"].Visible = checkBoxLastPurchase.Checked;
        }

        private void checkBoxEconomicalPurchase_CheckedChanged(object sender, EventArgs e)
        {
            EconomicalPurchaseBand.Visible = checkBoxEconomicalPurchase.Checked;
        }

        private void autoBestOferCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking does nothing, so values set by an earlier recalculation stay in
                // place.
                if (autoBestOferCheckBox.Checked)
                {
                    SetEconomicalPurchaseData();
                }
            }
            catch (Exception ex)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
            }
        }

        private void SetEconomicalPurchaseData()
        {
            // The best offer is set first, then each supplier's item data is refreshed by its id.
            SetBetterOffert();
            foreach (var supplier in _quotation.Suppliers)
            {
                SetItensDataBySupplier(supplier.SupplierId);
            }
        }

        /// <summary>
        /// Routes the service's progress events to the same handlers that AddNewBusinessPartners
        /// calls directly, so both share one wait form.
        /// </summary>
        private void SetEventsFromService(IRequestPurchaseLineSboService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The wait form description shows only the percentage, converted to text.
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // If a wait form is already visible, a later start changes nothing: its caption
                // and progress-bar flag are ignored.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    // args.ShowPressBar decides whether the progress bar is shown on the wait
                    // form.
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowPressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Errors during closing are reported through ShowMessageError instead of being
                // thrown to the caller.
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CloseWaitForm()
        {
            // Closes only a visible form, so extra end calls do nothing.
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible) SplashScreenManager.CloseForm();
        }

        public void SetAllText()
        {
            // The date-limit mask comes from the name of the current .NET culture, so it follows
            // the thread's culture when this runs.
            var netCurrentCulturaSAP = CultureInfo.CurrentCulture.Name;
            dateLimitTxt.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(netCurrentCulturaSAP);
            // The form's own text is set first, then each control, menu item, tooltip and grid
            // column caption in turn.
            this.SetText();
            cancelButton.SetText();
            staticText4.SetText();
            staticText3.SetText();
            staticText2.SetText();
            xtraTabPage1.SetText();
            lblTotalApprovals.SetText();
            selectButton.SetText();
            removeSupplierToolStripMenuItem.SetText();
            bestOfferToolStripMenuItem.SetText();
            bestOfferByTotalOfSupplierMenuItem.SetText();
            selectToolStripMenuItem.SetText();
            bestOfferSelectToolStripMenuItem.SetText();
            acceptAllByCurrentFornecMenu.SetText();
            uncheckAllItensToolStripMenuItem.SetText();
            ExportToolStripMenuItem.SetText();
            printToolStripMenuItem.SetText();
            adjustWidthColumnsToolStripMenuItem.SetText();
            AddBusinessParnterButton.SetText();
            RemoveItemButton.SetText();
            removeItemMenuItem.SetText();
            removeSupplierButtonToolStripMenuItem.SetText();
            NewItemButton.SetText();
            NewItemButton.SetToolTip();
            xtraTabPage2.SetText();
            xtraTabPage3.SetText();
            autoBestOferCheckBox.SetText();
            checkBoxLastPurchase.SetText();
            checkBoxEconomicalPurchase.SetText();
            bestOfferToolStripMenuItem1.SetText();
            bestOfferBySupplierTotalToolStripMenuItem.SetText();
            selectBestOfferToolStripMenuItem.SetText();
            selectAllItensSupplierCurrentToolStripMenuItem.SetText();
            uncheckedAllItensToolStripMenuItem.SetText();
            toolStripMenuItemBestFit.SetText();
            buttonAdjustColumns.SetToolTip();
            selectButton.SetToolTip();
            AddBusinessParnterButton.SetToolTip();
            RemoveItemButton.SetToolTip();
            bestOfferToolStripMenuItem.SetToolTipText();
            bestOfferByTotalOfSupplierMenuItem.SetToolTipText();
            bandedGridColumn1.SetCaption();
            bandedGridColumn2.SetCaption();
            bandedGridColumn3.SetCaption();
            bandedGridColumn4.SetCaption();
            bandedGridColumn5.SetCaption();
            bandedGridColumn6.SetCaption();
            bandedGridColumn7.SetCaption();
            bandedGridColumn8.SetCaption();
            bandedGridColumn9.SetCaption();
            bandedGridColumn10.SetCaption();
            bandedGridColumn11.SetCaption();
            bandedGridColumn12.SetCaption();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
