/*
 * Supplies the cleanup and the localized-text refresh for the wizard form. Dispose releases the
 * designer's component container before the base form's own cleanup. SetAllText, the IFormLanguage
 * member, reassigns text on the form, on the wizard's buttons, on each wizard page and on the
 * controls those pages hold. It keeps no state between calls, so calling it again simply reassigns
 * every caption.
 */
using ContractOne.UI.ExtentionsUI;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Importation.ImpotationSpreadSheet
{
    public partial class DocumentSheetWizard : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is only touched when disposing is true, meaning a direct Dispose call,
            // and only if it exists, so a form with no designer components does not throw.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both the disposing and finalizer paths so the base form always releases its
            // own resources.
            base.Dispose(disposing);
        }

        public void SetAllText()
        {

            this.SetText();

            // The wizard's Cancel, Finish and Next captions each have their own setter and are set
            // before the wizard's own text.
            wizardImporter.SetCancelText();
            wizardImporter.SetFinishtText();
            wizardImporter.SetNextText();
            wizardImporter.SetText();

            welcomeWizardPage1.SetIntroductionText();
            welcomeWizardPage1.SetProceedText();
            welcomeWizardPage1.SetText();

            chkReimport.SetText();

            chkCleanDataHist.SetText();

            groupBox1.SetText();

            optBtnCustomer.SetText();
            optBtnProvider.SetText();

            linkLabelCnt.SetText();
            // The tooltip is stored in the tooltip controller rather than on the link label. It is
            // read back, passed through i18n and stored again.
            toolTipController1.SetToolTip(linkLabelCnt, toolTipController1.GetToolTip(linkLabelCnt).i18n());

            completionWizardPage1.SetText();

            staticText6.SetText();

            // Pages with a header get their description text first and then their title.
            wizardPageHeader.SetDescriptionText();
            wizardPageHeader.SetText();

            btnHeaderList.SetText();
            staticText2.SetText();
            staticText1.SetText();

            wizardPageLine.SetDescriptionText();
            wizardPageLine.SetText();

            btnLineList.SetText();
            staticText3.SetText();
            staticText4.SetText();

            wizardPageProcess.SetDescriptionText();
            wizardPageProcess.SetText();
            staticText5.SetText();

            wizardPageHist.SetDescriptionText();
            wizardPageHist.SetText();

            xtraTabPageHist.SetText();

            btnReimport.SetText();

            xtraTabPageDocSheet.SetText();

            wizardPage1.SetDescriptionText();
            wizardPage1.SetText();

            wizardPageEnterprise.SetText();

            btnEnterpriseList.SetText();
            staticText7.SetText();
            staticText8.SetText();

            wizardPageSelesInformation.SetText();;

            btnSalesInformationList.SetText();
            staticText9.SetText();
            staticText10.SetText();

            wizardPageProduct.SetText();

            btnProductList.SetText();

            lbSheetProduct.SetText();

            lbFileProduct.SetText();

            chkCreatAdditive.SetText();

            optBtnCustomerEquipment.SetText();
            
            linkLabelCntEquipment.SetText();
        }
    }
}
