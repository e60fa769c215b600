/*
 * Runs the screen's release, partial release, billing and cancellation actions, reports their
 * outcome, and shows service progress in a wait form. Each action asks for confirmation through
 * ExecuteProcess, reads the ticked rows of one grid view and hands them to _distServ. It then
 * refreshes that grid and lists the records the service could not process. Release and billing
 * runs store the server time in DurationOfProcess before the service call, and the status bar
 * later shows the elapsed time. The notification helpers collapse messages to one per key and show
 * or hide the attention items. Progress handlers subscribed to the service open the wait form on
 * start, update it with the percentage and close it at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumDistributions;
using ContractOne.DI.Helpers.Events;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraSplashScreen;
using Obberel.Framework;
using Obberel.UI;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Form
    {
        #region MESSAGE

        /// <summary>
        /// The translated text is computed once, when the type is first initialized, and is then
        /// reused for every run.
        /// </summary>
        private static string MessageDurationToAllow = "Tempo de execução da liberação:".i18n();

        private static string MessageDurationToBill = "Tempo de execução do faturamento:".i18n();
        #endregion

        private void SetTextDurationOfProcess(string message)
        {
            // If DurationOfProcess holds no valid date, nothing is written, so no elapsed time is
            // shown for a run that never stored a start.
            if (!ContractOne.Common.Verifications.Verify.IsValidDate(DurationOfProcess)) return;

            // Both the start and the end come from the server clock, so the local machine's clock
            // does not affect the result. For example, a start at 10:00:00 and a server time of
            // 10:02:05 give 00:02:05.
            var endDateDuration = Obberel.DI.DataBaseAdapter.GetServerDate().Subtract(DurationOfProcess);
            SetTextOnStatusBar($"{message}{endDateDuration.ToString(@"hh\:mm\:ss")}", BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Success);
        }

        /// <summary>The screen's texts in the user's language.</summary>
        public void SetAllText()
        {
            this.SetTextOfAll();
        }

        #region ACTIONS
        /// <summary>
        /// Releases the ticked calculations of the selected contracts: a search must have run, the
        /// user confirms, at least one item is ticked; the duration is measured on the server clock.
        /// </summary>
        private void AllowBill()
        {
            // The flag is read before any confirmation, so the user is warned without being asked
            // anything.
            if (!IsSearchLastControlClicked)
            {
                SetTextOnStatusBar("Necessário a realização da pesquisa antes da liberação/faturamento".i18n(), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                return;
            }

            // Returns when the user declines, or when nothing is selected in viewContract.
            if (!ExecuteProcess("Deseja liberar os itens selecionados?".i18n(), "Selecione os contratos e itens que deseja liberar.".i18n(), viewContract))
                return;

            // A ticked contract is not enough; at least one of its calculations must also be
            // ticked.
            if (!ExistBillCalcSelected("Selecione os itens que deseja liberar.".i18n()))
                return;

            // The cursor returns to default in CloseWaitForm, which runs on the service's
            // end-of-process event.
            CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
            var guaranteedFilters = GetGuaranteedFilters();
            var billCalcParams = GetBillCalcParams();
            var billCalcs = GetBillCalculationsSelectedsByContract();
            // The start time is stored only after the filters and selections are gathered, so the
            // measured time covers the service call and nothing before it.
            DurationOfProcess = Obberel.DI.DataBaseAdapter.GetServerDate();

            // Owner totals below the amount to release are not accepted from this screen.
            _distServ.AllowBilling(billCalcs, guaranteedFilters, billCalcParams, CurrentBillingFilters, false);

            // The elapsed time is shown before the grid is reloaded, so reloading the grid does
            // not add to the time.
            SetTextDurationOfProcess(MessageDurationToAllow);
            FillGridContract();
            CreateNotificationExceptionIfNecessary(_distServ);
        }

        /// <summary>Releases the selected partial measurements with their distributions.</summary>
        private void AllowBillPartial()
        {
            // Unlike AllowBill, this needs no prior search and has no second check for ticked
            // items; the rows ticked in viewMsrPartialAllow are enough.
            if (!ExecuteProcess("Deseja liberar os itens selecionados?".i18n(), "Selecione os itens que deseja liberar.".i18n(), viewMsrPartialAllow))
                return;

            CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
            var msrPartials = GetSelectedsHelper.GetSelectedList<CondominiumMeasurementPartial>(viewMsrPartialAllow);
            // The distributions passed on are only those derived from the ticked partial
            // measurements.
            var distributions = GetDistributionsPartialBySelectedsMsrPartial(msrPartials);
            DurationOfProcess = Obberel.DI.DataBaseAdapter.GetServerDate();

            _distServ.AllowBillingPartial(msrPartials, distributions, GetGuaranteedFilters(), GetBillCalcParams());

            SetTextDurationOfProcess(MessageDurationToAllow);
            FillGridMsrPartialAllow();
            CreateNotificationExceptionIfNecessary(_distServ);
        }

        /// <summary>Bills the selected orders of the distributions.</summary>
        private void Bill()
        {
            // Works on the rows of viewMsrOrder, and reports its time with the billing message
            // rather than the release message.
            if (!ExecuteProcess("Deseja faturar os registros selecionados?".i18n(), "Selecione os registros que deseja faturar.".i18n(), viewMsrOrder))
                return;

            CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
            var orders = GetSelectedsHelper.GetSelectedList<CondominiumMeasurementDocMarketing>(viewMsrOrder);
            DurationOfProcess = Obberel.DI.DataBaseAdapter.GetServerDate();

            _distServ.Bill(orders, GetBillCalcParams());

            SetTextDurationOfProcess(MessageDurationToBill);
            FillGridMsrOrder();
            CreateNotificationExceptionIfNecessary(_distServ);
        }

        /// <summary>
        /// Cancels the ticked orders without timing the run. The warning tells the user that items
        /// derived from the same instalment or measurement are cancelled as well.
        /// </summary>
        private void CancelMeasurementOrder()
        {
            var message = "Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados. Deseja continuar?".i18n();
            if (!ExecuteProcess(message, "Selecione os registros que deseja cancelar.".i18n(), viewMsrOrder))
                return;

            CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
            var orders = GetSelectedsHelper.GetSelectedList<CondominiumMeasurementDocMarketing>(viewMsrOrder);
            _distServ.CancelMeasurementOrders(orders);

            FillGridMsrOrder();
            CreateNotificationExceptionIfNecessary(_distServ);
        }

        /// <summary>Cancels the selected invoices, on their own date when the user says so.</summary>
        private void CancelProvision()
        {
            var message = "Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados. Deseja continuar?".i18n();
            if (!ExecuteProcess(message, "Selecione os registros que deseja cancelar.".i18n(), viewMsrInvoice))
                return;

            // This second question comes only after the first confirmation. Answering no does not
            // stop the cancellation; it only passes false to the service.
            var cancelOnDocDate = FormHelper.UserConfirm(this, "Deseja realizar o cancelamento na data do documento?".i18n());
            CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
            var invoices = GetSelectedsHelper.GetSelectedList<CondominiumMeasurementDocMarketing>(viewMsrInvoice);
            _distServ.CancelMeasurementInvoices(invoices, cancelOnDocDate);

            FillGridMsrInvoice();
            CreateNotificationExceptionIfNecessary(_distServ);
        }
        #endregion

        #region NOTIFICATIONS
        /// <summary>
        /// The attention item shows while the search left notifications (one message per key); the
        /// detail window opens only when showErrors is true.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(IBillingCalculationQuery billCalcQuery, ICondominiumDistributionQuery distQuery,
            ICondominiumDistributionCalcService distCalcServ, bool showErrors = false)
        {
            // The three sources are read in a fixed order: calculations, distributions, then the
            // calculation service. Messages appear in that order.
            if (billCalcQuery.HasCtxNotifications || distQuery.HasCtxNotifications || distCalcServ.HasCtxNotifications)
            {
                var notifications = new StringBuilder();
                // Grouping by Key keeps only the first message of each key. For example, three
                // notifications sharing one key produce a single line.
                foreach (var item in billCalcQuery.NotificationsCtx.GroupBy(c => c.Key)) notifications.AppendLine(item.First().Message);
                foreach (var item in distQuery.NotificationsCtx.GroupBy(c => c.Key)) notifications.AppendLine(item.First().Message);
                foreach (var item in distCalcServ.NotificationsCtx.GroupBy(c => c.Key)) notifications.AppendLine(item.First().Message);

                navBarItemAttention.Visible = true;
                // The attention item is set either way. The window opens only when the caller
                // passes showErrors as true.
                if (showErrors) new BillingCalculationNotificationForm(notifications).Show();
            }
            else
                navBarItemAttention.Visible = false;
        }

        /// <summary>The partial tab's own attention item, from the distributions' notifications.</summary>
        private void CreateNotificationExceptionPartialIfNecessary(ICondominiumDistributionQuery distQuery, bool showErrors = false)
        {
            // Works like the three-source overload but reads only the distribution query, and it
            // toggles navBarItemAttentionPartial instead.
            if (distQuery.HasCtxNotifications)
            {
                var notifications = new StringBuilder();
                foreach (var item in distQuery.NotificationsCtx.GroupBy(c => c.Key)) notifications.AppendLine(item.First().Message);

                navBarItemAttentionPartial.Visible = true;
                if (showErrors) new BillingCalculationNotificationForm(notifications).Show();
            }
            else
                navBarItemAttentionPartial.Visible = false;
        }

        /// <summary>The records a release, bill or cancellation could not process, as one error message.</summary>
        private void CreateNotificationExceptionIfNecessary(ICondominiumDistributionService distServ)
        {
            // When the service has no notifications, nothing is shown at all.
            if (!distServ.HasCtxNotifications)
                return;

            // The header ends with a line break passed in as a format argument, so each key's
            // message starts on a new line below it.
            var notifications = new StringBuilder("Não foi possível realizar o processo para alguns registros:{0}".i18n(Environment.NewLine));
            foreach (var item in distServ.NotificationsCtx.GroupBy(c => c.Key)) notifications.AppendLine(item.First().Message);

            ShowMessageError(new Exception(notifications.ToString()), false);
        }
        #endregion

        #region PROGRESS
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Sets the OK result before closing, so the caller can tell this close from a cancel.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>The service's progress shows in a wait form over this screen.</summary>
        private void SetEventsFromService(ICondominiumDistributionService service)
        {
            // Each call adds the three handlers again. A service passed twice would therefore
            // raise each handler twice per event.
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Default is null while no wait form is open, so the ? skips the update instead of
                // throwing.
                SplashScreenManager.Default?.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                // A display error is shown to the user here instead of reaching the service that
                // raised the event.
                ShowMessageError(ex);
            }
        }

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Opened once per run: later start events keep the first caption.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    // args.ShowPressBar decides whether the progress bar is shown, and the setting
                    // is fixed when the form opens.
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowProgressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            CloseWaitForm();
        }

        private void CloseWaitForm()
        {
            // CloseForm is called only while a form is visible. An end event with no open form
            // just resets the cursor.
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
            CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
        }
        #endregion
    }
}
