// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
namespace SAPbouiCOM
{
    public enum BoEventTypes
    {
        et_ITEM_PRESSED = 1,
        et_CLICK = 2,
        et_FORM_LOAD = 3,
        et_FORM_UNLOAD = 4,
        et_FORM_CLOSE = 5,
        et_MENU_CLICK = 6,
    }

    public enum BoMessageTime { bmt_Short, bmt_Medium, bmt_Long }

    public enum BoStatusBarMessageType { smt_None, smt_Warning, smt_Error, smt_Success }

    public enum BoSearchKey { psk_Index, psk_ByValue, psk_ByDescription }

    public enum BoProgressBarEventTypes { et_PROGRESS_BAR_CREATED, et_PROGRESS_BAR_RELEASED, et_PROGRESS_BAR_STOP }

    public enum BoMenuType { mt_STRING, mt_POPUP, mt_SEPERATOR }

    public enum BoAppEventTypes { aet_ShutDown, aet_CompanyChanged, aet_LanguageChanged, aet_ServerTerminition }

    public enum BoFormItemTypes { it_BUTTON, it_STATIC, it_EDIT, it_COMBO_BOX, it_MATRIX, it_CHECK_BOX }

    /// <summary>Languages of the client; the add-on reads Application.Language as an int.</summary>
    public enum BoLanguages
    {
        ln_Portuguese_Br = 29,
        ln_English = 2,
        ln_Spanish = 3,
        ln_Spanish_La = 4,
        ln_French = 5,
    }

    /// <summary>The client's own forms that an add-on opens by kind; the value is the form type.</summary>
    public enum BoFormObjectEnum
    {
        fo_Contacts = 651,
        fo_ServiceCall = 60110,
    }
}
