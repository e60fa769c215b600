/*
 * Shows a DevExpress progress wait form when the document-processing service reports a start, and
 * closes it when the service reports the end. Both handlers check whether a splash form is already
 * visible, so a second start adds no form and an end without a start does nothing. Errors are
 * shown to the user and do not leave the handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using ContractOne.DI.Helpers.Events;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.UI.FormHelpers;
using DevExpress.DataAccess.UI.Native;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using ContractOne.Common.Enums;
using ContractOne.DI.Helpers;
using DevExpress.XtraGrid;

using Obberel.UI;

namespace ContractOne.UI.Provisions
{
    public partial class ProvisionForm : Obberel.UI.Form, IFormLanguage
    {
        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Default is null until a form has been shown, so the null check must come first.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    // The form must be shown before the caption and command calls, which go
                    // through Default.
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    // Passes the args flag that decides whether the progress bar is shown.
                    SplashScreenManager.Default.SendCommand(WaitFormCommand.ShowProgressBar, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void CloseWaitForm()
        {
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
            
                SplashScreenManager.CloseForm();
            
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, and it may be null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
