using ContractOne.Common.Localizations;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Contracts
{
    public partial class ContractAdditiveCustomerForm : Obberel.UI.Form, ExtentionsUI.IFormLanguage
    {
        public void SetAllText()
        {
            LanguageExtensionUI.SetText((Obberel.UI.Form)this);
            LanguageExtensionUI.SetText(visualizarArquivoToolStripMenuItem);
            LanguageExtensionUI.SetText(abrirArquivoToolStripMenuItem);
            LanguageExtensionUI.SetText(buttonCopyFrom);
            LanguageExtensionUI.SetText(lblComments);
            LanguageExtensionUI.SetText(staticText1);
            LanguageExtensionUI.SetText(lblAttach);
            LanguageExtensionUI.SetGroupPanelText(viewAtach);
            
            LanguageExtensionUI.SetText(buttonNewAttachFile);
            LanguageExtensionUI.SetText(buttonRemoveAttachFile);
            LanguageExtensionUI.SetText(lblDocs);
            LanguageExtensionUI.SetGroupPanelText(viewDoc);
            LanguageExtensionUI.SetText(buttonNewDoc);
            LanguageExtensionUI.SetText(buttonRemoveDoc);
            LanguageExtensionUI.SetText(pageDocument);
            LanguageExtensionUI.SetGroupPanelText(gridViewLines);
            LanguageExtensionUI.SetText(xtraTabPage1);
            LanguageExtensionUI.SetText(staticText3);
            LanguageExtensionUI.SetText(lblId);
            LanguageExtensionUI.SetText(sequenceNumberStatic);
            LanguageExtensionUI.SetText(lblStatus);
            LanguageExtensionUI.SetText(lblDocDate);
            LanguageExtensionUI.SetText(lblCardCode);
            LanguageExtensionUI.SetText(lblCompany);
            LanguageExtensionUI.SetText(lblAlternateNumber);
            LanguageExtensionUI.SetText(lblContractId);
            LanguageExtensionUI.SetText(typeStatic);
            LanguageExtensionUI.SetText(staticText7);
            LanguageExtensionUI.SetText(staticText6);
            LanguageExtensionUI.SetText(staticText5);
            LanguageExtensionUI.SetText(staticText4);
            LanguageExtensionUI.SetText(staticText17);
            LanguageExtensionUI.SetText(staticTextDocEntry);
            LanguageExtensionUI.SetText(barButtonItemOrder);
            LanguageExtensionUI.SetText(barButtonItemQuotation);
            LanguageExtensionUI.SetText(cmdCancel);
            var culture = CultureInfo.CurrentCulture.Name;
            var mask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            txtDocDate.Properties.Mask.EditMask = mask;
            Extensions.GridViewExtensionLanguage.LocalizePopUpMenu(gridViewLines);
        }
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, Obberel.UI.BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case Obberel.UI.BoFormMode.fm_OK:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;

                case Obberel.UI.BoFormMode.fm_ADD_MODE:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;

                case Obberel.UI.BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;

                case Obberel.UI.BoFormMode.fm_VIEW_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
