using SAPbouiCOM;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// Extension form of the ItemEvent checks in SapFormsHelper, keyed by numeric form type rather
    /// than fixed ids.
    /// </summary>
    static class SboUiFormsHelper
    {
        public static bool IsFormType(this ItemEvent pVal, int formId) => pVal.FormType == formId;

        /// <summary>
        /// Unlike SapFormsHelper.IsFormLoad, this does not exclude the before-action phase.
        /// </summary>
        public static bool IsFormLoad(this ItemEvent pVal) => pVal.EventType == BoEventTypes.et_FORM_LOAD;

        public static bool IsFormUnLoad(this ItemEvent pVal) => pVal.EventType == BoEventTypes.et_FORM_UNLOAD;

        public static bool IsFormClose(this ItemEvent pVal) => pVal.EventType == BoEventTypes.et_FORM_CLOSE;

        public static bool IsBeforeAction(this ItemEvent pVal) => pVal.Before_Action && pVal.BeforeAction;

        public static bool IsActionSuccess(this ItemEvent pVal) => pVal.ActionSuccess && pVal.Action_Success;

        public static bool IsClicked(this ItemEvent pVal) => pVal.EventType == BoEventTypes.et_CLICK;

        public static bool IsItemPressed(this ItemEvent pVal) => pVal.EventType == BoEventTypes.et_ITEM_PRESSED;

        public static bool IsItemUID(this ItemEvent pVal, string controlId) => pVal.ItemUID == controlId;
    }
}
