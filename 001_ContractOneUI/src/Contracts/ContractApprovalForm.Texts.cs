/*
 * Refreshes the display text of the contract approval form's controls as part of the form's
 * IFormLanguage implementation, and releases the form's component container on disposal.
 * SetAllText walks the form's controls one by one, calling SetText, SetCaption, SetToolTip or
 * SetGroupPanelText on each. Super tooltips are handled by looping over their items, because each
 * item carries its own text separately from the control that owns it. The calls share no state,
 * and each one reads only the control it is called on. Dispose follows the usual Windows Forms
 * pattern and always ends by handing over to the base form.
 */
using ContractOne.Common;
using ContractOne.Common.Enums;
using ContractOne.UI.ExtentionsUI;
using DevExpress.Data;
using DevExpress.Data.ExpressionEditor;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using Obberel.UI;
using Obberel.UI.Events;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
    {
        #region General Language change
        /// <summary>
        /// Updates the form's visible texts in place without rebuilding any control, so it can run
        /// again whenever the displayed text must be refreshed. Each control whose text should
        /// change needs its own call here; a control left out keeps whatever text it already had.
        /// </summary>
        public void SetAllText()
        {
            // The form itself comes first, so its own text is updated before the child controls.
            this.SetText();
            // Approval-document bar items and the document-attachment group get their captions set
            // the same way as the navigation bar entries below.
            barAprovalDocAll.SetCaption();
            barAprovalDocRejected.SetCaption();
            barAprovalDocAproved.SetCaption();
            barAprovalDocPending.SetCaption();
            navBarGroupMeasurementDocAttach.SetCaption();

            navBarItemAllGuarantee.SetCaption();
            navBarItemReprovedGuarante.SetCaption();
            navBarItemApprovalGuarantee.SetCaption();
            navBarItemPendingGuarantee.SetCaption();
            navBarItemMyPendingGuarantee.SetCaption();

            // Disagreement filter entries follow the same five-way split as the guarantee entries.
            navBarItemAllDisagr.SetCaption();
            navBarItemDisagrReproved.SetCaption();
            navBarItemApprovalDisagr.SetCaption();
            navBarItemPendingDisagr.SetCaption();
            navBarItemMyPendingDis.SetCaption();

            navBarGroupGuarantee.SetCaption();
            navBarGroupDisagrament.SetCaption();

            // Measurement filter entries, followed by their group caption.
            navBarItemAllMsr.SetCaption();
            navBarItemMsrReproved.SetCaption();
            navBarItemMsrApproval.SetCaption();
            navBarItemMsrPending.SetCaption();
            navBarItemMyPendingMsr.SetCaption();
            navBarGroupMeasurement.SetCaption();

            buttonOK.SetText();

            // The guarantee balance editor's super tooltip must be assigned, or reading
            // SuperTip.Items throws here; each tooltip item has its text set on its own.
            foreach (ToolTipItem item in editTextGuaranteeBalance.SuperTip.Items)
            {
                item.SetText();
            }

            buttonMsrDocApproval.SetText();
            buttonMsrDocDisaproval.SetText();

            buttonDoc.SetText();

            // Group boxes and tab pages take SetText, while navigation bar entries take
            // SetCaption.
            groupBox7.SetText();
            xtraTabPage9.SetText();
            buttonGuaranteeApproval.SetText();
            xtraTabPageMeasurementDocAttach.SetText();

            buttonGuaranteeDisaproval.SetText();

            groupBox6.SetText();
            xtraTabPage7.SetText();
            xtraTabPageGuarantee.SetText();

            // Down-payment filter entries and their group, using the same five-way pattern.
            navBarItemAllDownPmt.SetCaption();
            navBarItemReprovedDownPmt.SetCaption();
            navBarItemApprovalDownpmt.SetCaption();
            navBarItemPendingAppDownPmt.SetCaption();
            navBarItemMyPendingDownPmt.SetCaption();

            navBarGroupDownpayment.SetCaption();

            // Additive filter entries and their group.
            navBarItemAllAdditives.SetCaption();
            navBarItemReprovedAdditive.SetCaption();
            navBarItemApprovedAdditive.SetCaption();
            navBarItemPendingAdditive.SetCaption();
            navBarItemMyPendingAdditive.SetCaption();

            navBarGroupAdditive.SetCaption();

            xtraTabPage5.SetText();

            buttonDisagrApproval.SetText();

            buttonDisagrDisaproval.SetText();

            buttonDisagrCorrection.SetText();

            groupBox5.SetText();
            xtraTabPage6.SetText();
            xtraTabPageDisagrament.SetText();

            xtraTabPage3.SetText();

            buttonMsrDisaproval.SetText();

            buttonMsrCorrection.SetText();
            buttonMsrApproval.SetText();

            // Tooltip pass for buttons whose text was set earlier in the method.
            buttonMsrDocApproval.SetToolTip();
            buttonMsrDocDisaproval.SetToolTip();
            buttonDoc.SetToolTip();

            buttonGuaranteeApproval.SetToolTip();

            buttonGuaranteeDisaproval.SetToolTip();

            buttonDisagrApproval.SetToolTip();
            buttonDisagrDisaproval.SetToolTip();
            buttonDisagrCorrection.SetToolTip();

            buttonMsrApproval.SetToolTip();
            buttonMsrDisaproval.SetToolTip();
            buttonMsrCorrection.SetToolTip();

            groupBox4.SetText();
            xtraTabPage4.SetText();
            xtraTabPageMeasurement.SetText();

            // Down-payment and additive buttons get their tooltip and text set together, one
            // button at a time.
            buttonDownPmtAproval.SetToolTip();
            buttonDownPmtAproval.SetText();
            buttonDownPmtDisaproval.SetToolTip();
            buttonDownPmtDisaproval.SetText();

            groupBox3.SetText();
            xtraTabPage1.SetText();
            xtraTabPageDownPmt.SetText();

            xtraTabPage8.SetText();


            buttonAdditiveAdd.SetToolTip();
            buttonAdditiveAdd.SetText();
            buttonAdditiveDisaproval.SetToolTip();
            buttonAdditiveDisaproval.SetText();
            buttonAdditiveCorrection.SetToolTip();
            buttonAdditiveCorrection.SetText();

            groupBox2.SetText();
            xtraTabPage2.SetText();
            xtraTabPageAdditive.SetText();

            // Same per-item super tooltip update as for the guarantee balance, here for the
            // down-payment editor.
            foreach (ToolTipItem item in editTextDownPay.SuperTip.Items)
            {
                item.SetText();
            }

            xtraTabPageContractGuarantee.SetText();
            xtraTabPageContractLines.SetText();

            buttonContractApproval.SetToolTip();
            buttonContractDisapproval.SetToolTip();
            buttonContractCorrection.SetToolTip();

            buttonContractApproval.SetText();
            buttonContractDisapproval.SetText();

            buttonContractCorrection.SetText();

            groupBox1.SetText();
            groupBox8.SetText();
            xtraTabPageContractApprovalSeq.SetText();
            // The contract grid view has its group panel text set instead of a caption.
            gridViewContract.SetGroupPanelText();
            xtraTabPageContract.SetText();

            // Filter area labels and buttons, including the search box tooltip.
            staticText35.SetText();

            buttonList.SetText();

            staticText33.SetText();

            buttonCleanFilters.SetText();

            staticText32.SetText();

            editTextSerchValue.SetToolTip();

            // Each navigation group's super tooltip is looped separately; a group without an
            // assigned SuperTip would throw here.
            foreach (ToolTipItem item in navBarGroupGuarantee.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (ToolTipItem item in navBarGroupDisagrament.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (ToolTipItem item in navBarGroupMeasurement.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (ToolTipItem item in navBarGroupDownpayment.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (ToolTipItem item in navBarGroupAdditive.SuperTip.Items)
            {
                item.SetText();
            }

            // The hide-all, show-contract-info and show-filter entries are layout toggles rather
            // than status filters; they get their captions here and their tooltips just below.
            navBarItemHideAll.SetCaption();
            navBarItemShowContractInfo.SetCaption();
            navBarItemShowFilter.SetCaption();

            foreach (ToolTipItem item in navBarItemHideAll.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (ToolTipItem item in navBarItemShowContractInfo.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (ToolTipItem item in navBarItemShowFilter.SuperTip.Items)
            {
                item.SetText();
            }

            navBarItemContractAll.SetCaption();
            navBarItemContractRepproval.SetCaption();
            navBarItemContractApproved.SetCaption();
            navBarItemMyPending.SetCaption();
            navBarItemMyPendingContractModification.SetCaption();
            navBarItemPendingContractModification.SetCaption();
            navBarItemApprovedContractModification.SetCaption();
            navBarItemReprovedContractModification.SetCaption();
            navBarItemAllContractModifications.SetCaption();

            foreach (ToolTipItem item in navBarItemContractPending.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (ToolTipItem item in navBarItemMyPending.SuperTip.Items)
            {
                item.SetText();
            }

            // Contract header labels and value editors; editors get tooltips while static texts
            // get their text.
            contractStatic.SetText();

            staticTextActiveStatus.SetText();

            staticText53.SetText();

            staticText52.SetText();

            staticText49.SetText();

            editTextContractInitMsr.SetToolTip();

            editTextContractBalance.SetToolTip();

            staticText48.SetText();

            editTextContractInitValue.SetToolTip();

            staticText47.SetText();

            staticText46.SetText();

            staticText45.SetText();

            editTextContractMsrTotal.SetToolTip();

            staticText43.SetText();

            staticText41.SetText();

            editTextContractValue.SetToolTip();

            staticText2.SetText();

            staticTextDownPay.SetText();

            foreach (ToolTipItem item in navBarGroupContracts.SuperTip.Items)
            {
                item.SetText();
            }

            foreach (ToolTipItem item in navBarGroupContractModification.SuperTip.Items)
            {
                item.SetText();
            }

            navBarGroupContracts.SetCaption();

            navBarItemContractPending.SetCaption();

            navBarGroupContractModification.SetCaption();

            // Contract-modification tab pages and approval buttons finish the method.
            xtraTabPageContractModification.SetText();
            xtraTabPageContractModificationApproval.SetText();
            xtraTabPageContractModificationLine.SetText();

            buttonContractModificationApproval.SetText();
            buttonMContractModificationDisaproval.SetText();
        }
        #endregion

        /// <summary>
        /// Called with disposing true from an explicit Dispose and with false from the finalizer
        /// path; managed components are released only in the first case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form that has no component container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs, whichever branch was taken above, so the base form can release its own
            // handles and child controls.
            base.Dispose(disposing);
        }
    }
}
