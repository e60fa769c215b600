/*
 * Localizes the form and shows progress for long runs. SetAllText applies translated text to the
 * listed controls, captions and tooltip items, and sets date masks for the current culture.
 * SetEventsFromService attaches three handlers to a measurement service's progress events.
 * Service_OnProcessDoc writes the reported percent onto the visible splash wait form.
 * AllowProvision also calls it directly from its release progress callback.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using Obberel.Framework;
using System;
using System.Globalization;

namespace ContractOne.UI.Provisions
{
    public partial class ProvisionForm : IFormLanguage
    {
        /// <summary>
        /// Only the controls named here are translated, so a control added to the form keeps its
        /// designer text until it is added to this list.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            groupBox1.SetText();
            groupBox5.SetText();
            chkUseDatesFromProvision.SetText();
            lbCalculationTaxDate.SetText();
            lbCalculationDocDate.SetText();
            staticText4.SetText();
            lblEndDate.SetText();
            staticText8.SetText();
            staticText15.SetText();
            staticText7.SetText();
            staticText5.SetText();
            navBarControlProvision.SetText();
            navBarGroupInstallment.SetCaption();
            navBarItemAllowInst.SetCaption();
            navBarItemAllowInstGroup.SetCaption();
            navBarItemInstSearch.SetCaption();
            navBarItemInstFilter.SetCaption();
            navBarItemInstCleanFilter.SetCaption();
            navBarGroupMsrApp.SetCaption();
            navBarItemMsrProvision.SetCaption();
            navBarItemMsrProvisionGroup.SetCaption();
            navBarItemCancelMsrApp.SetCaption();
            navBarItemMsrAppSearch.SetCaption();
            navBarItemMsrAppFilter.SetCaption();
            navBarItemMsrAppCleanFilter.SetCaption();
            navBarGroupMsrProvisioned.SetCaption();
            navBarItemCancelMsrProvisioned.SetCaption();
            navBarItemMsrProvisionedSearch.SetCaption();
            navBarItemMsrProvisionedFilter.SetCaption();
            navBarItemMsrProvisionedCleanFilter.SetCaption();
            tabPgeAllowDocs.SetText();
            tabPageMsrApp.SetText();
            tabPageMsrProvisioned.SetText();
            chkUseSequenceByTaxModel.SetText();
            checkRealeaseViaRepresentative.SetText();

            launchMeasurement.SetCaption();

            // The tooltip items of each of the three navigation groups are translated one by one.
            foreach (DevExpress.Utils.ToolTipItem item in navBarGroupMsrProvisioned.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (DevExpress.Utils.ToolTipItem item in navBarGroupMsrApp.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (DevExpress.Utils.ToolTipItem item in navBarGroupInstallment.SuperTip.Items)
            {
                item.SetText();
            }

            // Each of the four date editors gets the same format for the culture name, such as
            // "pt-BR", both through MaskSettings and through Mask.EditMask.
            var Lang = CultureInfo.CurrentCulture.Name;
            txtStartDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(Lang));
            txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(Lang);
            txtEndDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(Lang));
            txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(Lang);
            dtProvisionDocDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(Lang));
            dtProvisionDocDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(Lang);
            dtProvisionTaxDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(Lang));
            dtProvisionTaxDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(Lang);
        }

        /// <summary>
        /// Each call adds another subscription with +=, so subscribing the same service twice makes
        /// every handler run twice per event.
        /// </summary>
        private void SetEventsFromService(IMeasurementProvisionService service)
        {
            service.OnProcessDoc += new DI.Helpers.Events.OnProcessDocumentsHandle(Service_OnProcessDoc);
            service.OnStartProcessDoc += new DI.Helpers.Events.OnProcessDocumentsHandle(Service_OnStartProcessDoc);
            service.OnEndProcessDoc += new DI.Helpers.Events.OnProcessDocumentsHandle(Service_OnEndProcessDoc);
        }

        /// <summary>
        /// Sets the wait form's description to the percent, converted with To&lt;string&gt;, but
        /// only when a default splash manager exists and its form is visible. Any exception is
        /// shown as an error and not passed back to the service that raised the event.
        /// </summary>
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                    SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
    }
}
