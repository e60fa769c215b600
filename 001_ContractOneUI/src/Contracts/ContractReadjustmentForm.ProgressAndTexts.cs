/*
 * Links the readjustment service's document-processing events to a progress bar panel on the form,
 * and applies the current language and culture to the form's captions, tooltip and date input
 * masks. The three event handlers run their work on the UI thread through BeginInvoke. The start
 * event resets the bar and shows the panel, each process event writes the reported percent, and
 * the end event hides the panel through CloseWaitForm. An exception raised while updating the
 * controls is passed to ShowMessageError.
 */
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Helpers.Events;
using ContractOne.UI.ExtentionsUI;
using System;

namespace ContractOne.UI.Contracts
{
    public partial class ContractReadjustmentForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// 
        /// Aqui eu assino eventos lançados do serviço de faturamento.
        /// 
        /// </summary>
        private void SignEventsFromServiceBilling(IReadjustmentService service)
        {
            // Each call adds one more subscription, so subscribing the same service twice would
            // run every handler twice for each event.
            service.OnProcessDoc += ServiceBilling_OnProcessDoc;
            service.OnStartProcessDoc += ServiceBilling_OnStartProcessDoc;
            service.OnEndProcessDoc += ServiceBilling_OnEndProcessDoc;
        }

        /// <summary>
        /// Aqui é chamado toda vez que o service lança um Evento
        /// 
        /// </summary>
        private void ServiceBilling_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            // BeginInvoke queues the update on the form's UI thread and returns at once, so the
            // thread raising the event never touches the controls directly and does not wait for
            // the repaint.
            BeginInvoke(new Action(() =>
                                   {
                                       try
                                       {
                                           // The percent is used exactly as the service reports
                                           // it, with no scaling or clamping here.
                                           _progressBar.EditValue = args.Percent;
                                       }
                                       catch (Exception ex)
                                       {
                                           // Catching inside the delegate matters because it runs
                                           // later from the message loop, where an exception would
                                           // not reach the code that raised the event.
                                           ShowMessageError(ex, false);
                                       }
                                   }));
        }

        /// <summary>
        /// Aqui é chamado toda vez que o service lança um Evento  StartProcessDoc
        /// 
        /// </summary>
        private void ServiceBilling_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            BeginInvoke(new Action(() =>
                                   {
                                       try
                                       {
                                           // The bar is reset before the panel is shown, so a
                                           // value left over from an earlier run is never visible.
                                           _progressBar.EditValue = 0;
                                           _progressBarPanel.Visible = true;
                                       }
                                       catch (Exception ex)
                                       {
                                           ShowMessageError(ex, false);
                                       }
                                   }));
        }

        /// <summary>
        /// Aqui é chamado toda vez que o service lança um Evento  EndProcessDoc
        /// 
        /// </summary>
        private void ServiceBilling_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            BeginInvoke(new Action(() =>
                                   {
                                       try
                                       {
                                           // Closing goes through CloseWaitForm, so ending a run
                                           // hides the panel and resets the bar the same way as
                                           // any other caller of that method.
                                           CloseWaitForm();
                                       }
                                       catch (Exception ex)
                                       {
                                           ShowMessageError(ex, false);
                                       }
                                   }));
        }

        private void CloseWaitForm()
        {
            // Only the bar is checked for null. Whenever the bar exists, the panel is expected to
            // exist too.
            if (_progressBar == null)
                return;

            // The bar is left at 0, so a later start begins from a clean state.
            _progressBarPanel.Visible = false;
            _progressBar.EditValue = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when Dispose is called explicitly (disposing true),
            // while the base class is called in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void SetAllText()
        {
            this.SetText();
            chkCopyUserFieldsToNewItem.SetText();
            cmdOk.SetText();
            btnReadjustment.SetText();
            gridViewReadjusteds.SetGroupPanelText();
            tabPageReadjuteds.SetText();
            tabPageReadjustment.SetText();
            staticText11.SetText();
            staticText12.SetText();
            groupBox4.SetText();
            staticText14.SetText();
            staticText13.SetText();
            groupBox5.SetText();
            tabPageReadjustmentDiffAdditive.SetText();
            staticText7.SetText();
            staticText6.SetText();
            staticText5.SetText();
            btnAlterParamsOfSelecteds.SetText();
            staticText8.SetText();
            btnClearDataBases.SetText();
            // The tooltip and its title are rebuilt by passing their current text through i18n. A
            // second call therefore translates text that has already been translated.
            toolTipController1.SetToolTip(chkKeepApportionmentConfig, LanguageExtension.i18n(toolTipController1.GetToolTip(chkKeepApportionmentConfig)));
            toolTipController1.SetTitle(chkKeepApportionmentConfig, LanguageExtension.i18n(toolTipController1.GetTitle(chkKeepApportionmentConfig)));
            chkKeepApportionmentConfig.SetText();
            staticText9.SetText();
            groupBox3.SetText();
            tabPageDates.SetText();
            staticText2.SetText();
            staticText3.SetText();
            btnSetSelecteds.SetText();
            staticText4.SetText();
            staticText1.SetText();
            groupBox2.SetText();
            staticTextDate.SetText();
            lblEndDate.SetText();
            staticText35.SetText();
            staticText32.SetText();
            staticText15.SetText();
            buttonList.SetText();
            staticText18.SetText();
            buttonCleanFilters.SetText();
            staticText10.SetText();
            groupBox1.SetText();
            tabPageFilters.SetText();
            groupBoxApportionmentDiff.SetText();
            optionBtnContractBusinessPartner.SetText();
            optionBtnMainRepresentative.SetText();

            // The culture name, for example "pt-BR", selects one date format. All eight date
            // editors below receive that same mask, so start, end and base dates are all typed in
            // a single format.
            var groupCulture = System.Globalization.CultureInfo.CurrentCulture.Name;

            txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(groupCulture);
            txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(groupCulture);

            dateIndiceEnd.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(groupCulture);
            dateIndiceStart.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(groupCulture);

            txtNewReferenceDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(groupCulture);
            txtNewDueDateBase.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(groupCulture);
            txtNewBillingDateBase.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(groupCulture);
            txtNewBirthDayBase.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(groupCulture);
        }
    }
}
