/*
 * Connects the settings form's controls to the application setting fields and runs its OK and
 * Cancel buttons. SetBinds pairs each field name of Setting with its editing control in binds, and
 * each SettingEmail field with its control in bindsEmail. It then makes any edit in either
 * collection call SetUpdateFormMode. cmdOk_Click copies the controls into Setting, adds or updates
 * it, reloads it and refills the controls. DecryptSecrets overwrites the protected email fields of
 * _settingEmail with their decrypted values.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Reports;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.SettingEmail;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Windows.Forms;

namespace ContractOne.UI.Settings
{
    public partial class SettingForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Fills the two bind collections with field-name/control pairs, then hooks the change
        /// callbacks and one checkbox handler; the hooks are attached only after every pair is
        /// added.
        /// </summary>
        private void SetBinds()
        {
            // Most pairs bind a flag to a checkbox. The rest bind to combo boxes or text boxes, so
            // the control type matches the kind of value the field holds.
            this.binds.Add(Setting.FieldsName.IsMandatoryDimensionContract, this.isMandatoryDimentionContractCheckBox);
            this.binds.Add(Setting.FieldsName.LockMeasurementDocDate, this.lockMeasurmentDocDateCheckBox);
            this.binds.Add(Setting.FieldsName.TransValidation, this.transNotificationCheckedBox);
            this.binds.Add(Setting.FieldsName.CheckUnitMeasureItem, this.checkUnitMeasureItemCheckBox);
            this.binds.Add(Setting.FieldsName.AllowProvisionOfRetentionsUnrelated, this.chkAllowProvisionOfRetentionsUnrelated);
            this.binds.Add(Setting.FieldsName.ShowDownPaysByContract, this.chkShowDownPaysByContract);
            this.binds.Add(Setting.FieldsName.UseTaxLogon, this.checkBoxUseTaxLogon);
            this.binds.Add(Setting.FieldsName.ContractForceDisapprovalReason, this.checkBoxContractForceDisapprovalReason);
            this.binds.Add(Setting.FieldsName.AdditiveForceDisapprovalReason, this.checkBoxAdditiveForceDisapprovalReason);
            this.binds.Add(Setting.FieldsName.DisagreementForceDisapprovalReason, this.checkBoxDisagreemntForceDisapprovalReason);
            this.binds.Add(Setting.FieldsName.DownPayForceDisapprovalReason, this.checkBoxDownPayForceDisapprovalReason);
            this.binds.Add(Setting.FieldsName.GuaranteeForceDisapprovalReason, this.checkBoxGuaranteeForceDisapprovalReason);
            this.binds.Add(Setting.FieldsName.MsrForceDisapprovalReason, this.checkBoxMsrForceDisapprovalReason);
            // Customer and supplier usage ids are chosen from combo boxes rather than typed.
            this.binds.Add(Setting.FieldsName.CustomerUsageId, this.comboBoxUsageCustomer);
            this.binds.Add(Setting.FieldsName.SupplierUsageId, this.comboBoxUsageSupplier);
            // The freight flag and the freight additional-expense code on the next line are bound
            // separately, so each is stored on its own field.
            this.binds.Add(Setting.FieldsName.EnableFreightAdditionalExpenses, this.IsFreightConsidered);
            this.binds.Add(Setting.FieldsName.AdditionalExpCodeFreight, this.txtFreightId);
            this.binds.Add(Setting.FieldsName.GroupApportionmentItem, this.checkBoxGroupApportionment);
            this.binds.Add(Setting.FieldsName.HideCostCenter, this.chkCostCenter);
            this.binds.Add(Setting.FieldsName.ProjectInContract, this.chkProjectInContract);
            this.binds.Add(Setting.FieldsName.RestrictContractByProject, this.chkRestrictProject);
            this.binds.Add(Setting.FieldsName.ContractFromQuotation, this.checkBoxContractFromQuotation);
            this.binds.Add(Setting.FieldsName.DoNotCloseSalesQuotationLines, this.chkDoNotCloseSalesQuotationLines);
            // The freight usage and freight item are combo box selections, which sit alongside the
            // freight flag and code bound above.
            this.binds.Add(Setting.FieldsName.UsageOfFreight, this.comboBoxUsageFreight);
            this.binds.Add(Setting.FieldsName.FreightItem, this.comboBoxFreightItem);
            this.binds.Add(Setting.FieldsName.AllowChangeTaxesApproveMeasurement, this.chkAllowChangeTaxes);
            this.binds.Add(Setting.FieldsName.GenerateRetainedTaxProvision, this.chkGenerateRetainedTaxProvision);
            this.binds.Add(Setting.FieldsName.CreateContractAutomatic, this.chkContractAutomatic);
            this.binds.Add(Setting.FieldsName.ActivateContractWhenApproving, this.chkActivateContractWhenApproving);
            this.binds.Add(Setting.FieldsName.ActivateCustomerCntWhenApproving, this.chkActiveCustomerCntWhenApprove);
            this.binds.Add(Setting.FieldsName.LinkDocIntoApprovedMeasurement, this.chkLinkDocIntoApprovedMeasurement);
            // The measurement report title is bound to a free-text box.
            this.binds.Add(Setting.FieldsName.SetTitleInTheReportByMeasurement, this.txtReportTitle);
            // The two low-decimal thresholds, for balance and for quantity, are entered as text.
            this.binds.Add(Setting.FieldsName.ValueToConsiderLowOfDecimalBalance, this.txtValueToConsiderLowOfDecimalBalance);
            this.binds.Add(Setting.FieldsName.ValueToConsiderLowOfDecimalQuantity, this.txtValueToConsiderLowOfDecimalQuantity);
            this.binds.Add(Setting.FieldsName.ExtendToBillingDate, this.chkExtendToBillingDate);
            this.binds.Add(Setting.FieldsName.ReleaseDeliveryWhenApprovingContract, this.chkReleaseDeliveryByContract);
            this.binds.Add(Setting.FieldsName.ReleaseDeliveryWhenApprovingAdditive, this.chkReleaseDeliveryByAdditive);
            this.binds.Add(Setting.FieldsName.NotCloseContractPendingDocLinked, this.chkNotCloseContractPendingDocLinked);
            this.binds.Add(Setting.FieldsName.CloseSalesOrdersWhenClosingContract, this.chkCloseSalesOrdersWhenClosingContract);
            this.binds.Add(Setting.FieldsName.ClosePurchaseOrdersWhenClosingContract, this.chkClosePurchaseOrdersWhenClosingContract);
            this.binds.Add(Setting.FieldsName.ChangeCostCenterOnContractLine, this.chkChangeCostCenterOnContractLine);
            this.binds.Add(Setting.FieldsName.CashFlowIncludeSupplierContract, this.checkBoxCashFlowIncludeSupplierContract);
            this.binds.Add(Setting.FieldsName.CashFlowIncludeSupplierContractDetail, this.checkBoxCashFlowIncludeSupplierContractDetail);
            this.binds.Add(Setting.FieldsName.CashFlowIncludeCustomerContract, this.checkBoxCashFlowIncludeCustomerContract);
            this.binds.Add(Setting.FieldsName.CashFlowIncludeCustomerContractDetail, this.checkBoxCashFlowIncludeCustomerContractDetail);
            this.binds.Add(Setting.FieldsName.GroupInvoiceByCustomer, this.chkGroupInvoiceByCustomer);
            this.binds.Add(Setting.FieldsName.ConsiderParameterReleaseInstallment, this.chkConsiderParameterReleaseInstallment);
            this.binds.Add(Setting.FieldsName.EditContractheaderFields, this.chkEditContractheaderFields);
            this.binds.Add(Setting.FieldsName.UseTaxDeterminationIRFSAP, this.chkTaxDeterminationIRFSap);
            this.binds.Add(Setting.FieldsName.ChangeTheDetailsOfTheContract, this.chkChangeTheDetailsOfTheContract);
            this.binds.Add(Setting.FieldsName.ChangeCenterCostInMensurement, this.chkChangeCenterCostInMensurement);
            this.binds.Add(Setting.FieldsName.ChangeWithholdingTaxesInProvision, this.chkChangeWithholdingTaxesInProvision);
            this.binds.Add(Setting.FieldsName.RestrictContractByClassification, this.chkRestrictContractByClassification);
            // Default guarantee tax code, bound to a text box.
            this.binds.Add(Setting.FieldsName.GuaranteeTaxDefault, this.txtTaxGuaranteeCode);
            this.binds.Add(Setting.FieldsName.CloseContractsWithBalance, this.chkCloseContractsWithBalance);
            this.binds.Add(Setting.FieldsName.FilterResponsibleWithCollaborator, this.chkFilterResponsibleWithCollaborator);
            this.binds.Add(Setting.FieldsName.GeneratePurchaseOrderWhenAprovingMsr, this.chkGeneratePurchaseOrder);
            this.binds.Add(Setting.FieldsName.ConsiderBillingDateOnBilling, this.chkConsiderBillingDateOnBilling);
            this.binds.Add(Setting.FieldsName.UsePriceListToAddProviderContracts, this.chkPriceListToAddProviderContracts);
            this.binds.Add(Setting.FieldsName.UsePriceListToAddProviderAdditives, this.chkPriceListToAddProviderAdditives);
            this.binds.Add(Setting.FieldsName.UsePriceListToAddCustomerContracts, this.chkPriceListToAddCustomerContracts);
            this.binds.Add(Setting.FieldsName.UsePriceListToAddCustomerAdditives, this.chkPriceListToAddCustomerAdditives);
            this.binds.Add(Setting.FieldsName.EnableAutomaticAlternativeNumber, this.chkAutomaticAlternativeNumber);
            this.binds.Add(Setting.FieldsName.ConsiderDueDateOnReleaseInstGroup, this.chkConsiderDueDateOnReleaseInstGroup);
            this.binds.Add(Setting.FieldsName.CopyContractLineToApportionment, this.chkCopyContractLineToApportionment);
            this.binds.Add(Setting.FieldsName.SetCenterCostInContractWhenSetInLine, this.chkSetCenterCostInContractWhenSetInLine);
            // ProjectDesc is bound to a text box.
            this.binds.Add(Setting.FieldsName.ProjectDesc, this.txtProjectDesc);
            // The four service layer fields are bound as a group: the use flag, the server text,
            // the save-payload flag and the payload path text.
            this.binds.Add(Setting.FieldsName.UseServiceLayer, this.chkUseServiceLayer);
            this.binds.Add(Setting.FieldsName.ServiceLayerServer, this.txtServiceLayerServer);
            this.binds.Add(Setting.FieldsName.SaveServiceLayerPayload, this.chkSaveServiceLayerPayload);
            this.binds.Add(Setting.FieldsName.ServiceLayerPayloadPath, this.txtServiceLayerPayloadPath);
            // Default warehouse code text. The next line binds the flag that allows changing it in
            // a measurement.
            this.binds.Add(Setting.FieldsName.WhsCodeDefault, this.txtWhsCode);
            this.binds.Add(Setting.FieldsName.ChangeWhsCodeInMensurement, this.chkChangeWhsCodeInMsr);
            this.binds.Add(Setting.FieldsName.UseGroupNumFromMeasurement, this.chkUseGroupNumFromMeasurement);
            this.binds.Add(Setting.FieldsName.AlwaysUseGroupNumFromMsr, this.chkAlwaysUseGroupNumFromMsr);
            this.binds.Add(Setting.FieldsName.UseUnitContratSale, this.chkUseUnitContratSale);
            this.binds.Add(Setting.FieldsName.EditMeasurementDiscountLine, this.chkEditMeasurementDiscountLine);
            this.binds.Add(Setting.FieldsName.ForceCustomerAltNumber, this.chkForceCustomerAltNumber);
            this.binds.Add(Setting.FieldsName.NotRepeatCustAltNumber, this.chkNotRepeatCustAltNumber);
            // Default revenue type code, bound to a text box.
            this.binds.Add(Setting.FieldsName.RevenueTypeDefault, this.txtRevenueTypeDefaultCode);
            this.binds.Add(Setting.FieldsName.UseAutomaticInstallmentBilling, this.chkUseAutomaticInstallmentBilling);
            // DaysBeforeDueToBill is bound to a text box, next to the automatic installment
            // billing flag on the line above.
            this.binds.Add(Setting.FieldsName.DaysBeforeDueToBill, this.txtDaysBeforeDueToBill);
            this.binds.Add(Setting.FieldsName.DateDeliveryByLeadTime, this.chkDateDeliveryByLeadTime);
            this.binds.Add(Setting.FieldsName.SaveCommentsAsHeader, this.chkSaveCommentsAsHeader);
            this.binds.Add(Setting.FieldsName.CleanFraction, this.chkCleanFraction);
            this.binds.Add(Setting.FieldsName.ConsiderCntInGroupInvoice, this.chkConsiderCntInGroupInvoice);
            this.binds.Add(Setting.FieldsName.ConsiderContractGroupingParameter, this.chkConsiderContractGroupingParameter);
            this.binds.Add(Setting.FieldsName.BillingSystemCurrency, this.checkBillingSystemCurrency);
            this.binds.Add(Setting.FieldsName.UseBillingCalculation, this.chkUseBillingCalculation);
            this.binds.Add(Setting.FieldsName.UseMonthYearDueDateInCalcBilling, this.chkUseMonthYearDueDateInCalcBilling);
            this.binds.Add(Setting.FieldsName.NotAllowItemCalcWithValueZero, this.chkNotAllowItemCalcWithValueZero);
            this.binds.Add(Setting.FieldsName.CloseCntWhenAddConclusionDisag, this.chkCloseCntWhenAddConclusionDisag);
            // Report server address is bound as text.
            this.binds.Add(Setting.FieldsName.ReportServerAddress, this.txtReportServerAddress);
            this.binds.Add(Setting.FieldsName.CalcDaysProratedFromLastInst, this.chkCalcDaysProratedFromLastInst);
            this.binds.Add(Setting.FieldsName.UpdateContractPendingApproval, this.chkUpdateContractPendingApproval);
            this.binds.Add(Setting.FieldsName.UseDflWhsBranch, this.chkUseDflWhsBranch);
            this.binds.Add(Setting.FieldsName.EnableItemGroupInBranch, this.chkEnableItemGroupInBranch);
            this.binds.Add(Setting.FieldsName.EnableContract, this.chkEnableContract);
            this.binds.Add(Setting.FieldsName.RequireProjectOnQuotation, this.chkRequireProjectOnQuotation);
            this.binds.Add(Setting.FieldsName.NotGroupItemOnQuotation, this.chkNotGroupItemOnQuotation);
            this.binds.Add(Setting.FieldsName.ShowBranchChargesAssignedToConnectedSapUser, this.chkShowsBranchChargesAssignedToTheConnectedSapUser);
            // ProductSaleReportType is picked from a combo box.
            this.binds.Add(Setting.FieldsName.ProductSaleReportType, this.cboProductSaleReportType);
            this.binds.Add(Setting.FieldsName.NotChangeContractStatusWhenAddPartialDisag, this.chkNotChangeContractStatusWhenAddPartialDisag);
            this.binds.Add(Setting.FieldsName.DoNotViewCntLineDisTotal, this.chkDoNotViewCntLineDisTotal);
            this.binds.Add(Setting.FieldsName.DoNotViewCntLineWithoutBalance, this.chkDoNotViewCntLineWithoutBalance);
            this.binds.Add(Setting.FieldsName.SendClientNameUpdatedToDocMark, this.chkSendClientNameUpdatedToDocMark);
            this.binds.Add(Setting.FieldsName.SendProviderNameUpdatedToDocMark, this.chkSendProviderNameUpdatedToDocMark);
            this.binds.Add(Setting.FieldsName.UseProcessMeasurementAdjustment, this.chkUseProcessMeasurementAdjustment);
            this.binds.Add(Setting.FieldsName.RestrictAccessByClassification, this.chkRestrictAccessByClassification);
            this.binds.Add(Setting.FieldsName.RestrictApprovalByClassification, this.chkRestrictApprovalByClassification);
            this.binds.Add(Setting.FieldsName.RestrictMeasurementByClassification, this.chkRestrictMeasurementByClassification);
            this.binds.Add(Setting.FieldsName.RestrictAdditiveByClassification, this.chkRestrictAdditiveByClassification);
            this.binds.Add(Setting.FieldsName.RestrictDownPaymentByClassification, this.chkRestrictDownPaymentByClassification);
            this.binds.Add(Setting.FieldsName.RestrictDisagreementByClassification, this.chkRestrictDisagreementByClassification);
            this.binds.Add(Setting.FieldsName.RestrictGuaranteeByClassification, this.chkRestrictGuaranteeByClassification);
            this.binds.Add(Setting.FieldsName.RestrictCntModificationByClassification, this.chkRestrictCntModificationByClassification);
            this.binds.Add(Setting.FieldsName.RestrictDocMeasurementByClassification, this.chkRestrictDocMeasurementByClassification);
            this.binds.Add(Setting.FieldsName.ReleaseServWhenActiveProviderContract, this.chkReleaseServWhenActiveProviderContract);
            this.binds.Add(Setting.FieldsName.ReleaseServWhenActiveCustomerContract, this.chkReleaseServWhenActiveCustomerContract);
            this.binds.Add(Setting.FieldsName.ReleaseServWhenApprovedProviderAdditive, this.chkReleaseServWhenApprovedProviderAdditive);
            this.binds.Add(Setting.FieldsName.ReleaseServWhenApprovedCustomerAdditive, this.chkReleaseServWhenApprovedCustomerAdditive);
            this.binds.Add(Setting.FieldsName.UseDocumentApprovalProcess, this.chkUseDocumentApprovalProcess);
            this.binds.Add(Setting.FieldsName.AllowIncludeItemsInMsrListItems, this.chkAllowIncludeItemsInMsrListItems);
            this.binds.Add(Setting.FieldsName.NotCreateCntForInactiveCustomer, this.chkNotCreateCntForInactiveCustomer);
            this.binds.Add(Setting.FieldsName.NotCreateCntForInactiveProvider, this.chkNotCreateCntForInactiveProvider);
            this.binds.Add(Setting.FieldsName.UsePartnerFromMsrToCreatSalesDocMark, this.chkUsePartnerFromMsrToCreatSalesDocMark);
            this.binds.Add(Setting.FieldsName.UseMonthYearDueDateInCondMeasurement, this.chkUseMonthYearDueDateInCondMeasurement);
            this.binds.Add(Setting.FieldsName.CheckIfExistInvoiceWhenBill, this.chkCheckIfExistInvoiceWhenBill);
            this.binds.Add(Setting.FieldsName.UseEquipmentControlInCustomerContracts, this.UseEquipmentControlInCustomerContracts);
            this.binds.Add(Setting.FieldsName.UpdateRemarksOnOrderWhenBill, this.chkUpdateRemarksOnOrderWhenBill);
            this.binds.Add(Setting.FieldsName.InformDefaultReasonForCancellation, this.chkInformDefaultReasonForCancellation);
            this.binds.Add(Setting.FieldsName.NotChangeDocParamsWithContractActived, this.chkNotChangeDocParamsWithContractActived);
            this.binds.Add(Setting.FieldsName.SetContractLinesOnServiceAdditives, this.chkSetContractLinesOnServiceAdditives);
            this.binds.Add(Setting.FieldsName.UseDocNumberSerieWhenAllowOrder, this.chkUseDocNumberSerieWhenAllowOrder);
            this.binds.Add(Setting.FieldsName.UseMsrDateAddAsPurchaseOrderDocDate, this.chkUseMsrDateAddAsPurchaseOrderDocDate);
            // The contract webhook name and id are two separate text fields.
            this.binds.Add(Setting.FieldsName.ContractWebHookName, this.editTextHookName);
            this.binds.Add(Setting.FieldsName.ContractWebHookId, this.editTextHookId);
            this.binds.Add(Setting.FieldsName.ConsiderCalculatedQuantityWhenReleasing, this.chkConsiderCalculatedQuantityWhenReleasing);
            this.binds.Add(Setting.FieldsName.AllowAdjustmentInContractWithAprovedMsr, this.chkAllowAdjustmentInContractWithAprovedMsr);
            this.binds.Add(Setting.FieldsName.CreateQuerySearchingForSapStandardItemSerialNumber, this.chkCreateQuerySearchingForSap);
            this.binds.Add(Setting.FieldsName.ConsiderBillingDateOnBillingSupplier, this.chkUseBillingDate);
            this.binds.Add(Setting.FieldsName.GroupProvisionByPartner, this.chkGroupProvisionByPartner);
            this.binds.Add(Setting.FieldsName.ConsiderParameterReleaseInstallmentInProvision, this.chkConsiderParameterReleaseInstallmentInProvision);
            this.binds.Add(Setting.FieldsName.ConsiderCntInGroupProvision, this.chkConsiderCntInGroupProvision);
            this.binds.Add(Setting.FieldsName.AllowEditInvoiceNumberInBilledDoc, this.chkAllowEditInvoiceNumberInBilledDoc);
            this.binds.Add(Setting.FieldsName.AdvancePaymentAndTaxWithheld, this.chkAdvancePaymentAndTaxWithheld);
            this.binds.Add(Setting.FieldsName.BlockPreMeasurementChange, this.checkBlockChangesPremedication);
            this.binds.Add(Setting.FieldsName.ConsiderContractPaymentMethodOnRelease, this.chkConsiderContractPaymentMethodOnRelease);
            // Email fields go into bindsEmail, not binds, so they are kept apart from the general
            // Setting fields.
            this.bindsEmail.Add(SettingEmail.FieldsName.Domain, this.editTextDomain);
            this.bindsEmail.Add(SettingEmail.FieldsName.Email, this.editTextEmail);
            this.bindsEmail.Add(SettingEmail.FieldsName.EmailCopy, this.editTextEmailCopy);
            // EmailPassword is one of the fields that DecryptSecrets below turns into plain text.
            this.bindsEmail.Add(SettingEmail.FieldsName.EmailPassword, this.editTextPassword);
            this.bindsEmail.Add(SettingEmail.FieldsName.EmailPort, this.editTextPort);
            this.bindsEmail.Add(SettingEmail.FieldsName.EmailSmtp, this.editTextSmtp);
            // The three OAuth fields are bound as text. The client secret is also one of the
            // values DecryptSecrets decrypts.
            this.bindsEmail.Add(SettingEmail.FieldsName.OAuthClientId, this.editTextOAuthClientId);
            this.bindsEmail.Add(SettingEmail.FieldsName.OAuthClientSecret, this.editTextOAuthClientSecret);
            this.bindsEmail.Add(SettingEmail.FieldsName.OAuthTenantId, this.editTextOAuthTenantId);
            // Any change in a control bound through binds calls SetUpdateFormMode. cmdOk_Click
            // saves only when the form is not in VIEWER mode.
            this.binds.OnChangeValue((s, e) => this.SetUpdateFormMode());
            // The email bindings get the same callback, so an edit on the email tab also leads
            // through SetUpdateFormMode.
            this.bindsEmail.OnChangeValue((s, e) => this.SetUpdateFormMode());
            // This handler is attached in code here rather than through the designer. It fires
            // only when Checked changes, so at load the button's state depends on whether the box
            // changes after this line runs.
            this.chkEnableItemGroupInBranch.CheckedChanged += new System.EventHandler(this.ChkEnableItemGroupInBranch_CheckedChanged);
        }

        /// <summary>
        /// Keeps buttonBranchItemGroup in step with the branch item-group checkbox. For example,
        /// unchecking the box disables the button at once.
        /// </summary>
        private void ChkEnableItemGroupInBranch_CheckedChanged(object sender, System.EventArgs e)
        {
            // The button is enabled exactly when the box is checked; there is no other condition.
            this.buttonBranchItemGroup.Enabled = this.chkEnableItemGroupInBranch.Checked;
        }

        /// <summary>
        /// Closes the form with a Cancel result and writes nothing from the controls back to
        /// Setting.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Any exception raised while closing is shown as an error message instead of
            // propagating.
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                // The second argument passed here is false, the same value cmdOk_Click passes when
                // it reports errors.
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Saves the settings shown on the form, or just closes it when nothing is being edited. On
        /// any exception the error is shown and the form stays open.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // In VIEWER mode nothing is filled or saved. The form closes with an OK result.
                if (this.FormMode == Obberel.UI.BoFormMode.VIEWER)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }

                // FillClass copies control values into Setting. FillChkUseBillingCalculation
                // follows it and comes before the save, so whatever it does happens before Add or
                // Update runs.
                this.FillClass();
                this.FillChkUseBillingCalculation();

                // StateRecord chooses the store call: Add when the record is in the Add state,
                // otherwise Update.
                if (Setting.StateRecord == eState.Add)
                    Setting.Add();
                else
                    Setting.Update();

                // Replaces the in-memory Setting with a freshly fetched one. The menu and control
                // refresh below then work from the stored values, not from the object just filled.
                Setting = DI.Settings.Setting.GetSetting();
                // The menu is adjusted only after the reload, so it follows the saved settings.
                AddOrRemoveMenuItem();
                // Refilling the controls from the reloaded Setting shows exactly what was saved.
                // SetOkFormMode then runs after this refill.
                FillControls();
                this.SetOkFormMode();
                // The success text is passed through LanguageExtension.i18n before it is shown.
                this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                // A failure in FillClass, Add, Update or the reload lands here. Any values already
                // copied into Setting stay on the current object, and the form mode is left as it
                // was.
                this.ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Overwrites three protected fields of _settingEmail in place with decrypted values. The
        /// password uses CryptoHelper.DecryptString, while the OAuth client secret and refresh
        /// token use SecretProtector.Decrypt. After the call the object holds plain values, so a
        /// second call would pass those plain values to the decrypt helpers.
        /// </summary>
        private void DecryptSecrets()
        {
            _settingEmail.EmailPassword = ContractOne.DI.Security.CryptoHelper.DecryptString(_settingEmail.EmailPassword);
            _settingEmail.OAuthClientSecret = ContractOne.DI.Settings.Emails.SecretProtector.Decrypt(_settingEmail.OAuthClientSecret);
            // The refresh token is decrypted even though no control in bindsEmail is bound to it.
            _settingEmail.OAuthRefreshToken = ContractOne.DI.Settings.Emails.SecretProtector.Decrypt(_settingEmail.OAuthRefreshToken);
        }
    }
}
