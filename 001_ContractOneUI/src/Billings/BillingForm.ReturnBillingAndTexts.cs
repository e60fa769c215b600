/*
 * Returns billed documents and applies localized text to the billing form. The return button
 * handler reads the selected rows of the billed grid and converts their Id column into Billing
 * keys. It loads each Billing from the database factory and hands the list to the return billing
 * service, with progress start and end calls around the service call. On success it reloads the
 * grids with the current filters. SetAllText pushes translated captions and tooltips onto the
 * form's controls and sets the date masks for the current culture, and Dispose releases the
 * designer components before the base form cleanup.
 */
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using log4net;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obberel.UI;
using ContractOne.Common.Localizations;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;

namespace ContractOne.UI.Billings
{
    public partial class BillingForm : Obberel.UI.Form, IFormLanguage
    {

        #region Obter elementos selecionados na tela faturadas
        /// <summary>
        /// Obtém os IDs de Billings selecionados na grade de faturados
        /// </summary>
        /// <returns>Lista de IDs de Billings selecionados</returns>
        private List<int> GetSelectedBillingIdsToReturn()
        {
            // The cast requires the Id column to hold a boxed int, so a DBNull or another numeric
            // type there throws InvalidCastException, which the click handler's catch turns into
            // an error message.
            return GetSelectedsHelper.GetSelectedList<DataRowView>(this.gridViewBilled)
                                   .Select(row => (int)row["Id"])
                                   .ToList();
        }

        /// <summary>
        /// Returns the billed documents selected in the billed grid (the return documents are
        /// created in the ERP), after the user confirms, with the progress shown over the screen.
        /// </summary>
        private void btnReturnBilling_Click(object sender, System.EventArgs e)
        {
            try
            {
                var ids = GetSelectedBillingIdsToReturn();
                // An empty selection goes through the same catch block as any other failure, so
                // the user sees this localized text through ShowMessageError instead of nothing
                // happening.
                if (ids.Count == 0)
                    throw new System.Exception(LanguageExtension.i18n("Selecione o item que deseja devolver."));
                // Declining returns before the wait cursor is set, and the finally block still
                // runs SetDefaultCursor, which is harmless here.
                if (!UserConfirm(LanguageExtension.i18n("Deseja gerar a devolução dos itens selecionados?")))
                    return;

                SetWaitCursor();
                // Each selected id costs one GetByKey lookup, and all of them run before progress
                // starts, so a failed lookup stops the operation before any return is created.
                var billings = ids.Select(id => ContractOne.DI.Factory.DBContractOne.GetByKey<ContractOne.DI.Contracts.Billings.Domain.Billing>(id)).ToList();
                // Opens the progress display under the localized "Devolução" title.
                // OnEndProcessDoc below closes it on success, but an exception skips that call and
                // the catch closes the wait form instead.
                OnStartProcessDoc(new ContractOne.DI.Helpers.Events.ProcessDocumentsArgs(0, LanguageExtension.i18n("Devolução"), true, ""));
                // OnCancellationProgress is passed as the service's callback, so progress updates
                // raised while the returns are created reach the form through that handler.
                _returnBillingService.CreateReturnBilling(billings, OnCancellationProgress);
                OnEndProcessDoc();
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                // Reloads the grids with the current filters so the returned documents appear in
                // their new state instead of the stale list.
                FillByFilters();
            }
            catch (System.Exception ex)
            {
                // Closes the wait form before showing the error, so the dialog does not appear
                // while the progress overlay is still open.
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                // Restores the cursor on success, on error, and after an early return.
                SetDefaultCursor();
            }
        }
        #endregion

        #region Multi Linguagem
        /// <summary>
        /// Each SetText, SetToolTip or SetToolTipText call is an extension that applies translated
        /// text to one control. Grid views get SetGroupPanelText instead. A control added to the
        /// designer keeps its untranslated text until a line for it is added here.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.faturarToolStripMenuItemBilling.SetText();
            this.gridViewBill.SetGroupPanelText();
            this.barButtonItemBillingSimple.SetText();
            this.staticText18.SetText();
            this.barButtonItemBillingGroup.SetText();
            this.barButtonItem1.SetText();
            this.barButtonItem2.SetText();
            this.staticText16.SetText();
            this.staticText15.SetText();
            this.lblClassification.SetText();
            this.lblEndDate.SetText();
            this.staticText32.SetText();
            this.buttonCleanFilters.SetText();
            this.buttonList.SetText();
            this.staticText35.SetText();
            this.pageAllowInstallments.SetText();
            this.toolStripMenuItemChangeDueDateAllowInstalment.SetText();
            this.toolStripMenuItemChangeDueDateAllowInstalment.SetToolTipText();
            this.aprovarToolStripMenuItemAllowInstallment.SetText();
            this.aprovarToolStripMenuItemAllowInstallment.SetToolTipText();
            this.gridViewAllowInstallments.SetGroupPanelText();
            this.groupBox2.SetText();
            this.ddbChageDate.SetText();
            this.ddbAllow.SetText();
            this.staticText14.SetText();
            this.staticText13.SetText();
            this.pageAllowMeasurements.SetText();
            this.toolStripMenuItemChangeDueDateAllowMsr.SetText();
            this.toolStripMenuItemChangeDueDateAllowMsr.SetToolTipText();
            this.aprovarToolStripMenuItemAllowMsr.SetToolTipText();
            this.aprovarToolStripMenuItemAllowMsr.SetText();
            this.gridViewAllowMeasurements.SetGroupPanelText();
            this.groupBox4.SetText();
            this.btnAddMeasurement.SetText();
            this.buttonChanceDueDateAllowMsr.SetText();
            this.buttonChanceDueDateAllowMsr.SetToolTip();
            this.staticText9.SetText();
            this.staticText10.SetText();
            this.buttonApprovalMeasurement.SetText();
            this.buttonApprovalMeasurement.SetToolTip();
            this.pageParticipationControl.SetText();
            this.btnParticipationData.SetText();
            this.pageBill.SetText();
            this.groupBox1.SetText();
            this.buttonCancelMsrToBill.SetText();
            this.buttonCancelMsrToBill.SetToolTip();
            this.staticText5.SetText();
            this.staticText6.SetText();
            this.buttonBill.SetText();
            this.buttonBill.SetToolTip();
            this.pageBilled.SetText();
            this.toolStripMenuItemCancelBilling.SetText();
            this.toolStripMenuItemCancelBilling.SetToolTipText();
            this.toolStripMenuItemEditInvoiceNumberInBilledDoc.SetText();
            this.toolStripMenuItemEditInvoiceNumberInBilledDoc.SetToolTipText();
            this.gridViewBilled.SetGroupPanelText();
            this.groupBox3.SetText();
            this.buttonCancelBilled.SetText();
            this.buttonCancelBilled.SetToolTip();
            this.staticTextSelectedTotal.SetText();
            this.staticTextTotal.SetText();
            this.staticText1.SetText();
            this.cmdOK.SetText();
            this.menuItemParticipationData.SetText();
            this.staticText3.SetText();
            this.staticText2.SetText();
            this.returnBilling.SetText();
            this.btnReturnBilling.SetText();
            this.btnReturnBilling.SetToolTip();
            this.btnAllowPartial.SetText();
            this.btnCancelPartial.SetText();
            this.btnAllowPartial.SetToolTip();
            this.btnCancelPartial.SetToolTip();
            this.staticText17.SetText();
            this.staticText11.SetText();
            this.groupBox5.SetText();
            this.menuItemShowAllowPartialLog.SetText();
            this.pageReprocessFat.SetText();
            this.groupBoxReprocessFat.SetText();
            this.btnReprocessFat.SetText();
            this.btnReprocessFat.SetToolTip();
            this.btnCancelReprocessFat.SetText();
            this.btnCancelReprocessFat.SetToolTip();           
            this.staticTextReprocessSelected.SetText();
            this.staticTextReprocessTotal.SetText();
            this.menuItemShowReprocessFatLog.SetText();
            this.menuItemShowAllowedLog.SetText();
            // Both date editors take their mask from the same CurrentCulture name, so the start
            // and end dates always use one format that follows the user's culture.
            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }
        #endregion

        /// <summary>
        /// components is null when the designer created no container components, and base.Dispose
        /// is called whether or not disposing is true.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }
    }
}
