/*
 * Runs the form's three provisioning actions from their grid tabs: it releases selected contract
 * installments, provisions selected order rows, and cancels order or invoice rows. Each action
 * first checks the user's confirmation and selection. It then records a server-time start stamp
 * and calls the shared distribution service `_distServ`. Next it collects the service's grouped
 * notifications, refreshes the affected grid, writes the elapsed time to the status bar, and only
 * then shows any errors. The service's start, progress and end events drive a progress wait form
 * and the cursor; `SetEventsFromService` must subscribe them before those events reach this form.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Obberel.UI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;
using ContractOne.DI.Provisions;

namespace ContractOne.UI.Provisions
{

    public partial class BeneficiaryProvisionDistributionForm : Obberel.UI.Form
    {
        #region Properties (2)


        #endregion Properties

        #region Methods (16)

        /// <summary>
        /// Builds the installment list for the release action by taking each selected contract row
        /// in `viewContract` and adding its installments from `_installmentsProvisions`. The result
        /// is grouped by contract in selection order, and it is empty when nothing is selected.
        /// </summary>
        private List<InstallmentProvision> GetInstallmentProvisionsSelectedsByContract()
        {
            var selectedsContracts = GetSelectedsHelper.GetSelectedList<DataRowView>(viewContract);
            var allInstallments = new List<InstallmentProvision>();

            foreach (var selectedRow in selectedsContracts)
            {
                var row = selectedRow.Row;
                var contractId = row.Field<int>(ContractOne.DI.Contracts.Contract.FieldsName.Id);
                // Only installments flagged with `Sel` are taken, so a selected contract whose
                // installments are all unchecked adds nothing.
                var installments = _installmentsProvisions.Where(c => contractId.Equals(c.ContractId) && c.Sel);
                allInstallments.AddRange(installments);
            }
            return allInstallments;
        }
        #region Actions for buttons

        private void AllowProvision()
        {
            // The search flag stops the action from running against grid data that the last search
            // did not load.
            if (!IsSearchLastControlClicked)
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Necessário a realização da pesquisa antes da liberação."), Obberel.UI.BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            // Because of the short-circuit `||`, `ExistBillCalcSelected` runs and warns only after
            // `ExecuteProcess` has returned true for the contract grid.
            if (!ExecuteProcess(LanguageExtension.i18n("Deseja liberar os itens selecionados?"), LanguageExtension.i18n("Selecione os contratos e itens que deseja liberar."), viewContract) || !ExistBillCalcSelected(LanguageExtension.i18n("Selecione os itens que deseja liberar."))) return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            #region Pramater form

            // Release validates both provision dates and reference dates, while `Provision` below
            // validates only provision dates.
            var provParam = GetProvisionParamsDocDates().SetSettings(_setting).ValidateProvisionDates().ValidateReferenceDates();

            #endregion

            var installmentProvisions = GetInstallmentProvisionsSelectedsByContract();

            // The start stamp comes from the database server, so `SetTextDurationOfProcess`
            // measures both ends on the same clock regardless of the client's time.
            DurationOfProcess = Obberel.DI.DataBaseAdapter.GetServerDate();

            _distServ.AllowDistributions(installmentProvisions, provParam, checkPreventDefaultBusinessPartnerContactUsage.Checked);

            // Notifications are read right after the service call and before the grid refresh, and
            // the error dialog appears only after the grid has been reloaded.
            var notificationsToShow = CreateNotificationExceptionIfNecessary(_distServ);

            SetTextDurationOfProcess(MessageDurationToAllow);

            //Atualiza Grid
            FillGridContract();

            ShowMessageErrorIfNecessary(notificationsToShow);
        }

        private void Provision()
        {
            if (!IsSearchLastControlClicked)
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Necessário a realização da pesquisa antes do provisionamento."), Obberel.UI.BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            if (!ExecuteProcess(LanguageExtension.i18n("Deseja provisionar os registros selecionados?"), LanguageExtension.i18n("Selecione os registros que deseja provisionar."), viewOrder))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            #region Pramater form

            // Unlike the release path, reference dates are not validated here.
            var provParam = GetProvisionParamsDocDates().SetSettings(_setting).ValidateProvisionDates();

            #endregion

            // The order grid's selected rows are read directly as provision documents and passed
            // to the service as they are.
            List<BeneficiaryProvisionDocMarketing> provisionsToBeProvisioned = GetSelectedsHelper.GetSelectedList<BeneficiaryProvisionDocMarketing>(viewOrder);

            DurationOfProcess = Obberel.DI.DataBaseAdapter.GetServerDate();
            _distServ.Provision(provisionsToBeProvisioned, provParam);

            var notificationsToShow = CreateNotificationExceptionIfNecessary(_distServ);

            SetTextDurationOfProcess(MessageDurationToBill);

            //Atualiza Grid
            FillGridOrder();

            ShowMessageErrorIfNecessary(notificationsToShow);
        }

        private void CancelMeasurementOrder()
        {
            // The confirmation warns that cancelling one item cancels every item derived from the
            // same installment or measurement, so the service may cancel more rows than were
            // selected.
            string msgConfirm = LanguageExtension.i18n("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados. Deseja continuar?");
            if (!ExecuteProcess(msgConfirm, LanguageExtension.i18n("Selecione os registros que deseja cancelar."), viewOrder)) return;
            // The wait cursor is set before the empty-selection check below, so the early return
            // leaves it set.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var provisionsToBeCanceleds = GetSelectedsHelper.GetSelectedList<BeneficiaryProvisionDocMarketing>(viewOrder);
            // This second check covers a selection that yields no provision documents even though
            // `ExecuteProcess` accepted it.
            if (provisionsToBeCanceleds.IsEmpty())
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Selecione os registros que deseja cancelar"), Obberel.UI.BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            _distServ.CancelBeneficiaryProvisionOrders(provisionsToBeCanceleds);

            var notificationsToShow = CreateNotificationExceptionIfNecessary(_distServ);

            //Atualiza Grid
            FillGridOrder();

            // The success message is shown before the error dialog, even when some records
            // produced notifications.
            ShowSucessfullMessage("Operação realizada com sucesso.");

            ShowMessageErrorIfNecessary(notificationsToShow);
        }

        private void CancelProvision()
        {
            string msgConfirm = LanguageExtension.i18n("Atenção! Ao cancelar algum item, todos os itens derivados da mesma parcela ou medição serão cancelados. Deseja continuar?");
            if (!ExecuteProcess(msgConfirm, LanguageExtension.i18n("Selecione os registros que deseja cancelar."), viewInvoice)) return;

            // Invoice cancellation reads its rows from `viewInvoice`, whereas order cancellation
            // uses `viewOrder`.
            var provisionsToBeCanceleds = GetSelectedsHelper.GetSelectedList<BeneficiaryProvisionDocMarketing>(viewInvoice);
            if (provisionsToBeCanceleds.IsEmpty())
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Selecione os registros que deseja cancelar"), Obberel.UI.BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            // The yes/no answer is passed to the service as the flag for cancelling on the
            // document date, and the wait cursor is set only after the user has answered.
            bool cancellationInDocumentDate = this.UserConfirm(LanguageExtension.i18n("Deseja realizar o cancelamento na data do documento?"));

            CursorHelper.SetCursor(this, Cursors.WaitCursor);


            _distServ.CancelBeneficiaryProvisionInvoices(provisionsToBeCanceleds, cancellationInDocumentDate);

            var notificationsToShow = CreateNotificationExceptionIfNecessary(_distServ);

            //Atualiza Grid
            FillGridInvoice();
            ShowSucessfullMessage("Operação realizada com sucesso.");

            ShowMessageErrorIfNecessary(notificationsToShow);
        }

        /// <summary>
        /// Confirma a mensagem de cancelamento e altera a justificativa
        /// </summary>
        /// <param name="docsCancelable">Documentos para cancelar</param>
        /// <param name="message">Mensagem para o usuário</param>
        /// <returns>Retorna se foi confirmado ou não o cancelamento</returns>
        private bool ConfirmDocumentCancellation(List<ICancelable> docsCancelable, string message)
        {
            var form = new UI.Approvations.QuestionCommentForm(message, false, 250, ContractOne.DI.Settings.DefaultReasons.DefaultReasonPlaceEnum.MeasurementCancel);
            form.ShowDialog(this);


            // The typed comment is written to every document before the dialog result is checked,
            // so the justification is also set when the user declines.
            foreach (var docCancel in docsCancelable)
                docCancel.U_TX_Just = form.Comment;

            // Only a Yes result counts as confirmation, and the form is disposed only after both
            // `Comment` and `DialogResult` have been read.
            bool confirmed = DialogResult.Yes.Equals(form.DialogResult);
            form.Dispose();
            return confirmed;
        }

        #region Helper methods
        /// <summary>
        /// Merges notifications from the distribution service and the calculation service into one
        /// text with one line per notification key. It then toggles the attention item in the
        /// navigation bar.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(IBeneficiaryProvisionDistributionService distributionService, IBeneficiaryProvisionDistributionCalcService distCalcServ, bool showErrors = false)
        {
            if (distributionService.HasCtxNotifications || distCalcServ.HasCtxNotifications)
            {
                var sb = new StringBuilder();

                // Grouping by `Key` keeps only the first message of each key; for example,
                // notifications with keys A, A and B produce two lines.
                foreach (var notification in distributionService.NotificationsCtx.GroupBy(c => c.Key))
                    sb.AppendLine(notification.First().Message);
                foreach (var notification in distCalcServ.NotificationsCtx.GroupBy(c => c.Key))
                    sb.AppendLine(notification.First().Message);

                this.navBarItemAttention.Visible = true;
                // With the default `showErrors` of false, the text is built but not shown, and
                // only the attention item's visibility changes.
                if (showErrors) new Billings.BillingCalculationNotificationForm(sb).Show();
            }
            else
                this.navBarItemAttention.Visible = false;
        }

        /// <summary>
        /// Works like the merged version for a single condominium distribution query, but it never
        /// changes the attention item and shows nothing unless `showErrors` is true.
        /// </summary>
        private void CreateNotificationExceptionPartialIfNecessary(DI.Contracts.Billings.Interfaces.CondominiumDistributions.ICondominiumDistributionQuery distQuery, bool showErrors = false)
        {
            if (distQuery.HasCtxNotifications)
            {
                var sb = new StringBuilder();

                foreach (var notification in distQuery.NotificationsCtx.GroupBy(c => c.Key))
                    sb.AppendLine(notification.First().Message);

                if (showErrors) new Billings.BillingCalculationNotificationForm(sb).Show();
            }
        }

        /// <summary>
        /// Returns the service's notifications as error text, one line per distinct key under a
        /// heading. It returns an empty builder when there are none, which
        /// `ShowMessageErrorIfNecessary` treats as nothing to report.
        /// </summary>
        private StringBuilder CreateNotificationExceptionIfNecessary(IBeneficiaryProvisionDistributionService distServ)
        {
            if (!distServ.HasCtxNotifications) return new StringBuilder();

            // `Environment.NewLine` is passed as the `{0}` argument of the heading text, so the
            // first notification starts on its own line.
            var sb = new StringBuilder(LanguageExtension.i18n("Não foi possível realizar o processo para alguns registros:{0}", Environment.NewLine));
            foreach (var notification in distServ.NotificationsCtx.GroupBy(c => c.Key))
                sb.AppendLine(notification.First().Message);

            return sb;
        }

        private void ShowMessageErrorIfNecessary(StringBuilder sb)
        {
            string msg = sb.ToString();

            // An empty builder from the service check ends the method here, so successful runs
            // show no error dialog.
            if (string.IsNullOrEmpty(msg)) return;

            // The collected text is wrapped in an `Exception` only to reuse `ShowMessageError` for
            // display.
            ShowMessageError(new Exception(msg), false);
        }

        /// <summary>
        /// Define o texto que informa o tempo decorrido do processo
        /// </summary>
        /// <param name="message">Texto da mensagem</param>
        private void SetTextDurationOfProcess(string message)
        {
            // An invalid start stamp skips the status text entirely instead of showing a
            // meaningless duration.
            if (!ContractOne.Common.Verifications.Verify.IsValidDate(DurationOfProcess)) return;

            // Elapsed time is the server's current time minus the stored start; for example, a
            // start of 10:00:00 and an end of 10:01:05 give 00:01:05.
            var endDateDuration = Obberel.DI.DataBaseAdapter.GetServerDate().Subtract(DurationOfProcess);
            // The `hh\:mm\:ss` format shows only the hours, minutes and seconds components of the
            // `TimeSpan`, so a whole-day part is not displayed.
            SetTextOnStatusBar($"{message}{endDateDuration.ToString(@"hh\:mm\:ss")}", Obberel.UI.BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Success);
        }
        #endregion
        #endregion
        #endregion

        #region Events for form tabs control
        /// <summary>
        /// These three checks compare the selected page of `tabControlBillingCalc` with a specific
        /// tab, so only the page that is currently active reports true.
        /// </summary>
        private bool IsTabPageAllowDoc() => this.tabPgeAllowDocs.Equals(this.tabControlBillingCalc.SelectedTabPage);

        private bool IsTabPageOrder() => this.tabPageMsrOrder.Equals(this.tabControlBillingCalc.SelectedTabPage);

        private bool IsTabPageInvoice() => this.tabPageMsrInvoice.Equals(this.tabControlBillingCalc.SelectedTabPage);
        #endregion

        #region Events (60) 

        // Form Events

        #region Form auxiliaries methods

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting `DialogResult` before `Close` lets a caller that opened the form as a
                // dialog receive OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }
        #endregion

        /// <summary>
        /// Each call adds one more subscription to each event, so calling it twice for the same
        /// service would run every handler twice per event.
        /// </summary>
        private void SetEventsFromService(IBeneficiaryProvisionDistributionService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        private void Service_OnProcessDoc(object sender, DI.Helpers.Events.ProcessDocumentsArgs args)
        {
            try
            {
                // The progress percentage becomes the wait form's description text, converted to a
                // string through `To<string>`.
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        private void Service_OnStartProcessDoc(object sender, DI.Helpers.Events.ProcessDocumentsArgs args)
        {
            try
            {
                // The wait form is opened only when none is visible, so a start event raised while
                // a process is already showing progress reuses the existing form.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(FormHelpers.ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    // Whether the wait form shows a progress bar is taken from the event's
                    // `ShowPressBar` value.
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ShowProgressBar, args.ShowPressBar);
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        private void Service_OnEndProcessDoc(object sender, DI.Helpers.Events.ProcessDocumentsArgs args)
        {
            try
            {
                // The end event resets the cursor through `CloseWaitForm`, which also restores the
                // wait cursor that the action methods set.
                CloseWaitForm();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception, false);
            }
        }

        /// <summary>
        /// Restores the default cursor and closes the splash form only if one exists and is
        /// visible, so extra calls do nothing beyond resetting the cursor.
        /// </summary>
        private void CloseWaitForm()
        {
            CursorHelper.SetCursor(this, Cursors.Default);
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }
        #region Translate

        /// <summary>
        /// Applies the localized text or caption to the form, its labels, group boxes, tabs,
        /// navigation items and bar buttons by calling each control's `SetText` or `SetCaption`
        /// extension.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.groupBox1.SetText();
            this.staticText3.SetText();
            this.groupBox5.SetText();
            this.chkUseDatesFromBillCalc.SetText();
            this.lbCalculationTaxDate.SetText();
            this.lbCalculationDocDate.SetText();
            this.staticText4.SetText();
            this.staticText8.SetText();
            this.staticText15.SetText();
            this.staticText7.SetText();
            this.staticText5.SetText();
            this.navBarControlBillCalc.SetText();
            this.navBarGroupBillCalc.SetCaption();
            this.navBarItemAttention.SetCaption();
            this.navBarItemAllowBill.SetCaption();
            this.navBarItemBillCalcSearch.SetCaption();
            this.navBarItemBillCalcFilter.SetCaption();
            this.navBarItemBillCalcCleanFilter.SetCaption();
            this.navBarItemCheckItems.SetCaption();

            // Super-tip items are not reached through their navigation item's caption, so each
            // tooltip item is translated on its own.
            foreach (ToolTipItem tip in navBarItemAttention.SuperTip.Items)
                tip.SetText();
            foreach (ToolTipItem tip in navBarItemCheckItems.SuperTip.Items)
                tip.SetText();

            this.navBarItemOrientation.SetCaption();
            this.navBarGroupOrder.SetCaption();
            this.navBarItemBill.SetCaption();
            this.navBarItemMsrAppSearch.SetCaption();
            this.navBarItemMsrAppFilter.SetCaption();
            this.navBarItemMsrAppCleanFilter.SetCaption();
            this.navBarGroupInvoice.SetCaption();
            this.navBarItemCancelBilling.SetCaption();
            this.navBarItemBillingSearch.SetCaption();
            this.navBarItemBillingFilter.SetCaption();
            this.navBarItemBillingCleanFilter.SetCaption();
            this.tabPgeAllowDocs.SetText();
            this.groupBox4.SetText();
            this.groupBox3.SetText();
            this.groupBox2.SetText();
            this.staticText9.SetText();
            this.staticText11.SetText();
			this.tabPageDistribution.SetText();
			this.tabPageMsrOrder.SetText();
            this.tabPageMsrInvoice.SetText();
            this.staticText10.SetText();
            this.lbDocSelectedTotal.SetText();
            this.barButtonItemAllowBill.SetText();
            this.barButtonItemBill.SetText();
            this.barButtonItemCancelMsrApp.SetText();
            this.barButtonItemCancelBill.SetText();
            this.barButtonItemAllowPartial.SetText();
            this.lblEndDate.SetText();
            this.chkShowOnlyContractsWithLine.SetText();
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container only during explicit disposal, and then
        /// hands off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Events
    }
}
