/*
 * Runs the billing, cancellation and progress-display actions of the billing calculation form, and
 * applies localized text to its controls. Bill and the cancel methods follow one pattern: check
 * the selection, set the wait cursor, stamp DurationOfProcess with the server date, call
 * _serviceBilling, report the elapsed time, then refill the matching grid. Events raised by a
 * billing service drive a DevExpress splash wait form: the start event opens it, the progress
 * event updates its text, and the end event closes it. The notification helpers group context
 * notifications by key and show the first message for each key.
 */
using ContractOne.Common.Notifications;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Reports;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using Obberel.Framework;
using System.ComponentModel;
using Obberel.DI;
using Obberel.UI;
using DevExpress.Data.Filtering;
using ContractOne.UI.Approvations;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UI;

namespace ContractOne.UI.Billings
{
    public partial class BillingCalculationForm : Obberel.UI.Form, IFormLanguage
    {

        private void Bill()
        {
            // Billing stops here, with a status-bar hint, unless IsSearchLastControlClicked is
            // true.
            if (!IsSearchLastControlClicked) { SetTextOnStatusBar(LanguageExtension.i18n("Necessário a realização da pesquisa antes da liberação/faturamento")); return; }

            // ExecuteProcess gets the confirmation question, the message for an empty selection
            // and the grid view to read; a false result returns before the cursor changes.
            if (!ExecuteProcess(LanguageExtension.i18n("Deseja faturar os registros selecionados?"), LanguageExtension.i18n("Selecione os registros que deseja faturar."), viewMsrApp))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            // The form's parameters are pushed into the service's calculation dates, so Bill uses
            // the dates chosen on screen.
            var billCalcParams = GetBillCalcParams();
            billCalcParams.SetCalculationDatesInServiceBilling(_serviceBilling, billCalcParams);

            var list = GetSelectedsHelper.GetSelectedList<MeasurementApportionment>(viewMsrApp);
            // The start time comes from the database server clock, and SetTextDurationOfProcess
            // reads that clock again. For example, a start of 10:00:05 and an end of 10:02:17 show
            // 00:02:12.
            DurationOfProcess = DataBaseAdapter.GetServerDate();
            _serviceBilling.Bill(list);
            SetTextDurationOfProcess(MessageDurationToBill);

            // The grid is reloaded after the service call so it reflects the new state.
            FillGridMsrApp();
        }
        /// <summary>
        /// Cancels the rows selected in the waiting-for-sales-report grid. false sits where
        /// CancelBilling passes the user's answer about cancelling on the document date.
        /// </summary>
        private void CancelMsrWaitingAllowSalesReport()
        {
            var message = LanguageExtension.i18n("Deseja cancelar os registros selecionados?");
            if (!ExecuteProcess(message, LanguageExtension.i18n("Selecione os registros que deseja cancelar."), viewMsrWaitingSalesReport))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var list = GetSelectedsHelper.GetSelectedList<ICancelable>(viewMsrWaitingSalesReport);
            DurationOfProcess = DataBaseAdapter.GetServerDate();
            _serviceBilling.CancelBilling(list, false);
            SetTextDurationOfProcess(MessageDurationToCancel);

            FillGridMsrWaitingAllowSalesReport();
        }

        private void CancelMsrApp()
        {
            // {0} is filled with Environment.NewLine, so the warning and the question show on
            // separate lines.
            var message = LanguageExtension.i18n("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados.{0}Deseja continuar?", Environment.NewLine);

            if (!ExecuteProcess(message, LanguageExtension.i18n("Selecione os registros que deseja cancelar."), viewMsrApp))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var list = GetSelectedsHelper.GetSelectedList<ICancelable>(viewMsrApp);
            DurationOfProcess = DataBaseAdapter.GetServerDate();
            _serviceBilling.CancelBilling(list, false);
            SetTextDurationOfProcess(MessageDurationToCancel);

            FillGridMsrApp();
        }

        /// <summary>
        /// Unlike the other cancel actions, this one checks for an empty selection itself. It asks
        /// whether to cancel on the document date, then collects a justification through
        /// ConfirmDocumentCancellation before calling the service.
        /// </summary>
        private void CancelBilling()
        {
            var message = LanguageExtension.i18n("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados.{0}Deseja continuar?", Environment.NewLine);

            var list = GetSelectedsHelper.GetSelectedList<ICancelable>(viewBilling);
            if (list.IsEmpty())
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Selecione os registros que deseja cancelar."));
                return;
            }

            // The answer is only recorded here. Choosing No still continues and passes false to
            // the service.
            var cancelDateWithDocDate = FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja realizar o cancelamento na data do documento?"));

            // Declining the justification dialog returns before any cursor change or service call.
            if (!ConfirmDocumentCancellation(list, message))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            DurationOfProcess = DataBaseAdapter.GetServerDate();
            _serviceBilling.CancelBilling(list, cancelDateWithDocDate);
            SetTextDurationOfProcess(MessageDurationToCancel);
            FillGridBilling();
        }

        /// <summary>
        /// Shows QuestionCommentForm with the warning; false and 250 are passed as they stand. The
        /// typed comment is copied into U_TX_Just of each document however the dialog was closed.
        /// The method returns true only when the dialog result is Yes.
        /// </summary>
        private bool ConfirmDocumentCancellation(List<ICancelable> docsCancelable, string message)
        {
            // The using block disposes the dialog after its Comment and DialogResult have been
            // read.
            using (var reasonForm = new QuestionCommentForm(message, false, 250))
            {
                reasonForm.ShowDialog(this);

                foreach (var doc in docsCancelable)
                    doc.U_TX_Just = reasonForm.Comment;

                return DialogResult.Yes.Equals(reasonForm.DialogResult);
            }
        }

        /// <summary>
        /// Shows or hides the attention nav item based on the query's context notifications. When
        /// showErrors is true, it also opens them in a non-modal form.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(IBillingCalculationQuery billCalcQuery, bool showErrors = false)
        {
            if (billCalcQuery.HasCtxNotifications)
            {
                var notifications = new StringBuilder();

                // Grouping by Key keeps one message per key. Notifications with keys A, A and B
                // produce two lines: the first A message and the B message.
                var listaGroups = billCalcQuery.NotificationsCtx.GroupBy(c => c.Key);
                foreach (var item in listaGroups)
                    notifications.AppendLine(item.First().Message);

                // The attention item becomes visible whenever notifications exist, even when
                // showErrors is false.
                navBarItemAttention.Visible = true;
                if (showErrors)
                    new BillingCalculationNotificationForm(notifications).Show();
            }
            else
                navBarItemAttention.Visible = false;
        }

        /// <summary>
        /// This service overload returns silently when there are no notifications and leaves
        /// navBarItemAttention untouched. Otherwise it wraps the header and the grouped messages in
        /// an Exception and shows them as an error.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(IBillingCalculationService billCalcServ)
        {
            if (!billCalcServ.HasCtxNotifications)
                return;

            // {0} becomes a newline, so the first grouped message starts on a new line.
            var notifications = new StringBuilder(LanguageExtension.i18n("Não foi possível realizar a liberação de alguns registros: {0}.", Environment.NewLine));

            var listaGroups = billCalcServ.NotificationsCtx.GroupBy(c => c.Key);
            foreach (var item in listaGroups)
                notifications.AppendLine(item.First().Message);

            ShowMessageError(new Exception(notifications.ToString()));
        }

        private void SetTextDurationOfProcess(string message)
        {
            // The elapsed time is skipped when DurationOfProcess does not hold a valid date.
            if (!Verify.IsValidDate(DurationOfProcess))
                return;

            var dateDifference = DataBaseAdapter.GetServerDate().Subtract(DurationOfProcess);
            // The colons are escaped because TimeSpan custom formats need literal separators. hh
            // is only the hours component, so 1 day 2 hours shows as 02:00:00.
            SetTextOnStatusBar(message + dateDifference.ToString("hh\\:mm\\:ss"), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Success);
        }

        private void btnCleanFieldsContract_Click(object sender, EventArgs e)
		{
			try
			{
				CleanContractParams();
			}
			catch (Exception ex)
			{
				ShowMessageError(ex);
			}
		}

		/// <summary>
		/// The outer finally restores the default cursor whether FillGrid succeeds or fails. The
		/// inner catch shows the error first.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			try
			{
				try
				{
					FillGrid();
				}
				catch (Exception ex)
				{
					ShowMessageError(ex);
				}
			}
			finally
			{
				CursorHelper.SetCursor(this, Cursors.Default);
			}
		}

		private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult before Close makes a caller using ShowDialog receive OK.
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

		/// <summary>
		/// Both methods wire the same three handlers, one to the concrete ServiceBilling and one to
		/// the IBillingCalculationService interface. Calling either twice on the same service adds
		/// each handler twice, so each event would fire it twice.
		/// </summary>
		private void SetEventsFromServiceBilling(ServiceBilling service)
        {
            service.OnProcessDoc += new OnProcessDocumentsHandle(Service_OnProcessDoc);
            service.OnStartProcessDoc += new OnProcessDocumentsHandle(Service_OnStartProcessDoc);
            service.OnEndProcessDoc += new OnProcessDocumentsHandle(Service_OnEndProcessDoc);
        }

        private void SetEventsFromService(IBillingCalculationService service)
        {
            service.OnProcessDoc += new OnProcessDocumentsHandle(Service_OnProcessDoc);
            service.OnStartProcessDoc += new OnProcessDocumentsHandle(Service_OnStartProcessDoc);
            service.OnEndProcessDoc += new OnProcessDocumentsHandle(Service_OnEndProcessDoc);
        }
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The progress percentage is converted with To<string> and shown as the wait
                // form's description. The catch keeps display errors from reaching the raising
                // service.
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The wait form opens only when no splash form is visible, so repeated start
                // events do not stack forms. The three trailing booleans are passed as they stand.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    // The caption comes from args.Description, and the ShowPressBar command turns
                    // the progress bar on or off according to args.ShowPressBar.
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowPressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Closing goes through CloseWaitForm, so an end event with no open wait form does
                // nothing.
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void CloseWaitForm()
        {
            // Both Default and IsSplashFormVisible are checked before CloseForm, which is called
            // only when a splash form is actually showing.
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Applies localized text in three passes: controls through the SetText extension, nav bar
        /// groups and items through SetCaption, then each SuperTip item. Finally it sets the date
        /// masks from the current culture.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.lbDocSelectedTotal.SetText();
            this.staticText10.SetText();
            this.tabPageBilling.SetText();
            this.tabPageMsrApp.SetText();
            this.tabPageMsrWaitingAllowSalesReport.SetText();
            this.groupBox6.SetText();
            this.staticText11.SetText();
            this.staticText9.SetText();
            this.groupBox3.SetText();
            this.tabPageCalcTypeScript.SetText();
            this.tabPageExpApp.SetText();
            this.tabPageCalcSaleReport.SetText();
            this.tabPageExpression.SetText();
            this.tabPageExpense.SetText();
            this.tabPageMeasurement.SetText();
            this.tabPageInstallment.SetText();
            this.tabPageLineCalculation.SetText();
            this.groupBox2.SetText();
            this.groupBox4.SetText();
            this.tabPgeAllowDocs.SetText();
            this.navBarControlBillCalc.SetText();
            this.staticText5.SetText();
            this.staticText6.SetText();
            this.staticText7.SetText();
            this.staticText15.SetText();
            this.staticText8.SetText();
            this.lblEndDate.SetText();
            this.staticText4.SetText();
            this.lbCalculationDocDate.SetText();
            this.lbCalculationTaxDate.SetText();
            this.chkUseDatesFromBillCalc.SetText();
            this.groupBox5.SetText();
            this.lbItemDescSearch.SetText();
            this.groupBox1.SetText();
            this.SelectAllContracts.SetText();
            this.navBarGroupBillCalc.SetCaption();
            this.navBarItemAttention.SetCaption();
            this.navBarItemAllowBill.SetCaption();
            this.navBarItemAllowBillGroup.SetCaption();
            this.navBarItemBillCalcSearch.SetCaption();
            this.navBarItemBillCalcFilter.SetCaption();
            this.navBarItemBillCalcCleanFilter.SetCaption();
            this.navBarItemCheckItems.SetCaption();
            this.navBarItemAllowInfo.SetCaption();
            this.navBarGroupMsrWaitingAllowSalesReport.SetCaption();
            this.navBarItemCancelMsrWaitingAllowSaleReport.SetCaption();
            this.navBarItemMsrWaitingAllowSalesReportSearch.SetCaption();
            this.navBarItemMsrFilter.SetCaption();
            this.navBarItemMsrCleanFilter.SetCaption();
            this.navBarGroupMsrApp.SetCaption();
            this.navBarItemBill.SetCaption();
            this.navBarItemCancelMsrApp.SetCaption();
            this.navBarItemMsrAppSearch.SetCaption();
            this.navBarItemMsrAppFilter.SetCaption();
            this.navBarItemMsrAppCleanFilter.SetCaption();
            this.navBarGroupBilling.SetCaption();
            this.navBarItemCancelBilling.SetCaption();
            this.navBarItemBillingSearch.SetCaption();
            this.navBarItemBillingFilter.SetCaption();
            this.navBarItemBillingCleanFilter.SetCaption();
            // Tooltip items are localized one by one, reading each nav element's SuperTip.Items
            // collection.
            foreach (DevExpress.Utils.ToolTipItem item in navBarItemCheckItems.SuperTip.Items)
            {
                item.SetText();
            }
            foreach (DevExpress.Utils.ToolTipItem item in navBarGroupMsrApp.SuperTip.Items)
            {
                item.SetText();
            }
            foreach (DevExpress.Utils.ToolTipItem item in navBarGroupBilling.SuperTip.Items)
            {
                item.SetText();
            }
            foreach (DevExpress.Utils.ToolTipItem item in navBarGroupBillCalc.SuperTip.Items)
            {
                item.SetText();
            }
            foreach (DevExpress.Utils.ToolTipItem item in navBarItemAttention.SuperTip.Items)
            {
                item.SetText();
            }
            foreach (DevExpress.Utils.ToolTipItem item in navBarGroupMsrWaitingAllowSalesReport.SuperTip.Items)
            {
                item.SetText();
            }
            // One culture name feeds all four date editors, so the start, end, tax and document
            // dates share the same mask pattern.
            string currentCulture = System.Globalization.CultureInfo.CurrentCulture.Name;
            this.txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture);
            this.txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture);
            this.dtCalculationTaxDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture);
            this.dtCalculationDocDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture);
        }

        /// <summary>
        /// The designer's components container is disposed only on an explicit dispose, then
        /// base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
