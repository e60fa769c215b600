/*
 * Puts every visible caption and tooltip of the settings form into the current language, sets a
 * button's caption from a form mode, and releases the form's designer components. SetAllText is
 * the member the form provides as an IFormLanguage. It starts with the form itself and then works
 * through each control, calling the SetText, SetToolTip or SetGroupPanelText extension that fits
 * it. Related controls are grouped in blank-line-separated blocks, and several blocks end with the
 * caption of their tab page. SetTextButtonTranslation gives a button its caption for a form mode,
 * and Dispose frees the components container before disposing the base form.
 */
using DevExpress.XtraEditors;


using System.Windows.Forms;

using ContractOne.Common.Localizations;

using Obberel.UI;

using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Settings;

public partial class SettingForm : Obberel.UI.Form, IFormLanguage {

	/// <summary>

	/// Traduz os textos dos campos formulario de acordo com o idioma.

	/// </summary>

	public void SetAllText() {

		// The form's own text is translated first, so its title follows the chosen language along
		// with the controls.
		this.SetText();

		// btnExportImport, btnCreateUserTables and btnAlternativeNumber receive both a caption and
		// a tooltip, while most other controls here only receive a caption.
		btnExportImport.SetText();

		btnExportImport.SetToolTip();

 

		btnCreateUserTables.SetToolTip();

		btnAlternativeNumber.SetToolTip();

 

		btnCreateUserTables.SetText();

		btnAlternativeNumber.SetText();

		btnDocNumber.SetText();

 

		// Captions of the e-mail settings group, including the OAuth sub-group with its provider,
		// client id, client secret and tenant labels and its connect and disconnect buttons.
		checkBoxSSL.SetText();

		staticTextPort.SetText();

		staticTextSenha.SetText();

		staticTextEmailCopy.SetText();

		staticTextEmail.SetText();

		checkBoxUserDefaultCredentials.SetText();

		staticTextSMTP.SetText();

		staticTextDomain.SetText();

		buttonMailTest.SetText();

		bntSaveEmailConfs.SetText();

		groupBoxEmailConf.SetText();

		staticTextEmailAuthType.SetText();

		groupBoxOAuthEmail.SetText();

		staticTextOAuthProvider.SetText();

		staticTextOAuthClientId.SetText();

		staticTextOAuthClientSecret.SetText();

		staticTextOAuthTenantId.SetText();

		btnConnectOAuthAccount.SetText();

		btnDisconnectOAuthAccount.SetText();

		xtraTabPage1.SetText();

		xtraTabPagePatrimonyStock.SetText();

		// viewComp gets its group-panel text instead of a caption, so it is the one control here
		// that uses SetGroupPanelText.
		viewComp.SetGroupPanelText();

 

		// Captions of the connection test button and the two user buttons.
		cmdTestConection.SetText();

		cmdSameUser.SetText();

		cmdUser.SetText();

 

		// Company tab: its company buttons first, then the pageCompany tab caption.
		btnNewCompany.SetText();

		btnRemove.SetText();

		btnEdit.SetText();

		btnDefault.SetText();

		pageCompany.SetText();

 

		// Provider tab: its option checkboxes and labels, closed by the pageProvider caption.
		chkAllowProvisionOfRetentionsUnrelated.SetText();

		staticText2.SetText();

		staticTextFreight.SetText();

		IsFreightConsidered.SetText();

		staticText5.SetText();

		staticText4.SetText();

		chkAllowChangeTaxes.SetText();

		chkGenerateRetainedTaxProvision.SetText();

		chkActivateContractWhenApproving.SetText();

		checkBoxCashFlowIncludeSupplierContract.SetText();

		checkBoxCashFlowIncludeSupplierContractDetail.SetText();

		chkTaxDeterminationIRFSap.SetText();

		chkChangeWithholdingTaxesInProvision.SetText();

		staticText7.SetText();

		chkGeneratePurchaseOrder.SetText();

		chkPriceListToAddProviderContracts.SetText();

		chkPriceListToAddProviderAdditives.SetText();

		// txtWhsCode only receives a tooltip and no caption, and the same holds for
		// txtRevenueTypeDefaultCode further down.
		txtWhsCode.SetToolTip();

		staticText9.SetText();

		chkEditMeasurementDiscountLine.SetText();

		chkRequireProjectOnQuotation.SetText();

		chkSendProviderNameUpdatedToDocMark.SetText();

		chkUseProcessMeasurementAdjustment.SetText();

		chkReleaseServWhenActiveProviderContract.SetText();

		chkReleaseServWhenApprovedProviderAdditive.SetText();

		chkAllowIncludeItemsInMsrListItems.SetText();

		chkNotCreateCntForInactiveProvider.SetText();

		pageProvider.SetText();

 

		// Customer tab: apportionment, delivery, closing, cash flow, billing and
		// alternative-number options, closed by the pageCustomer caption.
		checkBoxGroupApportionment.SetText();

		staticText3.SetText();

		chkReleaseDeliveryByContract.SetText();

		chkReleaseDeliveryByAdditive.SetText();

		chkNotCloseContractPendingDocLinked.SetText();

		chkCloseSalesOrdersWhenClosingContract.SetText();

		chkClosePurchaseOrdersWhenClosingContract.SetText();

		checkBoxCashFlowIncludeCustomerContract.SetText();

		checkBoxCashFlowIncludeCustomerContractDetail.SetText();

		chkGroupInvoiceByCustomer.SetText();

		chkConsiderParameterReleaseInstallment.SetText();

		chkConsiderBillingDateOnBilling.SetText();

		chkPriceListToAddCustomerContracts.SetText();

		chkPriceListToAddCustomerAdditives.SetText();

		chkConsiderDueDateOnReleaseInstGroup.SetText();

		chkCopyContractLineToApportionment.SetText();

		chkActiveCustomerCntWhenApprove.SetText();

		chkConsiderCntInGroupInvoice.SetText();

		chkForceCustomerAltNumber.SetText();

		chkNotRepeatCustAltNumber.SetText();

		chkUseBillingCalculation.SetText();

		chkUseUnitContratSale.SetText();

		chkSendClientNameUpdatedToDocMark.SetText();

		chkReleaseServWhenActiveCustomerContract.SetText();

		chkReleaseServWhenApprovedCustomerAdditive.SetText();

		chkNotCreateCntForInactiveCustomer.SetText();

		chkUseMonthYearDueDateInCalcBilling.SetText();

		chkNotAllowItemCalcWithValueZero.SetText();

		chkUsePartnerFromMsrToCreatSalesDocMark.SetText();

		pageCustomer.SetText();

 

		// General-options block: document approval, forced disapproval reasons, classification
		// restrictions, Service Layer, report server and branch options.
		chkUseDocumentApprovalProcess.SetText();

		isMandatoryDimentionContractCheckBox.SetText();

		lockMeasurmentDocDateCheckBox.SetText();

		transNotificationCheckedBox.SetText();

		checkUnitMeasureItemCheckBox.SetText();

		checkBoxContractFromQuotation.SetText();

		chkDoNotCloseSalesQuotationLines.SetText();

		checkBoxUseTaxLogon.SetText();

		checkBoxContractForceDisapprovalReason.SetText();

		staticTextForceInform.SetText();

		checkBoxAdditiveForceDisapprovalReason.SetText();

		checkBoxDownPayForceDisapprovalReason.SetText();

		checkBoxMsrForceDisapprovalReason.SetText();

		checkBoxDisagreemntForceDisapprovalReason.SetText();

		checkBoxGuaranteeForceDisapprovalReason.SetText();

		chkCostCenter.SetText();

		chkProjectInContract.SetText();

		chkRestrictProject.SetText();

		chkContractAutomatic.SetText();

		chkExtendToBillingDate.SetText();

		chkChangeCostCenterOnContractLine.SetText();

		chkEditContractheaderFields.SetText();

		chkChangeTheDetailsOfTheContract.SetText();

		chkChangeCenterCostInMensurement.SetText();

		chkRestrictContractByClassification.SetText();

		chkCloseContractsWithBalance.SetText();

		chkFilterResponsibleWithCollaborator.SetText();

		chkAutomaticAlternativeNumber.SetText();

		chkSetCenterCostInContractWhenSetInLine.SetText();

		chkUseServiceLayer.SetText();

		lbServiceLayerServer.SetText();

		chkLinkDocIntoApprovedMeasurement.SetText();

		chkChangeWhsCodeInMsr.SetText();

		chkUseGroupNumFromMeasurement.SetText();

		chkAlwaysUseGroupNumFromMsr.SetText();

		chkShowDownPaysByContract.SetText();

		chkDateDeliveryByLeadTime.SetText();

		chkShowsBranchChargesAssignedToTheConnectedSapUser.SetText();

		chkSaveCommentsAsHeader.SetText();

		chkCleanFraction.SetText();

		chkCloseCntWhenAddConclusionDisag.SetText();

		chkCalcDaysProratedFromLastInst.SetText();

		chkUpdateContractPendingApproval.SetText();

		chkEnableContract.SetText();

		chkNotChangeContractStatusWhenAddPartialDisag.SetText();

		chkDoNotViewCntLineDisTotal.SetText();

		chkDoNotViewCntLineWithoutBalance.SetText();

		chkRestrictAccessByClassification.SetText();

		chkRestrictMeasurementByClassification.SetText();

		chkRestrictAdditiveByClassification.SetText();

		chkRestrictDownPaymentByClassification.SetText();

		chkRestrictApprovalByClassification.SetText();

		chkRestrictDisagreementByClassification.SetText();

		chkRestrictGuaranteeByClassification.SetText();

		chkRestrictCntModificationByClassification.SetText();

		chkRestrictDocMeasurementByClassification.SetText();

		staticText6.SetText();

		staticText1.SetText();

		staticText8.SetText();

		lbReportServerAddress.SetText();

		chkUseDflWhsBranch.SetText();

		chkEnableItemGroupInBranch.SetText();

		buttonBranchItemGroup.SetText();

		lbProductSaleReportType.SetText();

		txtRevenueTypeDefaultCode.SetToolTip();

		staticText10.SetText();

 

		// Automatic installment billing group, followed by the pageGeneral tab caption.
		groupBoxAutomaticBilling.SetText();

		chkUseAutomaticInstallmentBilling.SetText();

		lbDaysBeforeDueToBill.SetText();

		pageGeneral.SetText();

 

		// OK and Cancel buttons, then measurement, contract web service and other options whose
		// captions are set after the tab captions.
		cmdCancel.SetText();

		cmdOk.SetText();

		chkUseMonthYearDueDateInCondMeasurement.SetText();

		chkUpdateRemarksOnOrderWhenBill.SetText();

		chkCheckIfExistInvoiceWhenBill.SetText();

		chkInformDefaultReasonForCancellation.SetText();

		groupBoxContractWsParams.SetText();

		tabPageMeasurement.SetText();

		groupBoxMeasurementGereral.SetText();

		groupBoxMeasurementProvider.SetText();

		staticText11.SetText();

		chkNotChangeDocParamsWithContractActived.SetText();

		chkSetContractLinesOnServiceAdditives.SetText();

		chkConsiderContractGroupingParameter.SetText();

		chkUseDocNumberSerieWhenAllowOrder.SetText();

		UseEquipmentControlInCustomerContracts.SetText();

		chkNotGroupItemOnQuotation.SetText();

		chkUseMsrDateAddAsPurchaseOrderDocDate.SetText();

		chkSaveServiceLayerPayload.SetText();

		lbServiceLayerPayloadPath.SetText();

		lbServiceLayerAddonRestart.SetText();

		chkUseBillingDate.SetText();

		checkBlockChangesPremedication.SetText();

	}

	/// <summary>
	/// Sets pButton's caption from the form mode. OK mode gives "&amp;OK", update mode gives
	/// "&amp;Atualizar" and add mode gives "&amp;Inserir", and each string is passed through i18n
	/// so the current language's text is shown.
	/// </summary>
	public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)

	{

		// There is no default branch, so for any other BoFormMode value the button keeps the text
		// it already had.
		switch (pBoFormMode)

		{

			case BoFormMode.fm_OK_MODE:

				pButton.Text = "&OK".i18n();

				break;

			case BoFormMode.fm_UPDATE_MODE:

				pButton.Text = "&Atualizar".i18n();

				break;

			case BoFormMode.fm_ADD_MODE:

				pButton.Text = "&Inserir".i18n();

				break;

		}

	}

	/// <summary>

	/// Clean up any resources being used.

	/// </summary>

	protected override void Dispose(bool disposing)

	{

		// components may be null, so it is checked before use. When disposing is false, as on a
		// finalizer path, the managed container is not touched.
		if (disposing && components != null)

		{

			components.Dispose();

		}

		// The base form is disposed on both paths, whatever the value of disposing, so its own
		// resources are always released.
		base.Dispose(disposing);

	}

}
