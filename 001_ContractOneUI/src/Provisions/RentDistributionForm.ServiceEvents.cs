/*
 * Connects the rent distribution dialog to its services. It turns the notifications a service has
 * collected into one error message, runs the tax calculation from a button, closes the dialog with
 * OK, and shows a progress wait form while a service processes documents. SetEventsFromService
 * hooks a service's start, progress and end events to handlers that open the wait form, update its
 * description and close it. That wait form lives in SplashScreenManager.Default, which all those
 * handlers share. Each handler catches its own exceptions and shows them with ShowMessageError, so
 * none of them throws back into the service that raised the event.
 */
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Provisions.RentDistributions.Services;
using ContractOne.UI.Helpers;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess.UI.Native;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraRichEdit.Forms;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWizard;
using Obberel.Framework;
using Obberel.UI.GridControlEx;
using Obberel.UI.NavBarControlEx;
using Obberel.UI.SimpleControlsEx;
using Obberel.UI.TreeListControlEx;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using RectangleF = System.Drawing.RectangleF;

namespace ContractOne.UI.Provisions
{
    public partial class RentDistributionForm : Obberel.UI.Form
    {
        #region Services

        /// <summary>
        /// Builds a message only when the billing calculation service has notifications. Grouping
        /// by Key keeps the first message for each key, so notifications with keys A, A and B give
        /// two lines under the header.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(IBillingCalculationService billCalcServ)
        {
            if (billCalcServ.HasCtxNotifications)
            {
                var notifications = new StringBuilder("Não foi possível realizar a liberação de alguns registros:\n");

                foreach (var group in billCalcServ.NotificationsCtx.GroupBy(c => c.Key))
                    notifications.AppendLine(group.First().Message);
                // The collected text is wrapped in an Exception so it can go through the form's
                // usual error display.
                ShowMessageError(new Exception(notifications.ToString()), false);
            }
        }

        /// <summary>
        /// Uses the same grouping as the billing overload, here on the rent distribution service's
        /// notifications and with the same header text.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(IRentDistributionService rentDistServ)
        {
            if (rentDistServ.HasCtxNotifications)
            {
                var notifications = new StringBuilder("Não foi possível realizar a liberação de alguns registros:\n");

                foreach (var group in rentDistServ.NotificationsCtx.GroupBy(c => c.Key))
                    notifications.AppendLine(group.First().Message);
                ShowMessageError(new Exception(notifications.ToString()), false);
            }
        }

        /// <summary>
        /// Uses the same grouping for the tax value range service, under a header about the tax
        /// calculation instead of about releasing records.
        /// </summary>
        private void CreateNotificationExceptionIfNecessary(IRentDistributionTaxValueRangeService taxValueRangeServ)
        {
            if (taxValueRangeServ.HasCtxNotifications)
            {
                var notifications = new StringBuilder("Não foi possível realizar o cálculo do imposto:\n");

                foreach (var group in taxValueRangeServ.NotificationsCtx.GroupBy(c => c.Key))
                    notifications.AppendLine(group.First().Message);
                ShowMessageError(new Exception(notifications.ToString()), false);
            }
        }

        #endregion

        private void btnCalcDist_Click(object sender, EventArgs e)
        {
            try
            {
                CalcTaxSumOnDistributions();
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
            finally
            {
                // Runs in finally, so the cursor goes back to default even when the calculation
                // throws.
                this.SetCursor(Cursors.Default);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set before Close so that a caller using ShowDialog reads OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #region Events

        /// <summary>
        /// Every call adds subscriptions with +=, so wiring the same service twice makes each event
        /// run its handler twice.
        /// </summary>
        private void SetEventsFromService(IRentDistributionService service)
        {
            service.OnProcessDoc += new DI.Helpers.Events.OnProcessDocumentsHandle(Service_OnProcessDoc);
            service.OnStartProcessDoc += new DI.Helpers.Events.OnProcessDocumentsHandle(Service_OnStartProcessDoc);
            service.OnEndProcessDoc += new DI.Helpers.Events.OnProcessDocumentsHandle(Service_OnEndProcessDoc);
        }

        private void Service_OnProcessDoc(object sender, DI.Helpers.Events.ProcessDocumentsArgs args)
        {
            try
            {
                // The percent is shown as plain text made by To<string>(), with no unit added.
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void Service_OnStartProcessDoc(object sender, DI.Helpers.Events.ProcessDocumentsArgs args)
        {
            try
            {
                // A form is opened only when none is visible, so repeated start events during one
                // run don't stack wait forms. The null check comes first, so Default is never read
                // when it is null.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ContractOne.UI.FormHelpers.ProgressWaitForm), true, true, false);
                    // The caption comes from the start event's Description and stays while later
                    // progress events change only the description.
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    // Passes the event's ShowPressBar value along with the reset-position command
                    // for the form's progress bar.
                    SplashScreenManager.Default.SendCommand(WaitFormCommand.BarSetResetPosition, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void Service_OnEndProcessDoc(object sender, DI.Helpers.Events.ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Checks first, so an end event that arrives with no visible form does nothing.
        /// </summary>
        private void CloseWaitForm()
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
