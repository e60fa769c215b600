/*
 * Pushes localized text onto the contract manager form at run time. It covers the form's own text,
 * the tab pages, the labels, the tooltips of the search and total editors, and the captions of the
 * navigation bar groups and items. SetAllText makes one flat pass of
 * ExtentionsUI.LanguageExtensionUI calls over named controls. It then walks the SuperTip items of
 * selected groups and editors. No call reads state written by another, so the calls can run in any
 * order. Dispose releases the form's components container and then defers to the base form.
 */
using DevExpress.Utils;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Sets every caption, text, tooltip and prompt shown below in one pass, so calling it
        /// again on the same form reapplies the same values. Controls not named here keep whatever
        /// text they already have. A control added to the form needs its own line here to be
        /// localized.
        /// </summary>
        public void SetAllText()
        {
            // The form itself goes first, which sets its own text before the child controls are
            // visited.
            ExtentionsUI.LanguageExtensionUI.SetText(this);

            // Tab pages share the plain SetText helper with labels such as staticText1. Only the
            // navigation bar entries further down use SetCaption.
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageGuaranteeApproval);
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageDowPaymentApproval);
            ExtentionsUI.LanguageExtensionUI.SetText(this.buttonOK);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPageGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageDisagreementApproval);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPage5);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPageDisagrament);
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageMsrApprovals);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPage3);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPageMeasurement);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPageDownPmt);
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageAdditiveApproval);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPageAdditiveLines);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPageAdditive);
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageContractApproval);
            ExtentionsUI.LanguageExtensionUI.SetText(xtraTabPageContractItens);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText1);
            // Search editors get a tooltip through SetToolTip, and then a null-value prompt
            // assigned directly on Properties. Only the prompt carries the description of what the
            // search matches.
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextSearch);
            // This prompt comes from the named constant CONTRACT_SEARCH_PLACEHOLDER. The other
            // search editors below pass a literal Portuguese sentence to i18n instead, so i18n is
            // called here with both kinds of argument.
            editTextSearch.Properties.NullValuePrompt = i18n(CONTRACT_SEARCH_PLACEHOLDER);
            // With this flag, DevExpress shows the prompt for an empty string as well as for a
            // null value. It is set only on editTextSearch; the other search editors here receive
            // only the prompt text.
            editTextSearch.Properties.NullValuePromptShowForEmptyValue = true;
            // The prompt colour is set only for the contract search editor. The other prompts keep
            // their editors' default prompt colour.
            editTextSearch.Properties.NullValuePromptForeColor = System.Drawing.Color.DarkGray;
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticTextSearchAdditive);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(this.editTextSearchAdditive);
            ExtentionsUI.LanguageExtensionUI.SetText(staticTextSearchDownPayment);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextSearchDownPayment);
            // The down payment search prompt is a literal sentence passed through i18n. Whatever
            // i18n returns becomes the text shown while the editor is empty.
            editTextSearchDownPayment.Properties.NullValuePrompt = i18n("Pesquise com Enter por código ou nº alternativo do contrato, nº do adiantamento, código, nome ou nome fantasia do parceiro ou observações do contrato");
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticTextMsrSearch);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextMsrSearch);
            // Measurement search prompt. Like the disagreement, guarantee and contract
            // modification prompts below, it is written inline, so changing its wording means
            // editing this string.
            editTextMsrSearch.Properties.NullValuePrompt = i18n("Pesquise por contrato, nº alternativo, nº da medição, código/nome/nome fantasia do PN ou observações e pressione Enter");
            ExtentionsUI.LanguageExtensionUI.SetText(staticTextDisagrSearch);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextDisagrSearch);
            // Prompt for the disagreement search editor. It follows the same SetText, SetToolTip,
            // NullValuePrompt sequence as the other search areas.
            editTextDisagrSearch.Properties.NullValuePrompt = i18n("Pesquise por contrato, nº alternativo, nº do distrato, código/nome/nome fantasia do PN ou observações e pressione Enter");
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticTextGuaranteeSearch);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextGuaranteeSearch);
            // Prompt for the guarantee search editor, assigned after its label and tooltip like
            // the others.
            editTextGuaranteeSearch.Properties.NullValuePrompt = i18n("Pressione Enter para pesquisar por código ou nº alternativo do contrato, nº da retenção, código, nome ou nome fantasia do PN ou observações do contrato");
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticTextSearchContractModification);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextSearchContractModification);
            // Prompt for the contract modification search editor. It is the last of the inline
            // prompt strings in this method.
            editTextSearchContractModification.Properties.NullValuePrompt = i18n("Pesquise por contrato, nº alternativo, nº da alteração, código/nome/nome fantasia do PN ou observações e pressione Enter");
            ExtentionsUI.LanguageExtensionUI.SetText(this.xtraTabPageContract);
            ExtentionsUI.LanguageExtensionUI.SetText(this.xtraTabPageContractModification);
            ExtentionsUI.LanguageExtensionUI.SetText(this.xtraTabPageContractModificationLine);
            ExtentionsUI.LanguageExtensionUI.SetText(this.xtraTabPageContractModificationApproval);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText53);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText52);
            ExtentionsUI.LanguageExtensionUI.SetText(staticText49);
            // The contract total editors are not given text; only their tooltips are localized.
            // Each one follows the label whose text is set on the line before it, so editor values
            // shown to the user are left untouched.
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextContractInitMsr);
            ExtentionsUI.LanguageExtensionUI.SetText(staticText48);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextContractInitValue);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText47);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText46);
            ExtentionsUI.LanguageExtensionUI.SetText(staticText45);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextContractMsrTotal);
            ExtentionsUI.LanguageExtensionUI.SetText(staticText43);
            ExtentionsUI.LanguageExtensionUI.SetToolTip(editTextContractValue);
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticText3);
            // Navigation bar items and groups go through SetCaption rather than SetText, because
            // the caption is what the navigation bar displays. They are grouped here by area:
            // guarantee, disagreement, measurement, down payment, additive and contract.
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemProvGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemCancelGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemEditGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemNewGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemCanceledGuarante);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemApprovalGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemPendingGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAllGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemCorrectionDisagr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemCancelDisagr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemEditDisagr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemNewDisagr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemApprovalDisagr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemDisapprovedDisagr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemPendingDisagr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAllDisagr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemMsrCorrection);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemMsrProvisione);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemMsrCancel);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemMsrNew);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemMsrCanceled);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemMsrApproval);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemMsrPending);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAllMsr);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemProvisioneDownPmt);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemCancelDownPmt);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemShowDownPmt);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemNewDownPmt);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemCanceledDownPmt);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemDownPmtProvisioned);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemApprovalDownpmt);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemPendingAppDownPmt);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAllDownPmt);
            // Additive entries, including the batch, multiple adjustment and reactivation actions.
            // The group caption follows at navBarGroupAdditive.
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemAdditiveBusinessPartner);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarAddMultipleAdjustments);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarAddReactivationAdditive);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemNewAdditiveData);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemNewAdditiveAdjust);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAdditiveCorrection);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAdditiveEdit);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemNewAdditive);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAdditiveReproved);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAdditivePending);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAdditiveApproved);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAllAdditives);
            // The additive group caption is set among its items. The other group captions are set
            // together further down.
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarGroupAdditive);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemMsrLog);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemContractsActivate);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemDraft);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemContractOpenRequestSales);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractCorrection);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractReleaseService);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractClose);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractLock);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractActivate);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractCancel);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractEdit);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractView);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractNew);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractRepproval);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractApproved);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractPending);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractActive);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemContractAll);
            // A label in the down payment area, set among the caption calls. The SuperTip of the
            // matching editTextDownPay is handled in the loops below.
            ExtentionsUI.LanguageExtensionUI.SetText(this.staticTextDownPay);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarGroupDownpayment);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarGroupMeasurement);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarGroupDisagrament);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarGroupGuarantee);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarGroupContracts);
            // The measurement edit item is captioned here, apart from the other measurement items
            // set earlier. A reordering that drops this line would leave that item unlocalized.
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemMsrEdit);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarGroupContractModification);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemAllContractModifications);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemPendingContractModification);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemApprovedContractModification);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemReprovedContractModification);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemNewContractModification);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemViewContractModification);
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarItemEditContractModification);
            // Last single caption call. After it, only the SuperTip loops remain.
            ExtentionsUI.LanguageExtensionUI.SetCaption(this.navBarAddBatchAdditive);

            // Each SuperTip is walked item by item so that every tooltip line is localized, not
            // just the control caption. The navigation bar groups, the two contract items and the
            // editTextDownPay editor handled by these loops must each have a SuperTip assigned, or
            // reading Items throws a NullReferenceException. The foreach's explicit ToolTipItem
            // type casts each entry, so every item in these collections must be a ToolTipItem.
            foreach (ToolTipItem navBarLinkItem in navBarGroupDownpayment.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            foreach (ToolTipItem navBarLinkItem in navBarGroupGuarantee.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            // editTextDownPay is an editor, not a navigation bar entry, yet it uses the same loop
            // shape. The variable name navBarLinkItem is only reused here.
            foreach (ToolTipItem navBarLinkItem in editTextDownPay.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            foreach (ToolTipItem navBarLinkItem in navBarGroupDisagrament.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            foreach (ToolTipItem navBarLinkItem in navBarGroupMeasurement.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            foreach (ToolTipItem navBarLinkItem in navBarGroupAdditive.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            // Two individual navigation bar items, not groups, also carry SuperTips that need
            // localizing: contract activation and correction.
            foreach (ToolTipItem navBarLinkItem in navBarItemContractsActivate.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            foreach (ToolTipItem navBarLinkItem in navBarItemContractCorrection.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            foreach (ToolTipItem navBarLinkItem in navBarGroupContracts.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }

            // Contract modification group tooltip items, processed last. A new SuperTip elsewhere
            // on the form needs its own loop here.
            foreach (ToolTipItem navBarLinkItem in navBarGroupContractModification.SuperTip.Items)
            {
                ExtentionsUI.LanguageExtensionUI.SetText(navBarLinkItem);
            }
        }

        #region Dispose

        /// <summary>
        /// Disposal follows the standard Windows Forms pattern. Managed resources are released only
        /// when disposing is true, meaning the call came from Dispose() rather than a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose components container was never created. In that
            // case there is nothing owned to release.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form's Dispose runs on both paths, whether or not disposing is true and
            // whether or not components existed. It releases what the base Form holds.
            base.Dispose(disposing);
        }

        #endregion
    }
}
