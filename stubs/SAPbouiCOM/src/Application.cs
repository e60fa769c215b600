// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;

namespace SAPbouiCOM
{
    public delegate void _IApplicationEvents_ItemEventEventHandler(string FormUID, ref ItemEvent pVal, out bool BubbleEvent);
    public delegate void _IApplicationEvents_MenuEventEventHandler(ref MenuEvent pVal, out bool BubbleEvent);
    public delegate void _IApplicationEvents_ProgressBarEventEventHandler(ref ProgressBarEvent pVal, out bool BubbleEvent);
    public delegate void _IApplicationEvents_AppEventEventHandler(BoAppEventTypes EventType);

    /// <summary>
    /// The running client: its menus (shown in a plain window), status bar, forms, language and the
    /// company the user is logged on to. One per process, started by SboGuiApi.Connect.
    /// </summary>
    public class Application
    {
        internal static Application Running { get; private set; }

        internal static void Start()
        {
            if (Running != null) return;
            Running = new Application();
            Running.Window = new ClientWindow(Running);
            Running.Window.Show();
        }

        private Application()
        {
            var login = ClientLogin.FromEnvironment();
            Company = new Company(login);
            Language = login.Language;
            Menus = new Menus(this, null);
            Forms = new Forms(this);
            StatusBar = new StatusBar(this);
            // The modules menu, under which add-ons hang their own entries.
            Menus.Add("43520", "Modules", BoMenuType.mt_POPUP, 0);
        }

        internal ClientWindow Window { get; private set; }

        public Company Company { get; }
        public Menus Menus { get; }
        public Forms Forms { get; }
        public StatusBar StatusBar { get; }
        public BoLanguages Language { get; set; }

        public event _IApplicationEvents_ItemEventEventHandler ItemEvent;
        public event _IApplicationEvents_MenuEventEventHandler MenuEvent;
        public event _IApplicationEvents_ProgressBarEventEventHandler ProgressBarEvent;
        public event _IApplicationEvents_AppEventEventHandler AppEvent;

        /// <summary>
        /// Acts as a click on the menu: the MenuEvent is raised before the action and, when no
        /// handler stopped it, after it.
        /// </summary>
        public void ActivateMenuItem(string menuUID)
        {
            var item = Menus.Item(menuUID);
            if (!item.Enabled) return;
            var pVal = new MenuEvent { MenuUID = menuUID, BeforeAction = true };
            if (!RaiseMenuEvent(pVal)) return;
            RaiseMenuEvent(new MenuEvent { MenuUID = menuUID, BeforeAction = false });
        }

        private bool RaiseMenuEvent(MenuEvent pVal)
        {
            var bubble = true;
            foreach (_IApplicationEvents_MenuEventEventHandler handler in MenuEvent?.GetInvocationList() ?? new Delegate[0])
            {
                handler(ref pVal, out var handlerBubble);
                bubble &= handlerBubble;
            }
            return bubble;
        }

        internal bool RaiseItemEvent(string formUID, ItemEvent pVal)
        {
            var bubble = true;
            foreach (_IApplicationEvents_ItemEventEventHandler handler in ItemEvent?.GetInvocationList() ?? new Delegate[0])
            {
                handler(formUID, ref pVal, out var handlerBubble);
                bubble &= handlerBubble;
            }
            return bubble;
        }

        internal bool RaiseProgressBarEvent(ProgressBarEvent pVal)
        {
            var bubble = true;
            foreach (_IApplicationEvents_ProgressBarEventEventHandler handler in ProgressBarEvent?.GetInvocationList() ?? new Delegate[0])
            {
                handler(ref pVal, out var handlerBubble);
                bubble &= handlerBubble;
            }
            return bubble;
        }

        /// <summary>Raised when the client window closes: add-ons end with it.</summary>
        internal void RaiseShutDown() => AppEvent?.Invoke(BoAppEventTypes.aet_ShutDown);

        public void SetStatusBarMessage(string text, BoMessageTime seconds = BoMessageTime.bmt_Medium, bool isError = true)
        {
            StatusBar.SetText(text, seconds, isError ? BoStatusBarMessageType.smt_Error : BoStatusBarMessageType.smt_Warning);
        }

        /// <summary>
        /// Opens one of the client's own forms: it is added to Forms and its load is raised as an
        /// item event, so that add-ons see it like any other form.
        /// </summary>
        public Form OpenForm(BoFormObjectEnum formType, string objectKey, string formUID)
        {
            var form = Forms.Add((int)formType, formUID);
            form.ObjectKey = objectKey;
            ClientForms.Build(form, Company);
            Window?.ShowMessage($"{formType} [{objectKey}]", BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_None);
            var before = new ItemEvent { FormUID = form.UniqueID, FormType = form.Type, FormTypeCount = form.TypeCount, EventType = BoEventTypes.et_FORM_LOAD, BeforeAction = true };
            if (!RaiseItemEvent(form.UniqueID, before)) { Forms.Remove(form); return null; }
            RaiseItemEvent(form.UniqueID, new ItemEvent { FormUID = form.UniqueID, FormType = form.Type, FormTypeCount = form.TypeCount, EventType = BoEventTypes.et_FORM_LOAD, ActionSuccess = true });
            return form;
        }
    }
}
