using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.Framework;
using SAPbobsCOM;
using SAPbouiCOM;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// Links service call and activity forms to a contract or measurement. The ItemEvent checks
    /// below expect the form type and OK-button ids declared here.
    /// </summary>
    public class SapFormsHelper
    {
        public Application SboApplication;
        public readonly string FormService = "60110";
        public readonly string FormActivity = "651";
        public readonly string MenuService = "3587";
        public readonly string MenuActivity = "2563";
        public readonly string BtnOkFormService = "9";
        public readonly string BtnOkFormActivity = "1";
        public readonly string ServiceCallId = "12";
        public readonly string ActivityClgCode = "5";

        public readonly string U_ContractId = $"U_{QueryUserService.UserFieldsName.ContractId}";
        public readonly string U_MeasureId = $"U_{QueryUserService.UserFieldsName.MeasureId}";

        private int ClgCode { get; set; }
        private int CallId { get; set; }

        private ISboRepository _sboRepository;
        public SapFormsHelper()
        {
            _sboRepository = new SboRepository();
            // Every instance opens its own UI API connection when it is created.
            SetApplication();
        }

        private void SetApplication()
        {
            var sboGuiApi = new SboGuiApiClass();
            sboGuiApi.Connect("0030002C0030002C00530041005000420044005F00440061007400650076002C0050004C006F006D0056004900490056");
            SboApplication = sboGuiApi.GetApplication();
        }

        public void OpenForm(BoFormObjectEnum form)
        {
            SboApplication.OpenForm(form, "", "");
        }

        public void ClickMenu(string menuId)
        {
            SboApplication.ActivateMenuItem(menuId);
        }

        public bool IsFormLoad(ItemEvent pVal)
        {
            return pVal.EventType == BoEventTypes.et_FORM_LOAD &&
                !IsBeforeAction(pVal);
        }

        public bool IsFormClose(ItemEvent pVal)
        {
            return pVal.EventType == BoEventTypes.et_FORM_CLOSE;
        }

        public bool IsBeforeAction(ItemEvent pVal)
        {
            // Both before-action flags must be true for this to return true.
            return pVal.Before_Action && pVal.BeforeAction;
        }

        public bool IsActionSuccess(ItemEvent pVal)
        {
            return pVal.ActionSuccess && pVal.Action_Success;
        }

        public bool IsClicked(ItemEvent pVal)
        {
            return pVal.EventType == BoEventTypes.et_CLICK;
        }

        public bool IsItemPressed(ItemEvent pVal)
        {
            return pVal.EventType == BoEventTypes.et_ITEM_PRESSED;
        }

        public bool IsFormService(ItemEvent pVal)
        {
            return pVal.FormType == FormService.To<int>();
        }

        public bool IsFormActivity(ItemEvent pVal)
        {
            return pVal.FormType == FormActivity.To<int>();
        }

        public bool IsFormServiceAndActivity(ItemEvent pVal)
        {
            return IsFormService(pVal) || IsFormActivity(pVal);
        }

        public void EnableField(EditText itemSpecific, bool enabled)
        {
            itemSpecific.Item.Enabled = enabled;
        }

        public void FillField(EditText itemSpecific, string value)
        {
            // Null or zero values are skipped, so a contract id of 0 leaves the field unchanged
            // and never clears it.
            if (Verify.IsNullOrZero(value))
                return;

            itemSpecific.Value = value;
        }

        public void ValidContractField(ItemEvent pVal, int contractId)
        {
            // Only a press on that form's own OK button writes the contract id. Every other item
            // is ignored.
            var buttonOkId = IsFormService(pVal) ? BtnOkFormService : BtnOkFormActivity;

            if (pVal.ItemUID != buttonOkId) return;

            // Takes the form instance that raised the event.
            var form = SboApplication.Forms.Item(pVal.FormUID);
            var contractField = (EditText)form.Items.Item(U_ContractId).Specific;
            contractField.Value = contractId.To<string>();
        }

        public void ManagementServiceForm(Contract contract)
        {
            var form = SboApplication.Forms.GetForm(FormService, 0);

            // Freezing holds redraws while the button click and field fill run. The form is not
            // unfrozen if either step throws.
            form.Freeze(true);

            if (contract.IsProviderContract())
                form.Items.Item("234000153").Click();

            FillField((EditText)form.Items.Item("14").Specific, contract.CardCode);
            form.Freeze(false);
        }

        public void ManagementActivityForm(Contract contract)
        {
            var form = SboApplication.Forms.GetForm(FormActivity, 0);
            FillField((EditText)form.Items.Item("9").Specific, contract.CardCode);
        }

        public void ManagementServiceFormMeasurement(Measurement measurement)
        {
            var form = SboApplication.Forms.GetForm(FormService, 0);
            form.Freeze(true);
            form.Items.Item("234000153").Click();
            FillField((EditText)form.Items.Item("14").Specific, measurement.CardCode);
            form.Freeze(false);
        }

        public void ManagementActivityFormMeasurement(Measurement measurement)
        {
            var form = SboApplication.Forms.GetForm(FormActivity, 0);
            FillField((EditText)form.Items.Item("9").Specific, measurement.CardCode);
        }

        public void ManageContractField(Form form, int contractId)
        {
            var contractField = (EditText)form.Items.Item(U_ContractId).Specific;
            FillField(contractField, contractId.To<string>());
        }

        /// <summary>
        /// Must run before UpdateDocument or UpdateDocumentMeassurement, which read the keys
        /// captured here.
        /// </summary>
        public void SetDocCodeWhenClicked(ItemEvent pVal)
        {
            if (IsFormService(pVal) && pVal.ItemUID == BtnOkFormService)
                SetClgCodeFromService();

            if (IsFormActivity(pVal) && pVal.ItemUID == BtnOkFormActivity)
                SetClgCodeFromActivity();
        }

        public void SetClgCodeFromActivity()
        {
            var form = SboApplication.Forms.GetForm(FormActivity, 0);
            var clgCode = ((EditText)form.Items.Item(ActivityClgCode).Specific).Value;
            // A null value gives 0. Any other text is converted by To<int>.
            ClgCode = clgCode == null ? 0 : clgCode.To<int>();
        }

        public void SetClgCodeFromService()
        {
            var form = SboApplication.Forms.GetForm(FormService, 0);
            var callId = ((EditText)form.Items.Item(ServiceCallId).Specific).Value;
            CallId = callId == null ? 0 : callId.To<int>();
        }

        public void UpdateDocument(ItemEvent pVal, int contractId)
        {
            if (IsFormService(pVal) && pVal.ItemUID == BtnOkFormService)
                SetContractIdInService(contractId);

            if (IsFormActivity(pVal) && pVal.ItemUID == BtnOkFormActivity)
                SetContractIdInActivity(contractId);
        }

        public void UpdateDocumentMeassurement(ItemEvent pVal, int measurementId)
        {
            if (IsFormService(pVal) && pVal.ItemUID == BtnOkFormService)
                SetMeasurementIdInService(measurementId);

            if (IsFormActivity(pVal) && pVal.ItemUID == BtnOkFormActivity)
                SetMeasurementIdInActivity(measurementId);
        }

        public void SetContractIdInActivity(int contractId)
        {
            var document = _sboRepository.CreateDocument<Contacts>(BoObjectTypes.oContacts);

            // If ClgCode is not found, the next key is tried. If that one also fails nothing is
            // written and ClgCode is kept.
            if (Verify.IsNull(document) || !_sboRepository.GetByKey(document, ClgCode))
            {
                int activityId = ClgCode + 1;
                document = _sboRepository.CreateDocument<Contacts>(BoObjectTypes.oContacts);

                if (Verify.IsNull(document) || !_sboRepository.GetByKey(document, activityId))
                    return;

                ClgCode = activityId;
            }

            var documentField = document.UserFields.Fields.Item(U_ContractId);
            documentField.Value = contractId;

            _sboRepository.Update(document, "Erro ao atualizar registro no SAP.");

            // Resetting the key stops a later event from updating the same record again.
            ClgCode = 0;
        }

        public void SetContractIdInService(int contractId)
        {
            var document = _sboRepository.CreateDocument<ServiceCalls>(BoObjectTypes.oServiceCalls);

            // Unlike activities, service calls get no next-key retry. An unknown CallId exits with
            // the key unchanged.
            if (Verify.IsNull(document) || !document.GetByKey(CallId))
                return;

            var documentField = document.UserFields.Fields.Item(U_ContractId);
            documentField.Value = contractId;

            _sboRepository.Update(document, "Erro ao atualizar registro no SAP.");

            CallId = 0;
        }
        public void SetMeasurementIdInActivity(int measurementId)
        {
            var document = _sboRepository.CreateDocument<Contacts>(BoObjectTypes.oContacts);

            if (Verify.IsNull(document) || !_sboRepository.GetByKey(document, ClgCode))
            {
                int activityId = ClgCode + 1;
                document = _sboRepository.CreateDocument<Contacts>(BoObjectTypes.oContacts);

                if (Verify.IsNull(document) || !_sboRepository.GetByKey(document, activityId))
                    return;

                ClgCode = activityId;
            }

            var documentField = document.UserFields.Fields.Item(U_MeasureId);
            documentField.Value = measurementId;

            _sboRepository.Update(document, "Erro ao atualizar registro no SAP.");

            ClgCode = 0;
        }

        public void SetMeasurementIdInService(int measurementId)
        {
            var document = _sboRepository.CreateDocument<ServiceCalls>(BoObjectTypes.oServiceCalls);

            if (Verify.IsNull(document) || !document.GetByKey(CallId))
                return;

            var documentField = document.UserFields.Fields.Item(U_MeasureId);
            documentField.Value = measurementId;

            _sboRepository.Update(document, "Erro ao atualizar registro no SAP.");

            CallId = 0;
        }
    }
}
